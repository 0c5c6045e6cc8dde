namespace Valdavia.VstoAddin.Vsto
{
    using Newtonsoft.Json;
    using Valdavia.Common.Data;
    using Valdavia.Common.Service;
    using Valdavia.Framework;
    using Valdavia.Framework.Controls;
    using Valdavia.Framework.Utility;
    using Valdavia.VstoAddin.Service;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    
    public class PicWordForm : Form
    {
        public Action<ITransRecord> TransRecordChanged;
        private string _CurrentSourceText;
        private TRecord _CurrentRecord;
        private IContainer components;
        private ICatPanel iCatPanel1;
        private ICatPanel iCatPanel3;
        private ICatPanel iCatPanel5;
        private ICatLabel lblSourceName;
        private ICatButton iCatButton1;
        private ICatButton iCatButton2;
        private QQButton btnNext;
        private QQButton qqbtnSave;
        private ICatButton btnPicConfigOpc;
        private ICatButton iCatButton5;
        private System.Windows.Forms.Panel panel1;
        private ICatButton iCatButton6;
        private ContextMenuStrip cmsForNextButton;
        private ToolStripMenuItem tsmiGotoNextByEnter;
        private ToolStripMenuItem tsmiGotoNextByCtrlEnter;
        private ToolStripMenuItem tsmiIgnore;
        public System.Windows.Forms.Panel pnlSrc;
        public ICatPanel pnlTar;
        private System.Windows.Forms.Panel panel2;
        private ICatButton iCatButton4;
        private ICatButton ibtnShowCorpus;
        private ICatButton iCatButton3;
        private ICatButton iCatButton7;
        private Button button1;
        private ContextMenuStrip cmRtbCarry;
        private ToolStripMenuItem Search;
        private ToolStripMenuItem Cut;
        private ToolStripMenuItem Paste;
        private ContextMenuStrip cmRtbResult;
        private ToolStripMenuItem google搜索ToolStripMenuItem1;
        private ToolStripMenuItem 复制ToolStripMenuItem1;
        private ToolStripMenuItem CutResult;
        private ToolStripMenuItem PasteResult;
        private ToolStripMenuItem Copy;
        public Valdavia.Framework.Controls.RichTextEx rtbResult;
        public Valdavia.Framework.Controls.RichTextEx rtbCarry;
        private Timer tmLoader;
        private Button button2;
        private Label label1;
        private Label linkRetry;
        private Label linkSetting;
        private ISentenceController SentenceController;
        private TranslateState TransState;
        private string srcTemp = string.Empty;
        private string tarTemp = string.Empty;
        private Timer TranslateCounter = new Timer();
        private bool HasChangedEvent { get; set; }
        private bool HasCorpus { get; set; }
        private int CorpusLibID { get; set; }
        private int CorpusID { get; set; }
        /// <summary>
        /// The setter raises TransRecordChanged on every assignment, including those made from the
        /// lookup thread.
        /// </summary>
        public TRecord CurrentRecord
        {
            get
            {
                return this._CurrentRecord;
            }
            set
            {
                this._CurrentRecord = value;
                if (this.TransRecordChanged != null)
                {
                    this.TransRecordChanged(value);
                }
            }
        }
        /// <summary>
        /// Holds unsaved target edits keyed by trimmed source text. An entry is removed when its
        /// sentence is saved.
        /// </summary>
        public ConcurrentDictionary<string, string> PicHistory { get; set; }
        /// <summary>
        /// Reads and writes global config directly, with no local copy.
        /// </summary>
        public bool IsSkipTranslated
        {
            get
            {
                return ConfigFactory.SysConfig.IsSkipTranslated;
            }
            set
            {
                ConfigFactory.SysConfig.IsSkipTranslated = value;
            }
        }
        public KeyboardShortcuts KeyShort { get; set; }
        public TRecord TranslationInfo { get; set; }
        public List<TermShowInfo> TermPositionList { get; set; }
        public List<MatchTerm> TermListData { get; set; }
        public int TermIndex { get; set; }
        public PicTermView ptv { get; set; }
        private bool MousePressDown { get; set; }
        public ViewUISetting SettingForm { get; set; }
        public PicMatchSentForm SenteceForm { get; set; }
        public PicWordOptConfigForm ConfigForm { get; set; }
        private bool BtnSentenceVisible { get; set; }
        private bool LblSourceVisible { get; set; }
        public IRibbonItem RibbonBtn { get; set; }
        private bool NeedSentences { get; set; }
        public bool IsHidden { get; set; }
        private bool RtbCarryNeedFouce { get; set; }
        private int LoaderCount { get; set; }
        private string OldTar { get; set; }        
        private bool IsStopLoading { get; set; }

        public string CurrentSourceText
        {
            get { return this._CurrentSourceText; }
            set { this._CurrentSourceText = value; }
        }
        
        public string SrcFontName { get; set; }
        
        public string TarFontName { get; set; }
        
        public float SrcFontSize
        {
            get 
            { 
                return this.rtbCarry.Font.Size; 
            }
            set
            {
                if (this.rtbCarry.InvokeRequired)
                {
                    this.Invoke((SetRTBPropertyValue)delegate(float s)
                    {
                        this.rtbCarry.Font = new Font(SrcFontName, s);
                    }, value);
                }
                else
                {
                    this.rtbCarry.Font = new Font(SrcFontName, value);
                }
            }
        }
        
        public int TarFontSize { get; set; }
        
        /// <summary>
        /// Reads and writes go through Invoke when called off the UI thread, as FillTranslationInfo
        /// runs on a pool thread.
        /// </summary>
        private string CarryText
        {
            get
            {
                if (this.rtbCarry.InvokeRequired)
                {
                    return this.Invoke((CommandStr)delegate
                    {
                        return this.rtbCarry.Text;
                    }).ToString();
                }
                else
                {
                    return this.rtbCarry.Text;
                }
            }
            set
            {
                if (this.rtbCarry.InvokeRequired)
                {
                    this.Invoke((CommandContent)delegate(string content)
                    {
                        this.rtbCarry.Text = content;
                    }, value);
                }
                else
                {
                    this.rtbCarry.Text = value;
                }
            }
        }
        
        private string ResultText
        {
            get
            {
                if (this.rtbResult.InvokeRequired)
                {
                    return this.Invoke((CommandStr)delegate
                    {
                        return this.rtbResult.Text;
                    }).ToString();
                }
                else
                {
                    return this.rtbResult.Text;
                }
            }
            set
            { 
                if (this.rtbResult.InvokeRequired)
                { 
                    this.Invoke((CommandContent)delegate(string content)
                    { 
                        this.rtbResult.Text = content;
                    }, value);
                }
                else
                {
                    this.rtbResult.Text = value;
                }
            }
        }
        
        /// <summary>
        /// With a null controller the form is only laid out: nothing is subscribed and PicHistory
        /// stays null.
        /// </summary>
        public PicWordForm(ISentenceController controller)
        {      
            this.InitializeComponent();
            this.InitialUI();
            if (controller == null) return;
            this.SentenceController = controller;
            this.SentenceController.SelectTextChanged += new Action<ITransRecord>(WordController_SelectTextChanged);
            this.PicHistory = new ConcurrentDictionary<string, string>();         
            new PicTermView();         
            rtbCarry.MouseUp += rtbCarry_MouseUp;
            rtbResult.MouseUp += rtbResult_MouseUp;
            IsHidden = true;
            HasChangedEvent = true;
            LblSourceVisible = true;
        }
        
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        
        /// <summary>
        /// Wired to MouseDown of iCatPanel1, panel2, iCatPanel3 and iCatPanel5 on this borderless
        /// form. Mouse capture is released before the message goes to the form's own handle.
        /// </summary>
        private void iCatPanel1_MouseDown(object sender, MouseEventArgs e)
        {         
            PicWordForm.ReleaseCapture();
            PicWordForm.SendMessage(this.Handle, 0x112, 0xF012, 0);
        }      
        
        private void iCatButton5_Click(object sender, EventArgs e)
        {            
            if (this.SettingForm == null)
            {
                this.SettingForm = new ViewUISetting(this);
            }
            this.SettingForm.ShowWin(Globals.ThisWin32Window);
        }
        
        private void iCatButton3_Click(object sender, EventArgs e)
        {
            if (this.ConfigForm == null)
            {
                this.ConfigForm = new PicWordOptConfigForm();
            }
            this.ConfigForm.ShowWin();
        }

        /// <summary>
        /// Selecting text in the source box looks it up in the side bar and copies it to the
        /// clipboard. rtbCarry_MouseUp_1, also on MouseUp, clears MousePressDown.
        /// </summary>
        private void rtbCarry_MouseUp(object sender, MouseEventArgs e)
        {
            if (!string.IsNullOrEmpty(rtbCarry.SelectedText))
            {
                Globals.QueryInTheSideBar(rtbCarry.SelectedText);
                Clipboard.SetDataObject(rtbCarry.SelectedText);
            }
        }

        private void rtbResult_MouseUp(object sender, MouseEventArgs e)
        {
            if (string.IsNullOrEmpty(rtbResult.SelectedText))
            {
                return;
            }
        }

        public void WordController_SelectTextChanged(ITransRecord record)
        {
            ShowSrcText show = new ShowSrcText(SetValdaviaRecord);
            show(record);
        }
        
        public void SetValdaviaRecord(ITransRecord transRecord)
        {
            if (transRecord == null) return;
            if (!Globals.PicWord.Visible)
            {
                Globals.PicWord.ShowSelf(Globals.ThisWin32Window,true);
            }
            if (!this.IsHidden) Globals.PicWord.BringToFront();
            // TransState becomes IsTransed only when the document already holds a target for this
            // sentence. FillTranslationInfo uses it to keep that text.
            TransState = TranslateState.None;

            TRecord selectText = new TRecord();
            selectText.RecordId = transRecord.RecordId;
            selectText.SourceText = transRecord.SourceText;
            selectText.TargetText = transRecord.TargetText;
            if (!String.IsNullOrEmpty(transRecord.TargetText))
            {
                TransState = TranslateState.IsTransed;
                selectText.UseTranslateType = TUseTranslate.Document;
            }

            CurrentSourceText = selectText.SourceText;
            // Before the source box is overwritten, a target that differs from what SetTarData
            // last showed (OldTar) counts as a user edit. It is kept in PicHistory under the old
            // trimmed source, so returning to that sentence restores the edit instead of a fresh
            // lookup. This must run before CarryText is reset below.
            if (this.rtbResult.Text != string.Empty && this.rtbResult.Text.Trim() != this.OldTar)
            {
                if (PicHistory.ContainsKey(CarryText.Trim()))
                {
                    PicHistory[CarryText.Trim()] = this.rtbResult.Text;
                }
                else
                {
                    PicHistory.Add(CarryText.Trim(), this.rtbResult.Text);
                }
            }
            if (this.rtbCarry.InvokeRequired)
            {
                this.Invoke((Command)delegate
                {
                    this.rtbCarry.Clear();
                });
            }
            else
            {
                rtbCarry.Clear();
            }
           
            // The trailing space lets a term at the very end of the sentence match the " term "
            // pattern in ShowTerm. PicHistory keys and the stale-reply check trim it away.
            CarryText = string.Format("{0}{1}", transRecord.SourceText, " ");            
            CurrentRecord = selectText;
            UpdateResultTextBox();
            if (!String.IsNullOrEmpty(CurrentRecord.SourceText))
            {
                // The lookup runs on a pool thread and receives the source text, trailing space
                // included, as it was when queued. FillTranslationInfo compares it with the box
                // when the reply arrives, so a reply for a sentence the user has already left is
                // dropped.
                System.Threading.ThreadPool.QueueUserWorkItem(FillTranslationInfo, CarryText);
            }
        }

        private void FillTranslationInfo(object src)
        {
            if (this.Visible)
            {
                SetBusy();
            }
            if (TermPositionList != null)
            {
                TermPositionList.Clear();
            }
            DocumentConfigBase DocumentConfig = ConfigFactory.DocumentConfig;
            int matchRate = 0;
            // A missing option chain leaves matchRate at 0.
            try
            {
                matchRate = ConfigFactory.SysConfig.TranslationOption.MatchRate;
            }
            catch
            {
            }
            TRecord transInfo = new TRecord();

            transInfo = ModuleDataManager.Instance.GetTransLate<TRecord>(src.ToString(), DocumentConfig, matchRate);
            string from = src.ToString().Trim().Replace("\r", "").Replace("\n", "");
             string to = CarryText.Trim().Replace("\r", "").Replace("\n", "");
            // A stale reply means the source box now holds another sentence, and nothing from this
            // lookup is applied. Spaces at the ends and line breaks are ignored in the comparison,
            // which also covers the space appended in SetValdaviaRecord.
            if (from != to)
            {
                return;
            }
            transInfo.RecordId = CurrentRecord.RecordId;
            // When the document already held a translation (TransState set) and the reply did not
            // come from the corpus, the document's text and source type are kept over the service
            // result. A corpus hit replaces them.
            if (TransState != TranslateState.None && transInfo.UseTranslateType != TUseTranslate.Corpus)
            {
                transInfo.UseTranslateType = CurrentRecord.UseTranslateType;
                if (TransState != TranslateState.IsTransed)
                {
                    transInfo.MatchRate = CurrentRecord.MatchRate;
                }
                transInfo.AddUser = string.Empty;
                transInfo.TargetText = CurrentRecord.TargetText;
            }
            
            // Only an exact (100) corpus match that the current user created sets HasCorpus.
            // SaveRecord then edits that entry in place with ModifySentenceData instead of adding
            // a new one. Creator and user IDs are compared after stripping NUL characters and
            // outer whitespace, and without regard to case. A Corpus result is expected to carry
            // at least one AllMatchSents entry.
            if (transInfo.UseTranslateType == TUseTranslate.Corpus && transInfo.MatchRate == 100 && transInfo.AllMatchSents[0].CreaterID.Replace("\0", "").ToLower().Trim() == UserManager.GetUserID().Replace("\0", "").ToLower().Trim())
            {
                this.HasCorpus = true;
                this.CorpusLibID = transInfo.TargetLibID;
                this.CorpusID = transInfo.TargetID;
            }
            else
            {
                // CorpusID is left as it was. It is only read while HasCorpus is true.
                this.HasCorpus = false;
                this.CorpusLibID = 0;
            }

            // Setting CurrentRecord raises TransRecordChanged. Here that happens on the pool
            // thread, not the UI thread.
            CurrentRecord = transInfo;
            // A PicHistory entry wins over the looked-up text when the two differ, and the label
            // then reports the text as history.
            if (PicHistory.ContainsKey(CarryText.Trim()))
            {
                string tempHistory = PicHistory[CarryText.Trim()].Trim();
                if (tempHistory != CurrentRecord.TargetText.Trim())
                {
                    CurrentRecord.TargetText = PicHistory[CarryText.Trim()].Trim();
                    CurrentRecord.UseTranslateType = TUseTranslate.History;
                }
            }
            UpdateResultTextBox();

            TranslationInfo = transInfo;
            if (this.Visible)
            {
                ShowTerm(transInfo);
                this.SetFree();
            }
            else
            {
                if (transInfo.MatchTerms != null && transInfo.MatchTerms.Count > 0)
                {
                    TermListData = transInfo.MatchTerms;
                }
            }
            if (this.Visible)
            {
                if (this.rtbCarry.InvokeRequired)
                {
                    this.Invoke((UpdateSentenceWin)delegate
                    {
                        ShowSentenceWindow();
                    });
                }
                else
                {
                    ShowSentenceWindow();
                }
            }
        }

        private void UpdateResultTextBox()
        {
            ShowTarText show = new ShowTarText(SetTarData);
            if (this.rtbResult.InvokeRequired)
            {
                this.rtbResult.Invoke(show);
            }
            else
            {
                show();
            }
        }       
        
        public void SetTarData()
        {
            rtbResult.SelectedText = string.Empty;
            // PicHistory is checked again here, so the user's unsaved edit for this source is
            // shown even when CurrentRecord.TargetText holds something else.
            if (PicHistory.ContainsKey(CurrentRecord.SourceText.Trim()))
            {
                rtbResult.Text = PicHistory[CurrentRecord.SourceText.Trim()];
            }
            else
            {
                rtbResult.Text = CurrentRecord.TargetText;
            }
            if (CurrentRecord.UseTranslateType == TUseTranslate.Google)
            {
                linkRetry.Visible = false;
                linkSetting.Visible = false;
                ibtnShowCorpus.Visible = true;
                if (rtbResult.Text != string.Empty)
                {
                    lblSourceName.Text = "来源：机器翻译";
                }
                else
                {
                    lblSourceName.Text = "译文获取失败";
                    linkRetry.Visible = true;
                    linkSetting.Visible = true;
                }
                lblSourceName.Location = new Point(1, 5);
                lblSourceName.Visible = true;
                this.ibtnShowCorpus.Text = "查看语料（无匹配）";
                ibtnShowCorpus.Visible = true;
                ibtnShowCorpus.Enabled = false;
                this.BtnSentenceVisible = true;
                this.LblSourceVisible = true;
            }
            else if (CurrentRecord.UseTranslateType == TUseTranslate.Document && rtbResult.Text != string.Empty)
            {
                lblSourceName.Text = "来源：文档";
                lblSourceName.Location = new Point(1, 5);
                lblSourceName.Visible = true;
                this.ibtnShowCorpus.Text = "查看语料（无匹配）";
                ibtnShowCorpus.Visible = true;
                ibtnShowCorpus.Enabled = false;
                this.BtnSentenceVisible = true;
                this.LblSourceVisible = true;
            }
            else if (CurrentRecord.UseTranslateType == TUseTranslate.History && rtbResult.Text != string.Empty)
            {
                lblSourceName.Text = "来源：历史记录";
                lblSourceName.Location = new Point(1, 5);
                lblSourceName.Visible = true;
                if (CurrentRecord.MatchRate > 0)
                {
                    ibtnShowCorpus.Text =  "查看语料";
                }
                else
                {
                    ibtnShowCorpus.Text = "查看语料（无匹配）";
                }
                ibtnShowCorpus.Visible = true;
                ibtnShowCorpus.Enabled = false;
                this.BtnSentenceVisible = true;
                this.LblSourceVisible = true;
            }
            else if ((CurrentRecord.UseTranslateType == TUseTranslate.Client ||
                     CurrentRecord.UseTranslateType == TUseTranslate.Corpus) && rtbResult.Text != string.Empty)
            {
                ibtnShowCorpus.Visible = true;
                ibtnShowCorpus.Text = string.Format("查看语料({0}%)", CurrentRecord.MatchRate.ToString());
                // Client and Corpus results are expected to have at least one LocaMatchSents
                // entry; its library name and creator fill the label.
                if (TermConfigManager.IsWorkStatus && CurrentRecord.LocaMatchSents[0].Creater != string.Empty)
                {
                    lblSourceName.Text = string.Format("来源：语料库（{0}）  添加人: {1}", CurrentRecord.LocaMatchSents[0].LibName, CurrentRecord.LocaMatchSents[0].Creater);
                }
                else
                {
                    lblSourceName.Text = string.Format("来源：语料库（{0}）", CurrentRecord.LocaMatchSents[0].LibName);
                }
                lblSourceName.Location = new Point(1, 5);
                lblSourceName.Visible = true;
                ibtnShowCorpus.Enabled = true;
                this.BtnSentenceVisible = true;
                this.LblSourceVisible = true;
            }
            else if (this.rtbResult.Text == string.Empty)
            {
                lblSourceName.Visible = false;
                ibtnShowCorpus.Visible = false;
                this.BtnSentenceVisible = false;
                this.LblSourceVisible = false;
            }
            // OldTar is what this method put in the box. SetValdaviaRecord treats any later
            // difference as a user edit worth keeping in PicHistory.
            OldTar = rtbResult.Text;

            if (TermConfigManager.NeedUper)
            {
                SetFristWord();
            }
        }
        
        public void SaveRecord()
        {
            SaveRecord(true);
        }

        public void SaveRecord(bool saveToDoc)
        {
            string userinput = rtbResult.Text.Trim();

            // Nothing is saved when the target box is blank, and the record keeps its old
            // TargetText.
            if (CurrentRecord != null && !String.IsNullOrEmpty(CurrentRecord.SourceText) && !string.IsNullOrEmpty(userinput))
            {
                CurrentRecord.TargetText = userinput;
                // A target identical to its source is not sent to any corpus, but it is still
                // written to the document below.
                if (CurrentRecord.TargetText != CurrentRecord.SourceText)
                {
                    LogHelper.DebugLog(string.Format("PrimaryCorpusChecked:{0} HasCorpus:{1} CorpusLibID:{2}", ConfigFactory.DocumentConfig.PrimaryCorpusChecked, HasCorpus.ToString(), CorpusLibID.ToString()));
                    if (ConfigFactory.DocumentConfig.PrimaryCorpusChecked != null && !this.HasCorpus)
                    {
                        int returnData = -999;
                        // When the primary corpus runs in the document's direction, the pair is
                        // stored as (source, target). Otherwise the corpus is taken to run the
                        // other way and the pair is stored swapped.
                        if (ConfigFactory.DocumentConfig.PrimaryCorpusChecked.SourceLanguageId == ConfigFactory.DocumentConfig.SrcLanID && ConfigFactory.DocumentConfig.PrimaryCorpusChecked.TargetLanguageId == ConfigFactory.DocumentConfig.TarLanID)
                        {
                            returnData = PtTermManager.AddSentenceData(ConfigFactory.DocumentConfig.PrimaryCorpusChecked.LibraryId, CurrentRecord.SourceText.Trim(), CurrentRecord.TargetText.Trim());
                        }
                        else
                        {
                            returnData = PtTermManager.AddSentenceData(ConfigFactory.DocumentConfig.PrimaryCorpusChecked.LibraryId, CurrentRecord.TargetText.Trim(), CurrentRecord.SourceText.Trim());
                        }                       
                        // Results below 1 are failures. Only -3 and -1 get their own prompts;
                        // other failures pass silently, and the save still goes on to the
                        // document.
                        if (returnData < 1)
                        {
                            if (returnData == -3)
                            {
                                Msg.ShowInfo("您设置的主语料库可能已经被您删除了，语料保存失败，请重新检查并设置主语料库");
                                if (Globals.SetOptionForm != null)
                                {
                                    FrmSetOption frmSet = Globals.SetOptionForm;
                                    frmSet.LocalCorpusSettingTab();
                                    frmSet.ShowDialog();
                                }
                            }
                            if (returnData == -1)
                            {
                                TermLoginForm loginForm = new TermLoginForm();
                                bool ret = loginForm.ShowByCheckUser();
                                // After a successful login check the method returns here. The
                                // history entry stays, and the sentence is not written to the
                                // document on this call.
                                if (ret)
                                {
                                    return;
                                }
                                else
                                {
                                    Msg.ShowInfo("您的火云译客未登录或者登录账号与当前iCAT不一致，为避免产生新增数据的遗失请您重新检查。", Globals.ThisWin32Window);
                                }
                            }
                        }
                        else
                        {
                            // The word count is credited only after a successful add, and it
                            // counts whichever side is in the document's source language.
                            try
                            {
                                if (ConfigFactory.DocumentConfig.PrimaryCorpusChecked.SourceLanguageId == ConfigFactory.DocumentConfig.SrcLanID && ConfigFactory.DocumentConfig.PrimaryCorpusChecked.TargetLanguageId == ConfigFactory.DocumentConfig.TarLanID)
                                {
                                    ReportManager.TranslateCount += GetWordCount(CurrentRecord.SourceText.Trim());
                                }
                                else
                                {
                                    ReportManager.TranslateCount += GetWordCount(CurrentRecord.TargetText.Trim());
                                }                          
                            }
                            catch (Exception ex)
                            {
                                LogHelper.ErrorLog(ex);
                            }   
                        }
                    }
                    else if (this.HasCorpus && this.CorpusLibID != 0)
                    {
                        if (ConfigFactory.DocumentConfig.PrimaryCorpusChecked.SourceLanguageId == ConfigFactory.DocumentConfig.SrcLanID && ConfigFactory.DocumentConfig.PrimaryCorpusChecked.TargetLanguageId == ConfigFactory.DocumentConfig.TarLanID)
                        {
                            PtTermManager.ModifySentenceData(this.CorpusLibID, this.CorpusID, CurrentRecord.SourceText.Trim(), CurrentRecord.TargetText.Trim());
                        }
                        else
                        {
                            PtTermManager.ModifySentenceData(this.CorpusLibID, this.CorpusID, CurrentRecord.TargetText.Trim(), CurrentRecord.SourceText.Trim());
                        }
                    }
                }
                // Once saved, the history entry for this source is dropped, so the next visit
                // shows the stored or looked-up text.
                if (PicHistory.ContainsKey(CarryText.Trim()))
                {
                    PicHistory.Remove(CarryText.Trim());
                }
                if (saveToDoc)
                {
                    SentenceController.WriteSentence(CurrentRecord);
                }
            }
        }     
        
        private void qqButton1_Click(object sender, EventArgs e)
        {
            if (this.rtbCarry.Text == string.Empty)
            {
                return;
            }
            // The prompt only offers to open the settings; the record is saved whatever the
            // answer.
            if (ConfigFactory.DocumentConfig.PrimaryCorpusChecked == null || ConfigFactory.DocumentConfig.PrimaryCorpusChecked.LibraryId <= 0)
            {
                DialogResult dr = Msg.ShowConfirm("您未设置主语料库，若不设置iCAT将无法帮助您收集您翻译过程中积累的语料，是否现在就去设置？", "好的，现在就去设置", "不用，我要继续翻译", Globals.ThisWin32Window);

                if (dr == DialogResult.OK && Globals.SetOptionForm != null)
                {
                    FrmSetOption frmSet = Globals.SetOptionForm;
                    frmSet.LocalCorpusSettingTab();
                    frmSet.ShowDialog();
                }
            }

            this.SaveRecord();
            if (this.ptv != null)
            {
                this.ptv.Visible = false;
            }
            if (this.SettingForm != null)
            {
                this.SettingForm.HiddenSelf();
            }
            if (this.SenteceForm != null)
            {
                this.SenteceForm.Visible = false;
                this.NeedSentences = false;
            }
            if (this.ConfigForm != null)
            {
                this.ConfigForm.Visible = false;
            }
            this.HiddenSelf();
            if (this.RibbonBtn != null)
            {
                this.RibbonBtn.Checked = false;
            }
            Globals.Ribbon.RibbonCollection.Invalidate(); 
        }
        
        private void btnNext_OnButtonClick(object sender, EventArgs e)
        {
            if (this.rtbCarry.Text == string.Empty)
            {
                return;
            }
            if (ConfigFactory.DocumentConfig.PrimaryCorpusChecked == null || ConfigFactory.DocumentConfig.PrimaryCorpusChecked.LibraryId <= 0)
            {
                DialogResult dr = Msg.ShowConfirm("您未设置主语料库，若不设置iCAT将无法帮助您收集您翻译过程中积累的语料，是否现在就去设置？", "好的，现在就去设置", "不用，我要继续翻译", Globals.ThisWin32Window);

                if (dr == DialogResult.OK && Globals.SetOptionForm != null)
                {
                    FrmSetOption frmSet = Globals.SetOptionForm;
                    frmSet.LocalCorpusSettingTab();
                    frmSet.ShowDialog();
                }
            }
            SaveRecord();
            // Save-and-next honors the skip option, while the plain next arrow (iCatButton7)
            // always passes false.
            SentenceController.NextSentence(IsSkipTranslated);
            this.rtbResult.Focus();
        }
        
        /// <summary>
        /// The shortcut choice is stored in config as 0 (Enter) or 1 (Ctrl+Enter), which InitPicWin
        /// reads back. The skip option writes straight through IsSkipTranslated.
        /// </summary>
        private void cmsForNextButton_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = (ToolStripItem)e.ClickedItem;
            if (item.GetType() == typeof(ToolStripMenuItem))
            {
                switch (item.Name)
                {
                    case "tsmiGotoNextByEnter":
                        
                        this.tsmiGotoNextByEnter.Checked = true;
                        this.tsmiGotoNextByCtrlEnter.Checked = false;
                        this.KeyShort = KeyboardShortcuts.EnterKey;
                        ConfigFactory.SysConfig.PicWordOption.NextSentKeyboardShortcutType = 0;
                        break;
                    case "tsmiGotoNextByCtrlEnter":                      
                        this.tsmiGotoNextByEnter.Checked = false;
                        this.tsmiGotoNextByCtrlEnter.Checked = true;
                        this.KeyShort = KeyboardShortcuts.CtrlEnterKey;
                        ConfigFactory.SysConfig.PicWordOption.NextSentKeyboardShortcutType = 1;
                        break;
                    case "tsmiIgnore":
                        if (this.tsmiIgnore.Checked)
                        {
                            this.IsSkipTranslated = false;
                            this.tsmiIgnore.Checked = false;                           
                        }
                        else
                        {
                            this.IsSkipTranslated = true;
                            this.tsmiIgnore.Checked = true; 
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Finds every term of termList in the source box, merges and thins the hits, and colors
        /// them. It also stores the hits for the hover popup. It may run on the lookup thread, so
        /// the box is touched only through Invoke there.
        /// </summary>
        private void ShowTerm(List<MatchTerm> termList)
        {
            string rtbTxt = "";
            if (rtbCarry.InvokeRequired)
            {
                this.Invoke((GetRTBPropertyValue)delegate
                {
                    rtbTxt = rtbCarry.Text;
                    rtbCarry.SelectAll();
                    rtbCarry.SelectionColor = Color.Black;
                    rtbCarry.Select(0, 0);

                });
            }
            else
            {
                rtbTxt = rtbCarry.Text;
                rtbCarry.SelectAll();
                rtbCarry.SelectionColor = Color.Black;
                rtbCarry.Select(0, 0);
            }
            if (rtbTxt == null || rtbTxt == string.Empty) return;
            List<TermShowInfo> tsiList = new List<TermShowInfo>();
            int result = 0;
            Int32 start = 0;
            int srcLen = 0;
            string substr = "";
            string first = "";
            string prevStr = ",...!:;'\"?)!%&*-";
            string src = "";
            rtbTxt = rtbTxt.Replace('\u00A0', ' ');
            // Outside the four language IDs listed (the same set that GetFontName and SetFristWord
            // single out), a term must stand as a whole word and three passes below test that. For
            // the listed four, any substring hit counts.
            if (ConfigFactory.DocumentConfig.SrcLanID != 2052 && ConfigFactory.DocumentConfig.SrcLanID != 1042 && ConfigFactory.DocumentConfig.SrcLanID != 1041 && ConfigFactory.DocumentConfig.SrcLanID != 1028)
            {
                foreach (MatchTerm term in termList)
                {
                    result = 0;
                    start = 0;
                    src = term.Source.Replace('\u00A0', ' ');
                    // Pass 1 looks for the term with a space on each side. The stored start is one
                    // past the match to skip the leading space: in "use the API now " the term
                    // "API" matches " API " at 7 and is colored from 8 for 3 characters.
                    substr = string.Format(" {0} ", src.Trim());
                    srcLen = src.Length;
                    while (result != -1)
                    {
                        if (start >= rtbTxt.Length)
                        {
                            break;
                        }
                        result = rtbTxt.IndexOf(substr, start);
                        if (result != -1)
                        {
                            tsiList.Add(new TermShowInfo(result + 1, srcLen, substr, term));
                            // Advancing by one from the match lets overlapping hits be found.
                            start = result + 1;
                        }

                    }

                    result = 0;
                    start = 0;
                    srcLen = 0;
                    // Pass 2 looks for the term followed by a space, counted only at the very
                    // start of the text.
                    substr = string.Format("{0} ", src);
                    srcLen = term.Source.Length;
                    result = rtbTxt.IndexOf(substr, start);
                    if (result == 0)
                    {
                        tsiList.Add(new TermShowInfo(result, srcLen, substr, term));
                    }
                    result = 0;
                    start = 0;
                    srcLen = 0;
                    // Pass 3 looks for the bare term with a mark from prevStr right after it or
                    // right before it. Hits bordered only by spaces are left to pass 1.
                    substr = string.Format(" {0}", src);
                    srcLen = src.Length;
                    while (result != -1)
                    {
                        if (start >= rtbTxt.Length)
                        {
                            break;
                        }
                        result = rtbTxt.IndexOf(substr.Trim(), start);
                        if (result != -1)
                        {
                            // This bounds check keeps Substring inside the text when the term ends
                            // the string.
                            if (rtbTxt.Length >= result + srcLen + 1)
                            {   // 计数是用来做标记的，result + srcLen后是标点符号
                                first = rtbTxt.Substring(result + srcLen, 1);
                                if (prevStr.IndexOf(first) != -1)
                                {
                                    tsiList.Add(new TermShowInfo(result, srcLen, substr, term));
                                    start = result + 1;
                                    continue;
                                }
                            }
                            if (result > 0)
                            {//计数是用来做标记的,result 的前面是标点符号
                                first = rtbTxt.Substring(result - 1, 1);
                                if (prevStr.IndexOf(first) != -1)
                                {
                                    tsiList.Add(new TermShowInfo(result, srcLen, substr, term));
                                    start = result + 1;
                                    continue;
                                }
                            }
                        }
                        start = result + 1;
                    }
                }
            }
            else
            {
                foreach (MatchTerm term in termList)
                {
                    result = 0;
                    start = 0;
                    srcLen = 0;
                    substr = "";
                    while (result != -1)
                    {
                        if (start >= rtbTxt.Length)
                        {
                            break;
                        }
                        substr = term.Source;
                        srcLen = term.Source.Length;
                        result = rtbTxt.IndexOf(term.Source, start);
                        if (result != -1)
                        {
                            tsiList.Add(new TermShowInfo(result, srcLen, substr, term));
                            start = result + 1;
                        }
                    }
                }
            }
            TermShowInfo sample = new TermShowInfo();
            // Hits are sorted by Start, so the merge and overlap passes below walk left to right.
            Reverser<TermShowInfo> myReverser = new Reverser<TermShowInfo>(sample.GetType(), "Start", ReverserInfo.Direction.Front);
            tsiList.Sort(myReverser);
            start = 0;
            int end = 0;
            TermShowInfo tmpData = new TermShowInfo();
            for (int i = 0; i < tsiList.Count; i++)
            {
                tmpData = tsiList[i];
                // Hits with the same start, length and pattern are folded into one entry whose
                // TermList holds every matching MatchTerm, so the popup can list them all. tmpData
                // is among those hits, so it is removed with them and put back at i.
                List<TermShowInfo> tsiList1 = tsiList.FindAll(c => c.Start == tmpData.Start && c.Length == tmpData.Length && c.Src==tmpData.Src);
                if (tsiList1 != null && tsiList1.Count > 0)
                {
                    tmpData.TermList = new List<MatchTerm>();
                    foreach (TermShowInfo tsi in tsiList1)
                    {
                        tmpData.TermList.Add(tsi.MatchTerms);
                        tsiList.Remove(tsi);
                    }
                    tsiList.Insert(i, tmpData);
                }
                start = tsiList[i].Start;
                end = start + tsiList[i].Length;
                // Hits that start inside the span of the current one overlap it. After a sort by
                // Length (Direction.Back) only the first is kept, so one stretch of text gets one
                // color.
                List<TermShowInfo> tsiList2 = tsiList.FindAll(c => c.Start >= start && c.Start < end);
                if (tsiList2.Count > 1)
                {
                    TermShowInfo sample1 = new TermShowInfo();
                    Reverser<TermShowInfo> myReverser1 = new Reverser<TermShowInfo>(sample1.GetType(), "Length", ReverserInfo.Direction.Back);
                    tsiList2.Sort(myReverser1);
                    for (int j = 1; j < tsiList2.Count; j++)
                    {
                        tsiList.Remove(tsiList2[j]);
                    }
                }
            }
            for (int i = 0; i < tsiList.Count; i++)
            {
                // Colors alternate by position so that neighboring terms can be told apart.
                if (i % 2 == 0)
                {
                    tsiList[i].FontColor = Color.FromArgb(0, 102, 255);
                }
                else
                {
                    tsiList[i].FontColor = Color.FromArgb(153, 102, 0);
                }
            }
            if (rtbCarry.InvokeRequired)
            {
                this.Invoke((ShowTermMethod)delegate(List<TermShowInfo> tsiList_)
                {
                    foreach (TermShowInfo tsi in tsiList_)
                    {
                        // Only hits whose length fits within their stored pattern are colored; the
                        // pattern includes any padding spaces.
                        if (tsi.Length <= tsi.Src.Length)
                        {
                            rtbCarry.Select(tsi.Start, tsi.Length);
                            rtbCarry.SelectionColor = tsi.FontColor;
                        }
                    }
                    rtbCarry.Select(0, 0);
                }, tsiList);
            }
            else
            {
                foreach (TermShowInfo tsi in tsiList)
                {
                    if (tsi.Length <= tsi.Src.Length)
                    {
                        rtbCarry.Select(tsi.Start, tsi.Length);
                        rtbCarry.SelectionColor = tsi.FontColor;
                    }
                }
                rtbCarry.Select(0, 0);
            }
            // TermPositionList drives the hover popup in rtbCarry_MouseMove. TermIndex -1 means no
            // term is showing, so the next hover always opens the popup.
            TermListData = termList;
            TermPositionList = tsiList;
            TermIndex = -1;
        }

        private void ShowTerm(TRecord tr)
        {
            // Colors are reset before the early return, so a sentence without terms does not keep
            // the previous sentence's highlights.
            if (rtbCarry.InvokeRequired)
            {
                this.Invoke((GetRTBPropertyValue)delegate
                {
                    rtbCarry.SelectAll();
                    rtbCarry.SelectionColor = Color.Black;
                    rtbCarry.Select(0, 0);
                });
            }
            else
            {
                rtbCarry.SelectAll();
                rtbCarry.SelectionColor = Color.Black;
                rtbCarry.Select(0, 0);
            }
            if (tr == null || tr.MatchTerms == null || tr.MatchTerms.Count < 1) return;
            this.ShowTerm(tr.MatchTerms);
        }
       
        private void PicWordForm_Load(object sender, EventArgs e)
        {
            // LocationChanged is detached while InitPicWin applies the saved position, so that
            // move is not written back to config or passed to the satellite windows.
            this.LocationChanged -= PicWordForm_LocationChanged;
            this.InitPicWin();
            this.LocationChanged += PicWordForm_LocationChanged;
            if (TermListData != null && TermListData.Count > 0)
            {
                RefrushTermView();
            }
            rtbResult.DragEnter += new DragEventHandler(rtbResult_DragEnter);
            rtbResult.DragDrop += new DragEventHandler(rtbResult_DragDrop);
            rtbResult.Focus();
        }

        private void rtbResult_DragDrop(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Text or RTF drops are accepted as a move. The insertion itself comes from
        /// EnableAutoDragDrop on rtbResult, since the DragDrop handler is empty.
        /// </summary>
        private void rtbResult_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text) || e.Data.GetDataPresent(DataFormats.Rtf))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void rtbCarry_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (TermPositionList == null || TermPositionList.Count < 1)
                {
                    this.PtvWinHidden();
                    return;
                }
                // No popup while a mouse button is held, so selecting text does not keep opening
                // it.
                if (this.MousePressDown)
                {
                    return;
                }
                int charIndex = rtbCarry.GetCharIndexFromPosition(e.Location);
                this.label1.Text = charIndex.ToString();
                if (charIndex < 0)
                {
                    charIndex = 0;
                }
                string str = rtbCarry.Text.Trim();
                if (charIndex > str.Length)
                {
                    this.PtvWinHidden();
                    return;
                }
                Point charPoint = rtbCarry.GetPositionFromCharIndex(charIndex);
                // GetCharIndexFromPosition snaps to the nearest character even below the last
                // line. A pointer more than one line height (plus 2 px) below that character's top
                // is treated as off the text.
                if (e.Y - charPoint.Y >= this.rtbCarry.Font.Height + 2)
                {
                    this.PtvWinHidden();
                    return;
                }
                List<TermShowInfo> tsiList = TermPositionList.FindAll(delegate(TermShowInfo c)
                {
                    // The test includes the end position, so the character just past a term still
                    // counts as on it.
                    return c.Start <= charIndex && !(c.Start + c.Length < charIndex);
                });
                if (tsiList.Count > 0)
                {
                    TermShowInfo tsi = tsiList[0];
                    int indext = TermPositionList.FindIndex(delegate(TermShowInfo c)
                    {
                        return c == tsi;
                    });
                    // On the same term as last time nothing is shown again; the popup is only
                    // closed if it was hidden meanwhile.
                    if (indext == TermIndex)
                    {
                        if (ptv.Visible == false)
                        {
                            this.PtvWinHidden();
                        }
                        return;
                    }
                    TermIndex = indext;
                    if (ptv == null)
                    {
                         ptv = new PicTermView();
                    }
                    Point point = rtbCarry.GetPositionFromCharIndex(charIndex);
                    int x = point.X;
                    int y = point.Y;
                    GetTermFormPostion(ref x, ref y, tsi.MatchTerms.Source);
                    bool senVisble = false;
                    if (SenteceForm != null && SenteceForm.Visible)
                    {
                        senVisble = true;
                    }
                    ptv.ShowInfo(x, y, tsi.TermList, this, senVisble);
                }
                else
                {
                    if (ptv != null && !ptv.IsTermFixing)
                    {
                        this.PtvWinHidden();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog(ex);
            }
        }

        private void PtvWinHidden()
        {
            if (ptv != null && !ptv.IsTermFixing)
            {
                    TermIndex = -1;
                    if (ptv != null)
                    {
                        ptv.Visible = false;
                    }               
            }
        }

        /// <summary>
        /// Turns a point inside rtbCarry into a position below the hovered line. It adds the form's
        /// location, 30 px for the top bar (iCatPanel1 is 30 high) and the measured height of the
        /// term in the source font.
        /// </summary>
        private void GetTermFormPostion(ref int x, ref int y, string src)
        {
            x = x + this.Location.X;
            y = y + this.Location.Y;
            y = y + 30;
            Graphics gSrc = this.CreateGraphics();  
            SizeF sizeSrc = gSrc.MeasureString(src, rtbCarry.Font);
        
           
            int srcHeight = System.Convert.ToInt32(Math.Ceiling(sizeSrc.Height));
            y = y + srcHeight; 
        }

        private void InitPicWin()
        {
            this.linkRetry.Visible = false;
            this.linkSetting.Visible = false;
            if (ConfigFactory.SysConfig.PicWordOption.NextSentKeyboardShortcutType == 0)
            {
                this.tsmiGotoNextByEnter.Checked = true;
                this.tsmiGotoNextByCtrlEnter.Checked = false;
                this.KeyShort = KeyboardShortcuts.EnterKey;
            }
            else
            {
                this.tsmiGotoNextByEnter.Checked = false;
                this.tsmiGotoNextByCtrlEnter.Checked = true;
                this.KeyShort = KeyboardShortcuts.CtrlEnterKey;
            }
           
            // The saved width is clamped to 602..802, and the height keeps the designer's 602x342
            // ratio. Example: width 702 gives height 702*342/602 = 398 (truncated). The extra 56
            // px are split 28 to each pane, so both panes are 148 high and the target pane moves
            // to y 178.
            double width = ConfigFactory.SysConfig.PicWordOption.Width;
            if (width > 802)
            {
                width = 802;
            }
            else if (width < 602)
            {
                width = 602;
            }
            this.Width = (int)width;
            this.Height = (int)(width * 342 / 602);
            int heightScale = this.Height - 342;
            int half = heightScale / 2;
            this.pnlSrc.Height = half + 120;
            this.pnlTar.Height = half + 120;
            this.pnlTar.Location = new Point(this.pnlTar.Location.X, half + 150);
            double srcSize = ConfigFactory.SysConfig.PicWordOption.SrcFontSize;
            double tarSize = ConfigFactory.SysConfig.PicWordOption.TarFontSize;
            string src = GetFontName("Src");
            string tar = GetFontName("Tar");

            this.rtbCarry.Font = new Font(src, (float)srcSize);
            this.rtbResult.Font = new Font(tar, (float)tarSize);
            string backGroupColor = ConfigFactory.SysConfig.PicWordOption.Background;
            this.rtbCarry.BackColor = ColorTranslator.FromHtml(backGroupColor);
            this.rtbResult.BackColor = ColorTranslator.FromHtml(backGroupColor);
            int top = (int)ConfigFactory.SysConfig.PicWordOption.Top;
            int left = (int)ConfigFactory.SysConfig.PicWordOption.Left;
            // A negative saved Top or Left means no position was stored yet. The form then sits at
            // the bottom of the working area, centered horizontally.
            if (top >= 0 && left >= 0)
            {
                this.Top = top;
                this.Left = left;
            }
            else
            {
                Rectangle workingArea = Screen.GetWorkingArea(this);
                this.Top = workingArea.Height - this.Height;
                this.Left = workingArea.Width / 2 - this.Width / 2;
                if (this.Top < 0)
                {
                    this.Top = 0;
                }
            }

            if (this.rtbCarry.Text == null || this.rtbCarry.Text == string.Empty)
            {
                this.ibtnShowCorpus.Visible = false;
                this.lblSourceName.Visible = false;
            }
            // The raw setting is cast last and overrides the choice made above. The
            // KeyboardShortcuts values are expected to agree with 0 = Enter and 1 = Ctrl+Enter, as
            // written by cmsForNextButton_ItemClicked.
            int nextSent = ConfigFactory.SysConfig.PicWordOption.NextSentKeyboardShortcutType;
            try
            {
                this.KeyShort = (KeyboardShortcuts)nextSent;
            }
            catch
            {
                this.KeyShort = KeyboardShortcuts.EnterKey;
            }
            if (ConfigFactory.SysConfig.IsSkipTranslated)
            {
                this.tsmiIgnore.Checked = true;
            }
            else
            {
                this.tsmiIgnore.Checked = false;
            }
        }

        /// <summary>
        /// Every move is stored in config as the next start position. The settings window, a pinned
        /// term popup and the match-sentence window follow the form.
        /// </summary>
        private void PicWordForm_LocationChanged(object sender, EventArgs e)
        {
            ConfigFactory.SysConfig.PicWordOption.Top = this.Top;
            ConfigFactory.SysConfig.PicWordOption.Left = this.Left;
            if (this.SettingForm != null && this.SettingForm.IsHidden == false)
            {
                this.SettingForm.UpdateLocation(this.Location);
            }
            if (this.ptv != null && ptv.Visible && ptv.IsTermFixing)
            {
                if (SenteceForm == null)
                {
                    this.SenteceForm = new PicMatchSentForm();
                }
                this.ptv.LocationUpdate(this.Location, this.SenteceForm.Visible);
            }
            if (this.SenteceForm != null && SenteceForm.Visible)
            {
                SenteceForm.UpdateLocation(this.Location);
            }
        }

        private void iCatPanel1_MouseEnter(object sender, EventArgs e)
        {
            if (this.ptv != null && this.ptv.Visible && !this.ptv.IsTermFixing)
            {
                this.ptv.Visible = false;
                this.TermIndex = -1;
            }
        }

        private void ibtnShowCorpus_Click(object sender, EventArgs e)
        {
            if (NeedSentences)
            {
                NeedSentences = false;
                this.SenteceForm.Hide();
            }
            else
            {
                NeedSentences = true;
                ShowSentenceWindow();
            }
        }

        private void ShowSentenceWindow()
        {
            if (TranslationInfo != null)
            {
                if (SenteceForm == null)
                {
                    this.SenteceForm = new PicMatchSentForm();
                }
                if (NeedSentences)
                {
                    SenteceForm.ShowWin(TranslationInfo.AllMatchSents, this.rtbCarry.Text, this.Location, this);
                    // An empty match list closes the window again and clears NeedSentences.
                    if (TranslationInfo.AllMatchSents.Count < 1)
                    {
                        SenteceForm.Hide();
                        NeedSentences = false;
                    }
                }
                else
                {
                    SenteceForm.Hide();
                    NeedSentences = false;
                }
                // A pinned term popup sits 140 px above the form, or 330 px above it when the
                // sentence window is also showing.
                if (this.ptv != null && ptv.Visible && ptv.IsTermFixing && SenteceForm.Visible)
                {
                    ptv.Location = new Point(this.Location.X, this.Location.Y - 140 - 190);
                }
                else if (this.ptv != null && ptv.Visible && ptv.IsTermFixing && SenteceForm.Visible==false)
                {
                    ptv.Location = new Point(this.Location.X, this.Location.Y - 140);
                }
            }
        }

        private void RefrushTermView()
        {
            if (TermListData == null || TermListData.Count < 1)
                return;
            this.ShowTerm(TermListData);
        }

        /// <summary>
        /// rtbType 1 is the source box and any other value the target box. Nothing happens when
        /// name and size are unchanged. A source font change redraws the term colors.
        /// </summary>
        public void ChangeFont(string name, float size, int rtbType)
        {
            string oldName = "";
            float oldSize = 0;
            if (rtbType == 1)
            {
                oldName = this.rtbCarry.Font.Name;
                oldSize = this.rtbCarry.Font.Size;
            }
            else if (rtbType == 2)
            {
                oldName = this.rtbResult.Font.Name;
                oldSize = this.rtbResult.Font.Size;
            }
            if (oldName == name && oldSize == size)
            {
                return;
            }
            if (rtbType == 1)
            {
                this.rtbCarry.Font = new Font(name, size);
                this.RefrushTermView();
            }
            else
            {
                this.rtbResult.Font = new Font(name, size);
            }
        }

        /// <summary>
        /// Toggles a term: it is added when not in TermListData (compared with ==) and removed when
        /// present, then the highlights are redrawn. Data that is not a MatchTerm is ignored.
        /// </summary>
        public void RefrushTermView(object data)
        {
            MatchTerm term = data as MatchTerm;
            if (term == null)
            {
                return;
            }
            if (TermListData == null)
            {
                TermListData = new List<MatchTerm>();
                TermListData.Add(term);

            }
            else
            {
                int index = TermListData.FindIndex((MatchTerm c) =>
                {
                    return c == term;
                });
                if (index == -1)
                {
                    TermListData.Add(term);
                }
                else
                {
                    TermListData.RemoveAt(index);
                }
            }
            this.ShowTerm(TermListData);
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.panel1.ClientRectangle, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid);
        }
        
        private void iCatButton2_Click(object sender, EventArgs e)
        {
            AddTermForm.Instance.ShowWin(this.rtbCarry.SelectedText, this.rtbResult.SelectedText, Globals.ThisWin32Window);
        }

        /// <summary>
        /// Inserts the selected source text, or the whole source when nothing is selected, at the
        /// caret in the target box. The whole source includes the trailing space appended in
        /// SetValdaviaRecord.
        /// </summary>
        private void iCatButton1_Click(object sender, EventArgs e)
        {
            string carryVal = this.rtbCarry.SelectedText;
            if (carryVal == null || carryVal == string.Empty)
            {
                carryVal = this.rtbCarry.Text;
            }
            if (carryVal != null && carryVal != string.Empty)
            {
                int inser = this.rtbResult.SelectionStart;
                // The caret position is clamped so that Insert stays within the text.
                if (inser > this.rtbResult.Text.Length)
                {
                    inser = this.rtbResult.Text.Length;
                }
                this.rtbResult.Text = this.rtbResult.Text.Insert(inser, carryVal);
            } 
        }
        
        private void iCatButton6_Click(object sender, EventArgs e)
        {
            if (this.ptv != null)
            {
                ptv.Visible = false;
            }
            if (this.SettingForm != null)
            {
                this.SettingForm.HiddenSelf();
            }
            if (this.SenteceForm != null)
            {
                this.SenteceForm.Visible = false;
                this.NeedSentences = false;
            }
            if (this.ConfigForm != null)
            {
                this.ConfigForm.Visible = false;
            }
            this.HiddenSelf();
            if (this.RibbonBtn != null)
            {
                this.RibbonBtn.Checked = false;
            }
            Globals.Ribbon.RibbonCollection.Invalidate(); 
        }

        public string Token
        {
            get 
            {
                return UserManager.GetUserToken();
            }
        }
        
        /// <summary>
        /// Posts the current source and target once. srcTemp and tarTemp hold the last pair posted,
        /// so the same pair is refused. Both sides are cut to 400 characters (ending in "...") and
        /// joined by "__ICAT__BR__" in the content field. Failure messages are matched by exact
        /// text.
        /// </summary>
        private void iCatButton4_Click(object sender, EventArgs e)
        {
            try
            {
                bool isShowSucceed = false;
                string sourceText = string.Empty;
                string targetText = string.Empty;
                if (this.CurrentRecord!=null)
                {
                    sourceText = CurrentRecord.SourceText;
                }
                if (!String.IsNullOrEmpty(this.rtbResult.Text))
                {
                    targetText = this.rtbResult.Text.Trim();
                }
                if (!string.IsNullOrEmpty(sourceText) && !string.IsNullOrEmpty(targetText))
                {
                    if (srcTemp.Equals(sourceText) && tarTemp.Equals(targetText))
                    {
                        Msg.ShowInfo("该原文和译文已经show成功，请不要重复操作！",Globals.ThisWin32Window);
                        return;
                    }
                    
                    try
                    {
                        sourceText = Valdavia.Framework.StringHelper.SubString(sourceText, 400, "...");
                        targetText = Valdavia.Framework.StringHelper.SubString(targetText, 400, "...");
                        string content = "{\"content\":\"" + sourceText + "__ICAT__BR__" + targetText + "\",\"class\":1}";
                        string uid = UserManager.GetUserID();
                        Configuration config = DllConfigurationHelper.GetConfiguration();
                        string host = config.AppSettings.Settings["showtrans_host"].Value;
                        string url = host + "/api/redirect/sns";
                        string param = string.Format("token={0}&action=APIURL_SNS_SENDWEIBO&param={1}&uid={2}", Token, content, uid);
                        string postUrl = url + "?" + param;
                        string result = HttpWeb.GetMessage(postUrl);
                        ShowTrans showTrans = JsonConvert.DeserializeObject<ShowTrans>(result);
                        if (showTrans != null)
                        {
                            if (showTrans.Result == true)
                            {
                                isShowSucceed = true;
                            }
                            else
                            {
                                isShowSucceed = false;
                                if (showTrans.Msg == "Illegal Token!")
                                {
                                    Msg.ShowInfo("不合法的Token!",Globals.ThisWin32Window);
                                }
                                else if (showTrans.Msg == "Illegal Uid!")
                                {
                                    Msg.ShowInfo("不合法的Uid!", Globals.ThisWin32Window);
                                }
                                else
                                {
                                    Msg.ShowConfirm("由于网络原因show翻译失败,请稍后再尝试！", "", "",Globals.ThisWin32Window);
                                }
                            }
                        }
                    }
                    catch (ArgumentException)
                    {
                    }
                    catch (Exception)
                    {
                    }

                }
                else
                {
                    Msg.ShowInfo("原文和译文不能为空！",Globals.ThisWin32Window);
                }
                if (isShowSucceed == true)
                {
                    srcTemp = sourceText;
                    tarTemp = targetText;
                    FrmShowTrans frmShowTrans = new FrmShowTrans();
                    frmShowTrans.ShowDialog(this);
                    frmShowTrans.StartPosition = FormStartPosition.Manual;
                    int x = Location.X + Width / 2 - frmShowTrans.Width / 2;
                    int y = Location.Y + Height / 2 - frmShowTrans.Height / 2;
                    frmShowTrans.Location = new Point(x, y);
                }
            }
            catch (Exception)
            {
            }
        }
       
        /// <summary>
        /// Called from the lookup thread. With a source present it clears the target, starts the
        /// dot animation and disables save and navigation until SetFree runs, so nothing can be
        /// saved or moved while a reply is pending.
        /// </summary>
        private void SetBusy()
        {
            LoaderCount = 0;
            IsStopLoading = false;
            if (rtbCarry.InvokeRequired)
            {
                this.Invoke((ShowTarText)delegate()
                {
                    if (rtbCarry.Text != string.Empty)
                    {
                        tmLoader.Start();
                        this.ibtnShowCorpus.Visible = false;
                        this.lblSourceName.Visible = true;
                        rtbResult.Enabled = false;
                        rtbResult.Text = "";
                        this.ibtnShowCorpus.Text = "查看语料";
                        this.qqbtnSave.Enabled = false;
                        this.btnNext.Enabled = false;
                        this.iCatButton3.Enabled = false;
                        this.iCatButton7.Enabled = false;
                    }
                });
            }
            else
            {
                if (rtbCarry.Text != string.Empty)
                {
                    tmLoader.Start();
                    this.ibtnShowCorpus.Visible = false;
                    this.lblSourceName.Visible = true;
                    rtbResult.Enabled = false;
                    rtbResult.Text = "";
                    this.ibtnShowCorpus.Text = "查看语料";
                    this.qqbtnSave.Enabled = false;
                    this.btnNext.Enabled = false;
                    this.iCatButton3.Enabled = false;
                    this.iCatButton7.Enabled = false;
                }
            }
        }

        /// <summary>
        /// On the Invoke path the corpus button and label take the visibility SetTarData decided.
        /// RtbCarryNeedFouce, set by any key in the target box, sends focus back there.
        /// </summary>
        private void SetFree()
        {
            IsStopLoading = true;
            if (rtbCarry.InvokeRequired)
            {
                this.Invoke((ShowTarText)delegate()
                {
                    tmLoader.Stop();
                    this.ibtnShowCorpus.Visible = this.BtnSentenceVisible;
                    this.lblSourceName.Visible = this.LblSourceVisible;
                    rtbResult.Enabled = true;
                    this.qqbtnSave.Enabled = true;
                    this.btnNext.Enabled = true;
                    this.iCatButton3.Enabled = true;
                    this.iCatButton7.Enabled = true;
                    if (RtbCarryNeedFouce)
                    {
                        rtbResult.Focus();
                        RtbCarryNeedFouce = false;
                    }
                });
            }
            else
            {
                tmLoader.Stop();
                this.ibtnShowCorpus.Visible = true;
                this.lblSourceName.Visible = true;
                rtbResult.Enabled = true;
                this.qqbtnSave.Enabled = true;
                this.btnNext.Enabled = true;
                this.iCatButton3.Enabled = true;
                this.iCatButton7.Enabled = true;
                if (RtbCarryNeedFouce)
                {
                    rtbResult.Focus();
                    RtbCarryNeedFouce = false;
                }
            }
        }

        /// <summary>
        /// Counts Latin or digit words with the regex, plus one per character that GB2312 encodes
        /// in two bytes. Example: "Hello 世界" gives 1 regex match plus (10 bytes - 8 chars) = 3.
        /// Empty or null input gives 0.
        /// </summary>
        private int GetWordCount(string content)
        {
            if (content == null || content == string.Empty)
            {
                return 0;
            }
            int count = 0;
            count= Regex.Matches(content, @"[A-Za-z0-9][A-Za-z0-9'\-.]*").Count;
            byte[] arr_Gb2312 = Encoding.GetEncoding("gb2312").GetBytes(content);
            // Characters GB2312 cannot encode become a single replacement byte and add nothing.
            count += arr_Gb2312.Length - content.Length;
            return count;
        }

        private void iCatButton3_Click_1(object sender, EventArgs e)
        {           
            SentenceController.PreviousSentence();
            rtbResult.Focus();
        }

        private void iCatButton7_Click(object sender, EventArgs e)
        {
            SentenceController.NextSentence(false);
            rtbResult.Focus();
        }
        
        private void rtbResult_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // gotoNextByEnterMethod
                if (this.KeyShort == KeyboardShortcuts.EnterKey && e.KeyCode == System.Windows.Forms.Keys.Enter && e.Control == false)
                {
                    SaveRecord();                                      
                    SentenceController.NextSentence(IsSkipTranslated);
                    rtbResult.Focus();
                }
                else if (this.KeyShort == KeyboardShortcuts.CtrlEnterKey && e.KeyCode == System.Windows.Forms.Keys.Enter && e.Control == true)
                {
                    SaveRecord();
                    SentenceController.NextSentence(IsSkipTranslated);
                    rtbResult.Focus();
                }
                // cursor to begin line position
                else if (e.KeyCode == System.Windows.Forms.Keys.S && e.Control == true)
                {
                    int index = rtbResult.SelectionStart;// current postion index of the cursor
                    int lineNumber = rtbResult.GetLineFromCharIndex(index);//line number
                    int firstCharIndex = rtbResult.GetFirstCharIndexFromLine(lineNumber);// the frist postion of begin with this line number;
                    rtbResult.Select(firstCharIndex, index - firstCharIndex);
                }
                // cursor to next line begin postion
                else if (e.KeyCode == System.Windows.Forms.Keys.D && e.Control == true)
                {
                    int index = rtbResult.SelectionStart;// current postion index of the cursor
                    int lineNumber = rtbResult.GetLineFromCharIndex(index);//line number
                    int nextLineFirstCharIndex = rtbResult.GetFirstCharIndexFromLine(lineNumber+1);// the frist postion of next line ;
                    if(nextLineFirstCharIndex!=-1)
                    {
                        rtbResult.Select(index, nextLineFirstCharIndex - index);
                    }
                    else
                    {
                        // On the last line GetFirstCharIndexFromLine returns -1, so the selection
                        // runs to the end of the text.
                        rtbResult.Select(index, rtbResult.Text.Length - index);
                    }
                    
                }
                // Any key in the target box asks SetFree to give focus back to it after the next
                // lookup.
                RtbCarryNeedFouce = true;
            }
            catch
            { }
        }

        /// <summary>
        /// The constructor already subscribes. Each Install adds one more subscription and each
        /// UnInstall removes one, since delegates to the same method and target compare equal.
        /// </summary>
        public void InstallSelectTextChanged()
        {
            SentenceController.SelectTextChanged += new Action<ITransRecord>(WordController_SelectTextChanged);
        }

        public void UnInstallSelectTextChanged()
        {
            SentenceController.SelectTextChanged -= new Action<ITransRecord>(WordController_SelectTextChanged);
        }

        private void rtbResult_MouseEnter(object sender, EventArgs e)
        {
            if (this.ptv != null && this.ptv.Visible && !this.ptv.IsTermFixing)
            {
                this.ptv.Hide();
            }
        }

        private void rtbCarry_MouseEnter(object sender, EventArgs e)
        {
            if (this.ptv != null && this.ptv.Visible && !this.ptv.IsTermFixing)
            {
                this.ptv.Hide();
            }
        }

        private void panel1_MouseLeave(object sender, EventArgs e)
        {
            if (this.ptv != null && this.ptv.Visible && !this.ptv.IsTermFixing)
            {
                this.ptv.Hide();
            }
        }
        private void PicWordForm_VisibleChanged(object sender, EventArgs e)
        {
            // The match-sentence window hides with the form and reappears with it while
            // NeedSentences is set.
            if (this.Visible==false&&this.SenteceForm!=null && SenteceForm.Visible)
            {
                this.SenteceForm.Visible = false;
                this.NeedSentences = false;
            }
            else if (this.Visible == true && this.SenteceForm != null && this.NeedSentences)
            {
                SenteceForm.Visible = true;
            }
        }

        private void rtbCarry_MouseDown(object sender, MouseEventArgs e)
        {
            this.MousePressDown = true;
        }

        private void rtbCarry_MouseUp_1(object sender, MouseEventArgs e)
        {
            this.MousePressDown = false;
        }

        /// <summary>
        /// The four IDs listed get 宋体 and all others Arial. The same set decides term matching in
        /// ShowTerm and skips capitalization in SetFristWord.
        /// </summary>
        private string GetFontName(string txtType)
        {
            int langId = 0;
            switch (txtType)
            {
                case "Src":
                    langId = ConfigFactory.DocumentConfig.SrcLanID;
                    break;
                case "Tar":
                    langId = ConfigFactory.DocumentConfig.TarLanID;
                    break;
                default:
                    break;
            }
            if (langId == 2052 || langId == 1042 || langId == 1041 || langId == 1028)
            {
                return "宋体";
            }
            else
            {
                return "Arial";
            }
        }

        /// <summary>
        /// The form is shrunk to 0x0 rather than hidden, so it stays Visible and attached to its
        /// owner; IsHidden records this state. The match-sentence window is closed and
        /// NeedSentences cleared.
        /// </summary>
        public void HiddenSelf()
        {
            this.Width = 0;
            this.Height = 0;
            this.IsHidden = true;
            if (this.SenteceForm != null && this.SenteceForm.Visible)
            {
                this.SenteceForm.Visible = false;
                this.NeedSentences = false;
            }
        }

        public void ShowSelf(IWin32Window owner)
        {
            InitPicWin();
            this.IsHidden = false;
            if (!this.Visible)
            {
                this.Show(owner);
            }
            if (this.SenteceForm != null && this.NeedSentences)
            {
                this.SenteceForm.Visible = true;
            }
            this.RefrushTermView();
            // TargetText is cleared before the record is replayed. The target is then looked up
            // again instead of being taken as a document translation.
            if (this.CurrentRecord != null)
            {
                this.CurrentRecord.TargetText = string.Empty;
                this.WordController_SelectTextChanged(this.CurrentRecord);
            }
        }

        /// <summary>
        /// With isHidden true, a form that was not yet visible is shown and at once shrunk to 0x0,
        /// so it exists without taking space on screen.
        /// </summary>
        public void ShowSelf(IWin32Window owner, bool isHidden)
        {
            this.InitPicWin();
            this.IsHidden = false;
            if (!this.Visible)
            {
                this.Show(owner);
                if (isHidden)
                {
                    this.Width = 0;
                    this.Height = 0;
                    this.IsHidden = true;
                }
            }
            if (this.SenteceForm != null && this.NeedSentences)
            {
                this.SenteceForm.Visible = true;
            }
            this.RefrushTermView();
            if (this.CurrentRecord != null)
            {
                this.CurrentRecord.TargetText = string.Empty;
                this.WordController_SelectTextChanged(this.CurrentRecord);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.linkSetting.Visible = true;
            this.linkRetry.Visible = true;
        }

        private void SearchToolStripMenuItemCarry_Click(object sender, EventArgs e)
        {
            string text = this.rtbCarry.SelectedText.UrlDecodeString();
            string url = string.Format("http://www.gfsoso.com/?q={0}", text);
            System.Diagnostics.Process.Start(url);
        }

        private void SearchToolStripMenuItemResult_Click(object sender, EventArgs e)
        {
            string text = this.rtbResult.SelectedText.UrlDecodeString();
            string url = string.Format("http://www.gfsoso.com/?q={0}", text);
            System.Diagnostics.Process.Start(url);
        }

        private void CopyToolStripMenuItemCarry_Click(object sender, EventArgs e)
        {
            this.rtbCarry.Copy();
        }

        private void CopyToolStripMenuItemResult_Click(object sender, EventArgs e)
        {
            this.rtbResult.Copy();
        }

        private void CutCarry_Click(object sender, EventArgs e)
        {
            this.rtbCarry.Cut();
        }

        private void PasteCarry_Click(object sender, EventArgs e)
        {
            this.rtbCarry.Paste();
        }

        private void CutResult_Click(object sender, EventArgs e)
        {
            this.rtbResult.Cut();
        }

        private void PasteResult_Click(object sender, EventArgs e)
        {
            this.rtbResult.Paste();
        }

        /// <summary>
        /// Uppercases only the first character of the target, for languages outside the four IDs.
        /// The caret is restored and clamped to the text length.
        /// </summary>
        private void SetFristWord()
        {
            if (ConfigFactory.DocumentConfig.TarLanID == 2052 || ConfigFactory.DocumentConfig.TarLanID == 1042 || ConfigFactory.DocumentConfig.TarLanID == 1041 || ConfigFactory.DocumentConfig.TarLanID == 1028)
            {
                return;
            }
            if (this.rtbResult.Text != null && this.rtbResult.Text.Length > 0)
            {
                int index = this.rtbResult.SelectionStart;
                string firstWord = this.rtbResult.Text.Substring(0, 1);
                this.rtbResult.Text = string.Format("{0}{1}", firstWord.ToUpper(), this.rtbResult.Text.Substring(1, this.rtbResult.Text.Length - 1));
                if (index < this.rtbResult.Text.Length)
                {
                    this.rtbResult.SelectionStart = index;
                }
                else
                {
                    this.rtbResult.SelectionStart = this.rtbResult.Text.Length;
                }
            }
        }

        /// <summary>
        /// Removes every handler of a Control event by name. It reads the protected Events list and
        /// the static key field named "Event" plus the event name, so "Click" looks up
        /// "EventClick". It only works where Control declares such a field, and any failure is
        /// swallowed.
        /// </summary>
        public void ClearEvent(System.Windows.Forms.Control control, string eventname)
        {
            try
            {
                if (control == null)
                    return;
                if (string.IsNullOrEmpty(eventname))
                    return;

                System.Reflection.BindingFlags flag = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static |
                                                                         System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;

                System.Reflection.BindingFlags flagField = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
                //获取控件类型
                System.Type type = typeof(System.Windows.Forms.Control);
                //获取控件的Events事件集合
                System.Reflection.PropertyInfo propertyInfo = type.GetProperty("Events", flag);
                System.ComponentModel.EventHandlerList eventList = (System.ComponentModel.EventHandlerList)propertyInfo.GetValue(control, null);
                //获取控件的static字段 包括Event事件（其他类型没调试过）
                System.Reflection.FieldInfo fieldInfo = typeof(System.Windows.Forms.Control).GetField("Event" + eventname, flagField);
                Object obj = fieldInfo.GetValue(control);

                //根据 Event名称 获取 Event所有挂载的函数

                System.Delegate d = (System.Delegate)eventList[obj];
                if (d == null)
                {
                    return;
                }
                //获取该控件Event事件类型
                System.Reflection.EventInfo eventinfo = type.GetEvent(eventname);
                foreach (Delegate d1 in d.GetInvocationList())
                {
                    //根据Event的name 移除所绑定的函数
                    eventinfo.RemoveEventHandler(control, d1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ticks every 500 ms. Count 5 shows six dots, resets to 0 and is then incremented, so
        /// after the first round the cycle runs from two to six dots.
        /// </summary>
        private void tmLoader_Tick(object sender, EventArgs e)
        {
            // SetFree sets IsStopLoading before stopping the timer, so a tick already queued
            // leaves the label alone.
            if (IsStopLoading)
            {
                return;
            }
            string dot = "";
            switch (LoaderCount)
            {
                case 0:
                    dot = ".";
                    break;
                case 1:
                    dot = "..";
                    break;
                case 2:
                    dot = "...";
                    break;
                case 3:
                    dot = "....";
                    break;
                case 4:
                    dot = ".....";
                    break;
                case 5:
                    dot = "......";
                    LoaderCount = 0;
                    break;
                default: break;
            }
            this.lblSourceName.Visible = true;
            this.lblSourceName.Text = string.Format("正在努力获取译文{0}", dot);
            LoaderCount = LoaderCount + 1;
        }

        private void PicWordForm_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {

        }
        
        private void btnPicConfigOpc_Enter(object sender, EventArgs e)
        {

        }

        private void btnPicConfigOpc_KeyDown(object sender, KeyEventArgs e)
        {
           
        }

        private void linkRetry_Click(object sender, EventArgs e)
        {
            if (this.CurrentRecord != null)
            {
                this.CurrentRecord.TargetText = string.Empty;
                this.WordController_SelectTextChanged(this.CurrentRecord);
            }
        }

        private void linkSetting_Click(object sender, EventArgs e)
        {
            if (this.ConfigForm == null)
            {
                this.ConfigForm = new PicWordOptConfigForm();
            }
            this.ConfigForm.ShowWin();
        }

        public void InitialUI()
        {
            this.iCatButton3.Visible = true;
            this.iCatButton7.Visible = true;
        }

#if !EXCEL
        public void CollectTerms(TRecord currentRecord)
        {
            UsedTermManager.CollectTerms(Globals.ThisDocument, currentRecord, Globals.DocmentObj.DocConfig);
        }
#endif

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlSrc = new System.Windows.Forms.Panel();
            this.rtbCarry = new Valdavia.Framework.Controls.RichTextEx();
            this.cmRtbCarry = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Search = new System.Windows.Forms.ToolStripMenuItem();
            this.Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.Cut = new System.Windows.Forms.ToolStripMenuItem();
            this.Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.iCatPanel3 = new Valdavia.Framework.Controls.ICatPanel();
            this.ibtnShowCorpus = new Valdavia.Framework.Controls.ICatButton();
            this.iCatButton7 = new Valdavia.Framework.Controls.ICatButton();
            this.iCatButton3 = new Valdavia.Framework.Controls.ICatButton();
            this.iCatButton2 = new Valdavia.Framework.Controls.ICatButton();
            this.iCatButton1 = new Valdavia.Framework.Controls.ICatButton();
            this.iCatPanel5 = new Valdavia.Framework.Controls.ICatPanel();
            this.linkSetting = new System.Windows.Forms.Label();
            this.linkRetry = new System.Windows.Forms.Label();
            this.qqbtnSave = new Valdavia.Framework.Controls.QQButton();
            this.lblSourceName = new Valdavia.Framework.Controls.ICatLabel();
            this.btnNext = new Valdavia.Framework.Controls.QQButton();
            this.cmsForNextButton = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiIgnore = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGotoNextByEnter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGotoNextByCtrlEnter = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTar = new Valdavia.Framework.Controls.ICatPanel();
            this.rtbResult = new Valdavia.Framework.Controls.RichTextEx();
            this.cmRtbResult = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.google搜索ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.复制ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.CutResult = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteResult = new System.Windows.Forms.ToolStripMenuItem();
            this.iCatPanel1 = new Valdavia.Framework.Controls.ICatPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.iCatButton6 = new Valdavia.Framework.Controls.ICatButton();
            this.iCatButton5 = new Valdavia.Framework.Controls.ICatButton();
            this.btnPicConfigOpc = new Valdavia.Framework.Controls.ICatButton();
            this.iCatButton4 = new Valdavia.Framework.Controls.ICatButton();
            this.tmLoader = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlSrc.SuspendLayout();
            this.cmRtbCarry.SuspendLayout();
            this.iCatPanel3.SuspendLayout();
            this.iCatPanel5.SuspendLayout();
            this.cmsForNextButton.SuspendLayout();
            this.pnlTar.SuspendLayout();
            this.cmRtbResult.SuspendLayout();
            this.iCatPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AllowDrop = true;
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.iCatPanel1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(602, 342);
            this.panel1.TabIndex = 4;
            this.panel1.MouseLeave += new System.EventHandler(this.panel1_MouseLeave);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // panel2
            // 
            this.panel2.AllowDrop = true;
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.panel2.Controls.Add(this.pnlSrc);
            this.panel2.Controls.Add(this.iCatPanel3);
            this.panel2.Controls.Add(this.iCatPanel5);
            this.panel2.Controls.Add(this.pnlTar);
            this.panel2.Location = new System.Drawing.Point(1, 31);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(8, 0, 10, 10);
            this.panel2.Size = new System.Drawing.Size(600, 310);
            this.panel2.TabIndex = 4;
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.iCatPanel1_MouseDown);
            // 
            // pnlSrc
            // 
            this.pnlSrc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSrc.Controls.Add(this.rtbCarry);
            this.pnlSrc.Location = new System.Drawing.Point(8, 0);
            this.pnlSrc.Name = "pnlSrc";
            this.pnlSrc.Size = new System.Drawing.Size(582, 120);
            this.pnlSrc.TabIndex = 1;
            // 
            // rtbCarry
            // 
            this.rtbCarry.BackColor = System.Drawing.Color.White;
            this.rtbCarry.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbCarry.ContextMenuStrip = this.cmRtbCarry;
            this.rtbCarry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbCarry.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rtbCarry.HideSelection = false;
            this.rtbCarry.Location = new System.Drawing.Point(0, 0);
            this.rtbCarry.Margin = new System.Windows.Forms.Padding(0);
            this.rtbCarry.Name = "rtbCarry";
            this.rtbCarry.ReadOnly = true;
            this.rtbCarry.Size = new System.Drawing.Size(582, 120);
            this.rtbCarry.TabIndex = 0;
            this.rtbCarry.Text = "";
            this.rtbCarry.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rtbCarry_MouseUp_1);
            this.rtbCarry.MouseEnter += new System.EventHandler(this.rtbCarry_MouseEnter);
            this.rtbCarry.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rtbCarry_MouseMove);
            this.rtbCarry.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtbCarry_MouseDown);
            // 
            // cmRtbCarry
            // 
            this.cmRtbCarry.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Search,
            this.Copy,
            this.Cut,
            this.Paste});
            this.cmRtbCarry.Name = "contextMenuStrip1";
            this.cmRtbCarry.Size = new System.Drawing.Size(158, 92);
            // 
            // Search
            // 
            this.Search.Name = "Search";
            this.Search.Size = new System.Drawing.Size(157, 22);
            this.Search.Text = "Google搜索";
            this.Search.Click += new System.EventHandler(this.SearchToolStripMenuItemCarry_Click);
            // 
            // Copy
            // 
            this.Copy.Name = "Copy";
            this.Copy.Size = new System.Drawing.Size(157, 22);
            this.Copy.Text = "复制     Ctrl+C";
            this.Copy.Click += new System.EventHandler(this.CopyToolStripMenuItemCarry_Click);
            // 
            // Cut
            // 
            this.Cut.Enabled = false;
            this.Cut.Name = "Cut";
            this.Cut.Size = new System.Drawing.Size(157, 22);
            this.Cut.Text = "剪切     Ctrl+X";
            this.Cut.Click += new System.EventHandler(this.CutCarry_Click);
            // 
            // Paste
            // 
            this.Paste.Enabled = false;
            this.Paste.Name = "Paste";
            this.Paste.Size = new System.Drawing.Size(157, 22);
            this.Paste.Text = "粘贴     Ctrl+V";
            this.Paste.Click += new System.EventHandler(this.PasteCarry_Click);
            // 
            // iCatPanel3
            // 
            this.iCatPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.iCatPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.iCatPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatPanel3.Controls.Add(this.ibtnShowCorpus);
            this.iCatPanel3.Controls.Add(this.iCatButton7);
            this.iCatPanel3.Controls.Add(this.iCatButton3);
            this.iCatPanel3.Controls.Add(this.iCatButton2);
            this.iCatPanel3.Controls.Add(this.iCatButton1);
            this.iCatPanel3.Location = new System.Drawing.Point(8, 120);
            this.iCatPanel3.Name = "iCatPanel3";
            this.iCatPanel3.Padding = new System.Windows.Forms.Padding(3);
            this.iCatPanel3.Size = new System.Drawing.Size(582, 30);
            this.iCatPanel3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.iCatPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(233, 237, 241);
            this.iCatPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(233, 237, 241);
            this.iCatPanel3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.iCatPanel3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.iCatPanel3.Style.GradientAngle = 90;
            this.iCatPanel3.TabIndex = 2;
            this.iCatPanel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.iCatPanel1_MouseDown);
            // 
            // ibtnShowCorpus
            // 
            this.ibtnShowCorpus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ibtnShowCorpus.AutoSize = true;
            this.ibtnShowCorpus.BackColor = System.Drawing.Color.Transparent;
            this.ibtnShowCorpus.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.ibtnShowCorpus.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ibtnShowCorpus.Image = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_check;
            this.ibtnShowCorpus.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.ibtnShowCorpus.ImageTextSpacing = -2;
            this.ibtnShowCorpus.Location = new System.Drawing.Point(169, 3);
            this.ibtnShowCorpus.Name = "ibtnShowCorpus";
            this.ibtnShowCorpus.Size = new System.Drawing.Size(120, 24);
            this.ibtnShowCorpus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ibtnShowCorpus.TabIndex = 5;
            this.ibtnShowCorpus.Text = "查看语料(100%)";
            this.ibtnShowCorpus.TextColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.ibtnShowCorpus.Click += new System.EventHandler(this.ibtnShowCorpus_Click);
            // 
            // iCatButton7
            // 
            this.iCatButton7.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.iCatButton7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.iCatButton7.BackColor = System.Drawing.Color.Transparent;
            this.iCatButton7.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.iCatButton7.Image = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_right;
            this.iCatButton7.ImageTextSpacing = -5;
            this.iCatButton7.Location = new System.Drawing.Point(555, 6);
            this.iCatButton7.Name = "iCatButton7";
            this.iCatButton7.Size = new System.Drawing.Size(16, 16);
            this.iCatButton7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatButton7.TabIndex = 7;
            this.iCatButton7.Tooltip = "下一句";
            this.iCatButton7.Click += new System.EventHandler(this.iCatButton7_Click);
            // 
            // iCatButton3
            // 
            this.iCatButton3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.iCatButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.iCatButton3.BackColor = System.Drawing.Color.Transparent;
            this.iCatButton3.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.iCatButton3.Image = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_left1;
            this.iCatButton3.ImageTextSpacing = -5;
            this.iCatButton3.Location = new System.Drawing.Point(526, 7);
            this.iCatButton3.Name = "iCatButton3";
            this.iCatButton3.Size = new System.Drawing.Size(16, 16);
            this.iCatButton3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatButton3.TabIndex = 6;
            this.iCatButton3.Tooltip = "上一句";
            this.iCatButton3.Click += new System.EventHandler(this.iCatButton3_Click_1);
            // 
            // iCatButton2
            // 
            this.iCatButton2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.iCatButton2.BackColor = System.Drawing.Color.Transparent;
            this.iCatButton2.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.iCatButton2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatButton2.Image = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_addTerm;
            this.iCatButton2.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.iCatButton2.ImageTextSpacing = -2;
            this.iCatButton2.Location = new System.Drawing.Point(88, 4);
            this.iCatButton2.Name = "iCatButton2";
            this.iCatButton2.Size = new System.Drawing.Size(75, 23);
            this.iCatButton2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatButton2.TabIndex = 4;
            this.iCatButton2.Text = "添加术语";
            this.iCatButton2.TextColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.iCatButton2.Click += new System.EventHandler(this.iCatButton2_Click);
            // 
            // iCatButton1
            // 
            this.iCatButton1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.iCatButton1.BackColor = System.Drawing.Color.Transparent;
            this.iCatButton1.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.iCatButton1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatButton1.Image = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_copy;
            this.iCatButton1.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.iCatButton1.ImageTextSpacing = -2;
            this.iCatButton1.Location = new System.Drawing.Point(3, 4);
            this.iCatButton1.Name = "iCatButton1";
            this.iCatButton1.Size = new System.Drawing.Size(75, 23);
            this.iCatButton1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatButton1.TabIndex = 3;
            this.iCatButton1.Text = "复制原文";
            this.iCatButton1.TextColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.iCatButton1.Click += new System.EventHandler(this.iCatButton1_Click);
            // 
            // iCatPanel5
            // 
            this.iCatPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.iCatPanel5.CanvasColor = System.Drawing.SystemColors.Control;
            this.iCatPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatPanel5.Controls.Add(this.linkSetting);
            this.iCatPanel5.Controls.Add(this.linkRetry);
            this.iCatPanel5.Controls.Add(this.qqbtnSave);
            this.iCatPanel5.Controls.Add(this.lblSourceName);
            this.iCatPanel5.Controls.Add(this.btnNext);
            this.iCatPanel5.Location = new System.Drawing.Point(8, 272);
            this.iCatPanel5.Name = "iCatPanel5";
            this.iCatPanel5.Padding = new System.Windows.Forms.Padding(3);
            this.iCatPanel5.Size = new System.Drawing.Size(582, 30);
            this.iCatPanel5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.iCatPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(233, 237, 241);
            this.iCatPanel5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(233, 237, 241);
            this.iCatPanel5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.iCatPanel5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.iCatPanel5.Style.GradientAngle = 90;
            this.iCatPanel5.TabIndex = 3;
            this.iCatPanel5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.iCatPanel1_MouseDown);
            // 
            // linkSetting
            // 
            this.linkSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkSetting.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkSetting.ForeColor = System.Drawing.Color.FromArgb(0, 102, 204);
            this.linkSetting.Location = new System.Drawing.Point(132, 5);
            this.linkSetting.Name = "linkSetting";
            this.linkSetting.Size = new System.Drawing.Size(32, 20);
            this.linkSetting.TabIndex = 6;
            this.linkSetting.Text = "设置";
            this.linkSetting.Click += new System.EventHandler(this.linkSetting_Click);
            // 
            // linkRetry
            // 
            this.linkRetry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkRetry.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkRetry.ForeColor = System.Drawing.Color.FromArgb(0, 102, 204);
            this.linkRetry.Location = new System.Drawing.Point(96, 5);
            this.linkRetry.Name = "linkRetry";
            this.linkRetry.Size = new System.Drawing.Size(32, 20);
            this.linkRetry.TabIndex = 5;
            this.linkRetry.Text = "重试";
            this.linkRetry.Click += new System.EventHandler(this.linkRetry_Click);
            // 
            // qqbtnSave
            // 
            this.qqbtnSave.AlwaysShowBorder = true;
            this.qqbtnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.qqbtnSave.ArrowColor = System.Drawing.Color.FromArgb(0, 102, 153);
            this.qqbtnSave.BackColor = System.Drawing.Color.Transparent;
            this.qqbtnSave.BackgroundImage = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_btnBk;
            this.qqbtnSave.BaseColor = System.Drawing.Color.FromArgb(10, 66, 204, 255);
            this.qqbtnSave.BaseColorEnd = System.Drawing.Color.FromArgb(200, 66, 204, 255);
            this.qqbtnSave.BorderColor = System.Drawing.Color.FromArgb(211, 214, 216);
            this.qqbtnSave.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.qqbtnSave.ForeColor = System.Drawing.Color.FromArgb(0, 102, 153);
            this.qqbtnSave.Location = new System.Drawing.Point(404, 5);
            this.qqbtnSave.Name = "qqbtnSave";
            this.qqbtnSave.Size = new System.Drawing.Size(65, 23);
            this.qqbtnSave.TabIndex = 4;
            this.qqbtnSave.Text = "保存";
            this.qqbtnSave.UseVisualStyleBackColor = true;
            this.qqbtnSave.Click += new System.EventHandler(this.qqButton1_Click);
            // 
            // lblSourceName
            // 
            this.lblSourceName.AutoSize = true;
            this.lblSourceName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSourceName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSourceName.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblSourceName.Location = new System.Drawing.Point(1, 5);
            this.lblSourceName.Name = "lblSourceName";
            this.lblSourceName.Size = new System.Drawing.Size(120, 20);
            this.lblSourceName.TabIndex = 2;
            this.lblSourceName.Text = "正在努力获取译文.....";
            // 
            // btnNext
            // 
            this.btnNext.AlwaysShowBorder = true;
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.ArrowColor = System.Drawing.Color.FromArgb(0, 102, 153);
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.BackgroundImage = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_btnBk;
            this.btnNext.BaseColor = System.Drawing.Color.FromArgb(10, 66, 204, 255);
            this.btnNext.BaseColorEnd = System.Drawing.Color.FromArgb(200, 66, 204, 255);
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(211, 214, 216);
            this.btnNext.ContextMenuStrip = this.cmsForNextButton;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(0, 102, 153);
            this.btnNext.Location = new System.Drawing.Point(475, 5);
            this.btnNext.Name = "btnNext";
            this.btnNext.ShowSpliteButton = true;
            this.btnNext.ShowSpliteLine = true;
            this.btnNext.Size = new System.Drawing.Size(102, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "保存并下一句";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.OnButtonClick += new System.EventHandler(this.btnNext_OnButtonClick);
            // 
            // cmsForNextButton
            // 
            this.cmsForNextButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiIgnore,
            this.tsmiGotoNextByEnter,
            this.tsmiGotoNextByCtrlEnter});
            this.cmsForNextButton.Name = "cmsForNextButton";
            this.cmsForNextButton.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsForNextButton.Size = new System.Drawing.Size(218, 70);
            this.cmsForNextButton.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsForNextButton_ItemClicked);
            // 
            // tsmiIgnore
            // 
            this.tsmiIgnore.Name = "tsmiIgnore";
            this.tsmiIgnore.Size = new System.Drawing.Size(217, 22);
            this.tsmiIgnore.Text = "跳过已经翻译";
            // 
            // tsmiGotoNextByEnter
            // 
            this.tsmiGotoNextByEnter.Checked = true;
            this.tsmiGotoNextByEnter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiGotoNextByEnter.Font = new System.Drawing.Font("宋体", 9F);
            this.tsmiGotoNextByEnter.Name = "tsmiGotoNextByEnter";
            this.tsmiGotoNextByEnter.Size = new System.Drawing.Size(217, 22);
            this.tsmiGotoNextByEnter.Text = "按Enter键进入下一句";
            // 
            // tsmiGotoNextByCtrlEnter
            // 
            this.tsmiGotoNextByCtrlEnter.Font = new System.Drawing.Font("宋体", 9F);
            this.tsmiGotoNextByCtrlEnter.Name = "tsmiGotoNextByCtrlEnter";
            this.tsmiGotoNextByCtrlEnter.Size = new System.Drawing.Size(217, 22);
            this.tsmiGotoNextByCtrlEnter.Text = "按Ctrl+Enter键进入下一句";
            // 
            // pnlTar
            // 
            this.pnlTar.AllowDrop = true;
            this.pnlTar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTar.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTar.Controls.Add(this.rtbResult);
            this.pnlTar.Location = new System.Drawing.Point(8, 150);
            this.pnlTar.Name = "pnlTar";
            this.pnlTar.Size = new System.Drawing.Size(582, 120);
            this.pnlTar.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTar.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlTar.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pnlTar.Style.BorderColor.Color = System.Drawing.Color.FromArgb(211, 214, 216);
            this.pnlTar.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTar.Style.GradientAngle = 90;
            this.pnlTar.TabIndex = 2;
            // 
            // rtbResult
            // 
            this.rtbResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbResult.ContextMenuStrip = this.cmRtbResult;
            this.rtbResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbResult.EnableAutoDragDrop = true;
            this.rtbResult.HideSelection = false;
            this.rtbResult.Location = new System.Drawing.Point(0, 0);
            this.rtbResult.Margin = new System.Windows.Forms.Padding(0);
            this.rtbResult.Name = "rtbResult";
            this.rtbResult.Size = new System.Drawing.Size(582, 120);
            this.rtbResult.TabIndex = 1;
            this.rtbResult.Text = "";
            this.rtbResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbResult_KeyDown);
            this.rtbResult.MouseEnter += new System.EventHandler(this.rtbResult_MouseEnter);
            // 
            // cmRtbResult
            // 
            this.cmRtbResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.google搜索ToolStripMenuItem1,
            this.复制ToolStripMenuItem1,
            this.CutResult,
            this.PasteResult});
            this.cmRtbResult.Name = "cmRtbResult";
            this.cmRtbResult.Size = new System.Drawing.Size(158, 92);
            // 
            // google搜索ToolStripMenuItem1
            // 
            this.google搜索ToolStripMenuItem1.Name = "google搜索ToolStripMenuItem1";
            this.google搜索ToolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
            this.google搜索ToolStripMenuItem1.Text = "Google搜索";
            this.google搜索ToolStripMenuItem1.Click += new System.EventHandler(this.SearchToolStripMenuItemResult_Click);
            // 
            // 复制ToolStripMenuItem1
            // 
            this.复制ToolStripMenuItem1.Name = "复制ToolStripMenuItem1";
            this.复制ToolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
            this.复制ToolStripMenuItem1.Text = "复制     Ctrl+C";
            this.复制ToolStripMenuItem1.Click += new System.EventHandler(this.CopyToolStripMenuItemResult_Click);
            // 
            // CutResult
            // 
            this.CutResult.Name = "CutResult";
            this.CutResult.Size = new System.Drawing.Size(157, 22);
            this.CutResult.Text = "剪切     Ctrl+X";
            this.CutResult.Click += new System.EventHandler(this.CutResult_Click);
            // 
            // PasteResult
            // 
            this.PasteResult.Name = "PasteResult";
            this.PasteResult.Size = new System.Drawing.Size(157, 22);
            this.PasteResult.Text = "粘贴     Ctrl+V";
            this.PasteResult.Click += new System.EventHandler(this.PasteResult_Click);
            // 
            // iCatPanel1
            // 
            this.iCatPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.iCatPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.iCatPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatPanel1.Controls.Add(this.label1);
            this.iCatPanel1.Controls.Add(this.button2);
            this.iCatPanel1.Controls.Add(this.button1);
            this.iCatPanel1.Controls.Add(this.iCatButton6);
            this.iCatPanel1.Controls.Add(this.iCatButton5);
            this.iCatPanel1.Controls.Add(this.btnPicConfigOpc);
            this.iCatPanel1.Controls.Add(this.iCatButton4);
            this.iCatPanel1.Location = new System.Drawing.Point(1, 1);
            this.iCatPanel1.Name = "iCatPanel1";
            this.iCatPanel1.Size = new System.Drawing.Size(600, 30);
            this.iCatPanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.iCatPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(233, 237, 241);
            this.iCatPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(233, 237, 241);
            this.iCatPanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.iCatPanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.iCatPanel1.Style.GradientAngle = 90;
            this.iCatPanel1.TabIndex = 0;
            this.iCatPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.iCatPanel1_MouseDown);
            this.iCatPanel1.MouseEnter += new System.EventHandler(this.iCatPanel1_MouseEnter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(94, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "label1";
            this.label1.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(299, 4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 9;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(195, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "测试检查";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // iCatButton6
            // 
            this.iCatButton6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.iCatButton6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.iCatButton6.BackColor = System.Drawing.Color.Transparent;
            this.iCatButton6.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.iCatButton6.Image = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_close;
            this.iCatButton6.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.iCatButton6.ImageTextSpacing = -5;
            this.iCatButton6.Location = new System.Drawing.Point(573, 6);
            this.iCatButton6.Name = "iCatButton6";
            this.iCatButton6.Size = new System.Drawing.Size(16, 16);
            this.iCatButton6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatButton6.TabIndex = 7;
            this.iCatButton6.Click += new System.EventHandler(this.iCatButton6_Click);
            // 
            // iCatButton5
            // 
            this.iCatButton5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.iCatButton5.BackColor = System.Drawing.Color.Transparent;
            this.iCatButton5.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.iCatButton5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatButton5.Image = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_uiSet;
            this.iCatButton5.ImageTextSpacing = -2;
            this.iCatButton5.Location = new System.Drawing.Point(7, 6);
            this.iCatButton5.Name = "iCatButton5";
            this.iCatButton5.Size = new System.Drawing.Size(79, 20);
            this.iCatButton5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatButton5.TabIndex = 6;
            this.iCatButton5.TabStop = false;
            this.iCatButton5.Text = "窗体设置";
            this.iCatButton5.TextColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.iCatButton5.Click += new System.EventHandler(this.iCatButton5_Click);
            // 
            // btnPicConfigOpc
            // 
            this.btnPicConfigOpc.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPicConfigOpc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPicConfigOpc.BackColor = System.Drawing.Color.Transparent;
            this.btnPicConfigOpc.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnPicConfigOpc.FocusCuesEnabled = false;
            this.btnPicConfigOpc.Image = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_config;
            this.btnPicConfigOpc.ImageTextSpacing = -5;
            this.btnPicConfigOpc.Location = new System.Drawing.Point(547, 8);
            this.btnPicConfigOpc.Name = "btnPicConfigOpc";
            this.btnPicConfigOpc.Size = new System.Drawing.Size(14, 14);
            this.btnPicConfigOpc.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPicConfigOpc.TabIndex = 4;
            this.btnPicConfigOpc.Click += new System.EventHandler(this.iCatButton3_Click);
            this.btnPicConfigOpc.Enter += new System.EventHandler(this.btnPicConfigOpc_Enter);
            this.btnPicConfigOpc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnPicConfigOpc_KeyDown);
            // 
            // iCatButton4
            // 
            this.iCatButton4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.iCatButton4.BackColor = System.Drawing.Color.Transparent;
            this.iCatButton4.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.iCatButton4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.iCatButton4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatButton4.Image = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_show;
            this.iCatButton4.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.iCatButton4.ImageTextSpacing = -1;
            this.iCatButton4.Location = new System.Drawing.Point(392, 4);
            this.iCatButton4.Name = "iCatButton4";
            this.iCatButton4.Size = new System.Drawing.Size(85, 23);
            this.iCatButton4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatButton4.TabIndex = 5;
            this.iCatButton4.Text = "Show翻译";
            this.iCatButton4.TextColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.iCatButton4.Tooltip = "点击就将原文译文发布到我的动态中！";
            this.iCatButton4.Visible = false;
            this.iCatButton4.Click += new System.EventHandler(this.iCatButton4_Click);
            // 
            // tmLoader
            // 
            this.tmLoader.Interval = 500;
            this.tmLoader.Tick += new System.EventHandler(this.tmLoader_Tick);
            // 
            // PicWordForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 342);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "PicWordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PicWordForm";
            this.Load += new System.EventHandler(this.PicWordForm_Load);
            this.VisibleChanged += new System.EventHandler(this.PicWordForm_VisibleChanged);
            this.LocationChanged += new System.EventHandler(this.PicWordForm_LocationChanged);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlSrc.ResumeLayout(false);
            this.cmRtbCarry.ResumeLayout(false);
            this.iCatPanel3.ResumeLayout(false);
            this.iCatPanel3.PerformLayout();
            this.iCatPanel5.ResumeLayout(false);
            this.iCatPanel5.PerformLayout();
            this.cmsForNextButton.ResumeLayout(false);
            this.pnlTar.ResumeLayout(false);
            this.cmRtbResult.ResumeLayout(false);
            this.iCatPanel1.ResumeLayout(false);
            this.iCatPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private delegate void Command();
        private delegate void CommandContent(string content);
        private delegate string CommandStr();
        private delegate int GetFormValue();
        private delegate void GetRTBPropertyValue();
        private delegate void SetFormValue(int s);
        private delegate void SetRTBPropertyValue(float s);
        private delegate void ShowSrcText(ITransRecord tr);
        private delegate void ShowTarText();
        private delegate void ShowTermMethod(List<TermShowInfo> tsiList);
        private delegate void UpdateSentenceWin();
    }
}
