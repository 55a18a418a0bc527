/*
 * Connects the form to a printer from the harness settings, changes the printer's state through
 * Module1 or the form, polls, and checks the window's controls against that state: ink bars, roll
 * status, media and margin fields, listed errors and the connection. The harness's settings text
 * is reused as is or with a line added.
 */
using System.Linq;
using System.Windows.Forms;
using BraveVik;
using Xunit;

/// <summary>
/// The poll through Form1's timer handler: what the printer reports shows in the window.
/// </summary>
public class StatusTests
{
    [Fact]
    public void InkBarsShowThePrintersLevels()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            // The bars follow the ink line of the harness settings, 80, 60, 40 and 20 for C, M, Y
            // and K. Each bar's tooltip gives its level as a percentage.
            Assert.Equal(new[] { 80, 60, 40, 20 }, new[] { "colorBarC", "colorBarM", "colorBarY", "colorBarK" }.Select(b => h.Get<ColorBarGraph>(b).Value));
            Assert.Equal("C: 80 %", h.Get<ToolTip>("toolTip1").GetToolTip(h.Get<Control>("colorBarC")));
        });
    }

    [Fact]
    public void LoadingTheRollTurnsTheRollStatusOn()
    {
        FormHarness.Run(h =>
        {
            h.ConnectNet();
            Assert.Equal(0, h.Get<StatusButton>("statusButtonRollLoaded").Status);
            h.Click("ButtonLoadUnloadRoll");
            h.Poll();
            Assert.Equal(1, h.Get<StatusButton>("statusButtonRollLoaded").Status);
            Assert.Equal("Unload roll", h.Text("ButtonLoadUnloadRoll"));
        });
    }

    [Fact]
    public void ReportedMediaMarginsAndSettingsAppear()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            // These values are set in the library directly, bypassing the form, so the poll alone
            // must bring them in. Margins and offset passed through the converter as 50, 30 and
            // -20 show as 5, 3 and -2.
            Module1.REST_USB_SetMediaType(0, MediaType_t.MEDIA_TYPE_ZFOLD);
            Module1.REST_USB_setMargins(0, Module1.mm10_to_inch2400(50), Module1.mm10_to_inch2400(30));
            Module1.REST_USB_setEjectPositionOffset(0, Module1.mm10_to_inch2400(-20));
            Module1.setDryTime(0, 7);
            Module1.setPpsLevel(0, Module1.PpsLevel.PRINT_QUALITY_HIGH);
            Module1.REST_USB_SetEjectType(0, EjectType_t.EJECT_TYPE_CONTINUOUS);
            h.Poll();
            h.Click("MenuPrint");
            Assert.True(h.Get<RadioButton>("radioButtonZFold").Checked);
            Assert.False(h.Get<RadioButton>("radioButtonGap").Checked);
            Assert.True(h.Get<Control>("textBoxPageSize").Visible);
            Assert.Equal(new[] { "5", "3", "-2", "7" }, new[] { "textBoxLeftMargin", "textBoxTopMargin", "textBoxEjectPositionOffset", "textBoxDryTime" }.Select(h.Text));
            Assert.True(h.Get<RadioButton>("roundRadioButtonPPS_HIGH").Checked);
            Assert.True(h.Get<RadioButton>("RadioButton_EjectMode_Continuous").Checked);
            // Because the poll filled in the left margin, it is not marked as edited.
            Assert.False(h.Get<bool>("textBoxLeftMarginEdit"));
        });
    }

    [Fact]
    public void ListedErrorShowsAndOkConfirmsIt()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            Assert.Equal("Paper low", h.Text("labelErrorDetail"));
            Assert.Equal(SpecialError_t.ErrorWarning, h.Get<SpecialError_t>("specialError"));
            h.Click("ButtonOkay");
            h.Poll();
            Assert.Equal("", h.Text("labelErrorDetail"));
            Assert.Equal(SpecialError_t.NONE, h.Get<SpecialError_t>("specialError"));
        }, FormHarness.Printers.Replace("ink=80,60,40,20\n", "ink=80,60,40,20\nerror=Paper low\n"));
    }

    [Fact]
    public void PrinterTakenOutOfTheSettingsShowsNotConnected()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            // Rewriting the settings with only the output line removes every printer. After the
            // polls, the form falls back to not connected and says so in both labels.
            h.WriteSettings("output=out\n");
            h.Poll();
            h.Poll();
            Assert.Equal(Connection_t.NOT_CONNECTED, Form1.Connection);
            Assert.Equal("Not connected", h.Text("statusButtonConnection"));
            Assert.Equal("Not connected", h.Text("labelError"));
        });
    }
}
