/*
 * Drives Form1 through FormHarness against the simulated printers. Each test connects, clicks
 * controls by name and polls so the form refreshes. It then checks the printer's values, read
 * through the Module1 getters handed to FormHarness.Read, together with the form's controls or the
 * messages it raised. A refusal shows as the last entry of h.Messages matching a resource string
 * while the printer value stays put. Order matters: a value changed on the printer reaches the
 * form only after Poll, while a handler's refusal or a sent command is visible at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraveVik;
using Xunit;

/// <summary>
/// The actions that Form1's handlers send, page by page: each changes what the stand-in printer
/// reports, and the next poll shows it; the refusals send nothing.
/// </summary>
public unsafe class ActionTests
{
    /// <summary>
    /// Looks the key up in resource set 0, the one in use before any language button is clicked; a
    /// test that switches language reads LangRes[1] instead.
    /// </summary>
    private static string Message(string key)
    {
        return Globals.LangRes[0].GetString(key);
    }

    [Fact]
    public void MediaPage()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            h.Click("radioButtonZFold");
            h.Click("checkBox_AutoLoad");
            h.Click("roundRadioButtonPPS_HIGH");
            h.Click("ButtonLoadUnloadRoll");
            h.Poll();
            Assert.True(h.Get<RadioButton>("radioButtonZFold").Checked);
            Assert.Equal((int)MediaType_t.MEDIA_TYPE_ZFOLD, FormHarness.Read(Module1.GetMediaType));
            Assert.Equal(1, FormHarness.Read(Module1.GetAutoLoad));
            Assert.Equal((int)Module1.PpsLevel.PRINT_QUALITY_HIGH, FormHarness.Read(Module1.GetPpsLevel));
            // The roll is loaded now, so changing the media type is refused with UNLOAD_FIRST; the
            // later asserts show the type stayed ZFOLD.
            h.Click("radioButtonGap");
            Assert.Equal(Message("UNLOAD_FIRST"), h.Messages.Last());
            // With a roll in, the same button unloads: IsRollLoaded drops to 0 and its text goes
            // back to Load roll.
            h.Click("ButtonLoadUnloadRoll");
            h.Poll();
            Assert.Equal((int)MediaType_t.MEDIA_TYPE_ZFOLD, FormHarness.Read(Module1.GetMediaType));
            Assert.Equal(0, FormHarness.Read(Module1.IsRollLoaded));
            Assert.Equal("Load roll", h.Text("ButtonLoadUnloadRoll"));
        });
    }

    [Fact]
    public void SettingsPage()
    {
        FormHarness.Run(h =>
        {
            h.ConnectNet();
            // CancelWiderJobs is set to 1 before the first poll, so its checkbox starts checked
            // and the click below turns it off. That is why the fourth value in the first array is
            // 0.
            Module1.REST_NET_SetCancelWiderJobs(1);
            h.Poll();
            foreach (string control in new[] { "RadioButton_EjectMode_AfterNPages", "customCheckBoxBottomOverspray", "customCheckBoxUnloadToFront", "customCheckBoxLabelPair", "customCheckBoxCancelWiderJobs", "radioButtonPrintSlow" })
                h.Click(control);
            h.Poll();
            Assert.Equal((int)EjectType_t.EJECT_TYPE_AFTER_N_PAGES, FormHarness.Read(Module1.REST_USB_GetEjectType));
            Assert.Equal(1, FormHarness.Read(Module1.GetCutTearWaitForSignal));
            Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { FormHarness.Read(Module1.GetBottomOverSprayOffset), FormHarness.Read(Module1.GetUnloadToFront), FormHarness.Read(Module1.GetLabelPair), FormHarness.Read(Module1.GetCancelWiderJobs) });
            // The slow print preset must give print, carriage, eject and peel limits of 2, 10, 2
            // and 2.
            Assert.Equal(new[] { 2, 10, 2, 2 }, new[] { FormHarness.Read(Module1.GetPrintSpeedLimit), FormHarness.Read(Module1.GetCarriageSpeedLimit), FormHarness.Read(Module1.GetEjectSpeed), FormHarness.Read(Module1.GetPeelSpeed) });
            Assert.True(h.Get<RadioButton>("radioButtonPrintSlow").Checked);
            h.Click("checkBox_WaitForSignal");
            h.Click("buttonResetSomeSettings");
            h.Get<ComboBox>("comboBoxPEEL_CUT_STD").SelectedIndex = 1;
            h.Poll();
            Assert.Equal(0, FormHarness.Read(Module1.GetCutTearWaitForSignal));
            Assert.Equal(30, FormHarness.Read(Module1.GetAutoCapTimeout));
            Assert.Equal((int)MechSkuType_t.MechSkuCJ2P, FormHarness.Read(Module1.GetMechSkuType));

            // Once a roll is loaded, both the label pair change and the peel/cut change below are
            // refused with their own messages.
            h.Click("ButtonLoadUnloadRoll");
            h.Poll();
            h.Click("customCheckBoxLabelPair");
            Assert.Equal(Message("ONLY_WHEN_ROLL_UNLOADED"), h.Messages.Last());
            h.Get<ComboBox>("comboBoxPEEL_CUT_STD").SelectedIndex = 0;
            Assert.Equal(Message("ENSURE_NO_LABEL"), h.Messages.Last());
            // No poll comes between the change and this check, so the handler itself must put the
            // selection back to 1 when it refuses.
            Assert.Equal(1, h.Get<ComboBox>("comboBoxPEEL_CUT_STD").SelectedIndex);
            Assert.Equal(1, FormHarness.Read(Module1.GetLabelPair));
            Assert.Equal((int)MechSkuType_t.MechSkuCJ2P, FormHarness.Read(Module1.GetMechSkuType));
        });
    }

    [Fact]
    public void MarginsPageReset()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            // Nonzero margins and a nonzero offset are written and polled in, so the reset has
            // something to clear.
            Module1.REST_USB_setMargins(0, 945, 472);
            Module1.REST_USB_setEjectPositionOffset(0, -20);
            h.Poll();
            h.Click("buttonResetMargins");
            h.Poll();
            Assert.Equal(new[] { 0, 0, 0 }, new[] { FormHarness.Read(Module1.GetLeftMargin), FormHarness.Read(Module1.GetTopMargin), FormHarness.Read(Module1.GetEjectPositionOffset) });
            Assert.Equal("0", h.Text("textBoxLeftMargin"));
        });
    }

    [Fact]
    public void ServicePage()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            // On the default media the alignment is refused with the detail message; after
            // switching to cut sheet it prints one page, and the page count label shows 1.
            h.Click("customButtonAlignPrinthead");
            Assert.Equal(Message("MESSAGE_PRINTHEAD_ALIGNMENT_DETAIL"), h.Messages.Last());
            h.Click("radioButtonCutsheet");
            h.Poll();
            h.Click("customButtonAlignPrinthead");
            h.Poll();
            Assert.Equal("1", h.Text("label_PageCountValue"));
            int waste = h.Get<ColorBarGraph>("colorBarGraphWasteInk").Value;
            h.Click("customButtonCleanPrinthead");
            h.Click("ButtonPausePrinting");
            h.Poll();
            // Cleaning must raise the waste ink gauge by exactly one step over the value read
            // before.
            Assert.Equal(waste + 1, h.Get<ColorBarGraph>("colorBarGraphWasteInk").Value);
            Assert.Equal(1, FormHarness.Read(Module1.IsPrintingPaused));
            h.Click("buttonUncap");
            // LastCommand is read straight from the simulated printer, so the sent code is checked
            // without a poll.
            Assert.Equal(39, SimPrinter.Usb(0).LastCommand);
        });
    }

    [Fact]
    public void PeelerPage()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            h.Click("customCheckBoxPeelQ");
            Assert.Equal(Message("PEEL_QUEUE_WARNING"), h.Messages.Last());
            h.Click("ButtonClearQueue");
            h.Click("customCheckBox_AllowPeelNApplySPS");
            h.Get<TrackBar>("trackBarSpsPeelAndApplyTimeout").Value = 2;
            // Setting TrackBar.Value in code does not raise Scroll, so the test raises it by hand
            // to run the handler that a user drag would.
            FormHarness.Raise(h.Get<TrackBar>("trackBarSpsPeelAndApplyTimeout"), "OnScroll");
            h.Poll();
            Assert.True(h.Get<CheckBox>("customCheckBoxPeelQ").Checked);
            Assert.Equal(new[] { 1, 1, 1, 2 }, new[] { FormHarness.Read(Module1.REST_USB_GetMultiprintFeatureOn), FormHarness.Read(Module1.REST_USB_GetMultiprintClearQueueBit), FormHarness.Read(Module1.REST_USB_GetAllowPeelAndApplySequence2BeTriggeredBySPS), FormHarness.Read(Module1.REST_USB_GetWaitTimeoutSpsTriggeredPeelAndApply) });
            // Each button is checked straight after its click against the exact command code it
            // must send.
            foreach (var action in new[] { ("customButtonTestPeel", 62), ("customButtonMoveToPrintPos", 63), ("buttonPeelAndStamp", 64) })
            {
                h.Click(action.Item1);
                Assert.Equal(action.Item2, SimPrinter.Usb(0).LastCommand);
            }
            h.Click("customCheckBoxPeelQ");
            h.Poll();
            Assert.Equal(0, FormHarness.Read(Module1.REST_USB_GetMultiprintFeatureOn));

            h.Click("ButtonLoadUnloadRoll");
            h.Poll();
            h.Click("customCheckBoxPeelQ");
            // The checkbox was off before this click, so a value still at 0 shows that the peel
            // queue cannot be turned on while a roll is loaded.
            Assert.Equal(0, FormHarness.Read(Module1.REST_USB_GetMultiprintFeatureOn));
        });
    }

    [Fact]
    public void IfMechanismPollsQuietlyAndTestPeelSetsThePeelBit()
    {
        FormHarness.Run(h =>
        {
            // From a standard printer to one with the IF mechanism, then another language.
            h.ConnectUsb();
            // Index 1 is the second configured printer, the [usb2] section with mech=5, which
            // SimPrinter.Usb(1) addresses below.
            h.Get<ComboBox>("comboBoxConnectionUSB").SelectedIndex = 1;
            h.Poll();
            h.Click("buttonLanguageDE");
            h.Poll();
            Assert.Empty(h.Messages);
            Assert.Equal(Globals.LangRes[1].GetString("MECH_SKU_5"), h.Text("labelMechSKU"));
            h.Click("customButtonTestPeel");
            // In PeelerPage the standard printer sends 62 for this button, so a different code is
            // expected here.
            Assert.Equal(61, SimPrinter.Usb(1).LastCommand);
        }, "[usb1]\nname=Printer [CJ2C0001]\n[usb2]\nname=Printer [CJ2C0002]\nmech=5\n");
    }

    [Fact]
    public void WebAddressGoesToTheOpener()
    {
        string path = Environment.GetEnvironmentVariable("PATH");
        FormHarness.Run(h =>
        {
            // A recording opener, first on PATH, writes down the link it was given.
            string opened = Path.Combine(h.Folder, "opened");
            // The script writes to a .part file and then renames it, so the polling loop never
            // reads a half-written file.
            File.WriteAllText(Path.Combine(h.Folder, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + ".part && mv " + opened + ".part " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(h.Folder, "xdg-open")).WaitForExit();
            // Putting the folder first on PATH makes a lookup of xdg-open find this script before
            // any other; the colon separator assumes a Unix PATH.
            Environment.SetEnvironmentVariable("PATH", h.Folder + ":" + path);
            try
            {
                h.Click("labelSupport_Web");
                // Waits at most 100 × 50 ms = 5 s for the script to run.
                for (int t = 0; t < 100 && !File.Exists(opened); t++)
                    System.Threading.Thread.Sleep(50);
                Assert.Equal("https://www.printer-vendor.example", File.ReadAllText(opened).Trim());
            }
            finally
            {
                // PATH is process-wide, so it is restored even on failure; otherwise the script
                // would stay in the way of other tests.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        });
    }
}
