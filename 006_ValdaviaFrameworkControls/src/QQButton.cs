using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 按钮：a gradient button; with ShowSpliteButton it is a split button whose arrow part opens
    /// its context menu, while the main part raises OnButtonClick.
    /// </summary>
    public class QQButton : Button
    {
        /// <summary>
        /// Width of the arrow part at the right edge: a release with X in the last 18 pixels opens
        /// the menu, and the arrow is drawn centred in that strip.
        /// </summary>
        private const int ArrowWidth = 18;

        public bool AlwaysShowBorder { get; set; }
        public Color ArrowColor { get; set; }
        public Color BaseColor { get; set; }
        public Color BaseColorEnd { get; set; }
        public Color BorderColor { get; set; }
        public bool ShowSpliteButton { get; set; }
        public bool ShowSpliteLine { get; set; }

        /// <summary>主按钮点击</summary>
        public event EventHandler OnButtonClick;

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // The base call still raises the ordinary Click, for the arrow part as well as the
            // main part.
            base.OnMouseUp(mevent);
            // Only a left-button release inside the button counts, so pressing and then dragging
            // off the button raises nothing.
            if (mevent.Button != MouseButtons.Left || !ClientRectangle.Contains(mevent.Location)) return;
            // Without a context menu, the arrow part acts like the main part and raises
            // OnButtonClick.
            if (ShowSpliteButton && mevent.X >= Width - ArrowWidth && ContextMenuStrip != null)
            {
                ContextMenuStrip.Show(this, new Point(0, Height));
            }
            else if (OnButtonClick != null)
            {
                OnButtonClick(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (!ShowSpliteButton) return;
            int x = Width - ArrowWidth;
            if (ShowSpliteLine)
            {
                using (Pen pen = new Pen(BorderColor.IsEmpty ? SystemColors.ControlDark : BorderColor)) pevent.Graphics.DrawLine(pen, x, 4, x, Height - 5);
            }
            using (Brush brush = new SolidBrush(ArrowColor.IsEmpty ? ForeColor : ArrowColor))
            {
                int cx = x + ArrowWidth / 2, cy = Height / 2;
                // A downward triangle 8 pixels wide and 5 tall, centred at (Width - 9, Height /
                // 2).
                pevent.Graphics.FillPolygon(brush, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) });
            }
        }
    }
}
