using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// The small info button beside a setting, which opens its InfoForm page.
    /// </summary>
    public class CustomButton : Button
    {
        public CustomButton()
        {
            FlatStyle = FlatStyle.Flat;
        }
    }
}
