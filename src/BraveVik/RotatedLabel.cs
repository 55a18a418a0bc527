using System.Drawing;
using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// A label whose Text reads from bottom to top.
    /// </summary>
    public class RotatedLabel : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            // Turning the axes by -90 degrees about the bottom left corner makes x run upwards.
            e.Graphics.TranslateTransform(0, Height);
            e.Graphics.RotateTransform(-90);
            using (SolidBrush brush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(Text, Font, brush, 0, 0);
        }
    }
}
