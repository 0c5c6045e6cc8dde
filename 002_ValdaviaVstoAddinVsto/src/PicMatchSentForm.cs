using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 查看语料：the corpus matches of the sentence in the translation window, best first, with
    /// their rate and library; double-clicking one puts its target into the translation. The 查看语料
    /// button shows and hides it, so it has no close box.
    /// </summary>
    public class PicMatchSentForm : Form
    {
        private ListView lvMatches;
        private PicWordForm owner;

        public PicMatchSentForm()
        {
            InitializeComponent();
        }

        /// <summary>The matches shown.</summary>
        public List<MatchSent> Matches { get; private set; }

        /// <summary>
        /// matches must not be null. Each call replaces the list, and the window stays owned by the
        /// translation window.
        /// </summary>
        public void ShowWin(List<MatchSent> matches, string source, Point formLocation, PicWordForm form)
        {
            owner = form;
            Matches = matches;
            Text = "查看语料 - " + source;
            lvMatches.Items.Clear();
            foreach (MatchSent ms in matches)
            {
                // Tag keeps the MatchSent that a double-click reads back.
                ListViewItem item = new ListViewItem(new[] { ms.MatchRate + "%", ms.Source, ms.Target, ms.LibName }) { Tag = ms };
                lvMatches.Items.Add(item);
            }
            UpdateLocation(formLocation);
            if (!Visible) Show(form);
        }

        /// <summary>跟随：the window stands under the translation window.</summary>
        public void UpdateLocation(Point formLocation)
        {
            // The window goes under the translation window. With no owner yet it goes at
            // formLocation: (100,200) and height 300 give (100,500).
            Location = new Point(formLocation.X, formLocation.Y + (owner != null ? owner.Height : 0));
        }

        private void lvMatches_DoubleClick(object sender, EventArgs e)
        {
            // This acts only when exactly one row is selected and after ShowWin has set an owner.
            if (lvMatches.SelectedItems.Count == 1 && owner != null)
            {
                // The whole text of the translation is replaced.
                owner.rtbResult.Text = ((MatchSent)lvMatches.SelectedItems[0].Tag).Target;
            }
        }

        private void InitializeComponent()
        {
            this.lvMatches = new ListView();
            this.SuspendLayout();
            // 
            // lvMatches
            // 
            this.lvMatches.Columns.Add("匹配率", 60);
            this.lvMatches.Columns.Add("原文", 200);
            this.lvMatches.Columns.Add("译文", 200);
            this.lvMatches.Columns.Add("语料库", 100);
            this.lvMatches.Dock = DockStyle.Fill;
            this.lvMatches.FullRowSelect = true;
            this.lvMatches.Name = "lvMatches";
            this.lvMatches.View = View.Details;
            this.lvMatches.DoubleClick += new EventHandler(this.lvMatches_DoubleClick);
            // 
            // PicMatchSentForm
            // 
            this.ClientSize = new Size(580, 160);
            this.ControlBox = false;
            this.Controls.Add(this.lvMatches);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "PicMatchSentForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "查看语料";
            this.ResumeLayout(false);
        }
    }
}
