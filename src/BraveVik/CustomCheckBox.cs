using System.Drawing;
using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// A check box that mirrors a printer setting. It does not toggle itself: the Click handlers
    /// read Checked as the state before the click and send the inverse to the printer, and the
    /// poll sets Checked from what the printer reports.
    /// </summary>
    public class CustomCheckBox : CheckBox
    {
        private bool currentlyDisabled;

        public CustomCheckBox()
        {
            AutoCheck = false;
        }

        /// <summary>
        /// While true the box is drawn greyed but stays enabled, so a click still reaches the
        /// Click handler, which then tells the user why the setting cannot be changed.
        /// </summary>
        public bool CurrentlyDisabled
        {
            get { return currentlyDisabled; }
            set
            {
                currentlyDisabled = value;
                ForeColor = value ? SystemColors.GrayText : SystemColors.ControlText;
            }
        }
    }
}
