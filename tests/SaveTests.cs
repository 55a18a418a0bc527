/*
 * Drives the main form through FormHarness. A value is typed or stepped into an edit and its Save
 * button pressed; after a poll, the test reads the setting straight from the library's status and
 * checks that the form shows it again in the saved colour. Tests connect over USB or network
 * first, and one test runs the form twice to check values kept between starts.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraveVik;
using Xunit;

/// <summary>
/// The edits and their Save buttons: what is saved reaches the printer and comes back blue.
/// </summary>
public class SaveTests
{
    /// <summary>
    /// An edit gets this colour once the poll shows its value as the printer's. Tests compare ARGB
    /// values because Color equality also compares the colour's name.
    /// </summary>
    private static readonly Color Blue = Color.FromArgb(0, 85, 163);

    [Fact]
    public unsafe void SteppedMarginIsSavedAndShownFromThePrinter()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            // With sec at 3, two clicks leave the left margin text at 2 and enable Save. The
            // printer is checked against the converter applied to 20, ten times the shown number,
            // as in the page size and status tests.
            h.Get<GamePad2>("MarginsGamePad").sec = 3;
            h.Click("MarginsGamePad");
            h.Click("MarginsGamePad");
            Assert.Equal("2", h.Text("textBoxLeftMargin"));
            Assert.True(h.Get<Button>("buttonSavePrintSettings").Enabled);
            h.Click("buttonSavePrintSettings");
            h.Poll();
            Assert.Equal(Module1.mm10_to_inch2400(20), FormHarness.Read(Module1.GetLeftMargin));
            Assert.Equal("2", h.Text("textBoxLeftMargin"));
            Assert.Equal(Blue.ToArgb(), h.Get<TextBox>("textBoxLeftMargin").ForeColor.ToArgb());
            // After the save, the button stays disabled until the next edit.
            Assert.False(h.Get<Button>("buttonSavePrintSettings").Enabled);
        });
    }

    [Fact]
    public unsafe void DryTimeIsSavedAndAnEmptyOneRefused()
    {
        FormHarness.Run(h =>
        {
            h.ConnectNet();
            h.Get<TextBox>("textBoxDryTime").Text = "3";
            h.Click("buttonSaveSettings");
            h.Poll();
            Assert.Equal(3, FormHarness.Read(Module1.GetDryTime));
            Assert.Equal(Blue.ToArgb(), h.Get<TextBox>("textBoxDryTime").ForeColor.ToArgb());
            h.Get<ComboBox>("comboBoxPeelPlate").SelectedIndex = 1;
            h.Click("buttonSaveSettings");
            h.Poll();
            Assert.Equal(1, FormHarness.Read(Module1.GetPeelPlate));
            // An empty dry time is refused with the NOT_A_NUMBER text of the first language
            // resource. The printer keeps 3, read without a poll.
            h.Get<TextBox>("textBoxDryTime").Text = "";
            h.Click("buttonSaveSettings");
            Assert.Equal(Globals.LangRes[0].GetString("NOT_A_NUMBER"), h.Messages.Last());
            Assert.Equal(3, FormHarness.Read(Module1.GetDryTime));
        });
    }

    [Fact]
    public unsafe void PageSizeAndEjectIntervalAreSaved()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            // Z-fold is chosen first because the page size edit is shown for that media. Both
            // saves are made before a single poll.
            h.Click("radioButtonZFold");
            h.Poll();
            h.Get<TextBox>("textBoxPageSize").Text = "150";
            h.Click("buttonSaveLabelHeight");
            h.Get<TextBox>("textBoxSTD_WaitIntervall").Text = "5";
            h.Click("buttonSTD_SaveWaitIntervall");
            h.Poll();
            Assert.Equal(Module1.mm10_to_inch2400(1500), FormHarness.Read(Module1.GetLabelHeight));
            Assert.Equal(5, FormHarness.Read(Module1.REST_USB_GetEjectTypeNPage));
            Assert.Equal("150", h.Text("textBoxPageSize"));
        });
    }

    [Fact]
    public unsafe void ContinueSignalReleasesAWaitingJob()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            // In continuous eject mode, the test print keeps the machine printing until the
            // continue button releases it. The lambdas cast the machine state to int to fit the
            // getter shape.
            h.Click("RadioButton_EjectMode_Continuous");
            h.Click("ButtonTestPrintMargins");
            Assert.Equal((int)MACHINE_STATE_t.MACHINE_PRINTING, (int)FormHarness.Read(s => (int)Module1.GetMachineState(s)));
            h.Click("customButtonSTD_GoOnPrinting");
            Assert.Equal((int)MACHINE_STATE_t.MACHINE_READY, (int)FormHarness.Read(s => (int)Module1.GetMachineState(s)));
        });
    }

    [Fact]
    public void PricesSurviveARestartAndCostsFollowThem()
    {
        // Both runs share one temporary settings folder, as two starts share the user's.
        FormHarness.SettingsFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        try
        {
            FormHarness.Run(h =>
            {
                // The prices are 10, 20, 30 and 40 for C, M, Y and K. With each colour used
                // equally, cost scales with price: black costs 4 times cyan, and the total is
                // (10+20+30+40)/10 = 10 times cyan.
                string[] prices = { "10", "20", "30", "40" };
                for (int i = 0; i < 4; i++)
                    h.Get<TextBox>("textBoxPriceCartridge_" + "CMYK"[i]).Text = prices[i];
                h.Click("buttonSaveCartridgePrice");
            });
            FormHarness.Run(h =>
            {
                Assert.Equal("40", h.Text("textBoxPriceCartridge_K"));
                h.ConnectUsb();
                h.Click("customButtonResetInkCostCounter");
                h.Click("ButtonTestPrintMargins");
                h.Poll();
                double c = double.Parse(h.Text("labelCyanPrint")), k = double.Parse(h.Text("labelBlackPrint"));
                Assert.True(c > 0);
                Assert.Equal(4 * c, k, 6);
                Assert.Equal(10 * c, double.Parse(h.Text("labelInkCostsTotal")), 6);
                h.Click("customButtonResetInkCostCounter");
                Assert.Equal(0.0, double.Parse(h.Text("labelInkCostsTotal")));
                Assert.Equal("0", h.Text("labelLabelCount"));
                // Each printer counts from its own start.
                h.Click("ButtonTestPrintMargins");
                h.ConnectNet();
                Assert.Equal(0.0, double.Parse(h.Text("labelInkCostsTotal")));
            });
        }
        finally
        {
            // Cleared so that later Run calls do not reuse this folder.
            FormHarness.SettingsFolder = null;
        }
    }
}
