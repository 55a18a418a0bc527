/*
 * Turns clicks and edits in the printer-control window into printer commands, and tracks whether a
 * printer is connected. The command handlers take the shared PrinterLock and then choose a route.
 * With Connection set to USB and UsbPrinterIDX not negative, they call the USB variant with that
 * index; with Connection set to NET, they call the network variant without an index; otherwise
 * nothing is sent. The search and selection handlers fill the USB and NET combo boxes and connect
 * the chosen entry, and NotConnected resets all cached printer values, edit flags and
 * media-dependent controls. Settings text boxes use a one-shot flag per box to tell printer-driven
 * text from user edits.
 */
#pragma warning restore 1591
namespace BraveVik
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Resources;

    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
		/// <summary>
		/// Sends the label-pair setting only while CurrentlyDisabled is false; otherwise it just
		/// shows the localized ONLY_WHEN_ROLL_UNLOADED message. The cursor is switched to a wait
		/// cursor here and is not reset in this handler.
		/// </summary>
		private void customCheckBoxLabelPair_Click(object sender, EventArgs e)
		{
			if (customCheckBoxLabelPair.CurrentlyDisabled == false)
			{
				customCheckBoxLabelPair.Cursor = Cursors.WaitCursor;
				lock (PrinterLock)  
				{
					if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
					{
						// The value sent is the inverse of Checked at the moment Click fires:
						// Checked true sends 0 and Checked false sends 1. The same mapping is used
						// for USB and network.
						int send_value = customCheckBoxLabelPair.Checked ? 0 : 1;
						Module1.REST_USB_SetLabelPair(UsbPrinterIDX, send_value);
					}
					else if (Connection_t.CONNECTION_NET == Connection)
					{
						int send_value = customCheckBoxLabelPair.Checked ? 0 : 1;
						Module1.REST_NET_SetLabelPair(send_value);
					}
				}
			}
			else
				MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("ONLY_WHEN_ROLL_UNLOADED"));
		}
		/// <summary>
		/// Same pattern as the label-pair handler but without the disabled check: the lock is
		/// taken, then the inverse of Checked (true → 0, false → 1) goes to the USB or network
		/// auto-load call.
		/// </summary>
		private void checkBox_AutoLoad_Click(object sender, EventArgs e)
		{
			checkBox_AutoLoad.Cursor = Cursors.WaitCursor;
			lock (PrinterLock)  
			{
				if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
				{
					int send_value = checkBox_AutoLoad.Checked ? 0 : 1;
					Module1.REST_USB_SetAutoLoad(UsbPrinterIDX, send_value);
				}
				else if (Connection_t.CONNECTION_NET == Connection)
				{
					int send_value = checkBox_AutoLoad.Checked ? 0 : 1;
					Module1.REST_NET_SetAutoLoad(send_value);
				}
			}
		}
		/// <summary>
		/// Sends the bottom overspray offset setting with the same inverted mapping, Checked true →
		/// 0 and Checked false → 1.
		/// </summary>
		private void customCheckBoxBottomOverspray_Click(object sender, EventArgs e)
		{
			customCheckBoxBottomOverspray.Cursor = Cursors.WaitCursor;
			lock (PrinterLock)  
			{
				if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
				{
					int send_value = customCheckBoxBottomOverspray.Checked ? 0 : 1;
					Module1.REST_USB_SetBottomOverSprayOffset(UsbPrinterIDX, send_value);
				}
				else if (Connection_t.CONNECTION_NET == Connection)
				{
					int send_value = customCheckBoxBottomOverspray.Checked ? 0 : 1;
					Module1.REST_NET_SetBottomOverSprayOffset(send_value);
				}
			}
		}

		/// <summary>
		/// Switching this option on sends nothing here: it opens the modal width dialog, pre-filled
		/// with mediaWidth, and returns. Only the path that turns the option off reaches the
		/// printer, and it always sends 0.
		/// </summary>
		private void customCheckBoxCancelWiderJobs_Click(object sender, EventArgs e)
		{
			customCheckBoxCancelWiderJobs.Cursor = Cursors.WaitCursor;
			if (customCheckBoxCancelWiderJobs.Checked == true)
			{
				enterMediaWidthForm.UpdateLabelWidth(mediaWidth);
				enterMediaWidthForm.ShowDialog();
				return;
			}

			lock (PrinterLock) 
			{
				if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
					Module1.REST_USB_SetCancelWiderJobs(UsbPrinterIDX, 0);
				else if (Connection_t.CONNECTION_NET == Connection)
					Module1.REST_NET_SetCancelWiderJobs(0);
			}
		}

		/// <summary>
		/// The teach status button blinks only while Teaching is true. Each tick flips blinkOnOff,
		/// so with the 500 ms timer interval set up when the window is built, one on/off cycle
		/// lasts a second.
		/// </summary>
		private void timerBlink_Tick(object sender, EventArgs e)
		{
			if (Teaching)
			{
				statusButtonTeach.blinkOnOff = !statusButtonTeach.blinkOnOff;
			}
		}

		private void customButtonLoadRoll_Click(object sender, EventArgs e)
		{
			lock (PrinterLock) 
			{
				if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
					Module1.REST_USB_LoadRoll(UsbPrinterIDX);
				else if (Connection_t.CONNECTION_NET == Connection)
					Module1.REST_NET_LoadRoll();
			}
		}
		/// <summary>
		/// Shared unload routine, used by the unload button. It follows the same lock-then-route
		/// pattern as loading.
		/// </summary>
		private void unloadRoll()
		{
			lock (PrinterLock) 
			{
				if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
					Module1.REST_USB_UnloadRoll(UsbPrinterIDX);
				else if (Connection_t.CONNECTION_NET == Connection)
					Module1.REST_NET_UnloadRoll();
			}
		}
		private void customButtonUnloadRoll_Click(object sender, EventArgs e)
		{
			unloadRoll();
		}
		private void customButtonMoveToPrintPos_Click(object sender, EventArgs e)
		{
			lock (PrinterLock) 
			{
				if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
					Module1.REST_USB_PositionMedia(UsbPrinterIDX);
				else if (Connection_t.CONNECTION_NET == Connection)
					Module1.REST_NET_PositionMedia();
			}
		}

		/// <summary>
		/// The peel test depends on the mechanism SKU: the IF mechanism gets the peel bit set, and
		/// every other SKU gets the label test peel command, on both USB and network.
		/// </summary>
		private void customButtonTestPeel_Click(object sender, EventArgs e)
		{
			lock (PrinterLock) 
			{
				if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
				{
					if (mechSku == MechSkuType_t.IF)
						Module1.REST_USB_SetPeelBit(UsbPrinterIDX);
					else 
						Module1.REST_USB_LabelTestPeel(UsbPrinterIDX);
				}
				else if (Connection_t.CONNECTION_NET == Connection)
				{
					if (mechSku == MechSkuType_t.IF)
						Module1.REST_NET_SetPeelBit();
					else
						Module1.REST_NET_LabelTestPeel();
				}
			}
		}

		private void buttonConsumables_Click(object sender, EventArgs e)
		{
            OpenLink("https://shop.example/Verbrauchsmaterial/ILP-Serie/ILP-4200/");
		}

		private void customButtonLabelPairInfo_Click(object sender, EventArgs e)
		{
			infoForm.update(InfoPage.LP_INFO);
		}

		/// <summary>
		/// Both routes pass 1 as the cleaning argument. On USB the call is Module1.cleanPrinthead
		/// rather than a REST_USB_ method.
		/// </summary>
		private void customButtonCleanPrinthead_Click(object sender, EventArgs e)
		{
			lock (PrinterLock) 
			{
				if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
					Module1.cleanPrinthead(UsbPrinterIDX, 1);
				else if (Connection_t.CONNECTION_NET == Connection)
					Module1.REST_NET_cleanPrinthead(1);
			}
		}

		/// <summary>
		/// Alignment runs only when no roll is loaded and the media type in the printer is cut
		/// sheet. In every other case the user gets the alignment explanation dialog instead.
		/// </summary>
		private void customButtonAlignPrinthead_Click(object sender, EventArgs e)
		{
			// Here just show info dialog, if align is not possible
			if (!RollLoaded && MediaType_t.MEDIA_TYPE_CUTSHEET == mediaTypeInPrinter)
				Align();
			else
				MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("MESSAGE_PRINTHEAD_ALIGNMENT_DETAIL"), Globals.LangRes[Module1.SelectedLanguage].GetString("MESSAGE_PRINTHEAD_ALIGNMENT_CAPTION"));
		}

		/// <summary>
		/// NotConnected runs first, so no printer index stays active while the list is rebuilt. The
		/// combo box is then emptied and left with no selection before InitPrinterList counts the
		/// printers found.
		/// </summary>
		private unsafe void customButtonSearchUSBPrinter_Click(object sender, EventArgs e)
		{
			int printer_cnt;

			NotConnected();
			comboBoxConnectionUSB.Items.Clear();
			comboBoxConnectionUSB.Text = "";
			comboBoxConnectionUSB.SelectedIndex = -1;
			printer_cnt = Module1.InitPrinterList();

			if (0 == printer_cnt)
				MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("ENSURE_REST_DRIVER"), Globals.LangRes[Module1.SelectedLanguage].GetString("NO_SUPPORTED_PRINTER_FOUND"));
			else
			{
				// Item i in the combo box corresponds to printer i in Module1's list.
				// SelectedIndexChanged relies on this and passes the selected index straight to
				// ConnectedUSB.
				for (int i = 0; i < printer_cnt; i++)
				{
					string printer_name = new string (Module1.GetPrinterName(i));
					comboBoxConnectionUSB.Items.Add(printer_name);
				}
				// With SelectedIndex = -1 combobox has no text, so display a text hint (will be discarded when selecting an item)
				comboBoxConnectionUSB.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("CHOOSE_PRINTER_FROM_DROPDOWN"); 
			}
		}

		/// <summary>
		/// Any selection of 0 or more connects that USB list entry. An index of -1, as left by
		/// clearing the list, falls back to the disconnected state.
		/// </summary>
		private void comboBoxConnectionUSB_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxConnectionUSB.SelectedIndex >= 0)
				ConnectedUSB(comboBoxConnectionUSB.SelectedIndex);
			else
				NotConnected();
		}

		/// <summary>
		/// The network search can block, so a wait cursor is shown for the duration of
		/// InitNetPrinterList and reset to the default afterwards.
		/// </summary>
		private unsafe void customButtonSearchNETPrinter_Click(object sender, EventArgs e)
		{
			int printer_cnt;

			comboBoxConnectionNET.Items.Clear();
			NotConnected();
			if (null != this.Cursor)
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			printer_cnt = Module1.InitNetPrinterList();
			if (null != this.Cursor)
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			if (0 == printer_cnt)
			{
				MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("NO_PRINTER_FOUND_NET"));
			}
			else
			{
				// Each entry is shown as "name - IP". Its position in the list is the number later
				// passed to REST_NET_setActivePrinterNum.
				for (int i = 0; i < printer_cnt; i++)
				{
					string printer_name = new string (Module1.REST_NET_getPrinterName(i));
					string printer_ip = new string (Module1.REST_NET_getPrinterIP(i));
					comboBoxConnectionNET.Items.Add(printer_name + " - " + printer_ip);
				}
				MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("CHOOSE_PRINTER_NET"));
			}
		}


		/// <summary>
		/// The connection is dropped before the new printer is tried, so a failed switch leaves the
		/// window disconnected. A nonzero return from REST_NET_setActivePrinterNum counts as
		/// success: the IP is then read back and handed to ConnectedNET.
		/// </summary>
		private unsafe void comboBoxConnectionNET_SelectedIndexChanged(object sender, EventArgs e)
		{
			NotConnected();
			if (comboBoxConnectionNET.SelectedIndex >= 0)
			{
				if (Module1.REST_NET_setActivePrinterNum(comboBoxConnectionNET.SelectedIndex) != 0)
				{
					string printer_ip = new string(Module1.REST_NET_getCurrentPrinterIP());
					ConnectedNET(true, printer_ip);
				}
				else
				{
					MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("CONNECTION_PROBLEM"));
				}
			}
			else
				NotConnected();
		}


		private void customButtonConnectionManually_Click(object sender, EventArgs e)
		{
			ManualConnectToNetwork();
		}
		
		/// <summary>
		/// Returns the window to its idle state after a disconnect or before a new connection.
		/// Printer-read values go back to -1 or to their UNKNOWN and NONE enums, and every edit
		/// flag and update-from-printer flag is cleared. Media-dependent controls are hidden, and
		/// Teach, load/unload and user-defined speed are disabled.
		/// </summary>
		private void NotConnected()
        {
			Connection = Connection_t.CONNECTION_NONE;
			UsbPrinterIDX = -1;
			labelConnectionDetails.Text = "";
			statusButtonConnection.Status = 0;
			statusButtonConnection.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("NOT_CONNECTED");

			UsbPrinterIDX = -1;
			Net_connected = false;
			// The previous error and machine state are reset so that the next status reading is
			// compared against fresh values rather than those of the old printer.
			previousSpecialError = SpecialError_t.NO_DIA_ERR;
			previousMachineState = MACHINE_STATE_t.MACHINE_JAM;
			avoidUpdateAfterDoorOpen = 0;
			currentPpsLevel = Module1.PpsLevel.PPS_NOT_AVAIL;
			labelHeight = -1;
			gapHeight = -1;
			dryTime = -1;
			preJobCloggRecoverySpitCycles = -1;
			autoCapTimeout = -1;
			grabDelay = -1;
            peelStartTimeout = -1;
			Teaching = false;
			teachingStatus = -1;

			Connection = Connection_t.CONNECTION_NONE;

			mechSku = MechSkuType_t.STANDARD;
			labelState = LabelState_t.LABEL_STATE_UNKNOWN;
			previousLabelState = LabelState_t.LABEL_STATE_UNKNOWN;
			RollLoaded = false;
			// The ink tooltips fall back to the bare colour letters.
			toolTipC = "C";
			toolTipM = "M";
			toolTipY = "Y";
			toolTipK = "K";

			mediaTypeInPrinter = MediaType_t.MEDIA_TYPE_UNKNOWN;
			PrintHeadType = PH_Type.PH_TYPE_MULTI_BEAM;

			PageSizeEdit = false;
			requestedEjectType = EjectType_t.EJECT_TYPE_UNDEFINED;
			textBoxSTD_WaitIntervallEdit = false;
			textBoxSTD_WaitIntervallUpdateFromPrinter = false;
			textBoxLeftMarginEdit = false;
			leftMarginUpdateFromPrinter = false;
			textBoxTopMarginEdit = false;
			topMarginUpdateFromPrinter = false;
			textBoxEjectPositionOffsetEdit = false;
			ejectPosUpdateFromPrinter = false;
			textBoxGrabDelayEdit = false;
			textBoxAutoCapTimeoutEdit = false;
			textBoxDryTimeEdit = false;
			textBoxPreJobCloggRecoverySpitCyclesEdit = false;
			GrabDelayUpdateFromPrinter = false;
			AutoCapTimeoutUpdateFromPrinter = false;
			DryTimeUpdateFromPrinter = false;
			PreJobCloggRecoverySpitCyclesUpdateFromPrinter = false;
			textBoxPeelPlateEdit = false;
			PeelPlateUpdateFromPrinter = false;
			textBoxPeelStartTimeoutEdit = false;
			PeelStartTimeoutUpdateFromPrinter = false;

            buttonSaveLabelHeight.Visible = false;
			labelLabelSize.Visible = false;
			rotatedLabelLabelHeight.Visible = false;
			
			labelLabelHeightValue.Visible = false;
			labelGapValue.Visible = false;
			pictureBoxGapValue.Visible = false;
			labelGapBm.Visible = false;
			buttonSaveLabelHeight.Visible = false;
			labelLabelSize.Visible = false;
			pictureBoxLabelHeightValue.Visible = false;

			textBoxPageSize.Visible = false;
			labelPageSizeUnit.Visible = false;

			WaitForSignal = -1;

			HideAlignment = false;
			hideWasteInkFull = false;


			customCheckBox_AllowPeelNApplySPS.Visible = false;
			labelCaptionSpsPeelAndApply.Visible = false;
			labelSpsTriggeredPeelAndApplyTimeout.Visible = false;
			trackBarSpsPeelAndApplyTimeout.Visible = false;
			labelSpsTriggeredPeelAndApplyTimeoutValue.Visible = false;

			mPrinterName = "";
			MultiprintFeatureOn = -1;
			MultiprintQueueSize = -1;
			MultiprintLabesInQueue = -1;

			customButtonTeach.Enabled = false;
			ButtonLoadUnloadRoll.Enabled = false;

			DecapSpitVolumeFromPrinter = -1;
			ManualDecapSpit = -1;
			// Setting SelectedIndex to -1 and clearing Text leaves the decap spit box showing no
			// volume until the printer reports one again.
			comboBoxDecapSpitVolume.SelectedIndex = -1;
			comboBoxDecapSpitVolume.Text = "";

            ErrorWarningList.Clear();

			buttonUserDefinedPrintSpeed.Enabled = false;
		}
		
		/// <summary>
		/// Returns the text between the first '[' and the first ']'. For example, "Printer [AB12]"
		/// gives s = 9 and e = 13, so Substring(9, 4) returns "AB12". The name must contain a ']'
		/// after the '['; otherwise the length e - s is negative and Substring throws.
		/// </summary>
		private string SerialFromPrinterName(string pn)
        {
			int s = pn.IndexOf('[') + 1;
			int e = pn.IndexOf(']');
			return pn.Substring(s, e - s);
		}
		
		/// <summary>
		/// One button toggles the roll: when RollLoaded is true it unloads, and otherwise it loads.
		/// RollLoaded is read before the lock is taken.
		/// </summary>
		private void ButtonLoadUnloadRoll_Click(object sender, EventArgs e)
		{
			if (RollLoaded)
			{
				lock (PrinterLock) 
				{
					if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
						Module1.REST_USB_UnloadRoll(UsbPrinterIDX);
					else if (Connection_t.CONNECTION_NET == Connection)
						Module1.REST_NET_UnloadRoll();
				}
			}
			else
			{
				lock (PrinterLock) 
				{
					if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
						Module1.REST_USB_LoadRoll(UsbPrinterIDX);
					else if (Connection_t.CONNECTION_NET == Connection)
						Module1.REST_NET_LoadRoll();
				}
			}
		}
		
		/// <summary>
		/// Static, so it relies on the static PrinterLock, Connection and UsbPrinterIDX and needs
		/// no form instance.
		/// </summary>
		public static void TeachSensor()
		{
			lock (PrinterLock) 
			{
				if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
					Module1.REST_USB_TeachGapBmSensor(UsbPrinterIDX);
				else if (Connection_t.CONNECTION_NET == Connection)
					Module1.REST_NET_TeachGapBmSensor();
			}
		}
		
		private void customButtonTeach_Click(object sender, EventArgs e)
		{
			// The teach dialog is told only whether the media is gap labels. Every other media
			// type, including black mark, passes false.
			Boolean bLabelGap = MediaType_t.MEDIA_TYPE_GAP == mediaTypeInPrinter;
			sensorTeachForm.updateSensorType(bLabelGap);
			sensorTeachForm.ShowDialog();
		}

		/// <summary>
		/// Media types below MEDIA_TYPE_GAP change no controls; only the label-height panel is
		/// repainted.
		/// </summary>
		void HandleMediaTypeChange(MediaType_t mt)
		{
			if (mt >= MediaType_t.MEDIA_TYPE_GAP)
			{
				string imageResString;
				// Each media type becomes one bit, so every visibility test is a single AND
				// against the OR of the types that show that control. For example, with mt equal
				// to MEDIA_TYPE_ZFOLD, the GAP|BLACKMARK tests give 0 while the ZFOLD|CUTSHEET
				// tests give a nonzero result. Continuous media appears in no mask, so it hides
				// every label-size control and disables Teach.
				int mask = 1 << (int)mt;

				rotatedLabelLabelHeight.Visible = ((mask & (1 << (int)MediaType_t.MEDIA_TYPE_GAP | 1 << (int)MediaType_t.MEDIA_TYPE_BLACKMARK | 1 << (int)MediaType_t.MEDIA_TYPE_ZFOLD | 1 << (int)MediaType_t.MEDIA_TYPE_CUTSHEET)) != 0);
				labelLabelHeightValue.Visible = ((mask & (1 << (int)MediaType_t.MEDIA_TYPE_GAP | 1 << (int)MediaType_t.MEDIA_TYPE_BLACKMARK)) != 0);

				labelGapValue.Visible = ((mask & (1 << (int)MediaType_t.MEDIA_TYPE_GAP | 1 << (int)MediaType_t.MEDIA_TYPE_BLACKMARK)) != 0);
				pictureBoxGapValue.Visible = ((mask & (1 << (int)MediaType_t.MEDIA_TYPE_GAP | 1 << (int)MediaType_t.MEDIA_TYPE_BLACKMARK)) != 0);

				labelGapBm.Visible = ((mask & (1 << (int)MediaType_t.MEDIA_TYPE_GAP | 1 << (int)MediaType_t.MEDIA_TYPE_BLACKMARK)) != 0);
				buttonSaveLabelHeight.Visible = ((mask & (1 << (int)MediaType_t.MEDIA_TYPE_ZFOLD | 1 << (int)MediaType_t.MEDIA_TYPE_CUTSHEET)) != 0);

				labelLabelSize.Visible = ((mask & (1 << (int)MediaType_t.MEDIA_TYPE_GAP | 1 << (int)MediaType_t.MEDIA_TYPE_BLACKMARK | 1 << (int)MediaType_t.MEDIA_TYPE_ZFOLD | 1 << (int)MediaType_t.MEDIA_TYPE_CUTSHEET)) != 0);
				pictureBoxLabelHeightValue.Visible = ((mask & (1 << (int)MediaType_t.MEDIA_TYPE_GAP | 1 << (int)MediaType_t.MEDIA_TYPE_BLACKMARK | 1 << (int)MediaType_t.MEDIA_TYPE_ZFOLD | 1 << (int)MediaType_t.MEDIA_TYPE_CUTSHEET)) != 0);

				textBoxPageSize.Visible = ((mask & (1 << (int)MediaType_t.MEDIA_TYPE_ZFOLD | 1 << (int)MediaType_t.MEDIA_TYPE_CUTSHEET)) != 0);
				labelPageSizeUnit.Visible = ((mask & (1 << (int)MediaType_t.MEDIA_TYPE_ZFOLD | 1 << (int)MediaType_t.MEDIA_TYPE_CUTSHEET)) != 0);

				customButtonTeach.Enabled = ((mask & (1 << (int)MediaType_t.MEDIA_TYPE_GAP | 1 << (int)MediaType_t.MEDIA_TYPE_BLACKMARK)) != 0);

				// Only gap and black mark rewrite labelGapBm's text. For the other types the label
				// keeps its old text but is hidden by the masks above. An unmatched type shows the
				// website message and returns early, so neither the picture nor the panel repaint
				// is updated.
				switch (mt)
				{
					case MediaType_t.MEDIA_TYPE_GAP:
						labelGapBm.Text = "Gap";
						imageResString = "Gap";
						break;
					case MediaType_t.MEDIA_TYPE_BLACKMARK:
						labelGapBm.Text = "Blackmark";
						imageResString = "Blackmark";
						break;
					case MediaType_t.MEDIA_TYPE_CONTINUOUS:
						imageResString = "Continuous";
						break;
					case MediaType_t.MEDIA_TYPE_ZFOLD:
						imageResString = "Z-Fold";
						break;
					case MediaType_t.MEDIA_TYPE_CUTSHEET:
						imageResString = "Cutsheet";
						break;
					default:
						MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("VISIT_WEBSITE"));
						return;
				}
				pictureBoxMediaType.Image = (Image)Globals.iconRes.GetObject(imageResString);
			}

			panelLabelHeight.Invalidate();
        }

		/// <summary>
		/// The page-size and wait-interval boxes mark only the edit flag and the red colour. They
		/// neither restore the blue colour nor enable a save button, unlike the margin and timing
		/// boxes below.
		/// </summary>
		private void textBoxPageSize_TextChanged(object sender, EventArgs e)
		{
			// A true flag marks this change as coming from the printer. Clearing it here means the
			// flag covers exactly one TextChanged event, so any later change counts as a user
			// edit.
			if (pageSizeUpdateFromPrinter == true)
				pageSizeUpdateFromPrinter = false;
			else
			{
				// This event will be triggered though the string will be set by instructions
				// So List the change as an event caused by the user
				PageSizeEdit = true;
				textBoxPageSize.ForeColor = Color.FromArgb(226, 0, 15);
			}
		}

		private void textBoxSTD_WaitIntervall_TextChanged(object sender, EventArgs e)
		{
			if (textBoxSTD_WaitIntervallUpdateFromPrinter == true)
				textBoxSTD_WaitIntervallUpdateFromPrinter = false;
			else
			{
				// This event will be triggered though the string will be set by instructions
				// So List the change as an event caused by the user
				textBoxSTD_WaitIntervallEdit = true;
				textBoxSTD_WaitIntervall.ForeColor = Color.FromArgb(226, 0, 15);
			}
		}

		/// <summary>
		/// Printer-driven text turns the box blue. A user edit turns it red, sets the edit flag and
		/// enables the print settings save button. The top margin and eject offset boxes follow the
		/// same rule.
		/// </summary>
		private void textBoxLeftMargin_TextChanged(object sender, EventArgs e)
		{
			if (leftMarginUpdateFromPrinter == true)
			{
				leftMarginUpdateFromPrinter = false;
				textBoxLeftMargin.ForeColor = Color.FromArgb(0, 85, 163);
			}
			else
			{
				// This event will be triggered though the string will be set by instructions
				// So List the change as an event caused by the user
				textBoxLeftMarginEdit = true;
				textBoxLeftMargin.ForeColor = Color.FromArgb(226, 0, 15);
				buttonSavePrintSettings.Enabled = true;
			}
		}

		private void textBoxTopMargin_TextChanged(object sender, EventArgs e)
		{
			if (topMarginUpdateFromPrinter == true)
			{
				topMarginUpdateFromPrinter = false;
				textBoxTopMargin.ForeColor = Color.FromArgb(0, 85, 163);
			}
			else
			{
				// This event will be triggered though the string will be set by instructions
				// So List the change as an event caused by the user
				textBoxTopMarginEdit = true;
				textBoxTopMargin.ForeColor = Color.FromArgb(226, 0, 15);
				buttonSavePrintSettings.Enabled = true;
			}
		}

		private void textBoxEjectPositionOffset_TextChanged(object sender, EventArgs e)
		{
			if (ejectPosUpdateFromPrinter == true)
			{
				ejectPosUpdateFromPrinter = false;
				textBoxEjectPositionOffset.ForeColor = Color.FromArgb(0, 85, 163);
			}
			else
			{
				// This event will be triggered though the string will be set by instructions
				// So List the change as an event caused by the user
				textBoxEjectPositionOffsetEdit = true;
				textBoxEjectPositionOffset.ForeColor = Color.FromArgb(226, 0, 15);
				buttonSavePrintSettings.Enabled = true;
			}
		}

		/// <summary>
		/// Same one-shot flag rule as the margin boxes, but a user edit enables buttonSaveSettings.
		/// The capping, spit cycle, grab delay, peel start and dry time boxes all follow it.
		/// </summary>
		private void textBoxAutoCapTimeout_TextChanged(object sender, EventArgs e)
		{
			if (AutoCapTimeoutUpdateFromPrinter == true)
			{
				AutoCapTimeoutUpdateFromPrinter = false;
				textBoxAutoCapTimeout.ForeColor = Color.FromArgb(0, 85, 163);
			}
			else
			{
				// This event will be triggered though the string will be set by instructions
				// So List the change as an event caused by the user
				textBoxAutoCapTimeoutEdit = true;
				textBoxAutoCapTimeout.ForeColor = Color.FromArgb(226, 0, 15);
				buttonSaveSettings.Enabled = true;
			}
		}

		private void textBoxPreJobCloggRecoverySpitCycles_TextChanged(object sender, EventArgs e)
		{
			if (PreJobCloggRecoverySpitCyclesUpdateFromPrinter == true)
			{
				PreJobCloggRecoverySpitCyclesUpdateFromPrinter = false;
				textBoxPreJobCloggRecoverySpitCycles.ForeColor = Color.FromArgb(0, 85, 163);
			}
			else
			{
				// This event will be triggered though the string will be set by instructions
				// So List the change as an event caused by the user
				textBoxPreJobCloggRecoverySpitCyclesEdit = true;
				textBoxPreJobCloggRecoverySpitCycles.ForeColor = Color.FromArgb(226, 0, 15);
				buttonSaveSettings.Enabled = true;
			}
		}

		private void textBoxGrabDelay_TextChanged(object sender, EventArgs e)
		{
			if (GrabDelayUpdateFromPrinter == true)
			{
				GrabDelayUpdateFromPrinter = false;
				textBoxGrabDelay.ForeColor = Color.FromArgb(0, 85, 163);
			}
			else
			{
				// This event will be triggered though the string will be set by instructions
				// So List the change as an event caused by the user
				textBoxGrabDelayEdit = true;
				textBoxGrabDelay.ForeColor = Color.FromArgb(226, 0, 15);
				buttonSaveSettings.Enabled = true;
			}
		}

        private void textBoxPeelStartTimeout_TextChanged(object sender, EventArgs e)
        {
            if (PeelStartTimeoutUpdateFromPrinter == true)
            {
                PeelStartTimeoutUpdateFromPrinter = false;
                textBoxPeelStartTimeout.ForeColor = Color.FromArgb(0, 85, 163);
            }
            else
            {
                // This event will be triggered though the string will be set by instructions
                // So List the change as an event caused by the user
                textBoxPeelStartTimeoutEdit = true;
                textBoxPeelStartTimeout.ForeColor = Color.FromArgb(226, 0, 15);
                buttonSaveSettings.Enabled = true;
            }
        }

        private void textBoxDryTime_TextChanged(object sender, EventArgs e)
		{
			if (DryTimeUpdateFromPrinter == true)
			{
				DryTimeUpdateFromPrinter = false;
				textBoxDryTime.ForeColor = Color.FromArgb(0, 85, 163);
			}
			else
			{
				// This event will be triggered though the string will be set by instructions
				// So List the change as an event caused by the user
				textBoxDryTimeEdit = true;
				textBoxDryTime.ForeColor = Color.FromArgb(226, 0, 15);
				buttonSaveSettings.Enabled = true;
			}
		}
		/// <summary>
		/// Printing a configuration or diagnostics page is gated on CheckA4 returning true; if it
		/// returns false, nothing is sent.
		/// </summary>
		private void buttonPrintNetworkConfigPage_Click(object sender, EventArgs e)
		{
			if (CheckA4()) {
				lock (PrinterLock) 
				{
					if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
						Module1.printNetworkConfigurationPage(UsbPrinterIDX);
					else if (Connection_t.CONNECTION_NET == Connection)
						Module1.REST_NET_printNetworkConfigurationPage();
				}
			}
		}
		private void buttonPrintDiagnosticsPage_Click(object sender, EventArgs e)
		{
			if (CheckA4()) {
				lock (PrinterLock) 
				{
					if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
						Module1.REST_USB_printDiagnosticsPage(UsbPrinterIDX);
					else if (Connection_t.CONNECTION_NET == Connection)
						Module1.REST_NET_printDiagnosticsPage();
				}
			}
		}

		/// <summary>
		/// Creates a control of type T with the given bounds and text and adds it to parent (to the
		/// next free cell when parent is a TableLayoutPanel).
		/// </summary>
		private static T Add<T>(Control parent, int x, int y, int w, int h, string text = "") where T : Control, new()
		{
			T c = new T();
			// The bounds are set before the control joins its parent. In a TableLayoutPanel the
			// cell decides the position, so only the size given here has an effect.
			c.SetBounds(x, y, w, h);
			// Text is always assigned, so controls created without a caption start with an empty
			// string.
			c.Text = text;
			parent.Controls.Add(c);
			return c;
		}

		/// <summary>
		/// Builds the window. Captions that LanguageChanged sets start empty; Form1_Load fills them.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			toolTip1 = new ToolTip(components);
			timer1 = new Timer(components) { Interval = 1000 };
			timerBlink = new Timer(components) { Interval = 500, Enabled = true };
			backgroundWorkerShowWindow = new System.ComponentModel.BackgroundWorker();
			backgroundWorkerPrinterStatus = new System.ComponentModel.BackgroundWorker();
			backgroundWorkerProductUsage = new System.ComponentModel.BackgroundWorker();
			backgroundWorkerErrorWarningList = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true };
			openFileDialogPrintFromFile = new OpenFileDialog { Filter = "Print files (*.prn)|*.prn|All files (*.*)|*.*" };
			exitToolStripMenuItem = new ToolStripMenuItem("Exit") { Name = "exitToolStripMenuItem" };
			contextMenuStrip1 = new ContextMenuStrip(components);
			contextMenuStrip1.Items.Add(exitToolStripMenuItem);
			notifyIcon1 = new NotifyIcon(components) { Icon = SystemIcons.Application, Text = "BraveVik", ContextMenuStrip = contextMenuStrip1, Visible = true };
			// One blank placeholder per language, in the order of Module1.SelectedLanguage.
			imageListLanguage = new ImageList(components) { ImageSize = new Size(32, 20) };
			foreach (string language in new[] { "EN", "DE", "FR", "ES", "IT" })
				imageListLanguage.Images.Add(language, new Bitmap(32, 20));

			Text = "BraveVik";
			ClientSize = new Size(1100, 720);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;

			// Left menu: one panel, so that its items act as one radio group.
			panel2 = Add<Panel>(this, 0, 0, 180, 720);
			MenuConnection = Add<RadioButtonMenu>(panel2, 0, 20, 180, 44);
			MenuPrint = Add<RadioButtonMenu>(panel2, 0, 64, 180, 44);
			MenuMargins = Add<RadioButtonMenu>(panel2, 0, 108, 180, 44);
			MenuSettings = Add<RadioButtonMenu>(panel2, 0, 152, 180, 44);
			MenuService = Add<RadioButtonMenu>(panel2, 0, 196, 180, 44);
			MenuPeeler = Add<RadioButtonMenu>(panel2, 0, 240, 180, 44);
			MenuInfoSpacer = Add<Label>(panel2, 0, 284, 180, 16);
			MenuInfo = Add<RadioButtonMenu>(panel2, 0, 300, 180, 44);
			MenuSupportSpacer = Add<Label>(panel2, 0, 344, 180, 16);
			MenuSupport = Add<RadioButtonMenu>(panel2, 0, 360, 180, 44);
			MenuConnection.Checked = true;
			panelLanguage = Add<Panel>(panel2, 8, 622, 166, 34);
			panelLanguage.Visible = false;
			buttonLanguageEN = Add<Button>(panelLanguage, 0, 2, 30, 30, "EN");
			buttonLanguageDE = Add<Button>(panelLanguage, 33, 2, 30, 30, "DE");
			buttonLanguageFR = Add<Button>(panelLanguage, 66, 2, 30, 30, "FR");
			buttonLanguageES = Add<Button>(panelLanguage, 99, 2, 30, 30, "ES");
			buttonLanguageIT = Add<Button>(panelLanguage, 132, 2, 30, 30, "IT");
			buttonLanguageCurrent = Add<GraphicsChangeButton>(panel2, 8, 664, 48, 36);
			buttonLanguageCurrent.ImageList = imageListLanguage;

			customTabControl = Add<CustomTabControl>(this, 180, 0, 920, 570);
			tabPageConnection = Add<TabPage>(customTabControl, 0, 0, 0, 0);
			tabPagePrint = Add<TabPage>(customTabControl, 0, 0, 0, 0);
			tabPageMargins = Add<TabPage>(customTabControl, 0, 0, 0, 0);
			tabPageSettings = Add<TabPage>(customTabControl, 0, 0, 0, 0);
			tabPageService = Add<TabPage>(customTabControl, 0, 0, 0, 0);
			tabPagePeeler = Add<TabPage>(customTabControl, 0, 0, 0, 0);
			tabPageInfo = Add<TabPage>(customTabControl, 0, 0, 0, 0);
			tabPageSupport = Add<TabPage>(customTabControl, 0, 0, 0, 0);

			// Connection
			pictureBox8 = Add<PictureBox>(tabPageConnection, 20, 20, 32, 32);
			labelSearchPrinters = Add<Label>(tabPageConnection, 60, 26, 500, 24);
			labelUSB = Add<Label>(tabPageConnection, 20, 72, 60, 24, "USB");
			comboBoxConnectionUSB = Add<ComboBox>(tabPageConnection, 90, 70, 380, 24);
			customButtonSearchUSBPrinter = Add<MyButton>(tabPageConnection, 490, 66, 200, 32);
			labelNET = Add<Label>(tabPageConnection, 20, 114, 60, 24, "NET");
			comboBoxConnectionNET = Add<ComboBox>(tabPageConnection, 90, 112, 380, 24);
			customButtonSearchNETPrinter = Add<MyButton>(tabPageConnection, 490, 108, 200, 32);
			pictureBox16 = Add<PictureBox>(tabPageConnection, 20, 166, 32, 32);
			labelManualConnection = Add<Label>(tabPageConnection, 60, 172, 500, 24);
			labelIpOrHostname = Add<Label>(tabPageConnection, 20, 214, 160, 24);
			textBoxManualIP = Add<TextBox>(tabPageConnection, 190, 212, 280, 24);
			customButtonConnectionManually = Add<MyButton>(tabPageConnection, 490, 208, 200, 32);
			labelConnectionDetails = Add<Label>(tabPageConnection, 20, 270, 670, 80);

			// Print: media type, label size, teach, roll, PPS
			radioButtonGap = Add<GraphicRadioButton>(tabPagePrint, 20, 15, 110, 80, "Gap");
			radioButtonBlackmark = Add<GraphicRadioButton>(tabPagePrint, 140, 15, 110, 80, "Blackmark");
			radioButtonContinuous = Add<GraphicRadioButton>(tabPagePrint, 260, 15, 110, 80, "Continuous");
			radioButtonZFold = Add<GraphicRadioButton>(tabPagePrint, 380, 15, 110, 80, "Z-Fold");
			radioButtonCutsheet = Add<GraphicRadioButton>(tabPagePrint, 500, 15, 110, 80, "Cutsheet");
			pictureBoxMediaType = Add<PictureBox>(tabPagePrint, 640, 15, 110, 80);
			panelLabelHeight = Add<Panel>(tabPagePrint, 20, 110, 360, 230);
			panelLabelHeight.BorderStyle = BorderStyle.FixedSingle;
			labelLabelSize = Add<Label>(panelLabelHeight, 8, 6, 340, 20);
			rotatedLabelLabelHeight = Add<RotatedLabel>(panelLabelHeight, 8, 32, 22, 130);
			pictureBoxLabelHeightValue = Add<PictureBox>(panelLabelHeight, 36, 32, 130, 130);
			pictureBoxLabelHeightValue.BorderStyle = BorderStyle.FixedSingle;
			labelLabelHeightValue = Add<Label>(panelLabelHeight, 176, 88, 170, 20);
			pictureBoxGapValue = Add<PictureBox>(panelLabelHeight, 36, 166, 130, 14);
			labelGapBm = Add<Label>(panelLabelHeight, 176, 163, 80, 20);
			labelGapValue = Add<Label>(panelLabelHeight, 260, 163, 90, 20);
			textBoxPageSize = Add<TextBox>(panelLabelHeight, 36, 192, 80, 24);
			labelPageSizeUnit = Add<Label>(panelLabelHeight, 120, 195, 40, 20, "mm");
			buttonSaveLabelHeight = Add<MyButton>(panelLabelHeight, 176, 189, 100, 30, "Save");
			customButtonTeach = Add<MyButton>(tabPagePrint, 400, 110, 200, 32);
			labelInsert = Add<Label>(tabPagePrint, 400, 160, 340, 22);
			ButtonLoadUnloadRoll = Add<MyButton>(tabPagePrint, 400, 186, 200, 32);
			checkBox_AutoLoad = Add<CustomCheckBox>(tabPagePrint, 400, 226, 340, 24);
			// The PPS levels have a box of their own, so they form their own radio group.
			groupBox1 = Add<GroupBox>(tabPagePrint, 20, 350, 360, 160);
			labelPPS = Add<Label>(groupBox1, 10, 20, 300, 22);
			InfoPPS = Add<Label>(groupBox1, 320, 20, 22, 22, "i");
			roundRadioButtonPPS_AUTO = Add<RoundRadioButton>(groupBox1, 10, 46, 300, 24);
			roundRadioButtonPPS_HIGH = Add<RoundRadioButton>(groupBox1, 10, 72, 300, 24);
			roundRadioButtonPPS_MEDIUM = Add<RoundRadioButton>(groupBox1, 10, 98, 300, 24);
			roundRadioButtonPPS_LOW = Add<RoundRadioButton>(groupBox1, 10, 124, 300, 24);

			// Margins
			labelLeftMargin = Add<Label>(tabPageMargins, 20, 22, 200, 22);
			pictureBox17 = Add<PictureBox>(tabPageMargins, 225, 20, 24, 24);
			textBoxLeftMargin = Add<TextBox>(tabPageMargins, 255, 20, 70, 24);
			label2 = Add<Label>(tabPageMargins, 330, 22, 70, 22, "mm");
			labelTopMargin = Add<Label>(tabPageMargins, 20, 58, 200, 22);
			pictureBox19 = Add<PictureBox>(tabPageMargins, 225, 56, 24, 24);
			textBoxTopMargin = Add<TextBox>(tabPageMargins, 255, 56, 70, 24);
			label4 = Add<Label>(tabPageMargins, 330, 58, 70, 22, "mm");
			labelEjectPositionOffset = Add<Label>(tabPageMargins, 20, 94, 200, 22);
			pictureBox22 = Add<PictureBox>(tabPageMargins, 225, 92, 24, 24);
			textBoxEjectPositionOffset = Add<TextBox>(tabPageMargins, 255, 92, 70, 24);
			label5 = Add<Label>(tabPageMargins, 330, 94, 70, 22, "mm");
			MarginsGamePad = Add<GamePad2>(tabPageMargins, 20, 135, 300, 150);
			buttonSavePrintSettings = Add<MyButton>(tabPageMargins, 20, 300, 140, 32);
			buttonResetMargins = Add<MyButton>(tabPageMargins, 180, 300, 140, 32);
			ButtonTestPrintMargins = Add<MyButton>(tabPageMargins, 20, 344, 300, 32);
			// Previews: updateTextPictureBox and updatePictureBoxEjectPos move the two markers.
			panel4 = Add<Panel>(tabPageMargins, 440, 20, 300, 300);
			pictureBoxText = Add<PictureBox>(panel4, 141, 123, 90, 50);
			panel5 = Add<Panel>(tabPageMargins, 760, 20, 120, 300);
			pictureBoxEjectPos = Add<PictureBox>(panel5, 10, 10, 100, 6);
			panel4.BackColor = panel5.BackColor = Color.White;
			panel4.BorderStyle = panel5.BorderStyle = BorderStyle.FixedSingle;
			pictureBoxText.BackColor = Color.Silver;
			pictureBoxEjectPos.BackColor = Color.FromArgb(226, 0, 15);

			// Settings: timing, peel, decap spit, mechanism | eject mode, overspray | print speed
			labelPrint = Add<Label>(tabPageSettings, 15, 10, 285, 22);
			labelGrabDelay = Add<Label>(tabPageSettings, 15, 42, 140, 22);
			pictureBox5 = Add<PictureBox>(tabPageSettings, 158, 40, 24, 24);
			textBoxGrabDelay = Add<TextBox>(tabPageSettings, 186, 40, 55, 24);
			labelGrabDelayUnit = Add<Label>(tabPageSettings, 245, 42, 50, 22);
			labelCappingTime = Add<Label>(tabPageSettings, 15, 76, 140, 22);
			pictureBox4 = Add<PictureBox>(tabPageSettings, 158, 74, 24, 24);
			textBoxAutoCapTimeout = Add<TextBox>(tabPageSettings, 186, 74, 55, 24);
			labelCappingTimeUnit = Add<Label>(tabPageSettings, 245, 76, 50, 22);
			labelDryTime = Add<Label>(tabPageSettings, 15, 110, 140, 22);
			pictureBox3 = Add<PictureBox>(tabPageSettings, 158, 108, 24, 24);
			textBoxDryTime = Add<TextBox>(tabPageSettings, 186, 108, 55, 24);
			labelDryTimeUnit = Add<Label>(tabPageSettings, 245, 110, 50, 22);
			labelPreHeatCycles = Add<Label>(tabPageSettings, 15, 138, 140, 36);
			pictureBox2 = Add<PictureBox>(tabPageSettings, 158, 142, 24, 24);
			textBoxPreJobCloggRecoverySpitCycles = Add<TextBox>(tabPageSettings, 186, 142, 55, 24);
			labelPreJobCloggRecoverySpitCyclesUnit = Add<Label>(tabPageSettings, 245, 144, 50, 22);
			labelPeelStartTimeout = Add<Label>(tabPageSettings, 15, 178, 140, 22, "Peel start timeout");
			pictureBox1 = Add<PictureBox>(tabPageSettings, 158, 176, 24, 24);
			textBoxPeelStartTimeout = Add<TextBox>(tabPageSettings, 186, 176, 55, 24);
			labelPeelStartTimeoutUnit = Add<Label>(tabPageSettings, 245, 178, 50, 22, "0-3");
			labelPeelPlate = Add<Label>(tabPageSettings, 15, 212, 140, 22, "Peel plate");
			pictureBoxPeelPlate = Add<PictureBox>(tabPageSettings, 158, 210, 24, 24);
			comboBoxPeelPlate = Add<ComboBox>(tabPageSettings, 186, 210, 75, 24);
			comboBoxPeelPlate.Items.AddRange(new object[] { "PP180", "PP160" });
			// The combo box took over from the number box, which stays hidden behind it.
			textBoxPeelPlate = Add<TextBox>(tabPageSettings, 186, 210, 55, 24);
			textBoxPeelPlate.Visible = false;
			labelPeelPlateUnit = Add<Label>(tabPageSettings, 265, 212, 30, 22, "0-1");
			labelDecapSpitVolume = Add<Label>(tabPageSettings, 15, 246, 140, 22, "Decap spit volume");
			comboBoxDecapSpitVolume = Add<ComboBox>(tabPageSettings, 158, 244, 100, 24);
			// Indices 0-7 are the volumes, index 8 is manual decap spit.
			comboBoxDecapSpitVolume.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "manual" });
			customButtonDecapSpitInfo = Add<CustomButton>(tabPageSettings, 264, 244, 24, 24, "i");
			comboBoxPEEL_CUT_STD = Add<ComboBox>(tabPageSettings, 15, 284, 273, 24);
			comboBoxPEEL_CUT_STD.Items.AddRange(new object[] { "Standard", "Peel / Cut" });
			comboBoxDecapSpitVolume.DropDownStyle = comboBoxPeelPlate.DropDownStyle = comboBoxPEEL_CUT_STD.DropDownStyle = ComboBoxStyle.DropDownList;
			buttonSaveSettings = Add<MyButton>(tabPageSettings, 15, 330, 130, 32);
			buttonResetSomeSettings = Add<MyButton>(tabPageSettings, 158, 330, 130, 32);

			labelEjectMode = Add<Label>(tabPageSettings, 315, 10, 250, 22);
			InfoEjectMode = Add<Label>(tabPageSettings, 574, 10, 22, 22, "i");
			panelEjectmode = Add<Panel>(tabPageSettings, 315, 36, 285, 146);
			RadioButton_EjectMode_Auto = Add<RoundRadioButton>(panelEjectmode, 0, 2, 285, 24);
			RadioButton_EjectMode_Continuous = Add<RoundRadioButton>(panelEjectmode, 0, 28, 285, 24);
			RadioButton_EjectMode_AfterJob = Add<RoundRadioButton>(panelEjectmode, 0, 54, 285, 24);
			RadioButton_EjectMode_AfterNPages = Add<RoundRadioButton>(panelEjectmode, 0, 80, 285, 24);
			textBoxSTD_WaitIntervall = Add<TextBox>(panelEjectmode, 20, 110, 50, 24);
			pictureBox6 = Add<PictureBox>(panelEjectmode, 74, 110, 24, 24);
			Label_EjectMode_AfterNPages = Add<Label>(panelEjectmode, 102, 112, 100, 22);
			buttonSTD_SaveWaitIntervall = Add<MyButton>(panelEjectmode, 205, 108, 78, 28, "Save");
			checkBox_WaitForSignal = Add<CustomCheckBox>(tabPageSettings, 315, 188, 285, 24);
			customButtonSTD_GoOnPrinting = Add<MyButton>(tabPageSettings, 315, 216, 285, 32);
			labelOverspray = Add<Label>(tabPageSettings, 315, 262, 285, 22);
			customCheckBoxBottomOverspray = Add<CustomCheckBox>(tabPageSettings, 343, 288, 225, 24);
			InfoOversprayBottom = Add<Label>(tabPageSettings, 574, 289, 22, 22, "i");
			pictureBox20 = Add<PictureBox>(tabPageSettings, 315, 314, 24, 24);
			customCheckBoxCancelWiderJobs = Add<CustomCheckBox>(tabPageSettings, 343, 314, 225, 24);
			// Its Click handler reads Checked as the state that the click asks for.
			customCheckBoxCancelWiderJobs.AutoCheck = true;
			InfoOversprayRigth = Add<Label>(tabPageSettings, 574, 315, 22, 22, "i");
			customCheckBoxLabelPair = Add<CustomCheckBox>(tabPageSettings, 315, 350, 253, 24);
			customButtonLabelPairInfo = Add<CustomButton>(tabPageSettings, 574, 350, 24, 24, "i");
			customCheckBoxUnloadToFront = Add<CustomCheckBox>(tabPageSettings, 315, 380, 285, 24);

			// The print speeds have a box of their own, so they form their own radio group.
			groupBox2 = Add<GroupBox>(tabPageSettings, 615, 10, 285, 200);
			labelGlobalPrintSpeed = Add<Label>(groupBox2, 10, 20, 265, 22);
			radioButtonPrintSlow = Add<RoundRadioButton>(groupBox2, 10, 46, 265, 24);
			radioButtonPrintMedium = Add<RoundRadioButton>(groupBox2, 10, 72, 265, 24);
			radioButtonPrintFast = Add<RoundRadioButton>(groupBox2, 10, 98, 265, 24);
			radioButtonPrintUser = Add<RoundRadioButton>(groupBox2, 10, 130, 20, 24);
			buttonUserDefinedPrintSpeed = Add<MyButton>(groupBox2, 34, 126, 240, 32);
			// No handler exists for this second user-defined speed button; it stays hidden.
			buttonUserDefinedPrintSpeed3 = Add<MyButton>(groupBox2, 34, 126, 240, 32);
			buttonUserDefinedPrintSpeed3.Visible = false;

			// Service: print head, print pages, ink cost calculator
			labelPrintheadCleaning = Add<Label>(tabPageService, 15, 17, 280, 22);
			customButtonCleanPrinthead = Add<MyButton>(tabPageService, 300, 11, 130, 32, "Clean");
			labelPrintheadAlignment = Add<Label>(tabPageService, 15, 55, 280, 22);
			customButtonAlignPrinthead = Add<MyButton>(tabPageService, 300, 49, 130, 32, "Align");
			buttonUncap = Add<Button>(tabPageService, 15, 91, 130, 32, "Uncap");
			ButtonPausePrinting = Add<MyButton>(tabPageService, 157, 91, 130, 32, "Pause");
			buttonDropCount = Add<Button>(tabPageService, 300, 91, 130, 32, "Drop count");
			labelPrintNozzlePattern = Add<Label>(tabPageService, 15, 152, 280, 22);
			buttonPrintNozzlePattern = Add<MyButton>(tabPageService, 300, 146, 130, 32, "Print");
			labelPrintDiagnosticsPage = Add<Label>(tabPageService, 15, 190, 280, 22);
			buttonPrintDiagnosticsPage = Add<MyButton>(tabPageService, 300, 184, 130, 32, "Print");
			labelPrintNetworkConfigPage = Add<Label>(tabPageService, 15, 228, 280, 22);
			buttonPrintNetworkConfigPage = Add<MyButton>(tabPageService, 300, 222, 130, 32, "Print");
			labelPrintPrnFile = Add<Label>(tabPageService, 15, 266, 280, 22);
			buttonPrintFromFile = Add<MyButton>(tabPageService, 300, 260, 130, 32, "Print ...");

			labelCaption = Add<Label>(tabPageService, 460, 15, 430, 22);
			labelPricePerCartridge = Add<Label>(tabPageService, 460, 45, 300, 22);
			tableLayoutPanel1 = Add<TableLayoutPanel>(tabPageService, 460, 70, 190, 124);
			tableLayoutPanel1.ColumnCount = 4;
			label9 = Add<Label>(tableLayoutPanel1, 0, 0, 20, 22, "C");
			textBoxPriceCartridge_C = Add<TextBox>(tableLayoutPanel1, 0, 0, 80, 24);
			label17 = Add<Label>(tableLayoutPanel1, 0, 0, 20, 22, "€");
			pictureBox14 = Add<PictureBox>(tableLayoutPanel1, 0, 0, 24, 24);
			label11 = Add<Label>(tableLayoutPanel1, 0, 0, 20, 22, "M");
			textBoxPriceCartridge_M = Add<TextBox>(tableLayoutPanel1, 0, 0, 80, 24);
			label18 = Add<Label>(tableLayoutPanel1, 0, 0, 20, 22, "€");
			pictureBox12 = Add<PictureBox>(tableLayoutPanel1, 0, 0, 24, 24);
			label13 = Add<Label>(tableLayoutPanel1, 0, 0, 20, 22, "Y");
			textBoxPriceCartridge_Y = Add<TextBox>(tableLayoutPanel1, 0, 0, 80, 24);
			label19 = Add<Label>(tableLayoutPanel1, 0, 0, 20, 22, "€");
			pictureBox11 = Add<PictureBox>(tableLayoutPanel1, 0, 0, 24, 24);
			label14 = Add<Label>(tableLayoutPanel1, 0, 0, 20, 22, "K");
			textBoxPriceCartridge_K = Add<TextBox>(tableLayoutPanel1, 0, 0, 80, 24);
			label20 = Add<Label>(tableLayoutPanel1, 0, 0, 20, 22, "€");
			pictureBox10 = Add<PictureBox>(tableLayoutPanel1, 0, 0, 24, 24);
			buttonSaveCartridgePrice = Add<MyButton>(tabPageService, 660, 70, 100, 32, "Save");
			label15 = Add<Label>(tabPageService, 660, 110, 100, 22);
			labelPrintCost = Add<Label>(tabPageService, 460, 205, 430, 22);
			tableLayoutPanel2 = Add<TableLayoutPanel>(tabPageService, 460, 230, 300, 200);
			tableLayoutPanel2.ColumnCount = 3;
			label21 = Add<Label>(tableLayoutPanel2, 0, 0, 130, 22, "C");
			labelCyanPrint = Add<Label>(tableLayoutPanel2, 0, 0, 100, 22);
			label22 = Add<Label>(tableLayoutPanel2, 0, 0, 30, 22, "€");
			label23 = Add<Label>(tableLayoutPanel2, 0, 0, 130, 22, "M");
			labelMagentaPrint = Add<Label>(tableLayoutPanel2, 0, 0, 100, 22);
			label24 = Add<Label>(tableLayoutPanel2, 0, 0, 30, 22, "€");
			label25 = Add<Label>(tableLayoutPanel2, 0, 0, 130, 22, "Y");
			labelYellowPrint = Add<Label>(tableLayoutPanel2, 0, 0, 100, 22);
			label26 = Add<Label>(tableLayoutPanel2, 0, 0, 30, 22, "€");
			label28 = Add<Label>(tableLayoutPanel2, 0, 0, 130, 22, "K");
			labelBlackPrint = Add<Label>(tableLayoutPanel2, 0, 0, 100, 22);
			label30 = Add<Label>(tableLayoutPanel2, 0, 0, 30, 22, "€");
			labelPricePrintTotalEUR = Add<Label>(tableLayoutPanel2, 0, 0, 130, 22);
			labelInkCostsTotal = Add<Label>(tableLayoutPanel2, 0, 0, 100, 22);
			label27 = Add<Label>(tableLayoutPanel2, 0, 0, 30, 22);
			labelPricePerLabel = Add<Label>(tableLayoutPanel2, 0, 0, 130, 22);
			labelPricePrintPerLabel = Add<Label>(tableLayoutPanel2, 0, 0, 100, 22);
			label33 = Add<Label>(tableLayoutPanel2, 0, 0, 30, 22);
			labelLabels = Add<Label>(tableLayoutPanel2, 0, 0, 130, 22);
			labelLabelCount = Add<Label>(tableLayoutPanel2, 0, 0, 100, 22);
			pictureBox18 = Add<PictureBox>(tableLayoutPanel2, 0, 0, 24, 24);
			label34 = Add<Label>(tableLayoutPanel2, 0, 0, 130, 6);
			label35 = Add<Label>(tableLayoutPanel2, 0, 0, 100, 6);
			customButtonResetInkCostCounter = Add<MyButton>(tabPageService, 460, 440, 150, 32);

			// Peeler
			labelMultiPrint = Add<Label>(tabPagePeeler, 20, 15, 500, 22);
			pictureBox7 = Add<PictureBox>(tabPagePeeler, 20, 45, 24, 24);
			customCheckBoxPeelQ = Add<CustomCheckBox>(tabPagePeeler, 50, 45, 250, 24);
			customButtonPeelQueueInfo = Add<CustomButton>(tabPagePeeler, 305, 45, 24, 24, "i");
			labelPeelQ = Add<Label>(tabPagePeeler, 50, 77, 180, 22, "Labels in queue");
			labelCurrentJobsPages = Add<Label>(tabPagePeeler, 235, 77, 40, 22);
			label16 = Add<Label>(tabPagePeeler, 278, 77, 24, 22);
			customButtonQueueCounterInfo = Add<CustomButton>(tabPagePeeler, 305, 75, 24, 24, "i");
			ButtonClearQueue = Add<MyButton>(tabPagePeeler, 50, 105, 250, 32);
			customButtonClearQueueInfo = Add<CustomButton>(tabPagePeeler, 305, 109, 24, 24, "i");
			labelCaptionSpsPeelAndApply = Add<Label>(tabPagePeeler, 20, 160, 500, 22);
			customCheckBox_AllowPeelNApplySPS = Add<CustomCheckBox>(tabPagePeeler, 50, 190, 250, 24);
			labelSpsTriggeredPeelAndApplyTimeout = Add<Label>(tabPagePeeler, 50, 224, 120, 22, "Timeout");
			pictureBox15 = Add<PictureBox>(tabPagePeeler, 175, 222, 24, 24);
			trackBarSpsPeelAndApplyTimeout = Add<TrackBar>(tabPagePeeler, 205, 216, 150, 45);
			trackBarSpsPeelAndApplyTimeout.Maximum = 3;
			labelSpsTriggeredPeelAndApplyTimeoutValue = Add<Label>(tabPagePeeler, 360, 224, 40, 22);
			customButtonTestPeel = Add<MyButton>(tabPagePeeler, 50, 280, 200, 32);
			customButtonMoveToPrintPos = Add<MyButton>(tabPagePeeler, 260, 280, 200, 32);
			label7 = Add<Label>(tabPagePeeler, 20, 322, 500, 6);
			buttonTestPeel = Add<Button>(tabPagePeeler, 50, 334, 130, 32, "Test peel");
			buttonPositionMedia = Add<Button>(tabPagePeeler, 190, 334, 130, 32, "Position media");
			buttonPeelAndStamp = Add<Button>(tabPagePeeler, 330, 334, 130, 32, "Peel and stamp");
			buttonBack = Add<Button>(tabPagePeeler, 50, 376, 130, 32, "Back");
			buttonForward = Add<Button>(tabPagePeeler, 190, 376, 130, 32, "Forward");
			buttonMoveBack = Add<Button>(tabPagePeeler, 330, 376, 130, 32, "Move back");
			buttonTest = Add<Button>(tabPagePeeler, 470, 376, 130, 32, "Test");

			// Info
			labelPrinterInfo = Add<Label>(tabPageInfo, 20, 15, 500, 22);
			labelPrinterMfgMdl = Add<Label>(tabPageInfo, 20, 45, 500, 22);
			labelMechSKU = Add<Label>(tabPageInfo, 20, 70, 500, 22);
			pictureBoxPrintcount = Add<PictureBox>(tabPageInfo, 20, 100, 24, 24);
			labelTotalPages = Add<Label>(tabPageInfo, 50, 102, 150, 22);
			label_PageCountValue = Add<Label>(tabPageInfo, 210, 102, 300, 22);
			pictureBox13 = Add<PictureBox>(tabPageInfo, 20, 128, 24, 24);
			labelSerial = Add<Label>(tabPageInfo, 50, 130, 150, 22);
			label_SerialNumValue = Add<Label>(tabPageInfo, 210, 130, 300, 22);
			label29 = Add<Label>(tabPageInfo, 50, 158, 150, 22, "Firmware");
			label_BaseFirmwareValue = Add<Label>(tabPageInfo, 210, 158, 300, 22);
			label31 = Add<Label>(tabPageInfo, 50, 186, 150, 22, "Firmware flow");
			label_FirmwareFlowValue = Add<Label>(tabPageInfo, 210, 186, 300, 22);
			buttonAboutPrinter = Add<MyButton>(tabPageInfo, 50, 220, 200, 32, "About printer");
			labelVersion = Add<Label>(tabPageInfo, 20, 300, 500, 22, "BraveVik");
			label1 = Add<Label>(tabPageInfo, 50, 330, 150, 22, "Build");
			label_BuildDateTime = Add<Label>(tabPageInfo, 210, 330, 300, 22);
			labelCommit = Add<Label>(tabPageInfo, 50, 356, 150, 22, "Commit");
			label_CommitHash = Add<Label>(tabPageInfo, 210, 356, 400, 22);
			label3 = Add<Label>(tabPageInfo, 50, 382, 150, 22, "Revision");
			label_BuildRevision = Add<Label>(tabPageInfo, 210, 382, 300, 22);

			// Support
			buttonLogo = Add<Button>(tabPageSupport, 20, 15, 220, 80);
			pictureBox21 = Add<PictureBox>(tabPageSupport, 250, 15, 80, 80);
			pictureBox9 = Add<PictureBox>(tabPageSupport, 20, 110, 24, 24);
			labelContact = Add<Label>(tabPageSupport, 50, 112, 400, 22);
			label6 = Add<Label>(tabPageSupport, 20, 142, 600, 22);
			labelAddr = Add<Label>(tabPageSupport, 20, 166, 600, 40);
			label8 = Add<Label>(tabPageSupport, 20, 212, 100, 22, "E-mail");
			labelSupport_Mail = Add<Label>(tabPageSupport, 130, 212, 400, 22, "support@printer-vendor.example");
			label12 = Add<Label>(tabPageSupport, 20, 238, 100, 22, "Web");
			labelSupport_Web = Add<Label>(tabPageSupport, 130, 238, 400, 22, "www.printer-vendor.example");
			label10 = Add<Label>(tabPageSupport, 20, 264, 100, 22, "Hotline");
			labelSupport_ServiceHotline = Add<Label>(tabPageSupport, 130, 264, 400, 22);
			buttonConsumables = Add<MyButton>(tabPageSupport, 20, 310, 220, 32);
			pictureBox23 = Add<PictureBox>(tabPageSupport, 250, 314, 24, 24);
			quickGuide = Add<Label>(tabPageSupport, 20, 354, 220, 22, "Quick guide");
			ButtonPrintManagement = Add<MyButton>(tabPageSupport, 20, 386, 220, 32);

			// Below the pages: ink levels, status, error panel
			panel1 = Add<Panel>(this, 180, 570, 330, 150);
			label_InkLevel = Add<Label>(panel1, 8, 4, 175, 18);
			colorBarC = Add<ColorBarGraph>(panel1, 10, 26, 30, 96);
			colorBarM = Add<ColorBarGraph>(panel1, 50, 26, 30, 96);
			colorBarY = Add<ColorBarGraph>(panel1, 90, 26, 30, 96);
			colorBarK = Add<ColorBarGraph>(panel1, 130, 26, 30, 96);
			labelC = Add<Label>(panel1, 10, 124, 30, 18, "C");
			labelM = Add<Label>(panel1, 50, 124, 30, 18, "M");
			labelY = Add<Label>(panel1, 90, 124, 30, 18, "Y");
			labelK = Add<Label>(panel1, 130, 124, 30, 18, "K");
			labelWasteInk = Add<Label>(panel1, 190, 4, 135, 18);
			colorBarGraphWasteInk = Add<ColorBarGraph>(panel1, 230, 26, 30, 96);
			colorBarC.BarColor = Color.Cyan;
			colorBarM.BarColor = Color.Magenta;
			colorBarY.BarColor = Color.Yellow;
			colorBarK.BarColor = Color.Black;
			colorBarGraphWasteInk.BarColor = Color.Gray;
			statusButtonConnection = Add<StatusButton>(this, 520, 576, 190, 32);
			statusButtonRollLoaded = Add<StatusButton>(this, 520, 612, 190, 32);
			statusButtonTeach = Add<StatusButton>(this, 520, 648, 190, 32, "Sensor");
			statusButtonServiceLimit = Add<StatusButton>(this, 520, 684, 190, 32, "Service");
			panel3 = Add<Panel>(this, 720, 570, 380, 150);
			labelError = Add<Label>(panel3, 8, 4, 364, 22);
			labelErrorDetail = Add<Label>(panel3, 8, 28, 364, 74);
			labelLabelState = Add<Label>(panel3, 8, 114, 180, 22);
			ButtonOkay = Add<MyButton>(panel3, 192, 108, 86, 32, "OK");
			ButtonCancel = Add<MyButton>(panel3, 286, 108, 86, 32, "Cancel");
			ButtonOkay.Visible = ButtonCancel.Visible = false;
			panel1.BorderStyle = panel3.BorderStyle = BorderStyle.FixedSingle;

			Font bold = new Font(Font, FontStyle.Bold);
			foreach (Label l in new[] { labelSearchPrinters, labelManualConnection, labelLabelSize, labelInsert, labelPPS, labelPrint, labelEjectMode, labelOverspray, labelGlobalPrintSpeed, labelCaption, labelPrintCost, labelMultiPrint, labelCaptionSpsPeelAndApply, labelPrinterInfo, labelVersion, labelContact, labelError, label_InkLevel, labelWasteInk })
				l.Font = bold;
			foreach (Label l in new[] { InfoPPS, InfoEjectMode, InfoOversprayBottom, InfoOversprayRigth })
			{
				l.BorderStyle = BorderStyle.FixedSingle;
				l.TextAlign = ContentAlignment.MiddleCenter;
				l.Cursor = Cursors.Hand;
			}
			foreach (Label l in new[] { labelSupport_Mail, labelSupport_Web, quickGuide })
			{
				l.ForeColor = Color.FromArgb(0, 85, 163);
				l.Cursor = Cursors.Hand;
			}
			foreach (Label l in new[] { labelC, labelM, labelY, labelK })
				l.TextAlign = ContentAlignment.MiddleCenter;
			// Tests find controls by their field names. DeclaredOnly keeps Mono's internal fields
			// of the base classes (e.g. the form's scroll bars) out.
			foreach (System.Reflection.FieldInfo f in typeof(Form1).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				if (f.GetValue(this) is Control c)
					c.Name = f.Name;
			customTabControl.SelectedTab = tabPageConnection;

			// Events: form, tray, timers, workers
			Load += Form1_Load;
			FormClosed += Form1_FormClosed;
			exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
			notifyIcon1.DoubleClick += notifyIcon1_DoubleClick;
			timer1.Tick += timer1_Tick;
			timerBlink.Tick += timerBlink_Tick;
			backgroundWorkerPrinterStatus.DoWork += backgroundWorkerPrinterStatus_DoWork;
			backgroundWorkerProductUsage.DoWork += backgroundWorkerProductUsage_DoWork;
			backgroundWorkerErrorWarningList.DoWork += backgroundWorkerErrorWarningList_DoWork;
			backgroundWorkerErrorWarningList.ProgressChanged += backgroundWorkerErrorWarningList_ProgressChanged;
			// Menu and language
			MenuConnection.CheckedChanged += MenuConnection_CheckedChanged;
			MenuPrint.CheckedChanged += MenuPrint_CheckedChanged;
			MenuMargins.CheckedChanged += MenuMargins_CheckedChanged;
			MenuSettings.CheckedChanged += MenuSettings_CheckedChanged;
			MenuService.CheckedChanged += MenuService_CheckedChanged;
			MenuPeeler.CheckedChanged += MenuPeeler_CheckedChanged;
			MenuInfo.CheckedChanged += MenuInfo_CheckedChanged;
			MenuSupport.CheckedChanged += MenuSupport_CheckedChanged_1;
			buttonLanguageCurrent.Click += buttonLanguageCurrent_Click;
			buttonLanguageEN.Click += buttonLanguageEN_Click;
			buttonLanguageDE.Click += buttonLanguageDE_Click;
			buttonLanguageFR.Click += buttonLanguageFR_Click;
			buttonLanguageES.Click += buttonLanguageES_Click;
			buttonLanguageIT.Click += buttonLanguageIT_Click;
			// Ink panel and error panel
			labelWasteInk.Click += labelWasteInk_Click;
			colorBarGraphWasteInk.Click += colorBarGraphWasteInk_Click;
			ButtonOkay.Click += ButtonOkay_Click;
			ButtonCancel.Click += ButtonCancel_Click;
			// Connection
			customButtonSearchUSBPrinter.Click += customButtonSearchUSBPrinter_Click;
			comboBoxConnectionUSB.SelectedIndexChanged += comboBoxConnectionUSB_SelectedIndexChanged;
			customButtonSearchNETPrinter.Click += customButtonSearchNETPrinter_Click;
			comboBoxConnectionNET.SelectedIndexChanged += comboBoxConnectionNET_SelectedIndexChanged;
			customButtonConnectionManually.Click += customButtonConnectionManually_Click;
			// Print
			radioButtonGap.Click += radioButtonGap_Click;
			radioButtonBlackmark.Click += radioButtonBlackmark_Click;
			radioButtonContinuous.Click += radioButtonContinuous_Click;
			radioButtonZFold.Click += radioButtonZFold_Click;
			radioButtonCutsheet.Click += radioButtonCutsheet_Click;
			radioButtonGap.CheckedChanged += radioButtonGap_CheckedChanged;
			radioButtonBlackmark.CheckedChanged += radioButtonBlackmark_CheckedChanged;
			radioButtonContinuous.CheckedChanged += radioButtonContinuous_CheckedChanged;
			radioButtonZFold.CheckedChanged += radioButtonZFold_CheckedChanged;
			radioButtonCutsheet.CheckedChanged += radioButtonCutsheet_CheckedChanged;
			textBoxPageSize.TextChanged += textBoxPageSize_TextChanged;
			buttonSaveLabelHeight.Click += buttonSaveLabelHeight_Click;
			customButtonTeach.Click += customButtonTeach_Click;
			ButtonLoadUnloadRoll.Click += ButtonLoadUnloadRoll_Click;
			checkBox_AutoLoad.Click += checkBox_AutoLoad_Click;
			roundRadioButtonPPS_AUTO.CheckedChanged += roundRadioButtonPPS_AUTO_CheckedChanged;
			roundRadioButtonPPS_HIGH.CheckedChanged += roundRadioButtonPPS_HIGH_CheckedChanged;
			roundRadioButtonPPS_MEDIUM.CheckedChanged += roundRadioButtonPPS_MEDIUM_CheckedChanged;
			roundRadioButtonPPS_LOW.CheckedChanged += roundRadioButtonPPS_LOW_CheckedChanged;
			InfoPPS.Click += InfoPPS_Click;
			// Margins
			tabPageMargins.Click += tabPageMargins_Click;
			textBoxLeftMargin.TextChanged += textBoxLeftMargin_TextChanged;
			textBoxTopMargin.TextChanged += textBoxTopMargin_TextChanged;
			textBoxEjectPositionOffset.TextChanged += textBoxEjectPositionOffset_TextChanged;
			MarginsGamePad.Click += MarginsGamePad_Click;
			pictureBoxEjectPos.Click += pictureBoxEjectPos_Click;
			buttonSavePrintSettings.Click += buttonSavePrintSettings_Click;
			buttonResetMargins.Click += buttonResetMargins_Click;
			ButtonTestPrintMargins.Click += ButtonTestPrintMargins_Click;
			// Settings
			textBoxGrabDelay.TextChanged += textBoxGrabDelay_TextChanged;
			textBoxAutoCapTimeout.TextChanged += textBoxAutoCapTimeout_TextChanged;
			textBoxDryTime.TextChanged += textBoxDryTime_TextChanged;
			textBoxPreJobCloggRecoverySpitCycles.TextChanged += textBoxPreJobCloggRecoverySpitCycles_TextChanged;
			textBoxPeelStartTimeout.TextChanged += textBoxPeelStartTimeout_TextChanged;
			textBoxPeelPlate.TextChanged += textBoxPeelPlate_TextChanged;
			comboBoxPeelPlate.SelectedIndexChanged += comboBoxPeelPlate_SelectedIndexChanged;
			comboBoxDecapSpitVolume.SelectedIndexChanged += comboBoxDecapSpitVolume_SelectedIndexChanged;
			customButtonDecapSpitInfo.Click += customButtonDecapSpitInfo_Click;
			comboBoxPEEL_CUT_STD.SelectedIndexChanged += comboBoxPEEL_CUT_STD_SelectedIndexChanged;
			buttonSaveSettings.Click += buttonSaveSettings_Click;
			buttonResetSomeSettings.Click += buttonResetSomeSettings_Click;
			InfoEjectMode.Click += InfoEjectMode_Click;
			RadioButton_EjectMode_Auto.Click += RadioButton_EjectMode_Auto_Click;
			RadioButton_EjectMode_Continuous.Click += RadioButton_EjectMode_Continuous_Click;
			RadioButton_EjectMode_AfterJob.Click += RadioButton_EjectMode_AfterJob_Click;
			RadioButton_EjectMode_AfterNPages.Click += RadioButton_EjectMode_AfterNPages_Click;
			textBoxSTD_WaitIntervall.TextChanged += textBoxSTD_WaitIntervall_TextChanged;
			pictureBox6.Click += pictureBox6_Click;
			buttonSTD_SaveWaitIntervall.Click += buttonSTD_SaveWaitIntervall_Click;
			checkBox_WaitForSignal.Click += checkBox_WaitForSignal_Click;
			checkBox_WaitForSignal.CheckedChanged += checkBox_WaitForSignal_CheckedChanged;
			customButtonSTD_GoOnPrinting.Click += customButtonSTD_GoOnPrinting_Click;
			customCheckBoxBottomOverspray.Click += customCheckBoxBottomOverspray_Click;
			customCheckBoxBottomOverspray.CheckedChanged += customCheckBoxBottomOverspray_CheckedChanged;
			InfoOversprayBottom.Click += InfoOversprayBottom_Click;
			customCheckBoxCancelWiderJobs.Click += customCheckBoxCancelWiderJobs_Click;
			InfoOversprayRigth.Click += InfoOversprayRigth_Click;
			customCheckBoxLabelPair.Click += customCheckBoxLabelPair_Click;
			customButtonLabelPairInfo.Click += customButtonLabelPairInfo_Click;
			customCheckBoxUnloadToFront.Click += customCheckBoxUnloadToFront_Click;
			radioButtonPrintSlow.Click += radioButtonPrintSlow_Click;
			radioButtonPrintMedium.Click += radioButtonPrintMedium_Click;
			radioButtonPrintFast.Click += radioButtonPrintFast_Click;
			radioButtonPrintSlow.CheckedChanged += radioButtonPrintSlow_CheckedChanged;
			radioButtonPrintMedium.CheckedChanged += radioButtonPrintMedium_CheckedChanged;
			radioButtonPrintFast.CheckedChanged += radioButtonPrintFast_CheckedChanged;
			radioButtonPrintUser.CheckedChanged += radioButtonPrintUser_CheckedChanged;
			buttonUserDefinedPrintSpeed.Click += buttonUserDefinedPrintSpeed_Click;
			// Service
			customButtonCleanPrinthead.Click += customButtonCleanPrinthead_Click;
			customButtonAlignPrinthead.Click += customButtonAlignPrinthead_Click;
			buttonUncap.Click += buttonUncap_Click;
			ButtonPausePrinting.Click += ButtonPausePrinting_Click;
			buttonDropCount.Click += buttonDropCount_Click;
			buttonPrintNozzlePattern.Click += buttonPrintNozzlePattern_Click;
			buttonPrintDiagnosticsPage.Click += buttonPrintDiagnosticsPage_Click;
			buttonPrintNetworkConfigPage.Click += buttonPrintNetworkConfigPage_Click;
			buttonPrintFromFile.Click += buttonPrintFromFile_Click;
			textBoxPriceCartridge_C.TextChanged += textBoxPriceCartridge_C_TextChanged;
			textBoxPriceCartridge_M.TextChanged += textBoxPriceCartridge_M_TextChanged;
			textBoxPriceCartridge_Y.TextChanged += textBoxPriceCartridge_Y_TextChanged;
			textBoxPriceCartridge_K.TextChanged += textBoxPriceCartridge_K_TextChanged;
			buttonSaveCartridgePrice.Click += buttonSaveCartridgePrice_Click;
			customButtonResetInkCostCounter.Click += customButtonResetInkCostCounter_Click;
			// Peeler
			customCheckBoxPeelQ.Click += customCheckBoxPeelQ_Click;
			customButtonPeelQueueInfo.Click += customButtonPeelQueueInfo_Click;
			customButtonQueueCounterInfo.Click += customButtonQueueCounterInfo_Click;
			ButtonClearQueue.Click += ButtonClearQueue_Click;
			customButtonClearQueueInfo.Click += customButtonClearQueueInfo_Click;
			customCheckBox_AllowPeelNApplySPS.Click += customCheckBox_AllowPeelNApplySPS_Click;
			trackBarSpsPeelAndApplyTimeout.Scroll += trackBarSpsPeelAndApplyTimeout_Scroll;
			customButtonTestPeel.Click += customButtonTestPeel_Click;
			customButtonMoveToPrintPos.Click += customButtonMoveToPrintPos_Click;
			buttonTestPeel.Click += buttonTestPeel_Click;
			buttonPositionMedia.Click += buttonPositionMedia_Click;
			buttonPeelAndStamp.Click += buttonPeelAndStamp_Click;
			buttonTest.Click += buttonTest_Click;
			// Info and support
			buttonAboutPrinter.Click += buttonAboutPrinter_Click;
			buttonLogo.Click += buttonLogo_Click;
			label12.Click += label12_Click;
			labelSupport_Mail.Click += labelSupport_Mail_Click;
			labelSupport_Web.Click += labelSupport_Web_Click;
			buttonConsumables.Click += buttonConsumables_Click;
			quickGuide.Click += quickGuide_Click;
			ButtonPrintManagement.Click += ButtonPrintManagement_Click;
		}
    }
}
