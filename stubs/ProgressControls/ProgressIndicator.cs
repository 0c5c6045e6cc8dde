// Stand-in for the ProgressControls library: a progress indicator that turns a ring of dots while
// started and shows the percentage and/or its text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProgressControls
{
    public enum TextDisplayModes { None, Percentage, Text, Both }

    public class ProgressIndicator : Control
    {
        private readonly Timer timer = new Timer { Interval = 100 };
        private int step;

        public ProgressIndicator()
        {
            DoubleBuffered = true;
            CircleColor = Color.SteelBlue;
            timer.Tick += (s, e) => { step = (step + 1) % 8; Invalidate(); };
        }

        public Color CircleColor { get; set; }
        public bool ShowPercentage { get; set; }
        public bool ShowText { get; set; }
        public TextDisplayModes TextDisplay { get; set; }

        private float percentage;
        public float Percentage
        {
            get { return percentage; }
            set { percentage = Math.Max(0, Math.Min(100, value)); Invalidate(); }
        }

        public void Start() { timer.Start(); }
        public void Stop() { timer.Stop(); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = Math.Min(Width, Height);
            float r = size / 2f - 4, cx = Width / 2f, cy = Height / 2f;
            for (int i = 0; i < 8; i++)
            {
                double a = Math.PI * 2 * i / 8;
                int alpha = 60 + 195 * ((i - step + 8) % 8) / 7;
                using (Brush b = new SolidBrush(Color.FromArgb(alpha, CircleColor)))
                    e.Graphics.FillEllipse(b, cx + (float)Math.Cos(a) * (r - 3) - 3, cy + (float)Math.Sin(a) * (r - 3) - 3, 6, 6);
            }
            string label = (ShowPercentage ? ((int)percentage) + "%" : "") + (ShowText && TextDisplay != TextDisplayModes.Percentage ? " " + Text : "");
            TextRenderer.DrawText(e.Graphics, label.Trim(), Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
