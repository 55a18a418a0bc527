/*
 * Compares the bytes each print path delivers, collected as files in the out folder under the
 * harness folder, with either the test pages embedded in Form1's assembly or the chosen file.
 */
using System.IO;
using System.Linq;
using BraveVik;
using Xunit;

/// <summary>
/// Printing test pages and a .prn file: the bytes arrive at the stand-in printer.
/// </summary>
public class PrintTests
{
    private static byte[] TestPage(int id)
    {
        // GetManifestResourceStream returns null for an unknown name, so a missing page fails at
        // CopyTo.
        using (Stream page = typeof(Form1).Assembly.GetManifestResourceStream("BraveVik.TestPage." + id))
        using (MemoryStream copy = new MemoryStream())
        {
            page.CopyTo(copy);
            return copy.ToArray();
        }
    }

    private static byte[][] Received(FormHarness h)
    {
        string folder = Path.Combine(h.Folder, "out");
        // An absent folder counts as nothing received, which lets Assert.Empty pass before any
        // print; files are sorted by name so that they come back in a fixed order.
        return Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(f => f).Select(File.ReadAllBytes).ToArray() : new byte[0][];
    }

    [Fact]
    public void NozzlePatternNeedsCutSheetAndArrives()
    {
        FormHarness.Run(h =>
        {
            h.ConnectUsb();
            h.Click("buttonPrintNozzlePattern");
            // Without cut sheet media and a loaded roll, the pattern is refused with one message
            // and nothing is sent.
            Assert.Single(h.Messages);
            Assert.Empty(Received(h));
            h.Click("radioButtonCutsheet");
            h.Click("ButtonLoadUnloadRoll");
            h.Poll();
            string pages = h.Text("label_PageCountValue");
            h.Click("buttonPrintNozzlePattern");
            h.Poll();
            Assert.Equal(TestPage(102), Received(h).Single());
            Assert.NotEqual(pages, h.Text("label_PageCountValue"));
        });
    }

    [Fact]
    public void MarginTestPageArrives()
    {
        FormHarness.Run(h =>
        {
            h.ConnectNet();
            h.Click("ButtonTestPrintMargins");
            Assert.Equal(TestPage(103), Received(h).Single());
        });
    }

    [Fact]
    public void ChosenPrnFileArrives()
    {
        FormHarness.Run(h =>
        {
            h.ConnectNet();
            string file = Path.Combine(h.Folder, "label.prn");
            // The bytes are arbitrary; the check is only that they arrive unchanged.
            File.WriteAllBytes(file, new byte[] { 27, 69, 1, 2, 3, 12 });
            // FileName is set before the click, and the button must send exactly that file.
            h.Get<System.Windows.Forms.OpenFileDialog>("openFileDialogPrintFromFile").FileName = file;
            h.Click("buttonPrintFromFile");
            Assert.Equal(File.ReadAllBytes(file), Received(h).Single());
        });
    }
}
