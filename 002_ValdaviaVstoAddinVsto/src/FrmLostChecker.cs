using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Valdavia.Framework.Controls;
using Valdavia.Framework.Log;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 漏译检查：lists the passages of the translating document left untranslated; double-clicking
    /// one selects it in the document.
    /// </summary>
    public class FrmLostChecker : ICatWindowEx
    {
        private static FrmLostChecker _instance;
        private ICatDataGridView dgvLost;
        private ICatPanel pnlButtons;
        private ICatButton btnCheck;
        private ICatLabel lblCount;
        /// <summary>
        /// The grid's rows follow this list's order, so a row index picks the passage in GotoLost.
        /// </summary>
        private List<TextEntity> lostTexts = new List<TextEntity>();

        public FrmLostChecker()
        {
            InitializeComponent();
        }

        public static FrmLostChecker Instance
        {
            // Created once; closing by the user only hides it.
            get { return _instance ?? (_instance = new FrmLostChecker()); }
        }

        /// <summary>检查：the untranslated passages of the document.</summary>
        public List<TextEntity> Check()
        {
            try
            {
                // The check is given the current selection along with the document.
                lostTexts = LeakCheckManager.GetLeakTexts(Globals.ThisDocument, Globals.Application.Selection);
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("漏译检查", ex);
                // A failed check shows an empty list and a count of 0.
                lostTexts = new List<TextEntity>();
            }
            dgvLost.DataSource = LeakCheckManager.ListToDataTable(lostTexts);
            // e.g. "共 3 处漏译" for three untranslated passages.
            lblCount.Text = string.Format("共 {0} 处漏译", lostTexts.Count);
            return lostTexts;
        }

        /// <summary>定位：selects the passage of the row in the document.</summary>
        public void GotoLost(int rowIndex)
        {
            // A double-click on the header gives row -1; such indexes, and any beyond the list,
            // are ignored.
            if (rowIndex < 0 || rowIndex >= lostTexts.Count) return;
            Globals.ThisDocument.Activate();
            // The document is activated first, so the passage is selected in its window.
            lostTexts[rowIndex].Range.Select();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            Check();
        }

        private void dgvLost_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            GotoLost(e.RowIndex);
        }

        private void FrmLostChecker_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void InitializeComponent()
        {
            this.dgvLost = new ICatDataGridView();
            this.pnlButtons = new ICatPanel();
            this.btnCheck = new ICatButton();
            this.lblCount = new ICatLabel();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvLost
            // 
            this.dgvLost.AllowUserToAddRows = false;
            this.dgvLost.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLost.BackgroundColor = Color.White;
            this.dgvLost.Dock = DockStyle.Fill;
            this.dgvLost.MultiSelect = false;
            this.dgvLost.Name = "dgvLost";
            this.dgvLost.ReadOnly = true;
            this.dgvLost.RowHeadersVisible = false;
            this.dgvLost.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvLost.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvLost_CellDoubleClick);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCheck);
            this.pnlButtons.Controls.Add(this.lblCount);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Height = 36;
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new Point(8, 6);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new Size(75, 25);
            this.btnCheck.Text = "检查";
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            // 
            // lblCount
            // 
            this.lblCount.Location = new Point(96, 9);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(200, 20);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.dgvLost);
            this.pnlContent.Controls.Add(this.pnlButtons);
            // 
            // FrmLostChecker
            // 
            this.ClientSize = new Size(520, 360);
            this.Name = "FrmLostChecker";
            this.ShowMax = false;
            this.ShowMini = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "漏译检查";
            this.FormClosing += new FormClosingEventHandler(this.FrmLostChecker_FormClosing);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
