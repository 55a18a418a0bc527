using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BraveVik
{
    public partial class Form1 : Form
    {
        // What the background workers last read; the timer shows it on the UI thread.
        private Module1.PrinterStatus_t printerStatus;
        private int printerStatusResult;
        private Module1.ProductUsage_t productUsage;
        private int pageCount;
        private string firmwareVersion = "";

        /// <summary>
        /// The user's own settings: the cartridge prices, and per printer serial the product usage
        /// that its ink cost counter starts from (customButtonResetInkCostCounter).
        /// </summary>
        private Dictionary<string, string> userSettings = new Dictionary<string, string>();

        private static readonly Color ColorFromPrinter = Color.FromArgb(0, 85, 163);

        /// <summary>
        /// The user's own settings (cartridge prices and the ink cost counter start), one
        /// key=value line each.
        /// </summary>
        private static string UserSettingsFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BraveVik", "settings.ini"); }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            NotConnected();
            LanguageChanged();
            MenuPeeler.Visible = showPeelerTab;
            LoadUserSettings();
            timer1.Start();
            // Started in the background, the program waits in the tray until its icon is
            // double-clicked.
            if (StartInBackground)
                BeginInvoke(new MethodInvoker(Hide));
        }

        #region >>>>>> Menu, tray, language <<<<<<
        private void MenuPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuPrint.Checked)
                customTabControl.SelectedTab = tabPagePrint;
        }

        private void MenuMargins_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuMargins.Checked)
                customTabControl.SelectedTab = tabPageMargins;
        }

        private void MenuSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuSettings.Checked)
                customTabControl.SelectedTab = tabPageSettings;
        }

        private void MenuInfo_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuInfo.Checked)
                customTabControl.SelectedTab = tabPageInfo;
        }

        /// <summary>
        /// The tray icon goes with the window; under Mono a tray icon left to the finalizer fails.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            notifyIcon1.Visible = false;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            notifyIcon1.Visible = false;
            Application.Exit();
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
        }

        private void SelectLanguage(int language)
        {
            Module1.SelectedLanguage = language;
            LanguageChanged();
        }

        private void buttonLanguageEN_Click(object sender, EventArgs e) { SelectLanguage(0); }
        private void buttonLanguageDE_Click(object sender, EventArgs e) { SelectLanguage(1); }
        private void buttonLanguageFR_Click(object sender, EventArgs e) { SelectLanguage(2); }
        private void buttonLanguageES_Click(object sender, EventArgs e) { SelectLanguage(3); }
        private void buttonLanguageIT_Click(object sender, EventArgs e) { SelectLanguage(4); }
        #endregion

        #region >>>>>> Connection <<<<<<
        /// <summary>
        /// Puts the form into its connected state, the reverse of what NotConnected() undoes.
        /// </summary>
        private void Connected(Connection_t connection, string details)
        {
            Connection = connection;
            labelConnectionDetails.Text = details;
            statusButtonConnection.Status = 1;
            statusButtonConnection.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("CONNECTED") + ((Connection_t.USB == connection) ? " (USB)" : " (NET)");
            ButtonLoadUnloadRoll.Enabled = true;
            buttonUserDefinedPrintSpeed.Enabled = true;
            NotConnectedCounter = 0;
        }

        private unsafe void ConnectedUSB(int index)
        {
            NotConnected();
            UsbPrinterIDX = index;
            mPrinterName = new string(Module1.GetPrinterName(index));
            Connected(Connection_t.USB, mPrinterName);
        }

        private unsafe void ConnectedNET(bool connected, string ip)
        {
            Net_connected = connected;
            mPrinterName = new string(Module1.REST_NET_getCurrentPrinterName());
            Connected(Connection_t.NET, mPrinterName + " - " + ip);
        }

        /// <summary>
        /// Connects to the printer whose IP address or host name is typed in textBoxManualIP.
        /// </summary>
        private unsafe void ManualConnectToNetwork()
        {
            NotConnected();
            string host = textBoxManualIP.Text.Trim();
            IPAddress address = null;
            // An empty name would resolve to this machine's own addresses, so it is refused here.
            if (host.Length > 0)
            {
                try
                {
                    address = Array.Find(Dns.GetHostAddresses(host), a => a.AddressFamily == AddressFamily.InterNetwork);
                }
                catch (SocketException)
                {
                }
            }

            int result = 0;
            if (address != null)
            {
                IntPtr ip = Marshal.StringToHGlobalAnsi(address.ToString());
                result = Module1.REST_NET_setActivePrinterIP((sbyte*)ip);
                Marshal.FreeHGlobal(ip);
            }

            if (result != 0)
                ConnectedNET(true, address.ToString());
            else
                MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("CONNECTION_PROBLEM"));
        }
        #endregion

        #region >>>>>> Poll <<<<<<
        private unsafe void backgroundWorkerPrinterStatus_DoWork(object sender, DoWorkEventArgs e)
        {
            Module1.PrinterStatus_t status;
            printerStatusResult = GetPrinterStatus(&status);
            printerStatus = status;
            PrinterStatusUpdate = true;
        }

        private unsafe void backgroundWorkerProductUsage_DoWork(object sender, DoWorkEventArgs e)
        {
            Module1.ProductUsage_t pu;
            int pages = 0;
            sbyte* firmware = null;
            lock (PrinterLock)
            {
                if (GetProductUsage(&pu) == 0)
                    return;
                if (Connection_t.USB == Connection)
                {
                    Module1.getPageCount(UsbPrinterIDX, &pages);
                    firmware = Module1.getBaseFirmwareVersionString(UsbPrinterIDX);
                }
                else
                {
                    Module1.REST_NET_getPageCount(&pages);
                    firmware = Module1.REST_NET_getBaseFirmwareVersionString();
                }
            }
            productUsage = pu;
            pageCount = pages;
            firmwareVersion = new string(firmware);
            ProductUsageUpdate = true;
        }

        private unsafe void backgroundWorkerErrorWarningList_DoWork(object sender, DoWorkEventArgs e)
        {
            sbyte** list = null;
            int result = 0;
            List<string> errors = new List<string>();
            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection && UsbPrinterIDX >= 0)
                    result = Module1.GetErrorWarningList(UsbPrinterIDX, &list);
                else if (Connection_t.NET == Connection)
                    result = Module1.REST_NET_GetErrorWarningList(&list);
                // The list ends with a null entry.
                for (int i = 0; result != 0 && list != null && list[i] != null; i++)
                    errors.Add(new string(list[i]));
            }
            if (result != 0)
                backgroundWorkerErrorWarningList.ReportProgress(0, errors);
        }

        /// <summary>
        /// Called by timer1 every second. Shows what the workers read since the last tick, then
        /// starts them again; a worker still busy is left alone.
        /// </summary>
        private void timer1_Tick_handler(object sender, EventArgs e)
        {
            if (Connection_t.USB != Connection && Connection_t.NET != Connection)
            {
                ShowSpecialError();
                return;
            }

            if (PrinterStatusUpdate)
            {
                PrinterStatusUpdate = false;
                if (printerStatusResult == 0)
                {
                    // A few missed answers in a row mean that the printer is gone.
                    if (++NotConnectedCounter >= 3)
                    {
                        NotConnected();
                        return;
                    }
                }
                else
                {
                    NotConnectedCounter = 0;
                    ShowPrinterStatus();
                }
            }

            if (ProductUsageUpdate)
            {
                ProductUsageUpdate = false;
                ShowProductUsage();
            }

            if (mUpdateAbout)
            {
                mUpdateAbout = false;
                UpdateAbout();
            }

            ShowSpecialError();
            ErrorWarningListUpdate = false;

            if (!backgroundWorkerPrinterStatus.IsBusy)
                backgroundWorkerPrinterStatus.RunWorkerAsync();
            if (!backgroundWorkerProductUsage.IsBusy)
                backgroundWorkerProductUsage.RunWorkerAsync();
            if (!backgroundWorkerErrorWarningList.IsBusy)
                backgroundWorkerErrorWarningList.RunWorkerAsync();
        }

        /// <summary>
        /// Writes a printer value into an edit box unless the user is editing it. The flag is set
        /// first, so that the box's TextChanged handler takes the change as the printer's.
        /// </summary>
        private static void ShowValue(TextBox box, bool edited, ref bool updateFromPrinter, int value)
        {
            if (edited)
                return;
            string text = value.ToString();
            if (box.Text != text)
            {
                updateFromPrinter = true;
                box.Text = text;
            }
            box.ForeColor = ColorFromPrinter;
        }

        private static int ToMm(int inch2400)
        {
            return Module1.inch2400_to_mm10(inch2400) / 10;
        }

        private static int FromMm(int mm)
        {
            return Module1.mm10_to_inch2400(mm * 10);
        }

        private unsafe void ShowPrinterStatus()
        {
            Module1.PrinterStatus_t status = printerStatus;
            Module1.PrinterStatus_t* ps = &status;

            // Ink
            ColorBarGraph[] bars = { colorBarC, colorBarM, colorBarY, colorBarK };
            int[] levels = { Module1.GetInkLevelC(ps), Module1.GetInkLevelM(ps), Module1.GetInkLevelY(ps), Module1.GetInkLevelK(ps) };
            toolTipC = "C: " + levels[0] + " %";
            toolTipM = "M: " + levels[1] + " %";
            toolTipY = "Y: " + levels[2] + " %";
            toolTipK = "K: " + levels[3] + " %";
            string[] tips = { toolTipC, toolTipM, toolTipY, toolTipK };
            for (int i = 0; i < 4; i++)
            {
                bars[i].Value = levels[i];
                toolTip1.SetToolTip(bars[i], tips[i]);
            }
            colorBarGraphWasteInk.Value = Module1.GetWasteInkLevel(ps);
            statusButtonServiceLimit.Status = (Module1.IsServiceNeeded(ps) == 1) ? 0 : 1;

            // Roll, label and machine state
            bool rollLoaded = Module1.IsRollLoaded(ps) == 1;
            if (rollLoaded != RollLoaded || updateNeededDueToLanguageChange)
            {
                RollLoaded = rollLoaded;
                ButtonLoadUnloadRoll.Text = Globals.LangRes[Module1.SelectedLanguage].GetString(RollLoaded ? "BUTTON_UNLOAD_ROLL" : "BUTTON_LOAD_ROLL");
            }
            statusButtonRollLoaded.Status = RollLoaded ? 1 : 0;
            customCheckBoxLabelPair.CurrentlyDisabled = RollLoaded;

            labelState = (LabelState_t)Module1.GetLabelState(ps);
            if (labelState != previousLabelState || updateNeededDueToLanguageChange)
                labelLabelState.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("LABEL_STATE_" + (int)labelState);
            previousLabelState = labelState;
            CurrentMachineState = Module1.GetPrinterMachineState(ps);

            // Media
            MediaType_t mediaType = (MediaType_t)Module1.GetMediaType(ps);
            radioButtonGap.Checked = MediaType_t.MEDIA_TYPE_GAP == mediaType;
            radioButtonBlackmark.Checked = MediaType_t.MEDIA_TYPE_BLACKMARK == mediaType;
            radioButtonContinuous.Checked = MediaType_t.MEDIA_TYPE_CONTINUOUS == mediaType;
            radioButtonZFold.Checked = MediaType_t.MEDIA_TYPE_ZFOLD == mediaType;
            radioButtonCutsheet.Checked = MediaType_t.MEDIA_TYPE_CUTSHEET == mediaType;
            if (mediaType != mediaTypeInPrinter)
            {
                mediaTypeInPrinter = mediaType;
                HandleMediaTypeChange(mediaType);
            }
            labelHeight = ToMm(Module1.GetLabelHeight(ps));
            gapHeight = ToMm(Module1.GetGapHeight(ps));
            labelLabelHeightValue.Text = labelHeight + " mm";
            labelGapValue.Text = gapHeight + " mm";
            pageSize = labelHeight;
            ShowValue(textBoxPageSize, PageSizeEdit, ref pageSizeUpdateFromPrinter, pageSize);

            Teaching = Module1.IsTeachInProgress(ps) == 1;
            teachingStatus = (MediaType_t.MEDIA_TYPE_GAP == mediaType) ? Module1.GetGapTeachStatus(ps) : Module1.GetBmTeachStatus(ps);
            statusButtonTeach.Status = teachingStatus;
            if (!Teaching)
                statusButtonTeach.blinkOnOff = true;

            int ppsLevel = Module1.GetPpsLevel(ps);
            if ((Module1.PpsLevel)ppsLevel != currentPpsLevel)
            {
                // Set first, so that the CheckedChanged handlers send nothing back.
                currentPpsLevel = (Module1.PpsLevel)ppsLevel;
                roundRadioButtonPPS_AUTO.Checked = Module1.PpsLevel.PRINT_QUALITY_AUTO == currentPpsLevel;
                roundRadioButtonPPS_LOW.Checked = Module1.PpsLevel.PRINT_QUALITY_LOW == currentPpsLevel;
                roundRadioButtonPPS_MEDIUM.Checked = Module1.PpsLevel.PRINT_QUALITY_MEDIUM == currentPpsLevel;
                roundRadioButtonPPS_HIGH.Checked = Module1.PpsLevel.PRINT_QUALITY_HIGH == currentPpsLevel;
            }
            checkBox_AutoLoad.Checked = Module1.GetAutoLoad(ps) == 1;

            // Margins, in mm
            LeftMarginFromPrinter = ToMm(Module1.GetLeftMargin(ps));
            TopMarginFromPrinter = ToMm(Module1.GetTopMargin(ps));
            EjectPosOffsetFromPrinter = ToMm(Module1.GetEjectPositionOffset(ps));
            if (!textBoxLeftMarginEdit)
                LeftMargin = LeftMarginFromPrinter;
            if (!textBoxTopMarginEdit)
                TopMargin = TopMarginFromPrinter;
            if (!textBoxEjectPositionOffsetEdit)
                EjectPosOffset = EjectPosOffsetFromPrinter;
            ShowValue(textBoxLeftMargin, textBoxLeftMarginEdit, ref leftMarginUpdateFromPrinter, LeftMargin);
            ShowValue(textBoxTopMargin, textBoxTopMarginEdit, ref topMarginUpdateFromPrinter, TopMargin);
            ShowValue(textBoxEjectPositionOffset, textBoxEjectPositionOffsetEdit, ref ejectPosUpdateFromPrinter, EjectPosOffset);
            updateTextPictureBox();
            updatePictureBoxEjectPos();

            // Settings
            grabDelay = Module1.GetGrabDelay(ps);
            autoCapTimeout = Module1.GetAutoCapTimeout(ps);
            dryTime = Module1.GetDryTime(ps);
            preJobCloggRecoverySpitCycles = Module1.GetPreJobCloggRecoverySpitCycles(ps);
            peelStartTimeout = Module1.GetPeelStartTimeout(ps);
            ShowValue(textBoxGrabDelay, textBoxGrabDelayEdit, ref GrabDelayUpdateFromPrinter, grabDelay);
            ShowValue(textBoxAutoCapTimeout, textBoxAutoCapTimeoutEdit, ref AutoCapTimeoutUpdateFromPrinter, autoCapTimeout);
            ShowValue(textBoxDryTime, textBoxDryTimeEdit, ref DryTimeUpdateFromPrinter, dryTime);
            ShowValue(textBoxPreJobCloggRecoverySpitCycles, textBoxPreJobCloggRecoverySpitCyclesEdit, ref PreJobCloggRecoverySpitCyclesUpdateFromPrinter, preJobCloggRecoverySpitCycles);
            ShowValue(textBoxPeelStartTimeout, textBoxPeelStartTimeoutEdit, ref PeelStartTimeoutUpdateFromPrinter, peelStartTimeout);
            if (!textBoxPeelPlateEdit)
            {
                PeelPlate = Module1.GetPeelPlate(ps);
                // The flag is set only when the selection changes, or it would take the user's next
                // choice for the printer's.
                if (comboBoxPeelPlate.SelectedIndex != PeelPlate)
                {
                    PeelPlateUpdateFromPrinter = true;
                    comboBoxPeelPlate.SelectedIndex = PeelPlate;
                }
                comboBoxPeelPlate.ForeColor = ColorFromPrinter;
            }
            int manualDecapSpit = Module1.REST_USB_GetExternalDecapSpitControl(ps);
            int decapSpitVolume = Module1.GetDecapSpitVolume(ps);
            if (manualDecapSpit != ManualDecapSpit || decapSpitVolume != DecapSpitVolumeFromPrinter)
            {
                ManualDecapSpit = manualDecapSpit;
                DecapSpitVolumeFromPrinter = decapSpitVolume;
                comboBoxDecapSpitVolume.SelectedIndex = (ManualDecapSpit == 0) ? 8 : DecapSpitVolumeFromPrinter;
                comboBoxDecapSpitVolume.ForeColor = ColorFromPrinter;
            }

            ejectType = (EjectType_t)Module1.REST_USB_GetEjectType(ps);
            WaitForSignal = Module1.GetCutTearWaitForSignal(ps);
            checkBox_WaitForSignal.Checked = WaitForSignal == 1;
            RadioButton_EjectMode_Auto.Checked = EjectType_t.EJECT_TYPE_AUTO == ejectType && WaitForSignal == 0;
            RadioButton_EjectMode_AfterJob.Checked = EjectType_t.EJECT_TYPE_AUTO == ejectType && WaitForSignal == 1;
            RadioButton_EjectMode_Continuous.Checked = EjectType_t.EJECT_TYPE_CONTINUOUS == ejectType;
            RadioButton_EjectMode_AfterNPages.Checked = EjectType_t.EJECT_TYPE_AFTER_N_PAGES == ejectType;
            ShowValue(textBoxSTD_WaitIntervall, textBoxSTD_WaitIntervallEdit, ref textBoxSTD_WaitIntervallUpdateFromPrinter, Module1.REST_USB_GetEjectTypeNPage(ps));

            printSpeedLimit = Module1.GetPrintSpeedLimit(ps);
            slowSweepLimit = Module1.GetCarriageSpeedLimit(ps);
            ejectSpeed = Module1.GetEjectSpeed(ps);
            peelSpeed = Module1.GetPeelSpeed(ps);
            // The three presets are the values that their Click handlers send.
            radioButtonPrintSlow.Checked = printSpeedLimit == 2 && slowSweepLimit == 10 && ejectSpeed == 2 && peelSpeed == 2;
            radioButtonPrintMedium.Checked = printSpeedLimit == 4 && slowSweepLimit == 20 && ejectSpeed == 3 && peelSpeed == 3;
            radioButtonPrintFast.Checked = printSpeedLimit == 0 && slowSweepLimit == 0 && ejectSpeed == 4 && peelSpeed == 4;
            radioButtonPrintUser.Checked = !(radioButtonPrintSlow.Checked || radioButtonPrintMedium.Checked || radioButtonPrintFast.Checked);

            customCheckBoxLabelPair.Checked = Module1.GetLabelPair(ps) == 1;
            customCheckBoxCancelWiderJobs.Checked = Module1.GetCancelWiderJobs(ps) == 1;
            mediaWidth = Module1.GetMediaWidth(ps);
            customCheckBoxBottomOverspray.Checked = Module1.GetBottomOverSprayOffset(ps) != 0;
            customCheckBoxUnloadToFront.Checked = Module1.GetUnloadToFront(ps) == 1;

            // Peeler
            MultiprintFeatureOn = Module1.REST_USB_GetMultiprintFeatureOn(ps);
            MultiprintLabesInQueue = Module1.REST_USB_GetMultiprintLabelsInQueue(ps);
            customCheckBoxPeelQ.Checked = MultiprintFeatureOn == 1;
            labelCurrentJobsPages.Text = MultiprintLabesInQueue.ToString();
            customCheckBox_AllowPeelNApplySPS.Checked = Module1.REST_USB_GetAllowPeelAndApplySequence2BeTriggeredBySPS(ps) == 1;
            trackBarSpsPeelAndApplyTimeout.Value = Module1.REST_USB_GetWaitTimeoutSpsTriggeredPeelAndApply(ps);
            labelSpsTriggeredPeelAndApplyTimeoutValue.Text = trackBarSpsPeelAndApplyTimeout.Value.ToString();
            customCheckBox_AllowPeelNApplySPS.Visible = true;
            labelCaptionSpsPeelAndApply.Visible = true;
            labelSpsTriggeredPeelAndApplyTimeout.Visible = true;
            trackBarSpsPeelAndApplyTimeout.Visible = true;
            labelSpsTriggeredPeelAndApplyTimeoutValue.Visible = true;

            // Mechanism: the captions of the eject modes and the continue signal follow it.
            MechSkuType_t sku = (MechSkuType_t)Module1.GetMechSkuType(ps);
            if (sku != mechSku || updateNeededDueToLanguageChange)
            {
                bool changed = sku != mechSku;
                mechSku = sku;
                // The poll shows the mechanism; only the user's choice runs the change handler.
                comboBoxPEEL_CUT_STD.SelectedIndexChanged -= comboBoxPEEL_CUT_STD_SelectedIndexChanged;
                comboBoxPEEL_CUT_STD.SelectedIndex = (MechSkuType_t.MechSkuCJ2 == mechSku) ? 0 : (MechSkuType_t.MechSkuCJ2Cutter == mechSku || MechSkuType_t.MechSkuCJ2P == mechSku) ? 1 : -1;
                comboBoxPEEL_CUT_STD.SelectedIndexChanged += comboBoxPEEL_CUT_STD_SelectedIndexChanged;
                labelMechSKU.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MECH_SKU_" + (int)mechSku);
                if (changed)
                    LanguageChanged();
            }

            // The click handlers showed the wait cursor until the printer reports.
            foreach (Control c in new Control[] { radioButtonGap, radioButtonBlackmark, radioButtonContinuous, radioButtonZFold, radioButtonCutsheet, RadioButton_EjectMode_Auto, RadioButton_EjectMode_Continuous, RadioButton_EjectMode_AfterJob, RadioButton_EjectMode_AfterNPages, checkBox_WaitForSignal, customCheckBoxUnloadToFront, customCheckBox_AllowPeelNApplySPS, radioButtonPrintFast, radioButtonPrintMedium, radioButtonPrintSlow, customCheckBoxLabelPair, checkBox_AutoLoad, customCheckBoxBottomOverspray, customCheckBoxCancelWiderJobs })
                c.Cursor = Cursors.Default;

            updateNeededDueToLanguageChange = false;
        }

        /// <summary>
        /// Hands a web or mail link to the desktop's opener; under Mono on Unix, which passes no
        /// URL on itself, that is xdg-open.
        /// </summary>
        private static void OpenLink(string link)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", link);
            else
                System.Diagnostics.Process.Start(link);
        }

        private void ShowProductUsage()
        {
            label_PageCountValue.Text = pageCount.ToString();
            label_BaseFirmwareValue.Text = firmwareVersion;
            label_SerialNumValue.Text = SerialFromPrinterName(mPrinterName);
            labelPrinterMfgMdl.Text = mPrinterName;
            ShowInkCosts();
        }

        /// <summary>
        /// The ink used since the counter of the connected printer was reset, in thousandths of a
        /// cartridge, times the cartridge price.
        /// </summary>
        private void ShowInkCosts()
        {
            if (Connection_t.USB != Connection && Connection_t.NET != Connection)
                return;
            int[] start = { 0, 0, 0, 0, 0 };
            string counts;
            if (userSettings.TryGetValue(SerialFromPrinterName(mPrinterName), out counts))
                start = Array.ConvertAll(counts.Split(','), int.Parse);
            double costC = (productUsage.InkUsedC - start[1]) * priceC / 1000.0;
            double costM = (productUsage.InkUsedM - start[2]) * priceM / 1000.0;
            double costY = (productUsage.InkUsedY - start[3]) * priceY / 1000.0;
            double costK = (productUsage.InkUsedK - start[4]) * priceK / 1000.0;
            double total = costC + costM + costY + costK;
            int labels = productUsage.PageCount - start[0];
            labelCyanPrint.Text = costC.ToString("0.00");
            labelMagentaPrint.Text = costM.ToString("0.00");
            labelYellowPrint.Text = costY.ToString("0.00");
            labelBlackPrint.Text = costK.ToString("0.00");
            labelInkCostsTotal.Text = total.ToString("0.00");
            labelLabelCount.Text = labels.ToString();
            labelPricePrintPerLabel.Text = (labels > 0 ? total / labels : 0.0).ToString("0.000");
        }

        /// <summary>
        /// Chooses what the error panel shows from the connection, the error/warning list, the
        /// machine state and the waste ink level, and shows the buttons whose handlers act on it.
        /// </summary>
        private unsafe void ShowSpecialError()
        {
            if (Connection_t.USB != Connection && Connection_t.NET != Connection)
                specialError = SpecialError_t.NotConnected;
            else if (ErrorWarningList.Count > 0)
                specialError = SpecialError_t.ErrorWarning;
            else if (MACHINE_STATE_t.MACHINE_CUTTER_JAM == CurrentMachineState)
                specialError = SpecialError_t.MediaJamCutterFailure;
            else if (MACHINE_STATE_t.MACHINE_CUTTER_MEDIA_OUT == CurrentMachineState)
                specialError = SpecialError_t.CutterMediaOut;
            else if (colorBarGraphWasteInk.Value >= 100 && !hideWasteInkFull)
                specialError = SpecialError_t.WasteInkContainerFullAndHigherState;
            else
                specialError = SpecialError_t.NONE;

            if (specialError == previousSpecialError && !ErrorWarningListUpdate && CurrentMachineState == previousMachineState && !updateNeededDueToLanguageChange)
                return;
            previousSpecialError = specialError;
            previousMachineState = CurrentMachineState;

            string key = null;
            switch (specialError)
            {
                case SpecialError_t.NotConnected:
                    key = "NOT_CONNECTED";
                    break;
                case SpecialError_t.ErrorWarning:
                    key = "ERROR_WARNING";
                    break;
                case SpecialError_t.MediaJamCutterFailure:
                    key = "CUTTER_JAM";
                    break;
                case SpecialError_t.CutterMediaOut:
                    key = "CUTTER_MEDIA_OUT";
                    break;
                case SpecialError_t.WasteInkContainerFullAndHigherState:
                    key = "WASTE_INK_FULL";
                    break;
            }
            labelError.Text = (key != null) ? Globals.LangRes[Module1.SelectedLanguage].GetString(key) : new string(Module1.GetMachineStateString(CurrentMachineState));
            labelErrorDetail.Text = (SpecialError_t.ErrorWarning == specialError) ? string.Join(Environment.NewLine, ErrorWarningList) : "";
            ButtonOkay.Visible = key != null && SpecialError_t.WasteInkContainerFullAndHigherState != specialError;
            ButtonCancel.Visible = SpecialError_t.WasteInkContainerFullAndHigherState == specialError;
        }

        private void ConfirmErrWrn()
        {
            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection && UsbPrinterIDX >= 0)
                    Module1.ConfirmErrorWarning(UsbPrinterIDX);
                else if (Connection_t.NET == Connection)
                    Module1.REST_NET_ConfirmErrorWarning();
            }
        }

        private void CutTear()
        {
            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection && UsbPrinterIDX >= 0)
                    Module1.REST_USB_CutTear(UsbPrinterIDX);
                else if (Connection_t.NET == Connection)
                    Module1.REST_NET_CutTear();
            }
        }

        /// <summary>
        /// Fills the About printer window with what the printer tells of itself.
        /// </summary>
        private unsafe void UpdateAbout()
        {
            sbyte* firmware, printheadSerial, hostName = null, ipv4Domain = null, ipv6Domain = null, serviceName = null, domainName = null;
            int* enabled = null;
            BonjourPrintService* bps = null;
            OEMValues_t oem;
            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection && UsbPrinterIDX >= 0)
                {
                    firmware = Module1.getBaseFirmwareVersionString(UsbPrinterIDX);
                    printheadSerial = Module1.REST_USB_GetPrintheadSerial(UsbPrinterIDX);
                    Module1.REST_USB_GetNetworkSettings(UsbPrinterIDX, &hostName, &ipv4Domain, &ipv6Domain);
                    Module1.REST_USB_GetBonjourSettings(UsbPrinterIDX, &enabled, &serviceName, &domainName, &bps);
                    Module1.getOemValues(UsbPrinterIDX, &oem);
                }
                else if (Connection_t.NET == Connection)
                {
                    firmware = Module1.REST_NET_getBaseFirmwareVersionString();
                    printheadSerial = Module1.REST_NET_GetPrintheadSerial();
                    Module1.REST_NET_GetNetworkSettings(&hostName, &ipv4Domain, &ipv6Domain);
                    Module1.REST_NET_GetBonjourSettings(&enabled, &serviceName, &domainName, &bps);
                    Module1.REST_NET_getOemValues(&oem);
                }
                else
                    return;
            }
            mAboutPrinterWindow.AddInfo("FIRMWARE", new string(firmware));
            mAboutPrinterWindow.AddInfo("PRINTHEAD_SERIAL", new string(printheadSerial));
            mAboutPrinterWindow.AddInfo("HOST_NAME", new string(hostName));
            mAboutPrinterWindow.AddInfo("IPV4_DOMAIN", new string(ipv4Domain));
            mAboutPrinterWindow.AddInfo("IPV6_DOMAIN", new string(ipv6Domain));
            mAboutPrinterWindow.AddInfo("BONJOUR", (enabled != null && *enabled != 0) ? new string(serviceName) + " (" + new string(domainName) + ")" : "-");
            mAboutPrinterWindow.AddInfo("OEM_VALUES", oem.OemId + " / " + oem.OemSubId);
        }
        #endregion

        #region >>>>>> Margins and settings <<<<<<
        private void LeftMarginPlus()
        {
            textBoxLeftMargin.Text = (++LeftMargin).ToString();
            updateTextPictureBox();
        }

        private void LeftMarginMinus()
        {
            textBoxLeftMargin.Text = (--LeftMargin).ToString();
            updateTextPictureBox();
        }

        private void TopMarginPlus()
        {
            textBoxTopMargin.Text = (++TopMargin).ToString();
            updateTextPictureBox();
        }

        private void TopMarginMinus()
        {
            textBoxTopMargin.Text = (--TopMargin).ToString();
            updateTextPictureBox();
        }

        private void EjectPosPlus()
        {
            textBoxEjectPositionOffset.Text = (++EjectPosOffset).ToString();
            updatePictureBoxEjectPos();
        }

        private void EjectPosMinus()
        {
            textBoxEjectPositionOffset.Text = (--EjectPosOffset).ToString();
            updatePictureBoxEjectPos();
        }

        /// <summary>
        /// Reads a whole number from an edit box; tells the user and returns false when the box
        /// holds none.
        /// </summary>
        private static bool ReadNumber(TextBox box, out int value)
        {
            if (int.TryParse(box.Text, out value))
                return true;
            MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("NOT_A_NUMBER"));
            return false;
        }

        private void buttonSavePrintSettings_Click(object sender, EventArgs e)
        {
            int left, top, eject;
            if (!ReadNumber(textBoxLeftMargin, out left) || !ReadNumber(textBoxTopMargin, out top) || !ReadNumber(textBoxEjectPositionOffset, out eject))
                return;
            LeftMargin = left;
            TopMargin = top;
            EjectPosOffset = eject;

            lock (PrinterLock)
            {
                if (Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    Module1.REST_USB_setMargins(UsbPrinterIDX, FromMm(left), FromMm(top));
                    Module1.REST_USB_setEjectPositionOffset(UsbPrinterIDX, FromMm(eject));
                }
                else if (Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
                    Module1.REST_NET_setMargins(FromMm(left), FromMm(top));
                    Module1.REST_NET_setEjectPositionOffset(FromMm(eject));
                }
            }

            textBoxTopMarginEdit = false;
            textBoxLeftMarginEdit = false;
            textBoxEjectPositionOffsetEdit = false;
            buttonSavePrintSettings.Enabled = false;
        }

        private void buttonSaveSettings_Click(object sender, EventArgs e)
        {
            int grab = 0, capping = 0, dry = 0, spit = 0, peelStart = 0;
            if ((textBoxGrabDelayEdit && !ReadNumber(textBoxGrabDelay, out grab)) ||
                (textBoxAutoCapTimeoutEdit && !ReadNumber(textBoxAutoCapTimeout, out capping)) ||
                (textBoxDryTimeEdit && !ReadNumber(textBoxDryTime, out dry)) ||
                (textBoxPreJobCloggRecoverySpitCyclesEdit && !ReadNumber(textBoxPreJobCloggRecoverySpitCycles, out spit)) ||
                (textBoxPeelStartTimeoutEdit && !ReadNumber(textBoxPeelStartTimeout, out peelStart)))
                return;

            // Entry 8 of the decap spit volume is "manual"; entries 0-7 are volumes.
            int decap = comboBoxDecapSpitVolume.SelectedIndex;
            bool decapEdit = (decap == 8 && ManualDecapSpit != 0) || (decap >= 0 && decap < 8 && (ManualDecapSpit != 1 || decap != DecapSpitVolumeFromPrinter));
            int peelPlate = comboBoxPeelPlate.SelectedIndex;

            lock (PrinterLock)
            {
                if (Connection_t.Usb == Connection && UsbPrinterIDX >= 0)
                {
                    if (textBoxGrabDelayEdit)
                        Module1.REST_USB_SetGrabDelay(UsbPrinterIDX, grab);
                    if (textBoxAutoCapTimeoutEdit)
                        Module1.setAutoCapTimeout(UsbPrinterIDX, capping);
                    if (textBoxDryTimeEdit)
                        Module1.setDryTime(UsbPrinterIDX, dry);
                    if (textBoxPreJobCloggRecoverySpitCyclesEdit)
                        Module1.setPreJobCloggRecoverySpitCycles(UsbPrinterIDX, spit);
                    if (textBoxPeelStartTimeoutEdit)
                        Module1.REST_USB_SetPeelStartTimeout(UsbPrinterIDX, peelStart);
                    if (textBoxPeelPlateEdit)
                        Module1.REST_USB_SetPeelPlate(UsbPrinterIDX, peelPlate);
                    if (decapEdit)
                    {
                        Module1.REST_USB_SetExternalDecapSpitControl(UsbPrinterIDX, (decap == 8) ? 0 : 1);
                        if (decap < 8)
                            Module1.REST_USB_SetDecapSpitVolume(UsbPrinterIDX, decap);
                    }
                }
                else if (Connection_t.Net != Connection)
                {
                    return;
                }
                else
                {
                    if (textBoxGrabDelayEdit)
                        Module1.REST_NET_SetGrabDelay(grab);
                    if (textBoxAutoCapTimeoutEdit)
                        Module1.REST_NET_SetAutoCapTimeout(capping);
                    if (textBoxDryTimeEdit)
                        Module1.REST_NET_SetDryTime(dry);
                    if (textBoxPreJobCloggRecoverySpitCyclesEdit)
                        Module1.REST_NET_SetPreJobCloggRecoverySpitCycles(spit);
                    if (textBoxPeelStartTimeoutEdit)
                        Module1.REST_NET_SetPeelStartTimeout(peelStart);
                    if (textBoxPeelPlateEdit)
                        Module1.REST_NET_SetPeelPlate(peelPlate);
                    if (decapEdit)
                    {
                        Module1.REST_NET_SetExternalDecapSpitControl((decap == 8) ? 0 : 1);
                        if (decap < 8)
                            Module1.REST_NET_SetDecapSpitVolume(decap);
                    }
                }
            }

            textBoxPreJobCloggRecoverySpitCyclesEdit = false;
            textBoxDryTimeEdit = false;
            textBoxAutoCapTimeoutEdit = false;
            textBoxGrabDelayEdit = false;
            textBoxPeelStartTimeoutEdit = false;
            textBoxPeelPlateEdit = false;
            // Shown again from the printer by the next poll.
            DecapSpitVolumeFromPrinter = -1;
            buttonSaveSettings.Enabled = false;
        }

        private void buttonSaveLabelHeight_Click(object sender, EventArgs e)
        {
            int size;
            if (!ReadNumber(textBoxPageSize, out size))
                return;
            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection && UsbPrinterIDX >= 0)
                    Module1.REST_USB_SetPageSize(UsbPrinterIDX, FromMm(size));
                else if (Connection_t.NET == Connection)
                    Module1.REST_NET_SetPageSize(FromMm(size));
            }
            PageSizeEdit = false;
        }

        private void buttonSTD_SaveWaitIntervall_Click(object sender, EventArgs e)
        {
            int pages;
            if (!ReadNumber(textBoxSTD_WaitIntervall, out pages))
                return;
            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection && UsbPrinterIDX >= 0)
                    Module1.REST_USB_SetEjectTypeNPage(UsbPrinterIDX, pages);
                else if (Connection_t.NET == Connection)
                    Module1.REST_NET_SetEjectTypeNPage(pages);
            }
            textBoxSTD_WaitIntervallEdit = false;
        }

        private void customButtonSTD_GoOnPrinting_Click(object sender, EventArgs e)
        {
            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection && UsbPrinterIDX >= 0)
                    Module1.REST_USB_SendContinueSignal(UsbPrinterIDX);
                else if (Connection_t.NET == Connection)
                    Module1.REST_NET_SendContinueSignal();
            }
        }
        #endregion

        #region >>>>>> Ink costs <<<<<<
        /// <summary>
        /// Loads the cartridge prices and the ink cost counters' starts from the user's settings.
        /// </summary>
        private void LoadUserSettings()
        {
            if (File.Exists(UserSettingsFile))
            {
                foreach (string line in File.ReadAllLines(UserSettingsFile))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                        userSettings[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            }
            Func<string, double> read = key => userSettings.ContainsKey(key) ? double.Parse(userSettings[key], CultureInfo.InvariantCulture) : 0.0;
            priceC = read("PriceC");
            priceM = read("PriceM");
            priceY = read("PriceY");
            priceK = read("PriceK");
            // The first TextChanged of each box is taken as the loaded value (price*StartupUpdate).
            textBoxPriceCartridge_C.Text = priceC.ToString();
            textBoxPriceCartridge_M.Text = priceM.ToString();
            textBoxPriceCartridge_Y.Text = priceY.ToString();
            textBoxPriceCartridge_K.Text = priceK.ToString();
        }

        private void SaveUserSettings()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(UserSettingsFile));
            File.WriteAllLines(UserSettingsFile, userSettings.Select(setting => setting.Key + "=" + setting.Value));
        }

        private void buttonSaveCartridgePrice_Click(object sender, EventArgs e)
        {
            double c, m, y, k;
            if (!double.TryParse(textBoxPriceCartridge_C.Text, out c) || !double.TryParse(textBoxPriceCartridge_M.Text, out m) ||
                !double.TryParse(textBoxPriceCartridge_Y.Text, out y) || !double.TryParse(textBoxPriceCartridge_K.Text, out k))
            {
                MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("NOT_A_NUMBER"));
                return;
            }
            priceC = c;
            priceM = m;
            priceY = y;
            priceK = k;
            userSettings["PriceC"] = c.ToString(CultureInfo.InvariantCulture);
            userSettings["PriceM"] = m.ToString(CultureInfo.InvariantCulture);
            userSettings["PriceY"] = y.ToString(CultureInfo.InvariantCulture);
            userSettings["PriceK"] = k.ToString(CultureInfo.InvariantCulture);
            SaveUserSettings();
            foreach (TextBox box in new TextBox[] { textBoxPriceCartridge_C, textBoxPriceCartridge_M, textBoxPriceCartridge_Y, textBoxPriceCartridge_K })
                box.ForeColor = ColorFromPrinter;
            buttonSaveCartridgePrice.Image = null;
            ShowInkCosts();
        }

        private void customButtonResetInkCostCounter_Click(object sender, EventArgs e)
        {
            if (Connection_t.USB != Connection && Connection_t.NET != Connection)
                return;
            userSettings[SerialFromPrinterName(mPrinterName)] = string.Join(",", productUsage.PageCount, productUsage.InkUsedC, productUsage.InkUsedM, productUsage.InkUsedY, productUsage.InkUsedK);
            SaveUserSettings();
            ShowInkCosts();
        }
        #endregion

        #region >>>>>> Printing <<<<<<
        /// <summary>
        /// Sends print data to the connected printer, as ButtonTestPrintMargins_Click does.
        /// </summary>
        private unsafe void PrintBuffer(byte* data, int size)
        {
            lock (PrinterLock)
            {
                if ((Connection_t.USB == Connection) && (UsbPrinterIDX >= 0))
                    Module1.printFromBuffer(UsbPrinterIDX, data, size);
                else if (Connection_t.Net == Connection)
                    Module1.REST_NET_Print((sbyte*)data, size);
            }
        }

        /// <summary>
        /// Sends the embedded test page <paramref name="id"/> (RT_RCDATA) to the printer.
        /// </summary>
        private unsafe void PrintFileFromRessource(int id)
        {
            HRSRC__* resourceHandle = Module1.FindResourceW(null, (char*)id, (char*)10);
            if (resourceHandle != null)
            {
                byte* data = (byte*)Module1.LockResource(Module1.LoadResource(null, resourceHandle));
                int size = (int)Module1.SizeofResource(null, resourceHandle);
                if ((data != null) && (size > 0))
                    PrintBuffer(data, size);
            }
        }

        private unsafe void buttonPrintFromFile_Click(object sender, EventArgs e)
        {
            if (openFileDialogPrintFromFile.ShowDialog() != DialogResult.OK)
                return;
            byte[] file = File.ReadAllBytes(openFileDialogPrintFromFile.FileName);
            if (file.Length > 0)
            {
                fixed (byte* data = file)
                    PrintBuffer(data, file.Length);
            }
        }
        #endregion
    }
}
