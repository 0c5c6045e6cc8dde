/*
 * Routes the Word add-in's ribbon callbacks to a translation session, its dialogs, its checkers
 * and its help actions. The central handler is btnStartTran_Click, which toggles a session for the
 * active document. It records that document's full path in Globals.ExcuteName and keeps one
 * AddinDocument per full path in Globals.DocmentObjList. When starting, it defers the document
 * load to TCloudViewInitializer through an action; when stopping, it unloads and clears the shared
 * Globals state. Several other handlers read Globals.DocmentObj or Globals.PicWord, so they depend
 * on a session having been started first. The class is its own control collection, so button
 * states are set by string ID and then redrawn with Invalidate.
 */
using System;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;
using Valdavia.VstoAddin.Service;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Vsto.Properties;
using Valdavia.Framework.Business;
using ProgressControls;
using Valdavia.Common;
using System.Diagnostics;
using Valdavia.Framework.Utility;
using System.Threading;
using Valdavia.Common.Data;
using System.Web;
using Newtonsoft.Json;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// Derives from RibbonCollection&lt;T&gt;, so the instance itself is the collection of controls
    /// that the ID constants index into. Subclasses supply the custom UI string and the callback
    /// for when the UI loads.
    /// </summary>
    public abstract class RibbonBase<T> : RibbonCollection<T>, IRibbonBase where T : IRibbonItem, new()
    {
        protected RibbonBase()
        { }

        #region ID常量

        /// <summary>
        /// Each ID constant is used as a key for this.RibbonCollection[...] or InvalidateControl,
        /// so renaming one changes which control those calls reach.
        /// </summary>
        protected const string ID_btnStartTran = "btnStartTran";
        protected const string ID_btnSetOption = "btnSetOption";
        protected const string ID_sbSideBar = "sbSideBar";
        protected const string ID_sbSideBar__btn = "sbSideBar__btn";
        protected const string ID_cbSideBarQuery = "cbSideBarQuery";
        
        //用户工作信息相关
        protected const string ID_lbLanguage = "lbLanguage";
        protected const string ID_lbHangYe = "lbHangYe";

        //翻译工具
        protected const string ID_btnAutoTranslate = "btnAutoTranslate";
        protected const string ID_btnBeginTran = "btnBeginTran";
        protected const string ID_cbWindowLess = "cbWindowLess";
        protected const string ID_cbWindowLessHighlight = "cbWindowLessHighlight";
        protected const string ID_cbProtect = "cbProtect";
        protected const string ID_btnCancelTransed = "btnCancelTransed";
        protected const string ID_btnViewTar = "btnViewTar";
        protected const string ID_btnAddTerm = "btnAddTerm";

        //查错修改
        protected const string ID_menuCheck = "menuCheck";
        protected const string ID_btnErrorCheck = "btnErrorCheck";
        protected const string ID_btnLeakCheck = "btnLeakCheck";

        protected const string ID_btnExportTranslation = "btnExportTranslation";

        //work team group
        protected const string ID_groupCooperate="groupCooperate";

        //项目参考相关
        protected const string ID_btnViewprojectterm = "btnViewprojectterm";
        protected const string ID_btnViewProjectQuestion = "btnViewProjectQuestion";

        //批量替换
        protected const string ID_btnBatchReplace = "btnBatchReplace";

        //库更新工具
        protected const string ID_btnSubmitRevisedCorpus = "btnSubmitRevisedCorpus";
        protected const string ID_btnFlagTerms = "btnFlagTerms";
        protected const string ID_btnClearFlag = "btnClearFlag";
        protected const string ID_btnCAM = "btnCAM";
        protected const string ID_btnClearSrc = "btnClearSrc";
        protected const string ID_btnViewMTTranslate = "btnViewMTTranslate";
        protected const string ID_btnReplaceTrans = "btnReplaceTrans";

        //帮助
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
        
        public abstract void OnCustomUILoaded(Office.IRibbonUI ribbonUI);

        internal abstract string GetCustomUI();

        #region 按钮回调方法

        /// <summary>
        /// Toggles translation mode for the active document. The document's IsTranslating flag
        /// picks the branch: start when false, stop when true. The ribbon state is re-evaluated at
        /// the end of either branch. A null control suppresses the "already started" message, so
        /// code can call this without a button.
        /// </summary>
        public void btnStartTran_Click(IRibbonItem control)
        {
            LogHelper.DebugLog("btnStartTran_Click Start");

            try
            {
                // Configuration is initialised first so that the InitError flag checked next
                // reflects this attempt.
                TermConfigManager.ConfigInit();

                if (SystemConfigManager.Instance.InitError)
                {
                    Msg.ShowError("配置加载失败!请重新安装修复此问题!", Globals.ThisWin32Window);
                    return;
                }

                Word.Application wordApp = Globals.Application;
                // With no document open, the toggle button is unchecked and redrawn right away so
                // it does not stay pressed.
                if (wordApp.Documents.Count == 0)
                {
                    this.RibbonCollection[ID_btnStartTran].Checked = false;
                    this.RibbonCollection.Invalidate();
                    Globals.Ribbon.CheckState(Globals.DocmentObj);
                    return;
                }
                // Only one document may be in translation mode at a time. ExcuteName holds its
                // full path, and an empty string means none is active.
                if(Globals.ExcuteName!=null && Globals.ExcuteName!="")
                {
                    // A session is owned by another document path, so this click is refused and
                    // nothing else changes.
                    if(Globals.ExcuteName != wordApp.ActiveDocument.FullName)
                    {
                        if (control != null)
                        {
                            Msg.ShowInfo("已经启动一个iCAT", Globals.ThisWin32Window);
                        }
                        return;
                    }
                }
                // Reached when no session is active or the active document already owns it, so
                // claiming the session again is harmless.
                Globals.ExcuteName = wordApp.ActiveDocument.FullName;
                Globals.ThisDocument = wordApp.ActiveDocument;

                try
                {
                    // View tweaks are best effort. A failure here is swallowed so that it cannot
                    // stop the session from starting.
                    Globals.ThisDocument.ActiveWindow.View.ShowHiddenText = true;
                    (Globals.ThisDocument.ActiveWindow.View as Word.View).ShowBookmarks = true;
                }
                catch
                { }

                // The cache is keyed by full path. The first start for a path builds and
                // initialises a new AddinDocument; later starts reuse the cached object and its
                // state.
                if (!Globals.DocmentObjList.ContainsKey(wordApp.ActiveDocument.FullName))
                {
                    AddinDocument objNew = new AddinDocument();
                    objNew.InitDocument(wordApp.ActiveDocument);
                    Globals.DocmentObj = objNew;
                    Globals.DocmentObjList.Add(wordApp.ActiveDocument.FullName, objNew);
                }
                else
                {
                    Globals.DocmentObj = Globals.DocmentObjList[wordApp.ActiveDocument.FullName];
                }

                Globals.DocmentObj.CheckState();
                AddinDocument currentDoc = Globals.DocmentObj;

                // The picture form is built once and bound to the sentence controller of the
                // current document. The stop branch sets it back to null, so the next start
                // rebuilds it for whichever document is then active.
                if (Globals.PicWord == null)
                {
                    Globals.PicWord = new Valdavia.VstoAddin.Vsto.PicWordForm(Globals.DocmentObj.SentenceController);
                }
                
                if (!currentDoc.IsTranslating)//开始翻译
                {
                    // The action runs whenever TCloudViewInitializer.Start invokes it. It captures
                    // the local currentDoc but also reads Globals.DocmentObj, which refers to the
                    // same object only if no other click changed the global in between.
                    Action startAction = () =>
                                             {
                                                 TermConfigManager.PeTeamConfigInit(Globals.DocmentObj.Doc);
                                                 if (TermConfigManager.IsWorkStatus)
                                                 {
                                                     LogHelper.DebugLog("准备显示工作组窗口");
                                                     TeamInfoFrm frm = new TeamInfoFrm(
                                                         TermConfigManager.TeamName,
                                                         TermConfigManager.TeamLeaderName);
                                                     // The team dialog is modal, so currentDoc.Load()
                                                     // waits until the user closes it.
                                                     frm.ShowDialog();
                                                 }
                                                 

                                                 // The button's checked state follows the result of
                                                 // Load, not the click. A failed load leaves the
                                                 // button unchecked.
                                                 if (currentDoc.Load())
                                                 {
                                                     
                                                     this.RibbonCollection[ID_btnStartTran].Checked = true;
                                                 }
                                                 else
                                                 {
                                                     this.RibbonCollection[ID_btnStartTran].Checked = false;
                                                 }

                                                 this.RibbonCollection.Invalidate();
                                                 Globals.DocmentObj.CheckState();
                                             };

                    TCloudViewInitializer.Start(startAction);
                    if (Globals.CurrentCustomTaskPane != null)
                        Globals.CurrentCustomTaskPane.Visible = true;
                    // The document's config is published globally, where btnViewTar_Click and
                    // btnErrorCheck_Click read IsShowAll.
                    ConfigFactory.DocumentConfig = (Valdavia.Common.Data.DocumentConfigBase)Globals.DocmentObj.DocConfig;
                    //记录历史打开记录
                    HistoryDocMananger.RecordHistoryDoc(Globals.ThisDocument.FullName, Globals.ThisDocument.Name, TermConfigManager.TeamID);

                    //大翻修复逻辑
                    string userID = UserManager.GetUserID();
                    // The history is reset only when the composed sign differs from the stored
                    // one. For example, path C:\d\a.docx, name a.docx and user u1 give
                    // "C:\d\a.docx*a.docx*u1". Null characters are removed from the user ID first
                    // so that they do not make an otherwise equal sign differ.
                    if (userID != null && userID != string.Empty)//大翻模式（用户已登录）
                    {
                        userID = userID.Replace("\0", "");
                        string sign = string.Format("{0}*{1}*{2}", Globals.DocmentObj.Doc.FullName, Globals.DocmentObj.Doc.Name, userID);
                        string reSet = HistoryDocMananger.ReSetSign;
                        if (sign != reSet)
                        {
                            HistoryDocMananger.ReSetHistory(Globals.DocmentObj.Doc.FullName, Globals.DocmentObj.Doc.Name, userID);
                        }
                    }
                    // IsTranslating is set after the deferred load has been handed off, so the
                    // next click takes the stop branch even if that load has not yet run.
                    currentDoc.IsTranslating = true;

                    // The report is sent on a background thread so the ribbon click does not wait
                    // on it, and the thread does not keep the process alive at exit.
                    Thread thread = new Thread(SendStartReport);
                    thread.IsBackground = true;
                    thread.Start();
                    Globals.TranslateCounter.Start();
                }
                else
                {
                    // Stopping reverses the start in this order: close report, team config reset,
                    // unload, uncheck and redraw, hide the pane, then clear the owner path to ""
                    // so the check above lets any document start.
                    Thread thread = new Thread(SendCloseReport);
                    thread.IsBackground = true;
                    thread.Start();


                    TermConfigManager.ReSetTeamConfig(Globals.DocmentObj.Doc);
                    currentDoc.UnLoad();
                    this.RibbonCollection[ID_btnStartTran].Checked = false;
                    this.RibbonCollection.Invalidate();
                    if (Globals.CurrentCustomTaskPane != null)
                        Globals.CurrentCustomTaskPane.Visible = false;
                    Globals.ExcuteName = "";
                    currentDoc.IsTranslating = false;

                    // Clearing the form here forces the next start to build a new one bound to
                    // that session's document.
                    Globals.PicWord = null;

                    try
                    {
                        // Stopping the counter may throw. It is wrapped so that the stop branch
                        // always reaches the ribbon refresh.
                        Globals.TranslateCounter.Stop();
                    }
                    catch { }
                }
                Globals.Ribbon.CheckState(Globals.DocmentObj);
            }
            catch (Exception ex)
            {
                // Any exception ends the click with a log entry. Steps already done before it are
                // not rolled back.
                LogHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread. The document name falls back to "" when there is no document
        /// object, and every exception is swallowed so the thread cannot fail. It differs from
        /// SendCloseReport only in the first argument passed to SendReport.
        /// </summary>
        private void SendStartReport()
        {
            try
            {
                string userName =UserManager.GetUserName();
                string userID = UserManager.GetUserID();
                string ver = ConfigFactory.SysConfig.Update.CurrVer;
                string documentFullName = "";

                if (Globals.DocmentObj != null && Globals.DocmentObj.Doc != null)
                {
                    documentFullName = Globals.DocmentObj.Doc.FullName;
                }
                ReportManager.SendReport("0", userName, userID, ver, documentFullName);
            }
            catch {}
        }

        /// <summary>
        /// The closing counterpart of SendStartReport, with the same fallback and the same
        /// exception handling.
        /// </summary>
        private void SendCloseReport()
        {
            try
            {
                string userName = UserManager.GetUserName();
                string userID = UserManager.GetUserID();
                string ver = ConfigFactory.SysConfig.Update.CurrVer;
                string documentFullName = "";
                if (Globals.DocmentObj != null && Globals.DocmentObj.Doc != null)
                {
                    documentFullName = Globals.DocmentObj.Doc.FullName;
                }
                ReportManager.SendReport("2", userName, userID, ver, documentFullName);
            }
            catch { }
        }

        #region 设置页面
        /// <summary>
        /// Opens the modal options dialog for the current document's config and stores it in
        /// Globals.SetOptionForm. It needs Globals.DocmentObj to be set.
        /// </summary>
        public void btnSetOption_Click(IRibbonItem control)
        {
            FrmSetOption frmOption = new FrmSetOption(Globals.DocmentObj.DocConfig);
            Globals.SetOptionForm = frmOption;
            frmOption.ShowDialog(Globals.ThisWin32Window);
        }
        #endregion

        #region 辅助视图
        /// <summary>
        /// Flips the visibility of the current task pane. It assumes the pane has already been
        /// created.
        /// </summary>
        public void sbSideBar_Click(IRibbonItem control)
        {
            Office.CustomTaskPane currPane = Globals.CurrentCustomTaskPane;
            currPane.Visible = !currPane.Visible;
        }
        #endregion
        
        #region 自动查询
        /// <summary>
        /// Inverts the auto-search flag on the shared system config object. Nothing else is
        /// refreshed here.
        /// </summary>
        public void cbSideBarQuery_Click(IRibbonItem control)
        {
            SystemConfigData.SCTranslationEngine transEngine = ConfigFactory.SysConfig.TranslationEngine;
            transEngine.IsAutoSearch = (!transEngine.IsAutoSearch);
        }
        #endregion

        #region 辅助按钮
        /// <summary>
        /// If the user is not logged in, a login dialog must return OK before preprocessing opens.
        /// The preprocessing form gets the session document and the source language from its
        /// config.
        /// </summary>
        public void btnAutoTranslate_Click(IRibbonItem control)
        {
            Common.Data.ReturnValue ret = Common.Service.UserManager.GetLoginState();
            if (!ret.Result)
            {
                TermLoginForm frm = new TermLoginForm();
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            TermConfigManager.ConfigInit();
            PretreatmentForm frmPreTreatment = new PretreatmentForm(Globals.ThisDocument,
                Globals.DocmentObj.DocConfig.SrcLanID);
            frmPreTreatment.ShowDialog(Globals.ThisWin32Window);
        }
        #endregion

        #region 翻译工具
        /// <summary>
        /// After the same login check, shows or hides the picture form depending on IsHidden.
        /// RibbonBtn is handed to the form when it is shown, and the button is invalidated so the
        /// ribbon queries its state again. It needs Globals.PicWord to have been created by a
        /// started session.
        /// </summary>
        public void btnBeginTran_Click(IRibbonItem control)
        {
            Common.Data.ReturnValue ret = Common.Service.UserManager.GetLoginState();
            //检查用户是否登录，没有登录则提示登录
            if (!ret.Result)
            {
                TermLoginForm frm = new TermLoginForm();
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            if (Globals.PicWord.IsHidden)
            {
                Globals.PicWord.RibbonBtn = control;
                Globals.PicWord.ShowSelf(Globals.ThisWin32Window);
            }
            else
            {
                Globals.PicWord.HiddenSelf();
            }
            Globals.Ribbon.RibbonCollection.InvalidateControl(ID_btnBeginTran);
        }
        
        
        
        /// <summary>
        /// Reverts the translation in the current range of the session's word controller.
        /// </summary>
        public void btnCancelTransed_Click(IRibbonItem control)
        {
            BookmarkManager.RevertTranslate(Globals.DocmentObj.WordController.CurrentRange);
        }
        /// <summary>
        /// Toggles IsShowAll between 1 and 0 in the document config. Hiding also turns off ShowAll
        /// and hidden text, while showing only turns hidden text back on and leaves ShowAll as it
        /// was.
        /// </summary>
        public void btnViewTar_Click(IRibbonItem control)
        {
            DocumentConfigBase conf = ConfigFactory.DocumentConfig;
            if (conf.IsShowAll == 1)
            {
                Globals.Application.ActiveWindow.View.ShowAll = false;
                Globals.Application.ActiveWindow.View.ShowHiddenText = false;
                conf.IsShowAll = 0;
            }
            else
            {
                Globals.Application.ActiveWindow.View.ShowHiddenText = true;
                conf.IsShowAll = 1;
            }
        }
        /// <summary>
        /// The selected text becomes the term's source only when the active Word document is the
        /// session document. Otherwise the add-term window opens with an empty source.
        /// </summary>
        public void btnAddTerm_Click(IRibbonItem control)
        {
            Common.Data.ReturnValue ret = Common.Service.UserManager.GetLoginState();
            //检查用户是否登录，没有登录则提示登录
            if (!ret.Result)
            {
                TermLoginForm frm = new TermLoginForm();
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            string sec = "";
            if (Globals.Application.Selection != null)
            {
                if (Globals.Application.ActiveDocument.FullName == Globals.DocmentObj.Doc.FullName)
                {
                    sec = Globals.Application.Selection.Range.Text;
                }
            }
                
            AddTermForm.Instance.ShowWin(sec, "", Globals.ThisWin32Window);
        }
        #endregion

        #region 检查泄漏
        
        /// <summary>
        /// Shows or hides the singleton leak checker. With an owner window it is shown as an owned
        /// window; without one it is made TopMost instead so it stays visible.
        /// </summary>
        public void btnLeakCheck_Click(IRibbonItem control)
        {
            FrmLostChecker instance = FrmLostChecker.Instance;
            if (instance.Visible == false)
            {
                if (Globals.ThisWin32Window != null)
                    instance.Show(Globals.ThisWin32Window);
                else
                {
                    instance.TopMost = true;
                    instance.Show();
                }
            }
            else
            {
                instance.Hide();
            }
        }
        #endregion

        #region 检查错误修改按钮
        /// <summary>
        /// Refuses to open while source bookmarks are hidden (IsShowAll == 0), which
        /// btnViewTar_Click controls. Otherwise it toggles the singleton error checker in the same
        /// way as the leak checker.
        /// </summary>
        public void btnErrorCheck_Click(IRibbonItem control)
        {
            if (ConfigFactory.DocumentConfig.IsShowAll == 0)
            {
                Msg.ShowWarning("原文书签已经隐藏，请显示原文后再尝试！", Globals.ThisWin32Window);
                return;
            }
            FrmErrorChecker instance = FrmErrorChecker.Instance;
            if (instance.Visible == false)
            {
                if (Globals.ThisWin32Window != null)
                    instance.Show(Globals.ThisWin32Window);
                else
                {
                    instance.TopMost = true;
                    instance.Show();
                }
            }
            else
            {
                instance.Hide();
            }
        }
        #endregion

        public void btnExportTranslation_Click(IRibbonItem control)
        {
            ExportTranslationForm frm = new ExportTranslationForm();
            frm.ShowDialog(Globals.ThisWin32Window);
        }

        public void btnTermMana_Click(IRibbonItem control)
        {
            Valdavia.Common.Service.PtTermManager.CallPtWindow(PtWindowType.Term);
        }

        public void btnCorpusMana_Click(IRibbonItem control)
        {
            Valdavia.Common.Service.PtTermManager.CallPtWindow(PtWindowType.Sentence);
        }

        /// <summary>
        /// Clearing happens only when the confirm dialog returns OK. Exceptions from the dialog or
        /// the clearing are swallowed.
        /// </summary>
        public void btnClearSrc_Click(IRibbonItem control)
        {
            try
            {
                DialogResult result = Msg.ShowConfirm("清除原文操作不可恢复！\n" + "建议使用导出译后稿功能（纯译文、段段对照、句句对照）", "继续清除", "取消", Globals.ThisWin32Window);

                if (result == DialogResult.OK)
                {
                    WordManager.ClearSourceText(Globals.DocmentObj.Doc, Globals.ThisWin32Window);
                }
            }
            catch (Exception) {}
        }

        public void btnReplaceTrans_Click(IRibbonItem control)
        {
        }

        #region 帮助

        /// <summary>
        /// Opens a help page in the registered default browser.
        /// </summary>
        public void btnHelp_Click(IRibbonItem control)
        {
            CommonHelper.OpenRegisteredDefaultBrowser("http://portal.example/index.php?app=news&mod=Index&act=help");
        }

        public void btnFeedBack_Click(IRibbonItem control)
        {
            CommonHelper.OpenRegisteredDefaultBrowser("http://portal.example/index.php?app=news&mod=Index&act=feedback");
        }

        /// <summary>
        /// Launches the update executable from ConfigEnvironment.WorkPath with no arguments. The
        /// path is built by plain string concatenation.
        /// </summary>
        public void btnCheckUpdate_Click(IRibbonItem control)
        {
            string fileName = ConfigEnvironment.WorkPath + "TcatUpdate.exe";
            ExeHelper.ShellExec(fileName, "");
        }

        /// <summary>
        /// Toggles the singleton About window. Unlike the checker windows, without an owner it is
        /// shown first and then made TopMost.
        /// </summary>
        public void btnAbout_Click(IRibbonItem control)
        {
            FrmAboutICAT frm = FrmAboutICAT.Instance;
            if (frm.Visible == false)
            {
                if (Globals.ThisWin32Window != null)
                    frm.Show(Globals.ThisWin32Window);
                else
                {
                    frm.Show();
                    frm.TopMost = true;
                }
            }
            else
            {
                frm.Hide();
            }
        }

        #endregion

        #endregion

        #region 隐式实现

        /// <summary>
        /// 获取RibbonCollection
        /// </summary>
        public RibbonCollection<T> RibbonCollection
        {
            // Returns the instance itself, so every RibbonCollection access in this class operates
            // on this object.
            get { return this; }
        }

        /// <summary>
        /// 实现IRibbonBase获取RibbonItem
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        IRibbonItem IRibbonBase.GetRibbonItem(string id)
        {
            // Explicit interface member that forwards to the GetRibbonItem inherited from the
            // collection.
            return GetRibbonItem(id);
        }

        #endregion
    }
}
