using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 无边框窗口：a borderless ICat window with its own title bar (pnlTop: caption, minimise,
    /// maximise and close), drawn border (pnlBorder) and content area (pnlContent). Dragging the
    /// title bar moves the window.
    /// </summary>
    public class ICatWindowEx : ICatWindow
    {
        protected Panel pnlTop;
        protected Panel pnlBorder;
        protected Panel pnlContent;
        private readonly Label lblTitle;
        private readonly Button btnMax, btnMini, btnClose;
        private Point dragFrom;

        public ICatWindowEx()
        {
            FormBorderStyle = FormBorderStyle.None;
            pnlTop = new Panel { Dock = DockStyle.Top, Height = 30, BackColor = Color.FromArgb(0, 102, 153) };
            // Padding on the left, right and bottom only leaves a 10-pixel white frame around the
            // content under the title bar.
            pnlBorder = new Panel { Dock = DockStyle.Fill, Padding = new Padding(10, 0, 10, 10), BackColor = Color.White };
            pnlContent = new Panel { Dock = DockStyle.Fill };
            lblTitle = new Label { Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(8, 0, 0, 0) };
            btnClose = TitleButton("×", (s, e) => Close());
            btnMax = TitleButton("□", (s, e) => WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized);
            btnMini = TitleButton("_", (s, e) => WindowState = FormWindowState.Minimized);
            // Docked controls are laid out from the last added to the first. So the buttons read
            // close, maximise, minimise from the right edge, and the title fills what is left. The
            // Fill label must stay first.
            pnlTop.Controls.Add(lblTitle);
            pnlTop.Controls.Add(btnMini);
            pnlTop.Controls.Add(btnMax);
            pnlTop.Controls.Add(btnClose);
            pnlBorder.Controls.Add(pnlContent);
            // pnlTop, added last, is docked first. The Fill border then takes the space below it.
            Controls.Add(pnlBorder);
            Controls.Add(pnlTop);
            // dragFrom is where the button was pressed inside the label. Moves shift the window by
            // the difference, so the point under the cursor stays put. For example, pressed at
            // (40, 10) and moved to (55, 12) moves the window by (15, 2).
            lblTitle.MouseDown += (s, e) => dragFrom = e.Location;
            lblTitle.MouseMove += (s, e) =>
            {
                // The window moves only while the left button is held.
                if (e.Button == MouseButtons.Left) Location = new Point(Location.X + e.X - dragFrom.X, Location.Y + e.Y - dragFrom.Y);
            };
        }

        private static Button TitleButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, Dock = DockStyle.Right, Width = 30, FlatStyle = FlatStyle.Flat, ForeColor = Color.White, TabStop = false };
            // A zero border removes the frame that flat buttons draw.
            button.FlatAppearance.BorderSize = 0;
            button.Click += click;
            return button;
        }

        /// <summary>显示最大化按钮</summary>
        public bool ShowMax
        {
            get { return btnMax.Visible; }
            set { btnMax.Visible = value; }
        }

        /// <summary>显示最小化按钮</summary>
        public bool ShowMini
        {
            get { return btnMini.Visible; }
            set { btnMini.Visible = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The title label always shows the form's Text.
            lblTitle.Text = Text;
        }
    }
}
