using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 术语库设置：the user's term libraries of the document's language pair, to check for the
    /// document; the last checked ones are kept in Temp\userCloudTermLib for the next document.
    /// </summary>
    public class UcOptTermLib : UserControl, IOptControl, IOptExtend
    {
        private ICatLabel lblTitle;
        private CheckedListBox clbTermLibs;
        private ICatButton btnLogin;
        private DocumentConfigBase documentConfig;
        private SystemConfigData systemConfig;
        private List<CloudTermChecked> termLibs = new List<CloudTermChecked>();

        public UcOptTermLib()
        {
            InitializeComponent();
        }

        public event Action<bool> AfterSuccessfulLoginEvent;

        /// <summary>The libraries listed, checked or not.</summary>
        public List<CloudTermChecked> CloudTermCheckedList
        {
            get { return termLibs; }
        }

        public void Init(IOptMainControl mainControl)
        {
            documentConfig = mainControl.DocumentConfig;
            systemConfig = mainControl.SystemConfig;
            mainControl.LanguageChangedEvent += (src, tar) => LoadTermLibs(src, tar);
            if (documentConfig != null) LoadTermLibs(documentConfig.SrcLanID, documentConfig.TarLanID);
        }

        /// <summary>列出术语库：the user's libraries of the pair, checked as the document has them.</summary>
        public void LoadTermLibs(int srcLanId, int tarLanId)
        {
            // Ticks come from the document's saved choice, matched by LibraryId, and not from the
            // list box, so a reload (for example after a language change) drops ticks that were
            // not saved. With no document, nothing is ticked.
            List<int> checkedIds = documentConfig == null ? new List<int>() : documentConfig.CloudTermCheckedChoose.Select(c => c.LibraryId).ToList();
            termLibs = new List<CloudTermChecked>();
            // Numbers start at 1 and count only the libraries kept for the pair.
            int no = 0;
            if (UserManager.IsLogin)
            {
                foreach (TermLibrary lib in PtTermManager.GetTermTypeData().Libraries ?? new List<TermLibrary>())
                {
                    // Either direction counts, so a library from language A to B is listed for a
                    // document from B to A.
                    if (!(lib.SourceLanguageId == srcLanId && lib.TargetLanguageId == tarLanId || lib.SourceLanguageId == tarLanId && lib.TargetLanguageId == srcLanId)) continue;
                    termLibs.Add(new CloudTermChecked(++no, checkedIds.Contains(lib.LibraryId), lib.Id, lib.LibraryId, lib.LibType, lib.LibraryName,
                        lib.SourceLanguageId, lib.TargetLanguageId, lib.Explain, lib.Labels, lib.Owner, DateTime.Now));
                }
            }
            // Items are added in termLibs order. Save maps item i back to termLibs[i], so sorting
            // or filtering the list box breaks that mapping.
            clbTermLibs.Items.Clear();
            foreach (CloudTermChecked lib in termLibs) clbTermLibs.Items.Add(lib.LibraryName, lib.IsChecked);
            // Without a login the list stays empty, and only then is the login button shown.
            btnLogin.Visible = !UserManager.IsLogin;
        }

        public void Save()
        {
            // This relies on the list box holding the same items in the same order as termLibs.
            for (int i = 0; i < termLibs.Count; i++) termLibs[i].IsChecked = clbTermLibs.GetItemChecked(i);
            if (documentConfig != null) documentConfig.CloudTermCheckedList = termLibs;
            SaveUsedCloudTerm(termLibs);
        }

        public bool CanClose { get { return true; } }

        public bool CanSave { get { return true; } }

        /// <summary>
        /// The file name is a GUID kept in SysInfo.LocalTermLibrary and created on the first save.
        /// Reading passes create=false and gets null while none is set, so reading never writes the
        /// config.
        /// </summary>
        private static string FilePath(SystemConfigData config, bool create)
        {
            string fileName = config.SysInfo.LocalTermLibrary;
            if (string.IsNullOrEmpty(fileName))
            {
                if (!create) return null;
                fileName = Guid.NewGuid().ToString();
                config.SysInfo.LocalTermLibrary = fileName;
            }
            return Path.Combine(Path.Combine(ConfigEnvironment.WorkPath, "Temp"), Path.Combine("userCloudTermLib", fileName + ".txt"));
        }

        private void SaveUsedCloudTerm(List<CloudTermChecked> list)
        {
            string filePath = FilePath(systemConfig ?? SystemConfigManager.Instance.SystemConfig, true);
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            // The file is written as UTF-16 (Encoding.Unicode), and ReadUsedCloudTerm reads it
            // with the same encoding.
            File.WriteAllText(filePath, CloudTermManager.SerializeTermChecked(list), Encoding.Unicode);
        }

        /// <summary>读取最后使用的术语库：those of the language pair, either direction.</summary>
        public static List<CloudTermChecked> ReadUsedCloudTerm(int srcLanId, int tarLanId)
        {
            string filePath = FilePath(SystemConfigManager.Instance.SystemConfig, false);
            // Returns an empty list, not null, when there is no file or no name.
            if (filePath == null || !File.Exists(filePath)) return new List<CloudTermChecked>();
            List<CloudTermChecked> used = CloudTermManager.DeserializeTermChecked(File.ReadAllText(filePath, Encoding.Unicode)) ?? new List<CloudTermChecked>();
            return used.Where(r => r.SourceLanguageId == srcLanId && r.TargetLanguageId == tarLanId || r.SourceLanguageId == tarLanId && r.TargetLanguageId == srcLanId).ToList();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            bool ok = new TermLoginForm().ShowByCheckUser();
            // The list is reloaded only after a successful login with a document. The event is
            // raised either way, carrying the result.
            if (ok && documentConfig != null) LoadTermLibs(documentConfig.SrcLanID, documentConfig.TarLanID);
            if (AfterSuccessfulLoginEvent != null) AfterSuccessfulLoginEvent(ok);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new ICatLabel();
            this.clbTermLibs = new CheckedListBox();
            this.btnLogin = new ICatButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new Point(10, 8);
            this.lblTitle.Size = new Size(300, 20);
            this.lblTitle.Text = "选择本文档使用的术语库：";
            // 
            // clbTermLibs
            // 
            this.clbTermLibs.CheckOnClick = true;
            this.clbTermLibs.Location = new Point(10, 32);
            this.clbTermLibs.Name = "clbTermLibs";
            this.clbTermLibs.Size = new Size(420, 200);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new Point(10, 240);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 25);
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // UcOptTermLib
            // 
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.clbTermLibs);
            this.Controls.Add(this.btnLogin);
            this.Name = "UcOptTermLib";
            this.Size = new Size(440, 272);
            this.ResumeLayout(false);
        }
    }
}
