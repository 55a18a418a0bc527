/*
 * Drives the printer form's peeler and mechanism controls. A test-print button sends a resource
 * embedded in the executable to the printer, and info buttons show localized help. A combo box
 * switches the mechanism between standard and peel/cut modes. Each printer call runs under
 * PrinterLock and goes over USB only when UsbPrinterIDX is non-negative, otherwise over the
 * network when Connection is Net. The combo handler checks mechSku, RollLoaded and the serial
 * number, then asks for confirmation before calling changeSkuType.
 */
#pragma warning disable 1591

namespace BraveVik
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Net.NetworkInformation;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security.Permissions;
    using System.Text;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        /// <summary>
        /// The resource is found by integer ID with a null module handle, so it is looked up in the
        /// process executable; a null handle or a zero size skips printing without any message.
        /// </summary>
        private unsafe void ButtonTestPrintMargins_Click(object sender, EventArgs e)
        {
            HRSRC__* resourceHandle = Module1.FindResourceW(null, (char*) 103, (char*) 10);
            if (resourceHandle != null)
            {
                void* resourceData = Module1.LoadResource(null, resourceHandle);
                if (resourceData != null)
                {
                    byte* data = (byte*) Module1.LockResource(resourceData);
                    int size = (int) Module1.SizeofResource(null, resourceHandle);
                    if ((data != null) && (size > 0))
                    {
                        // PrinterLock keeps this raw send from interleaving with other printer
                        // calls; on USB with a negative UsbPrinterIDX, or any other Connection
                        // value, nothing is sent.
                        lock (PrinterLock)
                        {
                            if ((Connection_t.USB == Connection) && (UsbPrinterIDX >= 0))
                            {
                                Module1.printFromBuffer(UsbPrinterIDX, data, size);
                            }
                            else if (Connection_t.Net == Connection)
                            {
                                Module1.REST_NET_Print((sbyte*) data, size);
                            }
                        }
                    }
                }
            }
        }

        private void tabPageMargins_Click(object sender, EventArgs e)
        {
        }

        private void ButtonPrintManagement_Click(object sender, EventArgs e)
        {
            // Opens the Windows Print Management snap-in in the Management Console host.
            Process.Start("mmc.exe", "printmanagement.msc");
        }

        private void customButtonClearQueueInfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("INFO_CLEAR_QUEUE"), Globals.LangRes[Module1.SelectedLanguage].GetString("BUTTON_CLEAR_QUEUE"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void customButtonQueueCounterInfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("INFO_QUEUE_COUNTER"), Globals.LangRes[Module1.SelectedLanguage].GetString("PEEL_QUEUE_COUNTER"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void customButtonPeelQueueInfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("INFO_PEEL_QUEUE"), Globals.LangRes[Module1.SelectedLanguage].GetString("PEEL_QUEUE"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Replaces the list with the progress user state and sets ErrorWarningListUpdate to flag
        /// new data; a null state keeps the old list and flag.
        /// </summary>
        private void backgroundWorkerErrorWarningList_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                this.ErrorWarningList = (List<string>) e.UserState;
                this.ErrorWarningListUpdate = true;
            }
        }

        /// <summary>
        /// result starts at 0, so a USB connection with a negative UsbPrinterIDX, or no matching
        /// connection, is reported as a failure just like a 0 return.
        /// </summary>
        private void changeSkuType(int sku)
        {
            int result = 0;
            lock (PrinterLock)
            {
                if ((Connection_t.USB == Connection) && (UsbPrinterIDX >= 0))
                {
                    result = Module1.REST_USB_ChangeMechSku(UsbPrinterIDX, sku);
                }
                else if (Connection_t.Net == Connection)
                {
                    result = Module1.REST_NET_ChangeMechSku(sku);
                }
            }
            if (result == 0)
            {
                MessageBox.Show("Failed to change MechSku Type");
            }
        }

        private void comboBoxPEEL_CUT_STD_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.comboBoxPEEL_CUT_STD.SelectedIndex;
            // Picking the mode already set does nothing: index 0 with MechSkuCJ2, or index 1 with
            // MechSkuCJ2Cutter or MechSkuCJ2P.
            if ((selectedIndex != 0) || (MechSkuType_t.MechSkuCJ2 != this.mechSku))
            {
                if ((selectedIndex == 1) && ((MechSkuType_t.MechSkuCJ2Cutter == this.mechSku) || (MechSkuType_t.MechSkuCJ2P == this.mechSku)))
                {
                    return;
                }
                // With a roll loaded, the switch is refused and the combo is reset to the current
                // mode. If that re-raises this handler, the index now matches mechSku and the
                // check above returns. Other mechSku values keep the user's selection.
                if (this.RollLoaded)
                {
                    MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("ENSURE_NO_LABEL"));
                    switch (this.mechSku)
                    {
                        case MechSkuType_t.MechSkuCJ2Cutter:
                        case MechSkuType_t.MechSkuCJ2P:
                            this.comboBoxPEEL_CUT_STD.SelectedIndex = 1;
                            break;

                        case MechSkuType_t.MechSkuCJ2:
                            this.comboBoxPEEL_CUT_STD.SelectedIndex = 0;
                            break;
                    }
                }
                else
                {
                    int sku = 0;
                    bool skuDetermined = true;
                    // Index 0 keeps sku at 0 for standard mode. Index 1 takes the code from the
                    // serial prefix. Any other index, such as -1, shows both the range error and
                    // the mismatch error.
                    if (selectedIndex != 0)
                    {
                        if (selectedIndex != 1)
                        {
                            MessageBox.Show("ERROR: Selected index out of Range");
                            skuDetermined = false;
                        }
                        else
                        {
                            string printerSerialNo = SerialFromPrinterName(this.mPrinterName);
                            // A peel/cut code is chosen only from MechSkuCJ2; for example, a
                            // serial starting "42KP" gives sku 6. Any other mechSku falls to the
                            // error branch.
                            if ((printerSerialNo.StartsWith("CJ2C") || printerSerialNo.StartsWith("42KC")) && (MechSkuType_t.MechSkuCJ2 == this.mechSku))
                            {
                                sku = 1;
                            }
                            else if ((printerSerialNo.StartsWith("CJ2P") || printerSerialNo.StartsWith("42KP")) && (MechSkuType_t.MechSkuCJ2 == this.mechSku))
                            {
                                sku = 6;
                            }
                            else
                            {
                                MessageBox.Show("ERROR: Couldn't determine MechSKU from SerialNo");
                                skuDetermined = false;
                            }
                        }
                    }
                    if (skuDetermined)
                    {
                        // Cancel leaves the printer unchanged while the combo keeps showing the
                        // new index.
                        if (DialogResult.OK == MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("PEELER_CUTTER_TO_STD_DETAIL"), Globals.LangRes[Module1.SelectedLanguage].GetString("PEELER_CUTTER_TO_STD_CAPTION"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
                        {
                            this.changeSkuType(sku);
                        }
                    }
                    else
                    {
                        MessageBox.Show("ERROR: There is some mismatch in selected index and serialnumber and current MechSKU.");
                    }
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // base.Dispose(true) sits in finally so the form is still disposed if
                // DisposeComponents throws.
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
