using System;
using System.Drawing;
using System.Windows.Forms;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 界面设置：the translation window's fonts (source and target) and opacity, kept in the
    /// system config; the window stands beside the translation window.
    /// </summary>
    public class ViewUISetting : Form
    {
        private readonly PicWordForm picWord;
        private ICatLabel lblSrcFont;
        private ICatLabel lblTarFont;
        private ICatLabel lblOpacity;
        private NumericUpDown numSrcSize;
        private NumericUpDown numTarSize;
        private TrackBar trbOpacity;

        public ViewUISetting(PicWordForm picWord)
        {
            this.picWord = picWord;
            InitializeComponent();
            // Values are clamped to 6–36, the range of the NumericUpDown, because a Value outside
            // Minimum and Maximum throws. The ValueChanged handler is already attached, so a size
            // other than 6 applies the font and writes the config here.
            numSrcSize.Value = (decimal)Math.Max(6, Math.Min(36, picWord.rtbCarry.Font.Size));
            numTarSize.Value = (decimal)Math.Max(6, Math.Min(36, picWord.rtbResult.Font.Size));
            // Opacity 0.3–1.0 becomes 30–100 on the track bar. Setting Value does not raise
            // Scroll, so nothing is written here.
            trbOpacity.Value = (int)Math.Max(30, Math.Min(100, picWord.Opacity * 100));
            // The form starts hidden. Only ShowWin clears this flag.
            IsHidden = true;
        }

        public bool IsHidden { get; private set; }

        public void ShowWin(IWin32Window owner)
        {
            UpdateLocation(picWord.Location);
            IsHidden = false;
            if (!Visible)
            {
                if (owner != null) Show(owner); else Show();
            }
        }

        public void HiddenSelf()
        {
            IsHidden = true;
            Hide();
        }

        public void UpdateLocation(Point formLocation)
        {
            // The window stands at picWord's right edge, tops aligned. For example, picWord at
            // (100, 50) and 400 wide gives (500, 50).
            Location = new Point(formLocation.X + picWord.Width, formLocation.Y);
        }

        private void numSrcSize_ValueChanged(object sender, EventArgs e)
        {
            picWord.ChangeFont(picWord.rtbCarry.Font.Name, (float)numSrcSize.Value, 1);
            // The font is applied even when there is no system config to keep it in.
            if (ConfigFactory.SysConfig != null) ConfigFactory.SysConfig.PicWordOption.SrcFontSize = (double)numSrcSize.Value;
        }

        private void numTarSize_ValueChanged(object sender, EventArgs e)
        {
            picWord.ChangeFont(picWord.rtbResult.Font.Name, (float)numTarSize.Value, 2);
            if (ConfigFactory.SysConfig != null) ConfigFactory.SysConfig.PicWordOption.TarFontSize = (double)numTarSize.Value;
        }

        private void trbOpacity_Scroll(object sender, EventArgs e)
        {
            picWord.Opacity = trbOpacity.Value / 100.0;
            if (ConfigFactory.SysConfig != null) ConfigFactory.SysConfig.PicWordOption.Opacity = picWord.Opacity;
        }

        private void ViewUISetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the user closes the window it is only hidden, so the same instance can be shown
            // again. Other close reasons let it close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                HiddenSelf();
            }
        }

        private void InitializeComponent()
        {
            this.lblSrcFont = new ICatLabel();
            this.lblTarFont = new ICatLabel();
            this.lblOpacity = new ICatLabel();
            this.numSrcSize = new NumericUpDown();
            this.numTarSize = new NumericUpDown();
            this.trbOpacity = new TrackBar();
            this.SuspendLayout();
            // 
            // lblSrcFont
            // 
            this.lblSrcFont.Location = new Point(12, 14);
            this.lblSrcFont.Size = new Size(80, 20);
            this.lblSrcFont.Text = "原文字号：";
            // 
            // lblTarFont
            // 
            this.lblTarFont.Location = new Point(12, 46);
            this.lblTarFont.Size = new Size(80, 20);
            this.lblTarFont.Text = "译文字号：";
            // 
            // lblOpacity
            // 
            this.lblOpacity.Location = new Point(12, 80);
            this.lblOpacity.Size = new Size(80, 20);
            this.lblOpacity.Text = "透明度：";
            // 
            // numSrcSize
            // 
            this.numSrcSize.DecimalPlaces = 1;
            this.numSrcSize.Location = new Point(96, 12);
            this.numSrcSize.Maximum = 36;
            this.numSrcSize.Minimum = 6;
            this.numSrcSize.Size = new Size(60, 21);
            this.numSrcSize.ValueChanged += new EventHandler(this.numSrcSize_ValueChanged);
            // 
            // numTarSize
            // 
            this.numTarSize.DecimalPlaces = 1;
            this.numTarSize.Location = new Point(96, 44);
            this.numTarSize.Maximum = 36;
            this.numTarSize.Minimum = 6;
            this.numTarSize.Size = new Size(60, 21);
            this.numTarSize.ValueChanged += new EventHandler(this.numTarSize_ValueChanged);
            // 
            // trbOpacity
            // 
            this.trbOpacity.Location = new Point(90, 76);
            this.trbOpacity.Maximum = 100;
            this.trbOpacity.Minimum = 30;
            this.trbOpacity.Size = new Size(120, 30);
            this.trbOpacity.TickStyle = TickStyle.None;
            this.trbOpacity.Value = 100;
            this.trbOpacity.Scroll += new EventHandler(this.trbOpacity_Scroll);
            // 
            // ViewUISetting
            // 
            this.ClientSize = new Size(220, 112);
            this.Controls.Add(this.lblSrcFont);
            this.Controls.Add(this.lblTarFont);
            this.Controls.Add(this.lblOpacity);
            this.Controls.Add(this.numSrcSize);
            this.Controls.Add(this.numTarSize);
            this.Controls.Add(this.trbOpacity);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ViewUISetting";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "界面设置";
            this.FormClosing += new FormClosingEventHandler(this.ViewUISetting_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
