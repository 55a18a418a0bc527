using System.Drawing;
using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// An entry of the left menu. Clicking it checks it and unchecks its siblings, and its
    /// CheckedChanged handler switches the tab page.
    /// </summary>
    public class RadioButtonMenu : RadioButton
    {
        public RadioButtonMenu()
        {
            Appearance = Appearance.Button;
            FlatStyle = FlatStyle.Flat;
            TextAlign = ContentAlignment.MiddleLeft;
        }
    }
}
