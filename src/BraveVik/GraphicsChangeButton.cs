using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// A button that shows one image of its ImageList, e.g. the flag of the current language.
    /// </summary>
    public class GraphicsChangeButton : Button
    {
        public void setImage(int index)
        {
            ImageIndex = index;
        }
    }
}
