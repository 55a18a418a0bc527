using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// Lists what the connected printer reports about itself, one "caption: value" line each.
    /// Form1 keeps one instance and fills it from its poll, so closing it only hides it.
    /// </summary>
    public class AboutPrinter : Form
    {
        private TextBox textBoxAbout = new TextBox { Name = "textBoxAbout", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public AboutPrinter()
        {
            Text = Globals.LangRes[Module1.SelectedLanguage].GetString("ABOUT_PRINTER");
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(400, 300);
            Controls.Add(textBoxAbout);
        }

        public void ClearAbout()
        {
            textBoxAbout.Clear();
        }

        /// <summary>
        /// Appends the line "caption: value", the caption being the text of key in the current
        /// language.
        /// </summary>
        public void AddInfo(string key, string value)
        {
            textBoxAbout.AppendText(Globals.LangRes[Module1.SelectedLanguage].GetString(key) + ": " + value + Environment.NewLine);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
