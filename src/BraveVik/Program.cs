using System;
using System.Windows.Forms;

namespace BraveVik
{
    static class Program
    {
        /// <summary>
        /// Starts the toolbox. Options: --background starts it in the tray with its window hidden,
        /// --peeler offers the peeler page.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Module1.initGlobals();
            Form1 form = new Form1();
            if (Array.IndexOf(args, "--background") >= 0)
                form.EnableStartInBackground();
            if (Array.IndexOf(args, "--peeler") >= 0)
                form.PeelerTab();
            Application.Run(form);
        }
    }
}
