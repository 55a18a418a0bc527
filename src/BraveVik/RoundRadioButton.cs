using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// A plain radio button. It keeps AutoCheck, because the PPS CheckedChanged handlers rely on
    /// a click checking it.
    /// </summary>
    public class RoundRadioButton : RadioButton
    {
    }
}
