/*
 * Checks that a printer connects, and is shown with its status text and details, when chosen from
 * the USB or network search list or typed in by host name. It also checks that bad manual input
 * leaves the form unconnected, with one CONNECTION_PROBLEM message for each try.
 */
using System.Windows.Forms;
using BraveVik;
using Xunit;

/// <summary>
/// The connection page: over USB, over the network from the list, and by hand.
/// </summary>
public class ConnectionTests
{
    [Fact]
    public void SearchAndChooseUsbPrinter()
    {
        FormHarness.Run(h =>
        {
            h.Click("customButtonSearchUSBPrinter");
            Assert.Equal("Printer [CJ2C0001]", h.Get<ComboBox>("comboBoxConnectionUSB").Items[0]);
            // Setting SelectedIndex runs the selection handler, which must connect at once, with
            // no poll.
            h.Get<ComboBox>("comboBoxConnectionUSB").SelectedIndex = 0;
            Assert.Equal("Connected (USB)", h.Text("statusButtonConnection"));
            Assert.Equal("Printer [CJ2C0001]", h.Text("labelConnectionDetails"));
            Assert.Equal(Connection_t.USB, Form1.Connection);
        });
    }

    [Fact]
    public void SearchAndChooseNetworkPrinter()
    {
        FormHarness.Run(h =>
        {
            h.Click("customButtonSearchNETPrinter");
            Assert.Equal("Net Printer [CJ2P0002] - 127.0.0.1", h.Get<ComboBox>("comboBoxConnectionNET").Items[0]);
            h.Get<ComboBox>("comboBoxConnectionNET").SelectedIndex = 0;
            Assert.Equal("Connected (NET)", h.Text("statusButtonConnection"));
            Assert.Equal(Connection_t.NET, Form1.Connection);
        });
    }

    [Fact]
    public void ManualConnectionByHostName()
    {
        FormHarness.Run(h =>
        {
            // The host name is resolved, so the details must show the same printer and address
            // that the network search lists.
            h.Get<TextBox>("textBoxManualIP").Text = "localhost";
            h.Click("customButtonConnectionManually");
            Assert.Equal("Connected (NET)", h.Text("statusButtonConnection"));
            Assert.Equal("Net Printer [CJ2P0002] - 127.0.0.1", h.Text("labelConnectionDetails"));
        });
    }

    [Fact]
    public void ManualConnectionRefusesEmptyUnknownAndSilentAddresses()
    {
        FormHarness.Run(h =>
        {
            // Three refusals: an empty box, a name under the .invalid domain, which never
            // resolves, and a loopback address where no simulated printer answers.
            foreach (string host in new[] { "", "no-such-printer.invalid", "127.0.0.9" })
            {
                h.Get<TextBox>("textBoxManualIP").Text = host;
                h.Click("customButtonConnectionManually");
                Assert.Equal(Connection_t.NOT_CONNECTED, Form1.Connection);
            }
            Assert.Equal(3, h.Messages.Count);
            Assert.All(h.Messages, m => Assert.Equal(Globals.LangRes[0].GetString("CONNECTION_PROBLEM"), m));
        });
    }
}
