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
		/// Labels pairing can only be changed while the control is enabled. Otherwise the user is
		/// told it works only when the roll is unloaded, and nothing is sent.
		/// </summary>
		private void customCheckBoxLabelPair_Click(object sender, EventArgs e)
		{
			if (customCheckBoxLabelPair.CurrentlyDisabled == false)
			{
				customCheckBoxLabelPair.Cursor = Cursors.WaitCursor;
				// Every printer call is made under PrinterLock, so it cannot overlap with other
				// code that talks to the printer under the same lock.
				lock (PrinterLock)  
				{
					// USB calls need a valid index. NotConnected sets UsbPrinterIDX to -1, so
					// after a disconnect neither branch runs and the click does nothing.
					if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
					{
						// The value sent is the inverse of Checked as read inside the Click
						// handler: 0 when the box reads checked, 1 when it reads unchecked. Keep
						// this mapping in step with how the control updates Checked around Click.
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
		private void checkBox_AutoLoad_Click(object sender, EventArgs e)
		{
			checkBox_AutoLoad.Cursor = Cursors.WaitCursor;
			lock (PrinterLock)  
			{
				if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
				{
					// Same inverse mapping as label pairing: 0 is sent when the box reads checked
					// at click time.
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
		private void customCheckBoxBottomOverspray_Click(object sender, EventArgs e)
		{
			customCheckBoxBottomOverspray.Cursor = Cursors.WaitCursor;
			lock (PrinterLock)  
			{
				if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
				{
					// Same inverse mapping: 0 is sent when the box reads checked at click time.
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

		private void customCheckBoxCancelWiderJobs_Click(object sender, EventArgs e)
		{
			customCheckBoxCancelWiderJobs.Cursor = Cursors.WaitCursor;
			// Turning the option on opens the width dialog and returns here. Nothing is sent to
			// the printer from this handler in that case. Only the other path sends 0 directly.
			if (customCheckBoxCancelWiderJobs.Checked == true)
			{
				// The dialog is preloaded with the current media width before it is shown modally.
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

		private void timerBlink_Tick(object sender, EventArgs e)
		{
			// The Teach button blinks only while teaching. When Teaching is false the blink state
			// is left as it was.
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
		/// Shared by the Unload button. ButtonLoadUnloadRoll_Click sends the same unload call
		/// itself.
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

		private void customButtonTestPeel_Click(object sender, EventArgs e)
		{
			lock (PrinterLock) 
			{
				if (Connection_t.CONNECTION_USB == Connection && UsbPrinterIDX >= 0)
				{
					// Printers with the IF mechanism get the peel bit set rather than a label test
					// peel. Every other mechanism runs the test peel.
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
            Process.Start("https://shop.example/Verbrauchsmaterial/ILP-Serie/ILP-4200/");
		}

		private void customButtonLabelPairInfo_Click(object sender, EventArgs e)
		{
			infoForm.update(InfoPage.LP_INFO);
		}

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

		private void customButtonAlignPrinthead_Click(object sender, EventArgs e)
		{
			// Here just show info dialog, if align is not possible
			if (!RollLoaded && MediaType_t.MEDIA_TYPE_CUTSHEET == mediaTypeInPrinter)
				Align();
			else
				MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("MESSAGE_PRINTHEAD_ALIGNMENT_DETAIL"), Globals.LangRes[Module1.SelectedLanguage].GetString("MESSAGE_PRINTHEAD_ALIGNMENT_CAPTION"));
		}

		private unsafe void customButtonSearchUSBPrinter_Click(object sender, EventArgs e)
		{
			int printer_cnt;

			// Drop the current connection before the list is rebuilt, so no stale USB index points
			// into the new list.
			NotConnected();
			comboBoxConnectionUSB.Items.Clear();
			comboBoxConnectionUSB.Text = "";
			// Setting SelectedIndex to -1 may raise SelectedIndexChanged, which calls NotConnected
			// again. This is harmless because NotConnected only resets state.
			comboBoxConnectionUSB.SelectedIndex = -1;
			// When 0 printers are found, the driver hint is shown and the combo box stays empty.
			printer_cnt = Module1.InitPrinterList();

			if (0 == printer_cnt)
				MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("ENSURE_REST_DRIVER"), Globals.LangRes[Module1.SelectedLanguage].GetString("NO_SUPPORTED_PRINTER_FOUND"));
			else
			{
				for (int i = 0; i < printer_cnt; i++)
				{
					// The list index i is the same index later passed to ConnectedUSB through
					// SelectedIndex. The item order must match the order of InitPrinterList.
					string printer_name = new string (Module1.GetPrinterName(i));
					comboBoxConnectionUSB.Items.Add(printer_name);
				}
				// With SelectedIndex = -1 combobox has no text, so display a text hint (will be discarded when selecting an item)
				comboBoxConnectionUSB.Text = Globals.LangRes[Module1.SelectedLanguage].GetString("CHOOSE_PRINTER_FROM_DROPDOWN"); 
			}
		}

		private void comboBoxConnectionUSB_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing an item connects at once. A cleared selection (-1) disconnects.
			if (comboBoxConnectionUSB.SelectedIndex >= 0)
				ConnectedUSB(comboBoxConnectionUSB.SelectedIndex);
			else
				NotConnected();
		}

		private unsafe void customButtonSearchNETPrinter_Click(object sender, EventArgs e)
		{
			int printer_cnt;

			comboBoxConnectionNET.Items.Clear();
			NotConnected();
			// The wait cursor covers the network search, which runs on the UI thread and blocks it
			// until InitNetPrinterList returns.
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
				for (int i = 0; i < printer_cnt; i++)
				{
					string printer_name = new string (Module1.REST_NET_getPrinterName(i));
					string printer_ip = new string (Module1.REST_NET_getPrinterIP(i));
					// Each item reads "name - ip". The position in the list is the number passed
					// to REST_NET_setActivePrinterNum.
					comboBoxConnectionNET.Items.Add(printer_name + " - " + printer_ip);
				}
				MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("CHOOSE_PRINTER_NET"));
			}
		}


		private unsafe void comboBoxConnectionNET_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Disconnect first, so a failed switch leaves the form disconnected rather than still
			// showing the previous printer.
			NotConnected();
			if (comboBoxConnectionNET.SelectedIndex >= 0)
			{
				// A result of 0 means the printer could not be made active. Any other value counts
				// as success.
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
		/// Returns the form to its disconnected state. The cached printer values go back to -1 or
		/// "unknown", so the first readings from the next printer are never taken as unchanged.
		/// Every edit flag and every "update from printer" flag is cleared, so no pending user edit
		/// carries over to another printer.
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
			previousSpecialError = SpecialError_t.NO_DIA_ERR;
			// The previous-state trackers are reset here, so comparisons with the next printer's
			// first status start afresh.
			previousMachineState = MACHINE_STATE_t.MACHINE_JAM;
			avoidUpdateAfterDoorOpen = 0;
			currentPpsLevel = PpsLevel.PPS_NOT_AVAIL;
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
			toolTipC = "C";
			toolTipM = "M";
			toolTipY = "Y";
			toolTipK = "K";

			mediaTypeInPrinter = MediaType_t.MEDIA_TYPE_UNKNOWN;
			// The print head type defaults to multi-beam until the printer reports its own type.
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

			// A value of -1 means no signal is being waited for.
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
			// Clearing both the index and the text leaves the decap spit volume combo box blank.
			comboBoxDecapSpitVolume.SelectedIndex = -1;
			comboBoxDecapSpitVolume.Text = "";

            // Errors and warnings from the previous printer are discarded.
            ErrorWarningList.Clear();

			buttonUserDefinedPrintSpeed.Enabled = false;
		}
		
		/// <summary>
		/// Returns the text between the first '[' and the first ']'. For example, "Printer [AB12]"
		/// gives "AB12". If there is no ']', or it comes before '[', Substring gets a negative
		/// length and throws.
		/// </summary>
		private string SerialFromPrinterName(string pn)
        {
			int s = pn.IndexOf('[') + 1;
			int e = pn.IndexOf(']');
			return pn.Substring(s, e - s);
		}
		
		private void ButtonLoadUnloadRoll_Click(object sender, EventArgs e)
		{
			// The same button loads or unloads depending on RollLoaded. That flag is false after
			// NotConnected, so the first press after connecting loads unless the status has set
			// it.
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
		/// Static, so it can be called without a Form1 instance. It relies on the static
		/// PrinterLock, Connection and UsbPrinterIDX.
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
			// Anything other than gap media, such as black mark, is passed to the teach dialog as
			// false.
			Boolean bLabelGap = MediaType_t.MEDIA_TYPE_GAP == mediaTypeInPrinter;
			sensorTeachForm.updateSensorType(bLabelGap);
			sensorTeachForm.ShowDialog();
		}

		void HandleMediaTypeChange(MediaType_t mt)
		{
			// Media types ordered before GAP leave every control unchanged. Only the label-height
			// panel is redrawn.
			if (mt >= MediaType_t.MEDIA_TYPE_GAP)
			{
				string imageResString;
				int mask = 0;
				// One bit per media type. Each Visible line tests this bit against the set of
				// types that show that control. For example, buttonSaveLabelHeight appears only
				// for Z-fold and cut-sheet media.
				mask = 1 << (int)mt;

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

				// Sensor teaching is offered only for gap and black-mark media.
				customButtonTeach.Enabled = ((mask & (1 << (int)MediaType_t.MEDIA_TYPE_GAP | 1 << (int)MediaType_t.MEDIA_TYPE_BLACKMARK)) != 0);

				switch (mt)
				{
					case MediaType_t.MEDIA_TYPE_GAP:
						// labelGapBm text is set only for gap and black mark. In other modes the
						// label is hidden, so its old text does not matter.
						labelGapBm.Text = "Gap";
						imageResString = "Gap";
						break;
					case MediaType_t.MEDIA_TYPE_BLACKMARK:
						{
							string blackMark = "Blackmark";
							imageResString = blackMark;
							labelGapBm.Text = blackMark;
						}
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
						// For an unknown type, the method returns before the image is changed and
						// before the panel is redrawn. The visibility changes above stay in
						// effect.
						MessageBox.Show(Globals.LangRes[Module1.SelectedLanguage].GetString("VISIT_WEBSITE"));
						return;
				}
				// The resource key is the media name set in the switch above.
				pictureBoxMediaType.Image = (Image)Globals.iconRes.GetObject(imageResString);
			}

			panelLabelHeight.Invalidate();
        }

		private void textBoxPageSize_TextChanged(object sender, EventArgs e)
		{
			// A printer-driven update sets this flag before writing the text, so that one
			// TextChanged event is absorbed without marking the field as edited. The flag must be
			// set again before each programmatic write.
			if (pageSizeUpdateFromPrinter == true)
				pageSizeUpdateFromPrinter = false;
			else
			{
				// This event will be triggered though the string will be set by instructions
				// So List the change as an event caused by the user
				PageSizeEdit = true;
				// Red marks a value the user has changed but not yet saved.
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

		private void textBoxLeftMargin_TextChanged(object sender, EventArgs e)
		{
			if (leftMarginUpdateFromPrinter == true)
			{
				leftMarginUpdateFromPrinter = false;
				// Blue marks a value taken from the printer.
				textBoxLeftMargin.ForeColor = Color.FromArgb(0, 85, 163);
			}
			else
			{
				// This event will be triggered though the string will be set by instructions
				// So List the change as an event caused by the user
				textBoxLeftMarginEdit = true;
				textBoxLeftMargin.ForeColor = Color.FromArgb(226, 0, 15);
				// Margin and eject offset edits enable the print settings Save button. The timing
				// fields below enable the general settings Save button instead.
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
				// Auto-cap timeout, spit cycles, grab delay, peel start timeout and dry time all
				// share the general settings Save button.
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
		private void buttonPrintNetworkConfigPage_Click(object sender, EventArgs e)
		{
			// Configuration and diagnostics pages are printed only when CheckA4 returns true.
			// Otherwise nothing is sent.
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

    }
}
