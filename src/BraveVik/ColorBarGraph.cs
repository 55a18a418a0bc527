using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraveVik
{
    /// <summary>
    /// A vertical bar gauge, filled from the bottom to Value percent in BarColor.
    /// </summary>
    public class ColorBarGraph : Control
    {
        private int value;
        private Color barColor = Color.Black;

        public ColorBarGraph()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// The filled part in percent, clamped to 0..100.
        /// </summary>
        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(0, Math.Min(100, value)); Invalidate(); }
        }

        public Color BarColor
        {
            get { return barColor; }
            set { barColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int filled = Height * value / 100;
            using (SolidBrush brush = new SolidBrush(barColor))
                e.Graphics.FillRectangle(brush, 0, Height - filled, Width, filled);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
            base.OnPaint(e);
        }
    }
}
