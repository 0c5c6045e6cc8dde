/*
 * Drives an Excel add-in ribbon whose base class is also the collection of its own ribbon items,
 * keyed by the control IDs below, with one click handler per control. The central handler,
 * btnStartTran_Click, switches a translation session on or off for the active workbook. It reuses
 * or creates an AddinDocument cached by workbook full name, loads it through
 * TCloudViewInitializer.Start, syncs the start button, task pane and counter, and sends start or
 * close reports on background threads. Other handlers open forms, flip config flags or launch
 * external windows, and several read Globals.DocmentObj and Globals.PicWord, which the start
 * handler assigns.
 */
using System;
using System.Threading;
using Microsoft.Office.Core;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// T must be a ribbon item with a parameterless constructor, and because the class derives from
    /// RibbonCollection&lt;T&gt;, the instance itself is the item store that handlers index by
    /// control ID.
    /// </summary>
    public abstract class RibbonBase<T> : RibbonCollection<T>, IRibbonBase where T : IRibbonItem, new()
    {
        /// <summary>
        /// Derived classes receive the Office IRibbonUI here once the custom UI markup has been
        /// loaded.
        /// </summary>
        public abstract void OnCustomUILoaded(Microsoft.Office.Core.IRibbonUI ribbonUI);

        #region controlID
        /// <summary>
        /// These IDs double as keys into RibbonCollection, as btnStartTran_Click does with
        /// ID_btnStartTran, so renaming one means changing the markup from GetCustomUI and every
        /// lookup together.
        /// </summary>
        protected const string ID_btnStartTran = "btnStartTran";
        protected const string ID_btnSetOption = "btnSetOption";
        protected const string ID_sbSideBar = "sbSideBar";
        protected const string ID_sbSideBar__btn = "sbSideBar__btn";
        protected const string ID_cbSideBarQuery = "cbSideBarQuery";
        protected const string ID_lbLanguage = "lbLanguage";
        protected const string ID_lbHangYe = "lbHangYe";
        protected const string ID_btnAutoTranslate = "btnAutoTranslate";
        protected const string ID_btnBeginTran = "btnBeginTran";
        protected const string ID_cbWindowLess = "cbWindowLess";
        protected const string ID_cbWindowLessHighlight = "cbWindowLessHighlight";
        protected const string ID_cbProtect = "cbProtect";
        protected const string ID_btnCancelTransed = "btnCancelTransed";
        protected const string ID_btnViewTar = "btnViewTar";
        protected const string ID_btnAddTerm = "btnAddTerm";
        protected const string ID_menuCheck = "menuCheck";
        protected const string ID_btnErrorCheck = "btnErrorCheck";
        protected const string ID_btnLeakCheck = "btnLeakCheck";
        protected const string ID_btnExportTranslation = "btnExportTranslation";
        protected const string ID_groupCooperate = "groupCooperate";
        protected const string ID_btnViewprojectterm = "btnViewprojectterm";
        protected const string ID_btnViewProjectQuestion = "btnViewProjectQuestion";
        protected const string ID_btnBatchReplace = "btnBatchReplace";
        protected const string ID_btnSubmitRevisedCorpus = "btnSubmitRevisedCorpus";
        protected const string ID_btnFlagTerms = "btnFlagTerms";
        protected const string ID_btnClearFlag = "btnClearFlag";
        protected const string ID_btnCAM = "btnCAM";
        protected const string ID_btnClearSrc = "btnClearSrc";
        protected const string ID_btnViewMTTranslate = "btnViewMTTranslate";
        protected const string ID_btnReplaceTrans = "btnReplaceTrans";
        protected const string ID_menuHelp = "menuHelp";
        protected const string ID_btnHelp = "btnHelp";
        protected const string ID_btnCheckUpdate = "btnCheckUpdate";
        protected const string ID_btnAbout = "btnAbout";
        protected const string ID_btnStartIcatManager = "btnStartIcatManager";
        protected const string ID_btnFeedBack = "btnFeedBack";
        protected const string ID_btnTermMana = "btnTermMana";
        protected const string ID_btnCorpusMana = "btnCorpusMana";
        protected const string ID_btnUserIntegral = "btnUserIntegral";
        protected const string ID_btnTransTalent = "btnTransTalent";
        protected const string ID_btnActivityMall = "btnActivityMall";
        #endregion

        #region 自定义UI 相关

        /// <summary>
        /// Derived classes return the ribbon markup whose control ids the constants above refer to.
        /// </summary>
        internal abstract string GetCustomUI();

        #endregion

        #region ribbon 事件处理

        /// <summary>
        /// A null control suppresses the "already started" message, so the handler can also be
        /// called from code without a dialog appearing.
        /// </summary>
        public void btnStartTran_Click(IRibbonItem control)
        {
            LogHelper.DebugLog("btnStartTran_Click Start");
            try
            {
                // Term config is initialised before the system config error flag is read, and a
                // failed system config aborts with an error dialog before any workbook is touched.
                TermConfigManager.ConfigInit();
                if (SystemConfigManager.Instance.InitError)
                {
                    Msg.ShowError("配置加载失败!请重新安装修复此问题!", Globals.ThisWin32Window);
                    return;
                }

                // With no workbook open, the else branch only unchecks the start button.
                if (Globals.Application.Workbooks.Count > 0)
                {
                    // With exactly one workbook open, ExcuteName is reset to it, so a name left by
                    // a workbook that has since closed cannot block a new session.
                    if (Globals.Application.Workbooks.Count == 1) { Globals.ExcuteName = Globals.Application.ActiveWorkbook.FullName; }

                    // Only one workbook can host a session: if ExcuteName is "C:\a.xlsx" and the
                    // active workbook is "C:\b.xlsx", the handler returns here, showing the info
                    // message only for a real button click.
                    if (Globals.ExcuteName != null && Globals.ExcuteName != "" && Globals.Application.ActiveWorkbook.FullName != Globals.ExcuteName)
                    {
                        if (control != null)
                        {
                            Msg.ShowInfo("已经启动一个iCAT", Globals.ThisWin32Window);
                        }
                        return;
                    }
                    else
                    {
                        Globals.ExcuteName = Globals.Application.ActiveWorkbook.FullName;
                        Globals.ThisWorkbook = Globals.Application.ActiveWorkbook;
                        AddinDocument VstoDoc;
                        // The document cache is keyed by FullName, so each workbook is initialised
                        // once and later toggles reuse the same AddinDocument and its state.
                        if (!Globals.DocmentObjList.ContainsKey(Globals.Application.ActiveWorkbook.FullName))
                        {
                            VstoDoc = new AddinDocument();
                            VstoDoc.InitDocument(Globals.Application.ActiveWorkbook);
                            Globals.DocmentObj = VstoDoc;
                            Globals.DocmentObjList.Add(Globals.Application.ActiveWorkbook.FullName, VstoDoc);

                        }
                        else
                        {
                            Globals.DocmentObj = Globals.DocmentObjList[Globals.Application.ActiveWorkbook.FullName];
                        }
                        // CheckState runs here and again after loading inside the deferred action.
                        Globals.DocmentObj.CheckState();
                        // PicWord is built from the current document's SentenceController and is
                        // nulled when the session stops, so the next start builds it again for
                        // whichever document is current.
                        if (Globals.PicWord == null)
                        {
                            Globals.PicWord = new PicWordForm(Globals.DocmentObj.SentenceController);
                        }
                        AddinDocument currentDoc = Globals.DocmentObj;
                        // IsTranslating decides the direction of the toggle: false starts a
                        // session, true stops it.
                        if (!currentDoc.IsTranslating)
                        {
                            // Team setup, the optional team dialog, Load and the button update all
                            // run inside the action given to TCloudViewInitializer.Start; whether
                            // the lines after this call run before or after that action depends on
                            // Start.
                            TCloudViewInitializer.Start(new System.Action(() =>
                            {
                                //工作组信息设置
                                TermConfigManager.PeTeamConfigInit(Globals.DocmentObj.Doc);
                                // In cooperative mode a modal team info dialog is shown before the
                                // document loads.
                                if (TermConfigManager.IsWorkStatus)
                                {//合作模式下
                                    LogHelper.DebugLog("准备显示工作组窗口");
                                    TeamInfoFrm tf = new TeamInfoFrm(TermConfigManager.TeamName, TermConfigManager.TeamLeaderName);
                                    tf.ShowDialog();
                                }
                                // The start button's checked state follows the result of Load, and
                                // sheets are copied as data only when loading succeeds.
                                if (currentDoc.Load())
                                {
                                    currentDoc.CopySheetsAsData();
                                    T iRibbon = this.RibbonCollection[ID_btnStartTran];
                                    iRibbon.Checked = true;
                                }
                                else
                                {
                                    T iRibbon = this.RibbonCollection[ID_btnStartTran];
                                    iRibbon.Checked = false;
                                }
                                // Invalidate makes Office query the callbacks again, so the new
                                // checked state shows on the ribbon.
                                this.RibbonCollection.Invalidate();
                                Globals.DocmentObj.CheckState();
                            }));
                            if (Globals.CurrentCustomTaskPane != null)
                            {
                                Globals.CurrentCustomTaskPane.Visible = true;
                            }
                            // The active document's config becomes the one ConfigFactory exposes
                            // to the rest of the add-in.
                            ConfigFactory.DocumentConfig = Globals.DocmentObj.DocConfig;
                            HistoryDocMananger.RecordHistoryDoc(Globals.ThisDocument.FullName, Globals.ThisDocument.Name, TermConfigManager.TeamName);
                            string userId = UserManager.GetUserID();
                            // The user ID has embedded NUL characters removed before it is used,
                            // and history is reset only when the sign differs from the stored one,
                            // e.g. "C:\a.xlsx*a.xlsx*42" against the value of ReSetSign.
                            if (userId != null && userId != string.Empty)
                            {
                                userId = userId.Replace("\0", "");
                                string sign = string.Format("{0}*{1}*{2}", Globals.DocmentObj.Doc.FullName, Globals.DocmentObj.Doc.Name, userId);
                                if (sign != HistoryDocMananger.ReSetSign)
                                {
                                    HistoryDocMananger.ReSetHistory(Globals.DocmentObj.Doc.FullName, Globals.DocmentObj.Doc.Name, userId);
                                }
                            }
                            // Set here, outside the deferred action, so the next click takes the
                            // stop branch.
                            currentDoc.IsTranslating = true;
                            // The report runs on a background thread so the ribbon click does not
                            // wait on it, and IsBackground keeps that thread from holding the
                            // process open when Excel exits.
                            Thread emit = new Thread(new ThreadStart(this.SendStartReport));
                            emit.IsBackground = true;
                            emit.Start();
                            // The counter runs while the session is active and is stopped in the
                            // stop branch.
                            Globals.TranslateCounter.Start();
                        }
                        else
                        {
                            //记录一下关闭事件
                            Thread emit = new Thread(new ThreadStart(this.SendCloseReport));
                            emit.IsBackground = true;
                            emit.Start();
                            //工作组信息设置
                            TermConfigManager.ReSetTeamConfig(Globals.DocmentObj.Doc);

                            // Stopping undoes the start in turn: unload, uncheck the button, hide
                            // the pane, clear ExcuteName so any workbook can start next, clear
                            // IsTranslating and drop PicWord.
                            Globals.DocmentObj.UnLoad();
                            T iRibbon = this.RibbonCollection[ID_btnStartTran];
                            iRibbon.Checked = false;
                            this.RibbonCollection.Invalidate();
                            if (Globals.CurrentCustomTaskPane != null)
                            {
                                Globals.CurrentCustomTaskPane.Visible = false;
                            }
                            Globals.ExcuteName = "";
                            Globals.DocmentObj.IsTranslating = false;
                            Globals.PicWord = null;
                            try
                            {
                                // Exceptions from stopping the counter are discarded so they do
                                // not reach the outer catch.
                                Globals.TranslateCounter.Stop();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else
                {
                    T iRibbon = this.RibbonCollection[ID_btnStartTran];
                    iRibbon.Checked = false;
                    this.RibbonCollection.Invalidate();
                }
                // Ribbon state is refreshed on every path, including the no-workbook path, where
                // DocmentObj still holds whatever it held before.
                Globals.Ribbon.CheckState(Globals.DocmentObj);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failure here never propagates out
                // of the ribbon callback.
                LogHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Sends report type "0" with user name, user ID, current version and document path; an
        /// unhandled exception on a .NET worker thread would end the process, hence the catch-all.
        /// </summary>
        private void SendStartReport()
        {
            try
            {
                string userName = UserManager.GetUserName();
                string userName1 = UserManager.GetUserID();
                string ver = ConfigFactory.SysConfig.Update.CurrVer;
                string doc = "";
                // DocmentObj is read when the thread runs, not when it was started, and the path
                // stays empty if no document is set.
                if (Globals.DocmentObj != null && Globals.DocmentObj.Doc != null)
                {
                    doc = Globals.DocmentObj.Doc.FullName;
                }
                ReportManager.SendReport("0", userName, userName1, ver, doc);
            }
            catch { }
        }

        /// <summary>
        /// Same as SendStartReport but with report type "2", sent when a session stops.
        /// </summary>
        private void SendCloseReport()
        {
            try
            {
                string userName = UserManager.GetUserName();
                string userName1 = UserManager.GetUserID();
                string ver = ConfigFactory.SysConfig.Update.CurrVer;
                string doc = "";
                if (Globals.DocmentObj != null && Globals.DocmentObj.Doc != null)
                {
                    doc = Globals.DocmentObj.Doc.FullName;
                }
                ReportManager.SendReport("2", userName, userName1, ver, doc);
            }
            catch { }
        }

        /// <summary>
        /// Needs Globals.DocmentObj to be set, since the form is built from its DocConfig; the form
        /// is kept in Globals.SetOptionForm while shown modally.
        /// </summary>
        public void btnSetOption_Click(IRibbonItem control)
        {
            FrmSetOption fm = new FrmSetOption(Globals.DocmentObj.DocConfig);
            Globals.SetOptionForm = fm;
            fm.ShowDialog(Globals.ThisWin32Window);
        }


        /// <summary>
        /// Toggles the task pane's visibility and does nothing if no pane exists.
        /// </summary>
        public void sbSideBar_Click(IRibbonItem control)
        {
            CustomTaskPane theTaskPane = Globals.CurrentCustomTaskPane;
            if (null != theTaskPane)
            {
                theTaskPane.Visible = !theTaskPane.Visible;
            }
        }

        /// <summary>
        /// Flips the auto-search flag in the shared system config on every click.
        /// </summary>
        public void cbSideBarQuery_Click(IRibbonItem control)
        {
            ConfigFactory.SysConfig.TranslationEngine.IsAutoSearch = !ConfigFactory.SysConfig.TranslationEngine.IsAutoSearch;
        }

        public void btnAutoTranslate_Click(IRibbonItem control)
        {
            AutoTranslationForm frmATF = new AutoTranslationForm();
            frmATF.ShowDialog();
        }

        /// <summary>
        /// Requires a login: if the user is not logged in, the login form appears and anything
        /// other than OK ends the click.
        /// </summary>
        public void btnBeginTran_Click(IRibbonItem control)
        {
            try
            {
                ReturnValue result = UserManager.GetLoginState();
                if (!result.Result)
                {
                    TermLoginForm frmPetermLogin = new TermLoginForm();
                    if (frmPetermLogin.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }
                // Showing the form also calls the selection-change handler with the current
                // selection, so it reflects cells already selected without waiting for the user to
                // select again.
                if (Globals.PicWord.IsHidden)
                {
                    Globals.PicWord.RibbonBtn = control;
                    Globals.PicWord.ShowSelf(Globals.ThisWin32Window);
                    Globals.DocmentObj.VstoDoc_SheetSelectionChange(null, (Range)Globals.Application.Selection);
                }
                else
                {
                    Globals.PicWord.HiddenSelf();
                }
                // Invalidates this one control so Office re-reads its state after the form is
                // shown or hidden.
                Globals.Ribbon.RibbonCollection.InvalidateControl(ID_btnBeginTran);
            }
            catch (Exception exp)
            {
            }
        }

        public void btnCancelTransed_Click(IRibbonItem control)
        {
        }

        public void btnViewTar_Click(IRibbonItem control)
        {

        }

        /// <summary>
        /// Uses the same login gate as btnBeginTran_Click before showing the shared add-term form
        /// with empty initial values.
        /// </summary>
        public void btnAddTerm_Click(IRibbonItem control)
        {
            ReturnValue result = UserManager.GetLoginState();
            if (!result.Result)
            {
                TermLoginForm frmPetermLogin = new TermLoginForm();
                if (frmPetermLogin.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }
            AddTermForm.Instance.ShowWin("", "", Globals.ThisWin32Window);
        }

        public void btnLeakCheck_Click(IRibbonItem control)
        {

        }

        public void btnErrorCheck_Click(IRibbonItem control)
        {

        }

        public void btnExportTranslation_Click(IRibbonItem control)
        {
            ExportExcelTranslationForm frm = new ExportExcelTranslationForm();
            frm.ShowDialog(Globals.ThisWin32Window);
        }

        /// <summary>
        /// Opens the external window for terms; btnCorpusMana_Click opens the sentence window the
        /// same way.
        /// </summary>
        public void btnTermMana_Click(IRibbonItem control)
        {
            PtTermManager.CallPtWindow(PtWindowType.Term);
        }

        public void btnCorpusMana_Click(IRibbonItem control)
        {
            PtTermManager.CallPtWindow(PtWindowType.Sentence);
        }

        /// <summary>
        /// Opens the help page in the user's registered default browser.
        /// </summary>
        public void btnHelp_Click(IRibbonItem control)
        {
            Valdavia.Framework.Utility.CommonHelper.OpenRegisteredDefaultBrowser("http://portal.example/index.php?app=news&mod=Index&act=help");
        }

        public void btnFeedBack_Click(IRibbonItem control)
        {
            Valdavia.Framework.Utility.CommonHelper.OpenRegisteredDefaultBrowser("http://portal.example/index.php?app=news&mod=Index&act=feedback");
        }


        /// <summary>
        /// The updater path is built by plain concatenation, so WorkPath has to end with a
        /// directory separator.
        /// </summary>
        public void btnCheckUpdate_Click(IRibbonItem control)
        {
            string path = ConfigEnvironment.WorkPath + "TcatUpdate.exe";
            Valdavia.Framework.Utility.ExeHelper.ShellExec(path,"");
        }
        /// <summary>
        /// Clicking toggles the shared About form; when shown without an owner window it is made
        /// TopMost so it stays in front of Excel.
        /// </summary>
        public void btnAbout_Click(IRibbonItem control)
        {
            FrmAboutICAT f = FrmAboutICAT.Instance;
            if (f.Visible == false)
            {
                if (Globals.ThisWin32Window != null)
                {
                    // 某些情况下Globals.ThisWin32Window可能为空，因此需要先判断
                    f.Show(Globals.ThisWin32Window);
                }
                else
                {

                    f.Show();// 显示就是最前，设置TopMost属性可使窗体一直最前
                    f.TopMost = true;

                }
            }
            else
            {
                f.Hide();
            }
        }

        #endregion

        /// <summary>
        /// Exposes the instance as its typed collection, which handlers use to look up items by ID
        /// and invalidate them.
        /// </summary>
        public RibbonCollection<T> RibbonCollection
        {
            get { return this; }
        }

        /// <summary>
        /// Explicit interface implementation forwarding to the inherited lookup, so callers holding
        /// only IRibbonBase can get items without knowing T.
        /// </summary>
        IRibbonItem IRibbonBase.GetRibbonItem(string id)
        {
            return this.GetRibbonItem(id);
        }
    }
}
