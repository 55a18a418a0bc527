/*
 * Keeps the main form's text in step with the chosen language, and passes user choices to the
 * connected printer: media type, print quality level, media positioning and peel commands.
 * LanguageChanged reads every string from Globals.LangRes, indexed by Module1.SelectedLanguage. It
 * then tells three child forms about the change and raises updateNeededDueToLanguageChange as its
 * last step. Every printer call first takes PrinterLock and then picks the USB or network route
 * from Connection; the USB route also needs UsbPrinterIDX to be zero or more. Media type buttons
 * split the work: Click sends the type to the printer and CheckedChanged runs local handling.
 * Margin and eject offsets are shown by moving picture boxes away from fixed base coordinates.
 */
using System;
using System.Drawing;
using System.Data;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;


namespace BraveVik
{
    public partial class Form1 : Form
    {
        #region >>>>>> Language <<<<<<
        /// <summary>
        /// Re-applies every visible caption and tooltip from the resource set of
        /// Module1.SelectedLanguage and hides the language picker. Every string is looked up again
        /// on each call, so calling it twice is harmless.
        /// </summary>
        public void LanguageChanged()
        {
            // Before any text changes, the selected language is handed to the current-language
            // button's setImage and the picker panel is closed, so the picker is hidden whichever
            // control started the switch.
            buttonLanguageCurrent.setImage(Module1.SelectedLanguage);
            panelLanguage.Visible = false;

            // Each caption below indexes Globals.LangRes by Module1.SelectedLanguage and reads one
            // key. Key names must match the resource entries exactly, because the form keeps no
            // fallback text of its own here.
            label_InkLevel.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("INK_LEVELS");
            labelLabelSize.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("LABEL_SIZE");
            rotatedLabelLabelHeight.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("LABEL_HEIGHT");
            labelWasteInk.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("WASTE_INK_PAD");

            // Menu entries are renamed too. MenuPeeler and MenuSupport also choose tab pages
            // through their CheckedChanged handlers further down, but changing their Text here
            // does not check or uncheck them.
            MenuConnection.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MENU_CONNECTION");
            MenuPrint.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MENU_PRINT");
            MenuMargins.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MENU_MARGINS");
            MenuSettings.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MENU_SETTINGS");
            MenuInfo.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MENU_INFO");
            MenuService.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MENU_SERVICE");
            MenuPeeler.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MENU_PEELER");
            MenuSupport.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MENU_SUPPORT");

            // The auto-load check box also gets a translated tooltip near the end of this method,
            // from a separate TOOLTIP_AUTO_LOAD key.
            checkBox_AutoLoad.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("AUTO_LOAD");

            //  PrinterMargins
            labelLeftMargin.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MENU_MARGINS_LEFT");
            // The margin labels use keys that share the MENU_MARGINS_ prefix with the margins menu
            // entry above, so each group of keys sits together in the resource set.
            labelTopMargin.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MENU_MARGINS_TOP");
            labelEjectPositionOffset.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MENU_MARGINS_EJECT");
            // The print action labels for the PRN file, diagnostics page, nozzle pattern and
            // network configuration page each have their own key.
            labelPrintPrnFile.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRINT_PRN_FILE");
            labelPrintDiagnosticsPage.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRINT_DIAG_PAGE");
            labelPrintNozzlePattern.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRINT_NOZZLE_PATTERN");
            labelPrintNetworkConfigPage.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRINT_NETWORK_CONFIG_PAGE");

            //  PrinterSettings
            customButtonTeach.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("BUTTON_TEACH");
            // The load/unload button caption reflects the current roll state, so it must be
            // recomputed here rather than set once; otherwise a language switch would show the
            // wrong action.
            if (RollLoaded)
                ButtonLoadUnloadRoll.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("BUTTON_UNLOAD_ROLL");
            else
                ButtonLoadUnloadRoll.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("BUTTON_LOAD_ROLL");
            // Unlike the load/unload button, this status caption is the same whether or not a roll
            // is loaded, so it needs no RollLoaded test.
            statusButtonRollLoaded.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("STATUS_BUTTON_ROLL");
            // Only the PPS captions change here. Which PPS button is checked is left alone, so
            // this method does not trigger the PPS CheckedChanged handlers that send levels to the
            // printer.
            roundRadioButtonPPS_AUTO.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PPS_AUTO");
            roundRadioButtonPPS_HIGH.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PPS_HIGH");
            roundRadioButtonPPS_MEDIUM.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PPS_MEDIUM");
            roundRadioButtonPPS_LOW.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PPS_LOW");


            // Settings
            labelPrint.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("LABEL_PRINT");
            // Each setting label has a matching unit label set right after, so a translation can
            // put the unit wording in the language's own order.
            labelGrabDelay.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("GRAB_DELAY");
            labelCappingTime.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("CAPPING_TIME");
            labelDryTime.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("DRY_TIME");
            labelPreHeatCycles.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRE_HEAT");
            labelGrabDelayUnit.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("GRAB_DELAY_UNIT");
            labelCappingTimeUnit.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("CAPPING_TIME_UNIT");
            // labelPreJobCloggRecoverySpitCyclesUnit receives PRE_HEAT_UNIT, so it pairs with
            // labelPreHeatCycles above even though the names differ.
            labelPreJobCloggRecoverySpitCyclesUnit.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRE_HEAT_UNIT");
            labelDryTimeUnit.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("DRY_TIME_UNIT");
            labelOverspray.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("OVERSPRAY");
            // The cancel-wider-jobs and label-pair check boxes also get tooltips in the block
            // below, from TOOLTIP_OVERPRINT_RIGHT and TOOLTIP_LABEL_PAIR.
            customCheckBoxCancelWiderJobs.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("CANCEL_WIDER_JOBS");
            customCheckBoxLabelPair.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("LABEL_PAIR");
            buttonConsumables.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("CONSUMABLES");
            labelPPS.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PPS");
            checkBox_WaitForSignal.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("WAIT_FOR_SIGNAL");
            // The continue-signal caption follows the mechanism variant: the NSTD2012_1CUT build
            // gets the cut wording, every other build the standard wording.
            customButtonSTD_GoOnPrinting.Text = Globals.LangRes[Module1.SelectedLanguage].GetString((mechSku == MechSkuType_t.NSTD2012_1CUT) ? "CONTINUE_SIGNAL_CUT" : "CONTINUE_SIGNAL_STD");
            labelEjectMode.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("EJECT_MODE");
            // These two labels reuse the TOOLTIP_ keys that the matching clean and align buttons
            // get as tooltips below, so the label and the hover text read the same.
            labelPrintheadAlignment.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_ALIGN_PRINTHEAD");
            labelPrintheadCleaning.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_CLEAN_PRINTHEAD");

            RadioButton_EjectMode_Auto.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("EJECT_TYPE_AUTO_STD");
            // Continuous and after-job eject captions switch on the same NSTD2012_1CUT check as
            // the continue-signal button, so the two stay consistent for a given mechanism.
            RadioButton_EjectMode_Continuous.Text = Globals.LangRes[Module1.SelectedLanguage].GetString((mechSku == MechSkuType_t.NSTD2012_1CUT) ? "EJECT_TYPE_CONTINUOUS_CUT" : "EJECT_TYPE_CONTINUOUS_STD");
            RadioButton_EjectMode_AfterJob.Text = Globals.LangRes[Module1.SelectedLanguage].GetString((mechSku == MechSkuType_t.NSTD2012_1CUT) ? "EJECT_TYPE_AFTER_JOB_CUT" : "EJECT_TYPE_AFTER_JOB_STD");
            // The after-N-pages choice is split over two controls. The radio button carries
            // EJECT_TYPE_N_PAGES_1 and Label_EjectMode_AfterNPages carries EJECT_TYPE_N_PAGES_2,
            // so a translation must split its sentence the same way.
            RadioButton_EjectMode_AfterNPages.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("EJECT_TYPE_N_PAGES_1");

            Label_EjectMode_AfterNPages.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("EJECT_TYPE_N_PAGES_2");
            // The SPS peel-and-apply caption and its ALLOW check box are separate keys, so the
            // check box shows only the short word.
            labelCaptionSpsPeelAndApply.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("SPS_TRIGGERED_PEEL_N_APPLY");
            customCheckBox_AllowPeelNApplySPS.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("ALLOW");
            ButtonPrintManagement.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRINT_MANAGEMENT");
            customCheckBoxBottomOverspray.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("BOTTOM_EDGE");
            customButtonMoveToPrintPos.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MOVE_TO_PRINT_POS");
            customButtonTestPeel.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PEEL_LABEL");

            // The unload-to-front check box belongs to the settings group and is set here, apart
            // from the roll load/unload button above.
            customCheckBoxUnloadToFront.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("UNLOAD_TO_FRONT");


            //  about

            labelContact.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("CONTACT");
            label6.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("ADRESSE");
            labelTotalPages.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("TOTAL_PAGES");

            // Printer info, serial and search labels are plain captions; the values shown beside
            // them are not touched by this method.
            labelPrinterInfo.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRINTER_INFO");
            labelSerial.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("SERIAL");
            labelSearchPrinters.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRINTER_SEARCH");

            // The margin test print button and the queue clear button are renamed here, next to
            // the about captions.
            ButtonTestPrintMargins.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("TEST_PRINT");
            ButtonClearQueue.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("BUTTON_CLEAR_QUEUE");


            //  MenuPeeler

            labelMultiPrint.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MULTIPRINT_PEEL_APPY");
            // The peel queue check box is labelled alongside the multi-print peel-and-apply
            // caption on the peeler tab.
            customCheckBoxPeelQ.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PEEL_QUEUE");


            // The price captions come from keys ending in _UNIT, so the currency wording is part
            // of the translation and not fixed in code.
            labelPricePerLabel.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRICE_PER_LABEL_UNIT");
            labelPricePrintTotalEUR.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRICE_TOTAL_UNIT");
            // buttonSavePrintSettings and buttonSaveSettings both read the SAVE key, so one
            // resource entry renames both.
            buttonSavePrintSettings.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("SAVE");


            //  Save Settings

            buttonSaveSettings.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("SAVE");


            // The waste-ink tooltip is placed on both the label and its bar graph, so hovering
            // over either shows the same text.
            toolTip1.SetToolTip(labelWasteInk, Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_WASTE_INK_PAD"));
            toolTip1.SetToolTip(colorBarGraphWasteInk, Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_WASTE_INK_PAD"));
            toolTip1.SetToolTip(customButtonCleanPrinthead, Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_CLEAN_PRINTHEAD"));
            toolTip1.SetToolTip(customButtonAlignPrinthead, Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_ALIGN_PRINTHEAD"));
            toolTip1.SetToolTip(checkBox_AutoLoad, Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_AUTO_LOAD"));
            toolTip1.SetToolTip(customCheckBoxLabelPair, Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_LABEL_PAIR"));
            toolTip1.SetToolTip(labelPPS, Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_PPS"));
            // customCheckBoxCancelWiderJobs takes the TOOLTIP_OVERPRINT_RIGHT text; the key is not
            // named after the check box.
            toolTip1.SetToolTip(customCheckBoxCancelWiderJobs, Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_OVERPRINT_RIGHT"));
            toolTip1.SetToolTip(statusButtonTeach, Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_GAP_BM_SENSOR"));
            // The ink reset button gets a tooltip here, and its caption is set twice further down.
            toolTip1.SetToolTip(customButtonResetInkCostCounter, Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_INK_RESET"));
            toolTip1.SetToolTip(statusButtonServiceLimit, Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_SERVICE_LIMIT"));
            toolTip1.SetToolTip(statusButtonRollLoaded, Globals.LangRes[Module1.SelectedLanguage].GetString("TOOLTIP_ROLL_LOADED"));
            // These timeout captions are fixed text and are not translated; the numbers 0 to 3 map
            // to the listed durations and stay the same in every language.
            toolTip1.SetToolTip(labelPeelStartTimeoutUnit, "0 = 30sec" + Environment.NewLine + "1 = 5min" + Environment.NewLine + "2 = 10min" + Environment.NewLine + "3 = no timeout");
            toolTip1.SetToolTip(labelPeelStartTimeout, "0 = 30sec" + Environment.NewLine + "1 = 5min" + Environment.NewLine + "2 = 10min" + Environment.NewLine + "3 = no timeout");
            // Peel plate choices 0 and 1 are shown as fixed text, independent of the selected
            // language.
            toolTip1.SetToolTip(labelPeelPlateUnit, "0 = PP180" + Environment.NewLine + "1 = PP160" + Environment.NewLine);
            // The peel plate text ends with a line break after its last entry, while the timeout
            // text above ends without one.
            toolTip1.SetToolTip(labelPeelPlate, "0 = PP180" + Environment.NewLine + "1 = PP160" + Environment.NewLine);


            // Only the connection status text depends on the live link state; any other Connection
            // value leaves the previous caption in place.
            switch (Connection)
            {
                // NOT_CONNECTED shows only the translated word, with no transport suffix.
                case Connection_t.NOT_CONNECTED:
                    {
                        statusButtonConnection.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("NOT_CONNECTED");
                        break;
                    }

                case Connection_t.USB:
                    {
                        // The transport name is added as fixed text after the translated word, so
                        // in every language the caption ends with " (USB)" or " (NET)".
                        statusButtonConnection.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("CONNECTED") + " (USB)";
                        break;
                    }

                case Connection_t.NET:
                    {
                        statusButtonConnection.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("CONNECTED") + " (NET)";
                        break;
                    }
                default:
                    break;
            }


            // The network and USB search buttons both read SEARCH_PRINTERS; only the connect
            // button and its labels have their own keys.
            customButtonSearchNETPrinter.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("SEARCH_PRINTERS");
            customButtonSearchUSBPrinter.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("SEARCH_PRINTERS");
            customButtonConnectionManually.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("CONNECT");
            labelIpOrHostname.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("IP_HOST");
            labelManualConnection.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("MANUAL_CONNECTION");


            // The ink cost group's caption, cartridge price and printing cost labels are set here;
            // the amounts shown are not changed.
            labelCaption.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("INK_COST_CALC");
            labelPricePerCartridge.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("CARTRIDGE_PRICE");
            labelPrintCost.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("INK_COST_PRINTING");
            customButtonResetInkCostCounter.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("INK_COST_RESET");
            labelLabels.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("LABELS");

            labelInsert.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("LABEL_HANDLING");

            // Three reset buttons share the RESET key, including the ink cost button whose earlier
            // caption is overwritten next.
            buttonResetMargins.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("RESET");
            // This overwrites the INK_COST_RESET caption assigned earlier, so the reset button
            // always ends up showing the RESET text.
            customButtonResetInkCostCounter.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("RESET");
            buttonResetSomeSettings.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("RESET");


            // The global print speed choices are set here. The user-defined button leads to
            // printSpeedForm, which is also told about the language change below.
            labelGlobalPrintSpeed.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRINT_SPEED");
            radioButtonPrintSlow.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRINTSPEED_SLOW");
            radioButtonPrintMedium.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRINTSPEED_MEDIUM");
            radioButtonPrintFast.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRINTSPEED_FAST");
            buttonUserDefinedPrintSpeed.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("PRINTSPEED_USER_DEFINED");

            // alle Childforms  sofern vorhanden informieren
            enterMediaWidthForm.LanguageChanged();
            printSpeedForm.LanguageChanged();
            sensorTeachForm.LanguageChanged();


            // Transit to read updateVariables()
            updateNeededDueToLanguageChange = true;
        }
        #endregion

        #region >>>>>> TabControl <<<<<<
        /// <summary>
        /// Switches the tab only when the entry becomes checked; unchecking MenuPeeler leaves
        /// whatever tab is showing.
        /// </summary>
        private void MenuPeeler_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuPeeler.Checked)
            {
                customTabControl.SelectedTab = tabPagePeeler;
            }
        }

        /// <summary>
        /// Same rule as the peeler entry: only a newly checked MenuSupport selects tabPageSupport.
        /// </summary>
        private void MenuSupport_CheckedChanged_1(object sender, EventArgs e)
        {
            if (MenuSupport.Checked)
            {
                customTabControl.SelectedTab = tabPageSupport;
            }
        }
        #endregion

        /// <summary>
        /// Fills the caller's status structure under PrinterLock so the periodic poll and button
        /// actions never talk to the printer at the same time. Returns 0 when not connected or when
        /// no USB printer index is set; otherwise the transport's result is returned.
        /// </summary>
        unsafe private int GetPrinterStatus(Module1.PrinterStatus_t* PrinterStatus)
        {
            // The lock is held for the whole transport call, so a slow reply blocks every other
            // method that takes PrinterLock until it returns.
            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection)
                {
                    // A negative index means no USB printer is selected. The caller gets the same
                    // 0 as when there is no connection, and the structure is not written.
                    if (UsbPrinterIDX < 0)
                        return 0;

                    // The status is written through the caller's pointer, so that pointer must
                    // refer to a valid PrinterStatus_t for the length of the call.
                    return Module1.REST_USB_getPrinterStatus(UsbPrinterIDX, PrinterStatus);
                }

                if (Connection_t.NET == Connection)
                {
                    // The network call's result is converted to int so both transports report
                    // through the same return type.
                    return Convert.ToInt32(Module1.REST_NET_getPrinterStatus(PrinterStatus));
                }

                // Reached for NOT_CONNECTED and for any other Connection value; the caller's
                // structure is left untouched.
                return 0;
            }
        }
        /// <summary>
        /// Same locking and fallback rules as GetPrinterStatus: 0 when there is no usable
        /// connection.
        /// </summary>
        unsafe private int GetProductUsage(Module1.ProductUsage_t* pu)
        {
            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection)
                {
                    // As in GetPrinterStatus, a missing USB index returns 0 without touching the
                    // caller's ProductUsage_t.
                    if (UsbPrinterIDX < 0)
                        return 0;

                    return Module1.REST_USB_GetProductUsage(UsbPrinterIDX, pu);
                }

                if (Connection_t.NET == Connection)
                {
                    // Unlike the status call, the network result is returned as it is, without
                    // Convert.ToInt32.
                    return Module1.REST_NET_GetProductUsage(pu);
                }

                return 0;
            }
        }

        /// <summary>
        /// All periodic work is in timer1_Tick_handler; this handler only forwards the sender and
        /// arguments.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1_Tick_handler(sender, e);
        }

        /// <summary>
        /// Rejected with a message when not connected or while a roll is loaded, because the media
        /// type may only change with the roll unloaded. The wait cursors are set before the lock,
        /// so they show while another printer call still holds it.
        /// </summary>
        private void SetMediaType(MediaType_t mt)
        {
            // The connection test runs first, so with no printer the user sees CONNECT_TO_PRINTER
            // even if RollLoaded is still true.
            if (Connection_t.NOT_CONNECTED == Connection)
            {
                MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("CONNECT_TO_PRINTER"));
                return;
            }

            // Both rejections return before any cursor changes or locking, so a refused click
            // leaves the buttons as they were.
            if (RollLoaded == true)
            {
                MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("UNLOAD_FIRST"));
                return;
            }

            // All five media buttons get the wait cursor at once, whichever button was clicked.
            radioButtonGap.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            radioButtonBlackmark.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            radioButtonContinuous.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            radioButtonZFold.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            radioButtonCutsheet.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection)
                {
                    // A USB connection without a valid printer index sends nothing and returns
                    // silently.
                    if (UsbPrinterIDX < 0)
                        return;

                    Module1.REST_USB_SetMediaType(UsbPrinterIDX, mt);
                    return;
                }

                if (Connection_t.NET == Connection)
                {
                    // The network route has no index guard; any NET connection sends the media
                    // type directly.
                    Module1.REST_NET_SetMediaType(mt);
                    return;
                }
            }
        }

        /// <summary>
        /// Click handlers send the new media type to the printer; the CheckedChanged handlers below
        /// only react locally when a button becomes checked.
        /// </summary>
        private void radioButtonGap_Click(object sender, EventArgs e)
        {
            SetMediaType(MediaType_t.MEDIA_TYPE_WEB_GAP);
        }

        private void radioButtonBlackmark_Click(object sender, EventArgs e)
        {
            SetMediaType(MediaType_t.MEDIA_TYPE_WEB_BLACKMARK);
        }

        private void radioButtonContinuous_Click(object sender, EventArgs e)
        {
            // The continuous button maps to MEDIA_TYPE_WEB_ENDLESS and the Z-fold button to
            // MEDIA_TYPE_FOLDED, so the enum names differ from the control names.
            SetMediaType(MediaType_t.MEDIA_TYPE_WEB_ENDLESS);
        }

        private void radioButtonZFold_Click(object sender, EventArgs e)
        {
            SetMediaType(MediaType_t.MEDIA_TYPE_FOLDED);
        }

        private void radioButtonCutsheet_Click(object sender, EventArgs e)
        {
            // The cut-sheet button sends MEDIA_TYPE_SHEET; like the others, it goes through the
            // connection and roll checks in SetMediaType.
            SetMediaType(MediaType_t.MEDIA_TYPE_SHEET);
        }

        /// <summary>
        /// CheckedChanged also fires when a button is unchecked, so the Checked test keeps only the
        /// newly selected type.
        /// </summary>
        private void radioButtonGap_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonGap.Checked == true)
            {
                HandleMediaTypeChange(MediaType_t.MEDIA_TYPE_WEB_GAP);
            }
        }

        private void radioButtonBlackmark_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonBlackmark.Checked == true)
            {
                HandleMediaTypeChange(MediaType_t.MEDIA_TYPE_WEB_BLACKMARK);
            }
        }

        private void radioButtonContinuous_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonContinuous.Checked == true)
            {
                // Continuous media passes MEDIA_TYPE_WEB_ENDLESS to HandleMediaTypeChange, the
                // same value its Click handler sends to the printer.
                HandleMediaTypeChange(MediaType_t.MEDIA_TYPE_WEB_ENDLESS);
            }
        }

        private void radioButtonZFold_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonZFold.Checked == true)
            {
                HandleMediaTypeChange(MediaType_t.MEDIA_TYPE_FOLDED);
            }
        }

        private void radioButtonCutsheet_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCutsheet.Checked == true)
            {
                HandleMediaTypeChange(MediaType_t.MEDIA_TYPE_SHEET);
            }
        }
        private void label12_Click(object sender, EventArgs e)
        {

        }

        private void roundRadioButtonPPS_AUTO_CheckedChanged(object sender, EventArgs e)
        {
            // Skips the call when the printer already reports this level, so refreshing the radio
            // buttons from the printer state does not echo the same setting back.
            if ((roundRadioButtonPPS_AUTO.Checked == true) && (currentPpsLevel != Module1.PpsLevel.PRINT_QUALITY_AUTO))
            {
                lock (PrinterLock)
                {
                    if (Connection_t.USB == Connection)
                    {
                        // A negative USB index exits without sending anything, while the AUTO
                        // button stays checked on screen.
                        if (UsbPrinterIDX < 0)
                            return;

                        // USB uses setPpsLevel while network uses REST_NET_SetPpsLevel; a change
                        // to one path should be mirrored in the other.
                        Module1.setPpsLevel(UsbPrinterIDX, Module1.PpsLevel.PRINT_QUALITY_AUTO);
                        return;
                    }

                    if (Connection_t.NET == Connection)
                    {
                        Module1.REST_NET_SetPpsLevel(Module1.PpsLevel.PRINT_QUALITY_AUTO);
                        return;
                    }
                }
            }
        }

        private void roundRadioButtonPPS_LOW_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard as the AUTO handler: only a newly checked LOW that differs from
            // currentPpsLevel reaches the printer.
            if ((roundRadioButtonPPS_LOW.Checked == true) && (currentPpsLevel != Module1.PpsLevel.PRINT_QUALITY_LOW))
            {
                lock (PrinterLock)
                {
                    if (Connection_t.USB == Connection)
                    {
                        if (UsbPrinterIDX < 0)
                            return;

                        Module1.setPpsLevel(UsbPrinterIDX, Module1.PpsLevel.PRINT_QUALITY_LOW);
                        return;
                    }

                    if (Connection_t.NET == Connection)
                    {
                        Module1.REST_NET_SetPpsLevel(Module1.PpsLevel.PRINT_QUALITY_LOW);
                        return;
                    }
                }
            }
        }

        private void roundRadioButtonPPS_MEDIUM_CheckedChanged(object sender, EventArgs e)
        {
            // MEDIUM follows the same pattern. If currentPpsLevel already equals
            // PRINT_QUALITY_MEDIUM, checking the button sends nothing.
            if ((roundRadioButtonPPS_MEDIUM.Checked == true) && (currentPpsLevel != Module1.PpsLevel.PRINT_QUALITY_MEDIUM))
            {
                lock (PrinterLock)
                {
                    if (Connection_t.USB == Connection)
                    {
                        if (UsbPrinterIDX < 0)
                            return;

                        Module1.setPpsLevel(UsbPrinterIDX, Module1.PpsLevel.PRINT_QUALITY_MEDIUM);
                        return;
                    }

                    if (Connection_t.NET == Connection)
                    {
                        Module1.REST_NET_SetPpsLevel(Module1.PpsLevel.PRINT_QUALITY_MEDIUM);
                        return;
                    }
                }
            }
        }

        private void roundRadioButtonPPS_HIGH_CheckedChanged(object sender, EventArgs e)
        {
            // HIGH follows the same pattern. Setting the button from printer state, when
            // currentPpsLevel is already HIGH, does not call either transport.
            if ((roundRadioButtonPPS_HIGH.Checked == true) && (currentPpsLevel != Module1.PpsLevel.PRINT_QUALITY_HIGH))
            {
                lock (PrinterLock)
                {
                    if (Connection_t.USB == Connection)
                    {
                        if (UsbPrinterIDX < 0)
                            return;

                        Module1.setPpsLevel(UsbPrinterIDX, Module1.PpsLevel.PRINT_QUALITY_HIGH);
                        return;
                    }

                    if (Connection_t.NET == Connection)
                    {
                        Module1.REST_NET_SetPpsLevel(Module1.PpsLevel.PRINT_QUALITY_HIGH);
                        return;
                    }
                }
            }
        }


        /// <summary>
        /// The preview moves opposite to the margin. For example, LeftMargin 5 and TopMargin 3
        /// place the text at (136, 120); with zero margins it sits at (141, 123).
        /// </summary>
        void updateTextPictureBox()
        {
            Point p = new Point();
            // Each step of LeftMargin moves the preview one pixel left. A LeftMargin above 141
            // gives a negative X, which places the preview past its container's left edge.
            p.X = 141 - LeftMargin;
            // The same holds vertically: TopMargin 130 gives Y = -7, above the container's top
            // edge.
            p.Y = 123 - TopMargin;

            pictureBoxText.Location = p;
        }

        private void buttonLeftMarginPlus_Click(object sender, EventArgs e)
        {
            // These handlers have no checks of their own; any limits on the margins come from
            // LeftMarginPlus and the related methods.
            LeftMarginPlus();
        }

        private void buttonLeftMarginMinus_Click(object sender, EventArgs e)
        {
            LeftMarginMinus();
        }

        private void buttonTopMarginPlus_Click(object sender, EventArgs e)
        {
            TopMarginPlus();
        }

        private void buttonTopMarginMinus_Click(object sender, EventArgs e)
        {
            TopMarginMinus();
        }


        /// <summary>
        /// Only the vertical position follows the eject offset: an offset of 4 gives Y = 6, and a
        /// negative offset moves the marker below 10.
        /// </summary>
        private void updatePictureBoxEjectPos()
        {
            Point p = new Point();
            // X stays fixed at 10, so only EjectPosOffset moves the marker.
            p.X = 10;
            // An offset of 12 gives Y = -2, which puts the marker above the top edge of its
            // container.
            p.Y = 10 - EjectPosOffset;

            pictureBoxEjectPos.Location = p;
        }


        private void buttonEjectPositionMinus_Click(object sender, EventArgs e)
        {
            // Like the margin buttons, the eject buttons only forward to EjectPosMinus and
            // EjectPosPlus.
            EjectPosMinus();
        }

        private void buttonEjectPositionPlus_Click(object sender, EventArgs e)
        {
            EjectPosPlus();
        }

        /// <summary>
        /// Media positioning, test peel and peel-and-stamp share one pattern: a single command is
        /// sent under PrinterLock, and nothing happens when not connected or when the USB index is
        /// negative.
        /// </summary>
        private void buttonPositionMedia_Click(object sender, EventArgs e)
        {
            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection)
                {
                    if (UsbPrinterIDX < 0)
                        return;
                    // The USB variants take UsbPrinterIDX, while the network variants take no
                    // printer argument.
                    Module1.REST_USB_PositionMedia(UsbPrinterIDX);
                    return;
                }

                if (Connection_t.NET == Connection)
                {
                    Module1.REST_NET_PositionMedia();
                    return;
                }
            }
        }


        private void buttonTestPeel_Click(object sender, EventArgs e)
        {
            // Test peel uses the same guard and route choice as media positioning. The call result
            // is not used, so the click gives no feedback here.
            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection)
                {
                    if (UsbPrinterIDX < 0)
                        return;
                    Module1.REST_USB_LabelTestPeel(UsbPrinterIDX);
                    return;
                }

                if (Connection_t.NET == Connection)
                {
                    Module1.REST_NET_LabelTestPeel();
                    return;
                }
            }
        }


        private void buttonPeelAndStamp_Click(object sender, EventArgs e)
        {
            // Unlike SetMediaType, this checks neither RollLoaded nor shows a message; the command
            // goes out whenever a usable connection exists.
            lock (PrinterLock)
            {
                if (Connection_t.USB == Connection)
                {
                    if (UsbPrinterIDX < 0)
                        return;
                    Module1.REST_USB_StartLabelPeelAndStamp(UsbPrinterIDX);
                    return;
                }

                if (Connection_t.NET == Connection)
                {
                    Module1.REST_NET_StartLabelPeelAndStamp();
                    return;
                }
            }
        }
    }
}
