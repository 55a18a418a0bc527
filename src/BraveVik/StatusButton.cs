using System.Drawing;
using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// A button whose colour shows a state: green for on or ok, grey for off or not ok.
    /// </summary>
    public class StatusButton : Button
    {
        private int status;
        private bool blink = true;

        public StatusButton()
        {
            FlatStyle = FlatStyle.Flat;
            ShowColor();
        }

        /// <summary>
        /// 1 means on or ok, any other value off or not ok.
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; ShowColor(); }
        }

        /// <summary>
        /// Toggled by Form1's blink timer while teaching: true shows the status colour, false the
        /// plain colour. It starts true, so a button that never blinks always shows its status.
        /// </summary>
        public bool blinkOnOff
        {
            get { return blink; }
            set { blink = value; ShowColor(); }
        }

        private void ShowColor()
        {
            if (!blink)
                BackColor = SystemColors.Control;
            else
                BackColor = (status == 1) ? Color.LimeGreen : Color.Silver;
        }
    }
}
