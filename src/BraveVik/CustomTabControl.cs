using System.Drawing;
using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// A tab control without visible tab headers: the left menu chooses the page.
    /// </summary>
    public class CustomTabControl : TabControl
    {
        public CustomTabControl()
        {
            Appearance = TabAppearance.FlatButtons;
            ItemSize = new Size(0, 1);
            SizeMode = TabSizeMode.Fixed;
        }
    }
}
