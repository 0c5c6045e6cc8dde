using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 添加术语：a source and a target stored as a term in one of the user's term libraries of
    /// the document's language pair.
    /// </summary>
    public class AddTermForm : Form
    {
        private static AddTermForm instance;
        private ICatLabel lblSource;
        private ICatLabel lblTarget;
        private ICatLabel lblLibrary;
        private ICatTextBox txtSource;
        private ICatTextBox txtTarget;
        private ICatComboBox cbxLibrary;
        private ICatButton btnSave;
        private ICatButton btnCancel;

        public AddTermForm()
        {
            InitializeComponent();
        }

        public static AddTermForm Instance
        {
            get
            {
                // One form is reused; a new one is made only after the old one was disposed.
                // Closing by the user only hides it.
                if (instance == null || instance.IsDisposed) instance = new AddTermForm();
                return instance;
            }
        }

        /// <summary>打开：with the given source and target, the libraries of the document's pair listed.</summary>
        public void ShowWin(string source, string target, IWin32Window owner)
        {
            // Null arguments become empty text.
            txtSource.Text = (source ?? string.Empty).Trim();
            txtTarget.Text = (target ?? string.Empty).Trim();
            LoadLibraries();
            // A window already shown is not shown again, only brought to the front.
            if (!Visible)
            {
                if (owner != null) Show(owner); else Show();
            }
            Activate();
        }

        private void LoadLibraries()
        {
            DocumentConfigBase config = ConfigFactory.DocumentConfig;
            List<TermLibrary> libraries = PtTermManager.GetTermTypeData().Libraries ?? new List<TermLibrary>();
            if (config != null)
            {
                // Libraries of both directions of the document's pair are kept: for source 1 and
                // target 2, both 1→2 and 2→1 libraries.
                libraries = libraries.Where(l => l.SourceLanguageId == config.SrcLanID && l.TargetLanguageId == config.TarLanID
                    || l.SourceLanguageId == config.TarLanID && l.TargetLanguageId == config.SrcLanID).ToList();
                List<int> chosen = config.CloudTermCheckedChoose.Select(c => c.LibraryId).ToList();
                // Libraries among the cloud-term choices come first; OrderBy is stable, so each
                // group keeps its order. Without a document config, every library is listed as
                // stored.
                libraries = libraries.OrderBy(l => chosen.Contains(l.LibraryId) ? 0 : 1).ToList();
            }
            cbxLibrary.DataSource = libraries;
            cbxLibrary.DisplayMember = "LibraryName";
            cbxLibrary.ValueMember = "LibraryId";
        }

        /// <summary>保存：refuses an empty field; a library of the other direction stores the pair swapped.</summary>
        public void SaveTerm()
        {
            string source = txtSource.Text.Trim();
            string target = txtTarget.Text.Trim();
            if (source.Length == 0 || target.Length == 0)
            {
                Msg.ShowInfo("原文和译文不能为空！", this);
                return;
            }
            TermLibrary library = cbxLibrary.SelectedItem as TermLibrary;
            if (library == null)
            {
                Msg.ShowInfo("请先在设置中创建或选择术语库！", this);
                return;
            }
            DocumentConfigBase config = ConfigFactory.DocumentConfig;
            // Without a document config, the pair is never swapped.
            bool reversed = config != null && library.SourceLanguageId == config.TarLanID && library.TargetLanguageId == config.SrcLanID;
            int result = reversed ? PtTermManager.AddTermData(library.LibraryId, target, source) : PtTermManager.AddTermData(library.LibraryId, source, target);
            // Results: 1 or more is success, -1 asks for a login, -3 means the library was
            // deleted, anything else is a failure.
            if (result >= 1)
            {
                Msg.ShowInfo("添加术语成功！", this);
                Hide();
            }
            else if (result == -1)
            {
                // The save is tried again only when ShowByCheckUser returns true; otherwise it
                // ends here with no message.
                if (new TermLoginForm().ShowByCheckUser()) SaveTerm();
            }
            else if (result == -3)
            {
                Msg.ShowInfo("术语库已被删除，请重新选择术语库！", this);
            }
            else
            {
                Msg.ShowInfo("添加术语失败！", this);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveTerm();
        }

        private void AddTermForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is turned into hiding; other close reasons let the form
            // close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void InitializeComponent()
        {
            this.lblSource = new ICatLabel();
            this.lblTarget = new ICatLabel();
            this.lblLibrary = new ICatLabel();
            this.txtSource = new ICatTextBox();
            this.txtTarget = new ICatTextBox();
            this.cbxLibrary = new ICatComboBox();
            this.btnSave = new ICatButton();
            this.btnCancel = new ICatButton();
            this.SuspendLayout();
            // 
            // lblSource
            // 
            this.lblSource.Location = new Point(16, 20);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new Size(60, 20);
            this.lblSource.Text = "原文：";
            // 
            // lblTarget
            // 
            this.lblTarget.Location = new Point(16, 54);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new Size(60, 20);
            this.lblTarget.Text = "译文：";
            // 
            // lblLibrary
            // 
            this.lblLibrary.Location = new Point(16, 88);
            this.lblLibrary.Name = "lblLibrary";
            this.lblLibrary.Size = new Size(60, 20);
            this.lblLibrary.Text = "术语库：";
            // 
            // txtSource
            // 
            this.txtSource.Location = new Point(80, 18);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new Size(230, 21);
            this.txtSource.TabIndex = 0;
            // 
            // txtTarget
            // 
            this.txtTarget.Location = new Point(80, 52);
            this.txtTarget.Name = "txtTarget";
            this.txtTarget.Size = new Size(230, 21);
            this.txtTarget.TabIndex = 1;
            // 
            // cbxLibrary
            // 
            this.cbxLibrary.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxLibrary.Location = new Point(80, 86);
            this.cbxLibrary.Name = "cbxLibrary";
            this.cbxLibrary.Size = new Size(230, 21);
            this.cbxLibrary.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(154, 122);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 25);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(235, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += (s, e) => Hide();
            // 
            // AddTermForm
            // 
            this.AcceptButton = this.btnSave;
            this.ClientSize = new Size(330, 162);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.lblLibrary);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.txtTarget);
            this.Controls.Add(this.cbxLibrary);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddTermForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "添加术语";
            this.FormClosing += new FormClosingEventHandler(this.AddTermForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
