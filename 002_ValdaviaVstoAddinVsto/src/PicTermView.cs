using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Valdavia.Common.Data;
using Valdavia.Framework.Controls;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 术语浮窗：the terms of a highlighted word of the translation window (target, library);
    /// clicking a target copies it into the translation; clicking the window pins it.
    /// </summary>
    public class PicTermView : Form
    {
        private ListBox lstTerms;
        private PicWordForm owner;
        private Point offset;

        public PicTermView()
        {
            InitializeComponent();
        }

        /// <summary>固定：the window stays open while the mouse leaves the word.</summary>
        public bool IsTermFixing { get; private set; }

        /// <summary>显示：the terms, at (x, y) of the translation window's source box.</summary>
        public void ShowInfo(int x, int y, List<MatchTerm> terms, PicWordForm form, bool sentenceVisible)
        {
            owner = form;
            lstTerms.Items.Clear();
            foreach (MatchTerm term in terms)
            {
                lstTerms.Items.Add(new TermItem(term));
            }
            offset = new Point(x, y);
            Location = new Point(form.Location.X + x, form.Location.Y + y);
            if (!Visible) Show(form);
        }

        /// <summary>跟随：the window moves with the translation window.</summary>
        public void LocationUpdate(Point formLocation, bool sentenceVisible)
        {
            Location = new Point(formLocation.X + offset.X, formLocation.Y + offset.Y);
        }

        private void lstTerms_Click(object sender, EventArgs e)
        {
            IsTermFixing = !IsTermFixing;
            TermItem item = lstTerms.SelectedItem as TermItem;
            if (item != null && owner != null)
            {
                owner.rtbResult.SelectedText = item.Term.Target;
            }
        }

        private class TermItem
        {
            public readonly MatchTerm Term;
            public TermItem(MatchTerm term) { Term = term; }
            public override string ToString()
            {
                return Term.Source + " → " + Term.Target + "（" + Term.LibraryName + "）";
            }
        }

        private void InitializeComponent()
        {
            this.lstTerms = new ListBox();
            this.SuspendLayout();
            // 
            // lstTerms
            // 
            this.lstTerms.BorderStyle = BorderStyle.None;
            this.lstTerms.Dock = DockStyle.Fill;
            this.lstTerms.Name = "lstTerms";
            this.lstTerms.Click += new EventHandler(this.lstTerms_Click);
            // 
            // PicTermView
            // 
            this.ClientSize = new Size(260, 90);
            this.Controls.Add(this.lstTerms);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "PicTermView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "术语";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
