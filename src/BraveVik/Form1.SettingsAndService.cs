/*
 * Connects the settings, service and support controls of the main form to printer commands and to
 * a few helper windows. Most handlers follow one pattern: they take PrinterLock, call the USB
 * variant with UsbPrinterIDX when Connection is Usb and that index is non-negative, call the NET
 * variant when Connection is Net, and otherwise return without sending anything. Edit fields use
 * flags such as priceCStartupUpdate and PeelPlateUpdateFromPrinter to tell changes made by code
 * apart from changes made by the user. A user change shows the field in the second colour and
 * enables or marks a save button, while a change made by code keeps the first colour. The Okay and
 * Cancel buttons act according to the current specialError.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.Net.NetworkInformation;
using System.Resources;
using System.Diagnostics;
using System.Runtime.Serialization.Json;


namespace BraveVik
{
    public partial class Form1 : Form
    {
        [return: MarshalAs(UnmanagedType.U1)]
        private bool CheckA4()
        {
            bool result = true;
            string OutputStr = "";

            if(mediaTypeInPrinter != MediaType_t.CutSheet)
            {
                if(RollLoaded)
                {
                    OutputStr += Globals.LangRes[Module1.SelectedLanguage].GetString("UNLOAD_ROLL");
                    OutputStr += "\n";
                }
                OutputStr += Globals.LangRes[Module1.SelectedLanguage].GetString("ASK_4_MEDIA_TYPE_CUTSHEET");
                result = false;
            }
            else if((labelState != LabelState_t.A4Loaded) && (RollLoaded == false))
            {
                // Assignment rather than append is fine here, because OutputStr is still empty
                // whenever this branch runs.
                OutputStr = Globals.LangRes[Module1.SelectedLanguage].GetString("ASK_4_A4");
                result = false;
            }
 
            if(result == false)
            {
                MessageBox.Show(OutputStr);
            }

            return result;
        }

        private void buttonPrintNozzlePattern_Click(object sender, EventArgs e)
        {
            // The resource is printed only after CheckA4 returns true. On false, the user has
            // already seen the message box.
            if(CheckA4())
            {
                PrintFileFromRessource(102);
            }
        }

        private void buttonLogo_Click(object sender, EventArgs e)
        {
            // Opens a fixed web address through OpenLink.
            OpenLink("https://www.printer-vendor.example");
        }

        private void checkBox_WaitForSignal_Click(object sender, EventArgs e)
        {
            // Shows the wait cursor on the box while the setting is sent under the printer lock.
            checkBox_WaitForSignal.Cursor = Cursors.WaitCursor;
            // The new value is the negation of Checked, the same as in the other click handlers
            // here.
            bool wait = !checkBox_WaitForSignal.Checked;
            SetCutTearWaitForSignal(wait);
        }

        private void checkBox_WaitForSignal_CheckedChanged(object sender, EventArgs e)
        {
        }
      

        /// <summary>
        /// Static, so it can be called without a form instance. It works on the shared static
        /// Connection, UsbPrinterIDX and PrinterLock.
        /// </summary>
        public static void OnSaveMediaWidth(int i)
        {
          lock (PrinterLock)
          {
            if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
            {
                // The cancel-wider-jobs flag is set to 1 before the new width is written, on both
                // the USB and the network path.
                Module1.REST_USB_SetCancelWiderJobs(UsbPrinterIDX, 1);
                Module1.REST_USB_SetMediaWidth(UsbPrinterIDX, i);
            }
            else if (Connection_t.Net != Connection)
            {
                // Covers no connection and also USB with a negative UsbPrinterIDX, for example -1.
                // Leaving the lock block by return still releases PrinterLock.
                return;
            }
            else
            {
                Module1.REST_NET_SetCancelWiderJobs(1);
                Module1.REST_NET_SetMediaWidth(i);
            }
          }
        }

        private void customCheckBoxUnloadToFront_Click(object sender, EventArgs e)
        {
            customCheckBoxUnloadToFront.Cursor = Cursors.WaitCursor;
            lock(PrinterLock)
            {
                if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    // Same inversion as the other click handlers: Checked still holds the state
                    // from before the click, so the new setting is its negation.
					Module1.REST_USB_SetUnloadToFront(UsbPrinterIDX, !customCheckBoxUnloadToFront.Checked);
                }
                else if (Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
					Module1.REST_NET_SetUnloadToFront(!customCheckBoxUnloadToFront.Checked);
                }
            }
        }

        private void MenuConnection_CheckedChanged(object sender, EventArgs e)
        {
            // Reacts only when the item becomes checked, so unchecking it leaves the selected tab
            // alone. ButtonOkay_Click relies on this by setting Checked to jump to the connection
            // tab.
            if (MenuConnection.Checked)
            {
                customTabControl.SelectedTab = tabPageConnection;
            }
        }

        private void MenuService_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuService.Checked)
            {
                customTabControl.SelectedTab = tabPageService;
            }
        }

        private void textBoxPriceCartridge_C_TextChanged(object sender, EventArgs e)
        {
            Color foreColor;

            // priceCStartupUpdate is true when the text was filled in by code. That change keeps
            // the first colour and no save icon. Any later change is treated as a user edit.
            if(priceCStartupUpdate)
            {
                foreColor = Color.FromArgb(0xff, 0x00, 0x55, 0xa3);
            }
            else
            {
                foreColor = Color.FromArgb(0xff, 0xe2, 0x00, 0x0f);
            }

            textBoxPriceCartridge_C.ForeColor = foreColor;
            
            if(false == priceCStartupUpdate)
            {
                // Changes the save button's image to the Save icon from iconRes to show there is
                // an unsaved price.
                buttonSaveCartridgePrice.Image = (Image)Globals.iconRes.GetObject("Save");
            }

            // The flag is cleared after every change. So, after it is set, only the first text
            // change counts as a startup update. A second programmatic change would show as a user
            // edit.
            priceCStartupUpdate = false;
 
        }

        private void textBoxPriceCartridge_M_TextChanged(object sender, EventArgs e)
        {
            Color foreColor;

            // Same scheme as the cyan handler, using priceMStartupUpdate and
            // textBoxPriceCartridge_M.
            if (priceMStartupUpdate)
            {
                foreColor = Color.FromArgb(0xff, 0x00, 0x55, 0xa3);
            }
            else
            {
                foreColor = Color.FromArgb(0xff, 0xe2, 0x00, 0x0f);
            }

            textBoxPriceCartridge_M.ForeColor = foreColor;

            if (false == priceMStartupUpdate)
            {
                buttonSaveCartridgePrice.Image = (Image)Globals.iconRes.GetObject("Save");
            }

            priceMStartupUpdate = false;
        }

        private void textBoxPriceCartridge_Y_TextChanged(object sender, EventArgs e)
        {
            Color foreColor;

            // Same scheme as the cyan handler, using priceYStartupUpdate and
            // textBoxPriceCartridge_Y.
            if (priceYStartupUpdate)
            {
                foreColor = Color.FromArgb(0xff, 0x00, 0x55, 0xa3);
            }
            else
            {
                foreColor = Color.FromArgb(0xff, 0xe2, 0x00, 0x0f);
            }

            textBoxPriceCartridge_Y.ForeColor = foreColor;

            if (false == priceYStartupUpdate)
            {
                buttonSaveCartridgePrice.Image = (Image)Globals.iconRes.GetObject("Save");
            }

            priceYStartupUpdate = false;
        }

        private void textBoxPriceCartridge_K_TextChanged(object sender, EventArgs e)
        {
            Color foreColor;

            // Same scheme as the cyan handler, using priceKStartupUpdate and
            // textBoxPriceCartridge_K.
            if (priceKStartupUpdate)
            {
                foreColor = Color.FromArgb(0xff, 0x00, 0x55, 0xa3);
            }
            else
            {
                foreColor = Color.FromArgb(0xff, 0xe2, 0x00, 0x0f);
            }

            textBoxPriceCartridge_K.ForeColor = foreColor;

            if (false == priceKStartupUpdate)
            {
                buttonSaveCartridgePrice.Image = (Image)Globals.iconRes.GetObject("Save");
            }

            priceKStartupUpdate = false;
        }

        /// <summary>
        /// Starts print head alignment on whichever printer is connected. ButtonOkay_Click calls it
        /// for the AlignQualityHasChanged case.
        /// </summary>
        private void Align()
        {
            lock (PrinterLock)
            {
                if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    // The USB path uses AlignPrintHead without the REST_USB prefix, while the
                    // network path uses the REST_NET variant.
                    Module1.AlignPrintHead(UsbPrinterIDX);
                }
                else if(Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
                    Module1.REST_NET_AlignPrintHead();
                }
            }
        }

        /// <summary>
        /// Resets the waste ink container's current liquid level on the connected printer. No
        /// caller appears here.
        /// </summary>
        private void resetWasteInk()
        {
            lock (PrinterLock)
            {
                if (Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    Module1.resetWasteInkContainerCurrentLiquidLevel(UsbPrinterIDX);
                }
                else if (Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
                    Module1.REST_NET_resetWasteInkContainerCurrentLiquidLevel();
                }
            }
        }

        private void ButtonOkay_Click(object sender, EventArgs e)
        {
            // Only ErrorWarning, NotConnected, AlignQualityHasChanged, MediaJamCutterFailure and
            // CutterMediaOut trigger an action. Every other listed case, and any unlisted value,
            // does nothing.
            switch(specialError)
            {               
                case SpecialError_t.ErrorWarning:
                    ConfirmErrWrn();
                    break;
                case SpecialError_t.NotConnected:
                    // Setting Checked fires MenuConnection_CheckedChanged, which selects the
                    // connection tab.
                    MenuConnection.Checked = true;
                    break;
                case SpecialError_t.MediaWidthMismatch:
                    break;
                case SpecialError_t.SwathLongerThanCutTearUnit:
                    break;
                case SpecialError_t.UpdatingSoftware:
                    break;
                case SpecialError_t.InitializingImageProcessing:
                    break;
                case SpecialError_t.SystemUpdateRequired:
                    break;
                case SpecialError_t.NotStableSupportedMediaType:
                    break;
                case SpecialError_t.NoWebserviceConnection:
                    break;
                case SpecialError_t.AlignQualityHasChanged:
                    Align();
                    break;
                case SpecialError_t.InkCartridgesQualityHasChanged:
                    break;
                case SpecialError_t.RebootPrinter:
                    break;
                case SpecialError_t.MediaJamCutterFailure:
                // Both cutter errors fall through to the same CutTear call.
                case SpecialError_t.CutterMediaOut:
                    CutTear();
                    break;
                case SpecialError_t.WasteInkContainerFullAndHigherState:
                    break;
                default:
                    break;
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Sets the hide flag for the two errors that have one. Clicking the waste ink label or
            // its bar graph clears hideWasteInkFull again. Other errors are ignored here.
            switch (specialError)
            {
                case SpecialError_t.AlignQualityHasChanged:
                    HideAlignment = true;
                    break;
                case SpecialError_t.WasteInkContainerFullAndHigherState:
                    hideWasteInkFull = true;
                    break;
            }
        }

        private void buttonDropCount_Click(object sender, EventArgs e)
        {
            MessageBox.Show("not implemented");
        }

        private void quickGuide_Click(object sender, EventArgs e)
        {
            OpenLink("https://printer-vendor.example/portfolio-item/ilp-4200-serie-downloads/");
        }

        /// <summary>
        /// The bool is marshalled as one byte through the MarshalAs attribute. Like the other
        /// senders here, it does nothing when there is no usable connection.
        /// </summary>
        private void SetCutTearWaitForSignal([MarshalAs(UnmanagedType.U1)] bool wait)
        {
          lock (PrinterLock)
          {
            if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
            {
                Module1.REST_USB_SetCutTearWaitForSignal(UsbPrinterIDX, wait);
            }
            else if(Connection_t.Net != Connection)
            {
                return;
            }
            else
            {
                Module1.REST_NET_SetCutTearWaitForSignal(wait);
            }
          }
        }

        /// <summary>
        /// Sets the wait cursor on all four eject-mode radio buttons before sending, even when the
        /// method then returns for lack of a connection.
        /// </summary>
        private void SetEjectType(EjectType_t ejectType)
        {
            RadioButton_EjectMode_Auto.Cursor = Cursors.WaitCursor;
            RadioButton_EjectMode_Continuous.Cursor = Cursors.WaitCursor;
            RadioButton_EjectMode_AfterJob.Cursor = Cursors.WaitCursor;
            RadioButton_EjectMode_AfterNPages.Cursor = Cursors.WaitCursor;

            lock (PrinterLock)
            {
                if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    Module1.REST_USB_SetEjectType(UsbPrinterIDX, ejectType);
                }
                else if(Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
                    Module1.REST_NET_SetEjectType(ejectType);
                }
            }
        }

        private void RadioButton_EjectMode_Auto_Click(object sender, EventArgs e)
        {
            // Each eject-mode click makes two separate locked calls: first the wait-for-signal
            // flag, then the eject type. Only Auto sends false for waiting.
            SetCutTearWaitForSignal(false);
            SetEjectType(EjectType_t.EJECT_TYPE_AUTO);
        }

        private void RadioButton_EjectMode_Continuous_Click(object sender, EventArgs e)
        {
            SetCutTearWaitForSignal(true);
            SetEjectType(EjectType_t.EJECT_TYPE_CONTINUOUS);
        }

        private void RadioButton_EjectMode_AfterJob_Click(object sender, EventArgs e)
        {
            SetCutTearWaitForSignal(true);
            // After Job sends EJECT_TYPE_AUTO, the same type as the Auto button. It differs from
            // Auto only in sending true to SetCutTearWaitForSignal.
            SetEjectType(EjectType_t.EJECT_TYPE_AUTO);
        }

        private void RadioButton_EjectMode_AfterNPages_Click(object sender, EventArgs e)
        {
            SetCutTearWaitForSignal(true);
            SetEjectType(EjectType_t.EJECT_TYPE_AFTER_N_PAGES);
        }

        private void InfoEjectMode_Click(object sender, EventArgs e)
        {
            // Chooses the info page from mechSku. A value not listed in these cases leaves
            // infoForm unchanged.
            switch(mechSku)
            {
                case MechSkuType_t.MechSkuType_3:
                    infoForm.update(InfoPage.EjectModeDtm);
                    break;
                case MechSkuType_t.MechSkuType_4:
                    infoForm.update(InfoPage.EjectModeIlp);
                    break;
                case MechSkuType_t.MechSkuType_0:
                case MechSkuType_t.MechSkuType_1:
                case MechSkuType_t.MechSkuType_2:
                case MechSkuType_t.MechSkuType_5:
                case MechSkuType_t.MechSkuType_6:
                    infoForm.update(InfoPage.EjectModeIpl);
                    break;
            }
        }

        private void InfoOversprayRigth_Click(object sender, EventArgs e)
        {
            infoForm.update(InfoPage.OversparyRight);
        }

        private void InfoOversprayBottom_Click(object sender, EventArgs e)
        {
            infoForm.update(InfoPage.OversparyBottom);
        }

        private void InfoPPS_Click(object sender, EventArgs e)
        {
                infoForm.update(InfoPage.PrintPowerSaving);
        }
        private void labelSupport_Mail_Click(object sender, EventArgs e)
        {
            // Opens a mail link through OpenLink, with a preset subject.
            OpenLink("mailto:support@printer-vendor.example?subject=ILP4200");
        }

        private void labelSupport_Web_Click(object sender, EventArgs e)
        {
            OpenLink("https://www.printer-vendor.example");
        }

        /// <summary>
        /// Sets the cancel-print-job bit on the connected printer. It takes no arguments and sends
        /// no value, only the bit.
        /// </summary>
        private void SetCancelPrintJobBit()
        {
            lock(PrinterLock)
            {
                if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    Module1.REST_USB_SetCancelPrintJobBit(UsbPrinterIDX);
                }
                else if(Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
                    Module1.REST_NET_SetCancelPrintJobBit();
                }
            }
        }

        private void labelWasteInk_Click(object sender, EventArgs e)
        {
            // Clearing the flag undoes ButtonCancel_Click's hiding of the waste-ink-full state.
            hideWasteInkFull = false;
        }

        private void colorBarGraphWasteInk_Click(object sender, EventArgs e)
        {
            hideWasteInkFull = false;
        }

        /// <summary>
        /// Sends the uncap command. The USB path uses uncapPrintHead without the REST_USB prefix.
        /// </summary>
        private void buttonUncap_Click(object sender, EventArgs e)
        {
            lock(PrinterLock)
            {
                if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    Module1.uncapPrintHead(UsbPrinterIDX);
                }
                else if(Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
                    Module1.REST_NET_uncapPrintHead();
                }
            }
        }

        private void ButtonPausePrinting_Click(object sender, EventArgs e)
        {
            lock (PrinterLock)
            {
                if (Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    Module1.REST_USB_PausePrinting(UsbPrinterIDX);
                }
                else if (Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
                    Module1.REST_NET_PausePrinting();
                }
            }
        }

        /// <summary>
        /// The bool is sent as 1 for true and 0 for false, because both module calls take an int.
        /// </summary>
        private void AllowPeelAndApplySequence2BeTriggeredBySPS([MarshalAs(UnmanagedType.U1)] bool on)
        {
          lock (PrinterLock)
          {
            if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
            {
               Module1.REST_USB_AllowPeelAndApplySequence2BeTriggeredBySPS(UsbPrinterIDX, on ? 1 : 0);
            }
            else if (Connection_t.Net != Connection)
            {
                return;
            }
            else
            {
               Module1.REST_NET_AllowPeelAndApplySequence2BeTriggeredBySPS(on ? 1 : 0);
            }
          }
        }

        private void customCheckBox_AllowPeelNApplySPS_Click(object sender, EventArgs e)
        {
            // Checked still holds the state from before the click, so its negation is the setting
            // being requested.
            bool spsPeelAndApplyNewSetting = !customCheckBox_AllowPeelNApplySPS.Checked;

            AllowPeelAndApplySequence2BeTriggeredBySPS(spsPeelAndApplyNewSetting);

            // The box shows the requested state without waiting for the printer to report it.
            customCheckBox_AllowPeelNApplySPS.Checked = spsPeelAndApplyNewSetting;
            customCheckBox_AllowPeelNApplySPS.Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Passes the timeout value to the printer unchanged. Any range check is left to the module
        /// call.
        /// </summary>
        private void SetWaitTimeoutSpsTriggeredPeelAndApply(int timeout)
        {
          lock (PrinterLock)
          {
            if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
            {
                Module1.REST_USB_SetWaitTimeoutSpsTriggeredPeelAndApply(UsbPrinterIDX, timeout);
            }
            else if (Connection_t.Net != Connection)
            {
                return;
            }
            else
            {
                Module1.REST_NET_SetWaitTimeoutSpsTriggeredPeelAndApply(timeout);
            }
          }
        }

        private void trackBarSpsPeelAndApplyTimeout_Scroll(object sender, EventArgs e)
        {
            // Sends on every Scroll event, so dragging the track bar across several steps sends
            // one locked call for each step it passes.
            SetWaitTimeoutSpsTriggeredPeelAndApply(trackBarSpsPeelAndApplyTimeout.Value);
        }

        private void MarginsGamePad_Click(object sender, EventArgs e)
        {
            // The value of sec picks the action: 1 and 2 change the top margin, 3 and 4 the left
            // margin, 5 and 6 the eject position, each as a plus then minus pair. Any other value
            // does nothing.
            switch (MarginsGamePad.sec)
            {
                case 1:
                    TopMarginPlus();
                    break;
                case 2:
                    TopMarginMinus();
                    break;
                case 3:
                    LeftMarginPlus();
                    break;
                case 4:
                    LeftMarginMinus();
                    break;
                case 5:
                    EjectPosPlus();
                    break;
                case 6:
                    EjectPosMinus();
                    break;
                default:
                    break;
            }
        }

        private void buttonLanguageCurrent_Click(object sender, EventArgs e)
        {
            // Only shows the language panel; choosing a language is handled elsewhere.
            panelLanguage.Visible = true;
        }

        private void pictureBoxEjectPos_Click(object sender, EventArgs e)
        {

        }

        private void customCheckBoxBottomOverspray_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void buttonResetMargins_Click(object sender, EventArgs e)
        {
            lock(PrinterLock)
            {
                if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    // Both the eject position offset and the two margins are set to 0 on the
                    // selected connection.
                    Module1.REST_USB_setEjectPositionOffset(UsbPrinterIDX, 0);
                    Module1.REST_USB_setMargins(UsbPrinterIDX, 0, 0);
                }
                else if(Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
                    Module1.REST_NET_setEjectPositionOffset(0);
                    Module1.REST_NET_setMargins(0, 0);
                }
            }

            // These lines run only when one of the branches above sent the reset. With no usable
            // connection, the return inside the lock skips them, and the edit flags and save
            // button stay as they were.
            textBoxTopMarginEdit = false;
            textBoxLeftMarginEdit = false;
            textBoxEjectPositionOffsetEdit = false;
            buttonSavePrintSettings.Enabled = false;
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends only the values that differ from the cached printSpeedLimit, slowSweepLimit,
        /// ejectSpeed and peelSpeed. The caches are not updated here. For example,
        /// radioButtonPrintSlow sends (2, 10, 2, 2). If printSpeedLimit is already 2, only the
        /// other three settings go out.
        /// </summary>
        public static void saveSpeedSettings(int printSpeed, int printheadSpeed, int EjectSpeed, int PeelSpeed)
        {
            lock(PrinterLock)
            {
                if(printSpeed != printSpeedLimit)
                {
                    if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                    {
                        Module1.REST_USB_SetPrintSpeedLimit(UsbPrinterIDX, printSpeed);
                    }
                    else if(Connection_t.Net == Connection)
                    {
                        Module1.REST_NET_SetPrintSpeedLimit(printSpeed);
                    }
                }

                if(printheadSpeed != slowSweepLimit)
                {
                    if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                    {
                        Module1.REST_USB_SetCarriageSpeedLimit(UsbPrinterIDX, printheadSpeed);
                    }
                    else if(Connection_t.Net == Connection)
                    {
                        Module1.REST_NET_SetCarriageSpeedLimit(printheadSpeed);
                    }
                }

                if(EjectSpeed != ejectSpeed)
                {
                    if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                    {
                        Module1.REST_USB_SetEjectSpeed(UsbPrinterIDX, EjectSpeed);
                    }
                    else if(Connection_t.Net == Connection)
                    {
                        Module1.REST_NET_SetEjectSpeed(EjectSpeed);
                    }
                }

                if(PeelSpeed != peelSpeed)
                {
                    if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                    {
                        Module1.REST_USB_SetPeelSpeed(UsbPrinterIDX, PeelSpeed);
                    }
                    else if(Connection_t.Net != Connection)
                    {
                        return;
                    }
                    else
                    {
                        Module1.REST_NET_SetPeelSpeed(PeelSpeed);
                    }
                }
            }
        }

        private void buttonUserDefinedPrintSpeed_Click(object sender, EventArgs e)
        {
            // A negative mechSku, as an int, keeps the dialog closed. Otherwise the dialog gets
            // the current cached limits and opens modally.
            if((int)mechSku >= 0)
            {
                printSpeedForm.UpdateValues((int)mechSku, printSpeedLimit, slowSweepLimit, ejectSpeed, peelSpeed);
                printSpeedForm.ShowDialog();
            }
        }

        private void radioButtonPrintSlow_Click(object sender, EventArgs e)
        {
            radioButtonPrintSlow.Cursor = Cursors.WaitCursor;
            // Preset for slow speed, given in the same parameter order as saveSpeedSettings:
            // print, print head, eject, peel.
            saveSpeedSettings(2, 10, 2, 2);
        }

        private void radioButtonPrintSlow_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButtonPrintMedium_Click(object sender, EventArgs e)
        {
            radioButtonPrintMedium.Cursor = Cursors.WaitCursor;
            // Preset for medium speed, in the same parameter order.
            saveSpeedSettings(4, 20, 3, 3);
        }

        private void radioButtonPrintMedium_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButtonPrintFast_Click(object sender, EventArgs e)
        {
            radioButtonPrintFast.Cursor = Cursors.WaitCursor;
            // Preset for fast speed. Its first two values are 0, unlike the other presets.
            saveSpeedSettings(0, 0, 4, 4);
        }

        private void radioButtonPrintFast_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButtonPrintUser_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void MenuSupport_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void buttonResetSomeSettings_Click(object sender, EventArgs e)
        {
            lock(PrinterLock)
            {
                if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    // Resets six printer settings at once. Spit cycles, dry time, SPS timeout and
                    // decap spit control go to 0, auto-cap timeout to 30 and grab delay to 3. Some
                    // USB calls have no REST_USB prefix.
                    Module1.setPreJobCloggRecoverySpitCycles(UsbPrinterIDX, 0);
                    Module1.setDryTime(UsbPrinterIDX, 0);
                    Module1.setAutoCapTimeout(UsbPrinterIDX, 30);
                    Module1.REST_USB_SetGrabDelay(UsbPrinterIDX, 3);
                    Module1.REST_USB_SetWaitTimeoutSpsTriggeredPeelAndApply(UsbPrinterIDX, 0);
                    Module1.REST_USB_SetExternalDecapSpitControl(UsbPrinterIDX, 0);
                }
                else if(Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
                    Module1.REST_NET_SetPreJobCloggRecoverySpitCycles(0);
                    Module1.REST_NET_SetDryTime(0);
                    Module1.REST_NET_SetAutoCapTimeout(30);
                    Module1.REST_NET_SetGrabDelay(3);
                    Module1.REST_NET_SetWaitTimeoutSpsTriggeredPeelAndApply(0);
                    Module1.REST_NET_SetExternalDecapSpitControl(0);
                }
            }

            // Clears the four matching edit flags and disables save, but only after a branch above
            // has run. textBoxPeelPlateEdit is left unchanged.
            textBoxPreJobCloggRecoverySpitCyclesEdit = false;
            textBoxDryTimeEdit = false;
            textBoxAutoCapTimeoutEdit = false;
            textBoxGrabDelayEdit = false;
            buttonSaveSettings.Enabled = false;
        }

        private void pictureBox6_Click(object sender, EventArgs e)
        {

        }

        private void buttonAboutPrinter_Click(object sender, EventArgs e)
        {
            // Clears the about window and sets mUpdateAbout so it is filled again.
            mAboutPrinterWindow.ClearAbout();
            mUpdateAbout = true;
            // Showing the window minimized and then setting it to Normal restores it even if it
            // had been minimized. Activate and BringToFront then raise it above the main form.
            mAboutPrinterWindow.WindowState = FormWindowState.Minimized;
            mAboutPrinterWindow.Show();
            mAboutPrinterWindow.WindowState = FormWindowState.Normal;
            mAboutPrinterWindow.Activate();
            mAboutPrinterWindow.BringToFront();
        }

        private void textBoxPeelPlate_TextChanged(object sender, EventArgs e)
        {
        }
        
        private void comboBoxPeelPlate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change made from printer data clears the flag and keeps the first colour. Every
            // other change is a user edit, which marks the field as edited and enables save.
            if(PeelPlateUpdateFromPrinter)
            {
                PeelPlateUpdateFromPrinter = false;

                comboBoxPeelPlate.ForeColor = Color.FromArgb(0xff, 0x00, 0x55, 0xa3);
            }
            else
            {
                textBoxPeelPlateEdit = true;

                comboBoxPeelPlate.ForeColor = Color.FromArgb(0xff, 0xe2, 0x00, 0x0f);

                buttonSaveSettings.Enabled = true;
            }
        }
        /// <summary>
        /// Enables (1) or disables (0) the multiprint feature. success starts at 0 and is set by
        /// the module call.
        /// </summary>
        private void SetMultiprintFeature(int on)
        {
            int success = 0;
            lock (PrinterLock)
            {
                if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    success = Module1.REST_USB_SetMultiprintFeature(UsbPrinterIDX, on);
                }
                else if (Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
                    success = Module1.REST_NET_SetMultiprintFeature(on);
                }
            }

            // A result of 0 shows the unsupported-firmware message. When there is no usable
            // connection, the method has already returned inside the lock, so no message appears.
            if (success == 0)
            {
                MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("NOT_SUPPORTED_FIRMWARE"));
            }
        }

        /// <summary>
        /// Sets the bit that clears the multiprint queue. It sends no other value.
        /// </summary>
        private void SetMultiprintClearQueueBit()
        {
            lock (PrinterLock)
            {
                if(Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    Module1.REST_USB_SetMultiprintClearQueueBit(UsbPrinterIDX);
                }
                else if (Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
                    Module1.REST_NET_SetMultiprintClearQueueBit();
                }
            }
        }

        private void customCheckBoxPeelQ_Click(object sender, EventArgs e)
        {

            // The multiprint setting can only be changed with no roll loaded. Otherwise a fixed
            // English message appears.
            if(false == RollLoaded)
            {
                // Checked holds the state from before the click. So unchecked means enable, which
                // first needs OK on a warning box. Checked means disable, which is sent without
                // asking. The box itself is not changed here.
                if(false == customCheckBoxPeelQ.Checked)
                {
                    if (MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("PEEL_QUEUE_WARNING"), Globals.LangRes[Module1.SelectedLanguage].GetString("WARNING"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        SetMultiprintFeature(1);
                    }
                }
                else
                {
                    SetMultiprintFeature(0);
                }
            }
            else
            {
                MessageBox.Show("You need to unload roll before changing this setting");
            }
        }

        private void ButtonClearQueue_Click(object sender, EventArgs e)
        {
            SetMultiprintClearQueueBit();
        }

        private void comboBoxDecapSpitVolume_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. That case is skipped, leaving the
            // colour and the save button unchanged.
            if(comboBoxDecapSpitVolume.SelectedIndex >= 0)
            {
                Color foreColor;

                // The selection matches the printer in two cases. The first is index 8 with
                // ManualDecapSpit 0. The second is an index below 8 with ManualDecapSpit 1 and the
                // same volume the printer reported. For example, if the printer reports manual 1
                // and volume 3, picking 3 keeps the first colour, while picking 5 or 8 turns it to
                // the second colour.
                if(((comboBoxDecapSpitVolume.SelectedIndex == 8) && (ManualDecapSpit == 0)) ||
                    ((comboBoxDecapSpitVolume.SelectedIndex < 8) && (ManualDecapSpit == 1) && (DecapSpitVolumeFromPrinter == comboBoxDecapSpitVolume.SelectedIndex)))
                {
                    foreColor = Color.FromArgb(0xff, 0x00, 0x55, 0xa3);
                }
                else
                {
                    // new setting will be stored
                    foreColor = Color.FromArgb(0xff, 0xe2, 0x00, 0x0f);
                    // This handler only ever enables the save button, so going back to the
                    // printer's value does not disable it again.
                    buttonSaveSettings.Enabled = true;
                }

                comboBoxDecapSpitVolume.ForeColor = foreColor;
            }
        }

        private void customButtonDecapSpitInfo_Click(object sender, EventArgs e)
        {
            // Shows the localized explanation text for the decap spit volume.
            MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("DECAP_SPIT_VOLUME_INFO"));
        }
    }
}
