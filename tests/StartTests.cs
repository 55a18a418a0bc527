/*
 * Runs the form through FormHarness with various settings and start arguments and checks what the
 * user first meets: the connection status, menu items switching pages, and what the peeler and
 * background options change.
 */
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The start (Program.Main's calls), the menu and the start options.
/// </summary>
public class StartTests
{
    [Fact]
    public void ChoosingAMenuItemShowsItsPage()
    {
        FormHarness.Run(h =>
        {
            Assert.Equal("Not connected", h.Text("statusButtonConnection"));
            foreach (string page in new[] { "Print", "Margins", "Settings", "Service", "Info", "Support", "Connection" })
            {
                h.Click("Menu" + page);
                Assert.Same(h.Get<TabPage>("tabPage" + page), h.Get<TabControl>("customTabControl").SelectedTab);
            }
            // Without the peeler option, its menu item stays hidden.
            Assert.False(h.Get<Control>("MenuPeeler").Visible);
        });
    }

    [Fact]
    public void PeelerOptionOffersThePeelerPage()
    {
        FormHarness.Run(h =>
        {
            h.Click("MenuPeeler");
            Assert.Same(h.Get<TabPage>("tabPagePeeler"), h.Get<TabControl>("customTabControl").SelectedTab);
        }, FormHarness.Printers, "--peeler");
    }

    [Fact]
    public void BackgroundOptionStartsInTheTrayAndExitEnds()
    {
        FormHarness.Run(h =>
        {
            // With the background option, the window starts hidden and only the tray icon shows.
            // Double-clicking the icon shows the window. Exit, once messages are pumped, removes
            // the icon and closes or hides the window.
            Assert.False(h.Form.Visible);
            Assert.True(h.Get<NotifyIcon>("notifyIcon1").Visible);
            h.Call("notifyIcon1_DoubleClick", null, System.EventArgs.Empty);
            Assert.True(h.Form.Visible);
            h.Get<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick();
            h.Pump();
            Assert.False(h.Get<NotifyIcon>("notifyIcon1").Visible);
            Assert.True(h.Form.IsDisposed || !h.Form.Visible);
        }, FormHarness.Printers, "--background");
    }
}
