using System.Drawing;
using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// A pad of six areas in a grid of four columns and three rows: a cross of arrows for the
    /// top and left margins and a +/- pair for the eject offset.
    /// </summary>
    public class GamePad2 : Control
    {
        /// <summary>
        /// The area under the mouse at the last MouseDown, read by the Click handler: 1 top
        /// margin +, 2 top margin -, 3 left margin +, 4 left margin -, 5 eject offset +, 6 eject
        /// offset -, 0 none.
        /// </summary>
        public int sec;

        // Column, row and symbol of each area, indexed by sec - 1. A larger top margin moves the
        // print down, a larger left margin moves it right.
        private static readonly int[] cols = { 1, 1, 2, 0, 3, 3 };
        private static readonly int[] rows = { 2, 0, 1, 1, 0, 2 };
        private static readonly string[] symbols = { "\u25BC", "\u25B2", "\u25B6", "\u25C0", "+", "-" };

        public GamePad2()
        {
            // Every click counts as a step, so a quick second click must not become a double click.
            SetStyle(ControlStyles.StandardDoubleClick, false);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Mono raises no Click for the second click of a double click when StandardDoubleClick is
        /// off, so a double click is taken as a second press.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0203) // WM_LBUTTONDBLCLK
                m.Msg = 0x0201; // WM_LBUTTONDOWN
            base.WndProc(ref m);
        }

        private Rectangle Area(int i)
        {
            return new Rectangle(cols[i] * Width / 4, rows[i] * Height / 3, Width / 4, Height / 3);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            sec = 0;
            for (int i = 0; i < 6; i++)
                if (Area(i).Contains(e.Location))
                    sec = i + 1;
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (StringFormat centred = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                for (int i = 0; i < 6; i++)
                {
                    Rectangle r = Area(i);
                    e.Graphics.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width - 1, r.Height - 1);
                    e.Graphics.DrawString(symbols[i], Font, brush, r, centred);
                }
            }
            base.OnPaint(e);
        }
    }
}
