/*
 * Checks the child dialogs that Form1's buttons open. Each test sets h.Answer before the click
 * that opens a dialog, and Enter builds such an answer. The test then polls and reads back what
 * the dialog sent to the printer and what the form shows.
 */
using System;
using System.Windows.Forms;
using BraveVik;
using Xunit;

/// <summary>
/// The child dialogs, through their own buttons and the callbacks that Module1.initGlobals wires.
/// </summary>
public unsafe class DialogTests
{
    /// <summary>
    /// Answers the dialog with these values in its number boxes, then its accept button.
    /// </summary>
    private static Action<Form> Enter(params object[] boxesAndValues)
    {
        return d =>
        {
            // Arguments alternate name and value, and an odd count throws IndexOutOfRange at i +
            // 1. Find searches nested controls and uses the first match. Each value is unboxed as
            // int and widened to decimal, and AcceptButton must be a Button or the cast throws.
            for (int i = 0; i < boxesAndValues.Length; i += 2)
                ((NumericUpDown)d.Controls.Find((string)boxesAndValues[i], true)[0]).Value = (int)boxesAndValues[i + 1];
            ((Button)d.AcceptButton).PerformClick();
        };
    }

    [Fact]
    public void MediaWidthTurnsCancelWiderJobsOn()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            // The width dialog answers the click on CancelWiderJobs, so one click both sets a
            // width of 100 and turns the option on.
            h.Answer = Enter("numericUpDownWidth", 100);
            h.Click("customCheckBoxCancelWiderJobs");
            h.Poll();
            Assert.Equal(1, FormHarness.Read(Module1.GetCancelWiderJobs));
            Assert.Equal(100, FormHarness.Read(Module1.GetMediaWidth));
            Assert.True(h.Get<CheckBox>("customCheckBoxCancelWiderJobs").Checked);
        });
    }

    [Fact]
    public void SpeedDialogChangesTheSpeedLimits()
    {
        FormHarness.Run(h =>
        {
            h.ConnectNet();
            h.Answer = Enter("numericUpDownPrintSpeed", 100, "numericUpDownCarriageSpeed", 50, "numericUpDownEjectSpeed", 5, "numericUpDownPeelSpeed", 6);
            h.Click("buttonUserDefinedPrintSpeed");
            h.Poll();
            Assert.Equal(new[] { 100, 50, 5, 6 }, new[] { FormHarness.Read(Module1.GetPrintSpeedLimit), FormHarness.Read(Module1.GetCarriageSpeedLimit), FormHarness.Read(Module1.GetEjectSpeed), FormHarness.Read(Module1.GetPeelSpeed) });
            Assert.True(h.Get<RadioButton>("radioButtonPrintUser").Checked);
        });
    }

    [Fact]
    public void TeachingFromTheSensorDialogSetsTheTeachState()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            // Gap media with no teach done shows status 0; teaching must set both the printer's
            // gap teach status and the button to 1.
            h.Click("radioButtonGap");
            h.Poll();
            Assert.Equal(0, h.Get<StatusButton>("statusButtonTeach").Status);
            h.Click("customButtonTeach");
            h.Poll();
            Assert.Equal(1, FormHarness.Read(Module1.GetGapTeachStatus));
            Assert.Equal(1, h.Get<StatusButton>("statusButtonTeach").Status);
        });
    }

    [Fact]
    public void EachInfoButtonOpensItsPage()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            foreach (string[] info in new[] { new[] { "InfoEjectMode", "INFO_EJECT_MODE_OTHER" }, new[] { "InfoOversprayRigth", "INFO_OVERSPRAY_RIGHT" }, new[] { "InfoOversprayBottom", "INFO_OVERSPRAY_BOTTOM" }, new[] { "InfoPPS", "INFO_PRINT_POWER_SAVING" }, new[] { "customButtonLabelPairInfo", "INFO_LABEL_PAIR" } })
            {
                h.Click(info[0]);
                // Every button must reuse the one infoForm and replace its labelInfo text with its
                // own resource string.
                Assert.True(h.Form.infoForm.Visible);
                Assert.Equal(Globals.LangRes[0].GetString(info[1]), h.Form.infoForm.Controls.Find("labelInfo", true)[0].Text);
            }
        });
    }

    [Fact]
    public void AboutPrinterShowsFirmwareAndPrintheadSerial()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            h.Click("buttonAboutPrinter");
            h.Poll();
            string about = h.Form.mAboutPrinterWindow.Controls.Find("textBoxAbout", true)[0].Text;
            Assert.Contains("2.5.1", about);
            Assert.Contains("PH77", about);
        });
    }
}
