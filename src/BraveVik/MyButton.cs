using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// The push button used for every action on the pages, drawn flat.
    /// </summary>
    public class MyButton : Button
    {
        public MyButton()
        {
            FlatStyle = FlatStyle.Flat;
        }
    }
}
