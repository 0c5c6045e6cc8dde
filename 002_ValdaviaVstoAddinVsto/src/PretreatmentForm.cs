using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;
using System.Threading;
using Valdavia.Common.Data;
using Valdavia.VstoAddin.Service;
using Newtonsoft.Json;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Data;
using System.Runtime.InteropServices;
using Valdavia.Framework.Utility;
using Valdavia.Framework.Controls;

namespace Valdavia.VstoAddin.Vsto
{
    public partial class PretreatmentForm : Form
    {
        /// <summary>
        /// Win32 imports used together by iCatPanel1_MouseDown to move the borderless form.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Every sentence range collected from the chosen page range, plus the ranges found in text
        /// boxes and shapes; filled by GetAllSents and read by SpliteSentsList.
        /// </summary>
        List<Microsoft.Office.Interop.Word.Range> sentList = new List<Microsoft.Office.Interop.Word.Range>();
        /// <summary>
        /// Pieces of those sentences, cut at the segmenter's positions, that still contain
        /// translatable text; this is the input of GetTrasnlateString.
        /// </summary>
        List<Microsoft.Office.Interop.Word.Range> sentSrcList = new List<Microsoft.Office.Interop.Word.Range>();
        /// <summary>
        /// Matched pieces with their target text and band number; Translate replaces it with the
        /// filtered subset that AddBookmarks then inserts.
        /// </summary>
        List<SentencesInfo> sentSrcWithTarDic = new List<SentencesInfo>();
        /// <summary>
        /// Passed to ArrangeTarObj as its match-rate argument.
        /// </summary>
        private int matchRate = 100;
        private StringBuilder sb = new StringBuilder();
        private Range selectRange;
        private Range partOfRange;
        public static int BookMarktCount;
        private bool isTeamWorkORUseWTM;
        /// <summary>
        /// Language ID given by the caller; FillTranslateData uses it to choose between counting
        /// characters and counting words.
        /// </summary>
        private int srcLangID;
        private int sentenceCount;
        private int yuliaoCount;
        /// <summary>
        /// Background thread that runs AutoTrans; started by the analyse button.
        /// </summary>
        private Thread AnalysisTh;
        /// <summary>
        /// Background thread that runs StartAddBK; started by Translate.
        /// </summary>
        private Thread TranslateTh;
        /// <summary>
        /// Set to this form in Load; StartAddBK closes it when filling ends.
        /// </summary>
        private Form myWin;
        private Microsoft.Office.Interop.Word.Document myDoc;
        private Microsoft.Office.Interop.Word.Application myApp;
        /// <summary>
        /// Page span in force when analysis started; Translate refuses a fill range that lies
        /// outside it.
        /// </summary>
        private int workPageStart;
        private int workPageEnd;

        /// <summary>
        /// Keeps the document to work on and its Word application; CheckPageValue drives that
        /// application's Selection.GoTo to turn page numbers into offsets.
        /// </summary>
        public PretreatmentForm(Document workDoc, int srcID)
        {
            InitializeComponent();
            srcLangID = srcID;
            myDoc = workDoc;
            myApp = myDoc.Application;
        }

        /// <summary>
        /// The form is borderless, so the header panel serves as its title bar: a press there
        /// releases the mouse capture and sends the form a system-command message that hands the
        /// drag to Windows, which then moves the window.
        /// </summary>
        private void iCatPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 274, 61458, 0);
        }

        /// <summary>
        /// Shared MouseEnter handler of the four band rows (panel1 to panel4); it highlights
        /// whichever row raised the event.
        /// </summary>
        private void panel1_MouseEnter(object sender, EventArgs e)
        {
            Panel p = sender as Panel;
            if (p != null)
            {
                p.BackColor = Color.FromArgb(240, 249, 255);
            }
        }

        /// <summary>
        /// Restores white when the pointer leaves a band row.
        /// </summary>
        private void panel1_MouseLeave(object sender, EventArgs e)
        {
            Panel p = sender as Panel;
            if (p != null)
            {
                p.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Delegate shapes for Control.Invoke, so these properties can be set from the analysis and
        /// fill threads.
        /// </summary>
        private delegate void Command(bool info);

        /// <summary>
        /// Shows or hides the range boxes and their captions; from a worker thread the change goes
        /// through Invoke, which blocks until the UI thread has applied it.
        /// </summary>
        public bool ShowPageInfo
        {
            set
            {
                if (txtBig.InvokeRequired)
                {
                    Command flashhandle = s =>
                    {
                        txtBig.Visible = s;
                        txtSmall.Visible = s;
                        iCatLabel27.Visible = s;
                        iCatLabel26.Visible = s;

                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    txtBig.Visible = value;
                    txtSmall.Visible = value;
                    iCatLabel27.Visible = value;
                    iCatLabel26.Visible = value;
                }
            }
        }
        private delegate void MatchNum(int num);

        /// <summary>
        /// Backed by the label text rather than by a field: the getter parses the label and yields
        /// 0 when it is empty or not a number, as it is before Load sets it.
        /// </summary>
        public int PageCount
        {
            get
            {
                int number = 0;
                try
                {
                    number = int.Parse(lblPageCount.Text);
                }
                catch { }
                return number;
            }
            set
            {
                if (lblPageCount.InvokeRequired)
                {
                    MatchNum flashhandle = s =>
                    {
                        lblPageCount.Text = s.ToString();
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblPageCount.Text = value.ToString();
                }

            }
        }
        /// <summary>
        /// Same label-backed pattern as PageCount; Load reads it back to derive CharactersCount.
        /// </summary>
        public int WordCount
        {
            get
            {
                int number = 0;
                try
                {
                    number = int.Parse(lblWordCount.Text);
                }
                catch { }
                return number;
            }
            set
            {
                if (lblWordCount.InvokeRequired)
                {
                    MatchNum flashhandle = s =>
                    {
                        lblWordCount.Text = s.ToString();
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblWordCount.Text = value.ToString();
                }
            }
        }
        /// <summary>
        /// Load stores WordCount minus EastCharactersCount here; for example 500 words of which 320
        /// are far-east characters gives 180.
        /// </summary>
        public int CharactersCount
        {
            get
            {
                int number = 0;
                try
                {
                    number = int.Parse(lblCharactersCount.Text);
                }
                catch { }
                return number;
            }
            set
            {
                if (lblCharactersCount.InvokeRequired)
                {
                    MatchNum flashhandle = s =>
                    {
                        lblCharactersCount.Text = s.ToString();
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblCharactersCount.Text = value.ToString();
                }
            }
        }
        /// <summary>
        /// Far-east character count from Word statistics, label-backed like the other totals.
        /// </summary>
        public int EastCharactersCount
        {
            get
            {
                int number = 0;
                try
                {
                    number = int.Parse(lblEastCharacters.Text);
                }
                catch { }
                return number;
            }
            set
            {
                if (lblEastCharacters.InvokeRequired)
                {
                    MatchNum flashhandle = s =>
                    {
                        lblEastCharacters.Text = s.ToString();
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblEastCharacters.Text = value.ToString();
                }

            }
        }

        private List<AnalysisInfo> analysisData;
        public List<AnalysisInfo> AnalysisData
        {
            get { return analysisData; }
            set { analysisData = value; }
        }
        private bool readyForTranslate;
        /// <summary>
        /// btnOk and btnFill sit at the same spot inside plOp, so this swaps which one is visible:
        /// true shows the fill button and hides the analyse button. The getter reports btnFill's
        /// visibility.
        /// </summary>
        public bool ReadyForTranslate
        {
            get { return btnFill.Visible; }
            set
            {
                if (btnFill.InvokeRequired)
                {
                    Command flashhandle = delegate (bool s)
                    {
                        btnFill.Visible = s;
                        btnOk.Visible = !s;
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    btnFill.Visible = value;
                    btnOk.Visible = !value;
                }
            }
        }
        private bool analysisBtnVisibly;
        public bool AnalysisBtnVisibly
        {
            get { return analysisBtnVisibly; }
            set { analysisBtnVisibly = value; }
        }
        private bool translateBtnVisibly;
        public bool TranslateBtnVisibly
        {
            get { return translateBtnVisibly; }
            set { translateBtnVisibly = value; }
        }
        /// <summary>
        /// Filled by InitPageData with one "N页" entry per page.
        /// </summary>
        private List<string> pageList;
        public List<string> PageList
        {
            get { return pageList; }
            set { pageList = value; }
        }
        private string startPage;
        /// <summary>
        /// The getter appends the page suffix to whatever the box holds, which may already end with
        /// it; callers strip it with Replace, which removes every occurrence, so "3页" and "3" both
        /// parse as 3. The setter writes the value unchanged.
        /// </summary>
        public string StartPage
        {
            get { return string.Format("{0}页", txtSmall.Text); }
            set
            {
                if (txtSmall.InvokeRequired)
                {
                    StatusWriter flashhandle = (s) =>
                    {
                        txtSmall.Text = s;
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    txtSmall.Text = value;
                }

            }
        }
        private string endPage;
        /// <summary>
        /// Same as StartPage, for the end box txtBig.
        /// </summary>
        public string EndPage
        {
            get { return string.Format("{0}页", txtBig.Text); }
            set
            {
                if (txtBig.InvokeRequired)
                {
                    StatusWriter flashhandle = (s) =>
                    {
                        txtBig.Text = s;
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    txtBig.Text = value;
                }

            }
        }

        private delegate void ProBarIniter(int initValue);
        private delegate void ProBarChanger(int changeValue);
        private int maxValue;
        /// <summary>
        /// Progress bar maximum; each stage of AutoTrans and StartAddBK sets it to its item count
        /// and resets ProValue to 0.
        /// </summary>
        public int MaxValue
        {
            get { return myProbar.Maximum; }
            set
            {
                if (myProbar.InvokeRequired)
                {
                    ProBarIniter piinit = (s) =>
                    {
                        myProbar.Maximum = s;
                    };
                    this.Invoke(piinit, value);
                }
                else
                {
                    myProbar.Maximum = value;
                }

            }
        }
        private int proValue;
        /// <summary>
        /// Workers advance it with ProValue = ProValue + 1, which reads the bar's value and writes
        /// it back through Invoke.
        /// </summary>
        public int ProValue
        {
            get
            {
                return myProbar.Value;
            }
            set
            {
                if (myProbar.InvokeRequired)
                {
                    ProBarIniter pichange = (s) =>
                    {
                        myProbar.Value = s;
                    };
                    this.Invoke(pichange, value);
                }
                else
                {
                    myProbar.Value = value;
                }

            }
        }
        private string statusString;
        private delegate void StatusWriter(string statusContent);

        /// <summary>
        /// Stage text shown above the progress bar.
        /// </summary>
        public string StatusString
        {
            get
            {
                return lblState.Text;
            }
            set
            {
                if (lblState.InvokeRequired)
                {
                    StatusWriter flashhandle = (s) =>
                    {
                        lblState.Text = s;
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblState.Text = value;
                }
            }
        }

        private bool showProBar;
        /// <summary>
        /// plProBar and plOp occupy the same rectangle at the bottom of the form, so this shows one
        /// and hides the other: true shows progress, false shows the range inputs and buttons.
        /// </summary>
        public bool ShowProBar
        {
            get { return plProBar.Visible; }
            set
            {
                Command flashhandle =
                    (s) =>
                    {
                        plProBar.Visible = s;
                        plOp.Visible = !s;
                    };
                if (plProBar.InvokeRequired)
                {
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    plProBar.Visible = value;
                    plOp.Visible = !value;
                }

            }
        }
        private bool indeterminate;
        public bool Indeterminate
        {
            get { return indeterminate; }
            set { indeterminate = value; }
        }
        /// <summary>
        /// Label-backed count of sentences in the 100% band; FillTranslateData increments it by
        /// reading and writing back. Off the UI thread the setter also enables ckLevel1 once the
        /// count is above 0; on the UI thread it only updates the label.
        /// </summary>
        private int Level1SentenceCount
        {
            get
            {
                int number = 0;
                try
                {
                    number = int.Parse(lblLvevl1Sentence.Text);

                }
                catch { }
                return number;
            }
            set
            {
                if (lblLvevl1Sentence.InvokeRequired)
                {
                    MatchNum flashhandle = delegate (int s)
                    {
                        lblLvevl1Sentence.Text = s.ToString();
                        if (s > 0)
                        {
                            ckLevel1.Enabled = true;
                        }
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblLvevl1Sentence.Text = value.ToString();
                }

            }
        }

        /// <summary>
        /// Words, or characters for the two languages FillTranslateData singles out, in the 100%
        /// band; Translate tests this label for "0" to decide whether anything matched.
        /// </summary>
        private int Level1Word
        {
            get
            {
                int number = 0;
                try
                {
                    number = int.Parse(lblLevel1Word.Text);
                }
                catch { }
                return number;
            }
            set
            {
                if (lblLevel1Word.InvokeRequired)
                {
                    MatchNum flashhandle = (s) =>
                    {
                        lblLevel1Word.Text = s.ToString();
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblLevel1Word.Text = value.ToString();
                }

            }
        }

        /// <summary>
        /// Same pattern as Level1SentenceCount, for the 95–99% band and ckLevel2.
        /// </summary>
        private int Level2SentenceCount
        {
            get
            {
                int number = 0;
                try
                {
                    number = int.Parse(lblLvevl2Sentence.Text);

                }
                catch { }
                return number;
            }
            set
            {
                if (lblLvevl2Sentence.InvokeRequired)
                {
                    MatchNum flashhandle = (s) =>
                    {
                        lblLvevl2Sentence.Text = s.ToString();
                        if (s > 0)
                        {
                            ckLevel2.Enabled = true;
                        }
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblLvevl2Sentence.Text = value.ToString();
                }

            }
        }

        /// <summary>
        /// Size total for the 95–99% band.
        /// </summary>
        private int Level2Word
        {
            get
            {
                int number = 0;
                try
                {
                    number = int.Parse(lblLevel2Word.Text);
                }
                catch { }
                return number;
            }
            set
            {
                if (lblLevel2Word.InvokeRequired)
                {
                    MatchNum flashhandle = (s) =>
                    {
                        lblLevel2Word.Text = s.ToString();
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblLevel2Word.Text = value.ToString();
                }

            }
        }

        /// <summary>
        /// Same pattern, for the 85–94% band and ckLevel3.
        /// </summary>
        private int Level3SentenceCount
        {
            get
            {
                int number = 0;
                try
                {
                    number = int.Parse(lblLvevl3Sentence.Text);

                }
                catch { }
                return number;
            }
            set
            {
                if (lblLvevl3Sentence.InvokeRequired)
                {
                    MatchNum flashhandle = (s) =>
                    {
                        lblLvevl3Sentence.Text = s.ToString();
                        if (s > 0)
                        {
                            ckLevel3.Enabled = true;
                        }
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblLvevl3Sentence.Text = value.ToString();
                }

            }
        }

        /// <summary>
        /// Size total for the 85–94% band.
        /// </summary>
        private int Level3Word
        {
            get
            {
                int number = 0;
                try
                {
                    number = int.Parse(lblLevel3Word.Text);
                }
                catch { }
                return number;
            }
            set
            {
                if (lblLevel3Word.InvokeRequired)
                {
                    MatchNum flashhandle = (s) =>
                    {
                        lblLevel3Word.Text = s.ToString();
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblLevel3Word.Text = value.ToString();
                }

            }
        }

        /// <summary>
        /// Same pattern, for the 70–84% band and ckLevel4.
        /// </summary>
        private int Level4SentenceCount
        {
            get
            {
                int number = 0;
                try
                {
                    number = int.Parse(lblLvevl4Sentence.Text);

                }
                catch { }
                return number;
            }
            set
            {
                if (lblLvevl4Sentence.InvokeRequired)
                {
                    MatchNum flashhandle = (s) =>
                    {
                        lblLvevl4Sentence.Text = s.ToString();
                        if (s > 0)
                        {
                            ckLevel4.Enabled = true;
                        }
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblLvevl4Sentence.Text = value.ToString();
                }

            }
        }

        /// <summary>
        /// Size total for the 70–84% band.
        /// </summary>
        private int Level4Word
        {
            get
            {
                int number = 0;
                try
                {
                    number = int.Parse(lblLevel4Word.Text);
                }
                catch { }
                return number;
            }
            set
            {
                if (lblLevel4Word.InvokeRequired)
                {
                    MatchNum flashhandle = (s) =>
                    {
                        lblLevel4Word.Text = s.ToString();
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    lblLevel4Word.Text = value.ToString();
                }

            }
        }

        /// <summary>
        /// The getter reports Enabled, not Checked, and the setter sets both together.
        /// InitializeComponent starts every band checkbox checked but disabled, so a band reads
        /// true only once something has enabled it, as FillTranslateData does on a match.
        /// </summary>
        private bool Level1Check
        {
            get { return ckLevel1.Enabled; }
            set
            {
                if (ckLevel1.InvokeRequired)
                {
                    Command flashhandle = (s) =>
                    {
                        ckLevel1.Enabled = s;
                        ckLevel1.Checked = s;
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    ckLevel1.Enabled = value;
                    ckLevel1.Checked = value;
                }
            }
        }

        /// <summary>
        /// Same as Level1Check, for ckLevel2.
        /// </summary>
        private bool Level2Check
        {
            get { return ckLevel2.Enabled; }
            set
            {
                if (ckLevel2.InvokeRequired)
                {
                    Command flashhandle = (s) =>
                    {
                        ckLevel2.Enabled = s;
                        ckLevel2.Checked = s;
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    ckLevel2.Enabled = value;
                    ckLevel2.Checked = value;
                }
            }
        }

        /// <summary>
        /// Same as Level1Check, for ckLevel3.
        /// </summary>
        private bool Level3Check
        {
            get { return ckLevel3.Enabled; }
            set
            {
                if (ckLevel3.InvokeRequired)
                {
                    Command flashhandle = (s) =>
                    {
                        ckLevel3.Enabled = s;
                        ckLevel3.Checked = s;
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    ckLevel3.Enabled = value;
                    ckLevel3.Checked = value;
                }
            }
        }

        /// <summary>
        /// Same as Level1Check, for ckLevel4.
        /// </summary>
        private bool Level4Check
        {
            get { return ckLevel4.Enabled; }
            set
            {
                if (ckLevel4.InvokeRequired)
                {
                    Command flashhandle = (s) =>
                    {
                        ckLevel4.Enabled = s;
                        ckLevel4.Checked = s;
                    };
                    this.Invoke(flashhandle, value);
                }
                else
                {
                    ckLevel4.Enabled = value;
                    ckLevel4.Checked = value;
                }
            }
        }

        /// <summary>
        /// Fills the statistic labels from Word, counting footnotes and endnotes, proposes a
        /// default page range, and puts the bottom strip into its input state with the analyse
        /// button showing.
        /// </summary>
        private void PretreatmentForm_Load(object sender, EventArgs e)
        {
            myWin = this;
            object includeFootnotesAndEndnotes = true;
            EastCharactersCount = myDoc.ComputeStatistics(Microsoft.Office.Interop.Word.WdStatistic.wdStatisticFarEastCharacters, ref includeFootnotesAndEndnotes);
            WordCount = myDoc.ComputeStatistics(Microsoft.Office.Interop.Word.WdStatistic.wdStatisticWords, ref includeFootnotesAndEndnotes);
            PageCount = myDoc.ComputeStatistics(Microsoft.Office.Interop.Word.WdStatistic.wdStatisticPages, ref includeFootnotesAndEndnotes);
            // Derived rather than asked from Word: total words minus far-east characters, both
            // read back from the labels just set.
            CharactersCount = WordCount - EastCharactersCount;
            // Must follow the PageCount assignment, because the default end page is derived from
            // it.
            InitPageData();
            ReadyForTranslate = false;
            ShowProBar = false;
            ShowPageInfo = true;
            AnalysisBtnVisibly = true;
            TranslateBtnVisibly = false;
        }

        /// <summary>
        /// Builds the "1页"…"N页" list and resets the range to page 1 through page 5, or through the
        /// last page when the document is shorter: 3 pages gives "3页", 12 pages gives "5页".
        /// CheckPageValue calls it to reset the boxes after rejecting input.
        /// </summary>
        private void InitPageData()
        {
            List<string> pageLi = new List<string>();
            for (int index = 1; index <= PageCount; index++)
            {
                pageLi.Add(string.Format("{0}页", index.ToString()));
            }
            PageList = pageLi;
            StartPage = "1页";
            EndPage = string.Format("{0}页", PageCount < 5 ? PageCount : 5);
        }

        /// <summary>
        /// While a range box has focus it holds the bare number: the suffix is stripped and the
        /// text selected before TextChanged is subscribed, so stripping does not run the validator.
        /// </summary>
        private void txtSmall_Enter(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            tb.Text = tb.Text.Replace("页", "");
            tb.Focus();
            tb.SelectAll();
            tb.TextChanged += txtSmall_TextChanged;
        }

        /// <summary>
        /// Unsubscribes before adding the suffix back; otherwise "3页" would reach
        /// txtSmall_TextChanged, fail to parse and reset the box to 1.
        /// </summary>
        private void txtSmall_Leave(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            tb.TextChanged -= txtSmall_TextChanged;
            tb.Text = tb.Text + "页";
        }

        /// <summary>
        /// Validates each edit and, for the start box, proposes an end page four pages later. It
        /// detaches itself while it changes text so its own edits do not re-enter it, and
        /// reattaches at the end.
        /// </summary>
        private void txtSmall_TextChanged(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            box.TextChanged -= txtSmall_TextChanged;
            int startPage = 0;
            try
            {
                // An empty or non-numeric entry throws here and resets the box to "1".
                startPage = int.Parse(box.Text);
            }
            catch
            {
                // On the Invoke path only the text is reset and startPage stays 0; the direct path
                // also sets startPage to 1.
                if (box.InvokeRequired)
                {
                    StatusWriter hand = (s) =>
                    {
                        box.Text = s;
                    };
                    this.Invoke(hand, "1");
                }
                else
                {
                    box.Text = "1";
                    startPage = 1;
                }
            }
            // Only the start box drives the end box: start 3 in a 10-page document gives "7页";
            // start 8 gives 12, capped to "10页". txtBig does not have focus, so its handler is
            // detached and this assignment does not trigger it.
            if (box.Name == "txtSmall")
            {
                startPage = startPage + 4;
                if (startPage > PageCount)
                {
                    startPage = PageCount;
                }
                txtBig.Text = string.Format("{0}页", startPage.ToString());
            }
            box.TextChanged += txtSmall_TextChanged;
        }

        /// <summary>
        /// Analyse button: requires at least one corpus chosen in the settings, validates the page
        /// range, then runs AutoTrans on a background thread.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose == null || ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose.Count < 1)
            {
                Msg.ShowInfo("您未勾选任何语料库，预翻译将无法匹配到任何语料，请您打开“设置”界面并选择您要使用的语料库。");
                // Opens the settings dialog on its corpus tab so the user can choose one, then
                // reads the configuration again after the dialog closes.
                if (Globals.SetOptionForm != null)
                {
                    Globals.SetOptionForm.LocalCorpusSettingTab();
                    Globals.SetOptionForm.ShowDialog();
                }
                if (ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose == null || ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose.Count < 1)
                {
                    return;
                }
            }
            int startIndex = 0;
            int endIndex = 0;
            // Used only to validate here; AutoTrans computes the offsets again.
            bool isRangeValidate = CheckPageValue(out startIndex, out endIndex);
            if (!isRangeValidate)
            {
                return;
            }
            AnalysisTh = new Thread(new ThreadStart(AutoTrans));
            AnalysisTh.IsBackground = true;
            AnalysisTh.Start();
            AnalysisBtnVisibly = false;
        }
        /// <summary>
        /// Runs on AnalysisTh. Each stage fans out to workers and spins until thCount drops to zero
        /// before the next stage reads the list that stage filled: sentences into sentList, cut
        /// pieces into sentSrcList, matches into sentSrcWithTarDic. Any exception ends the run
        /// silently, without switching to the fill button.
        /// </summary>
        public void AutoTrans()
        {
            ShowProBar = true;
            try
            {
                // Records the analysed page span for Translate's containment check.
                workPageStart = int.Parse(StartPage.Replace("页", ""));
                workPageEnd = int.Parse(EndPage.Replace("页", ""));
                int startIndex = 0;
                int endIndex = 0;
                // Returns the character offsets of the chosen pages; the result flag was already
                // checked by btnOk_Click.
                CheckPageValue(out startIndex, out endIndex);
                Indeterminate = true;
                StatusString = "正在准备分析...";
                // Works on a duplicate of the content range, narrowed to the chosen offsets.
                selectRange = myDoc.Content.Duplicate;
                selectRange.SetRange(startIndex, endIndex);
                sentenceCount = selectRange.Sentences.Count;
                List<int> starList = new List<int>();
                // Cuts the selection into chunks of 150 sentences and records where each ends. For
                // 320 sentences temp is 2, giving the ends of sentences 150 and 300, and because
                // 320 > 300 the selection end is added as a third boundary; for exactly 300
                // sentences there are two boundaries.
                int temp = selectRange.Sentences.Count / 150;
                for (int i = 1; i <= temp; i++)
                {
                    Range r = selectRange.Sentences[i * 150];
                    starList.Add(r.End);
                }
                if (selectRange.Sentences.Count > (temp * 150))
                {
                    starList.Add(selectRange.End);
                }
                // Ascending order, so each chunk starts where the previous one ended.
                starList.Sort();
                StatusString = "开始整理所选区域所有句子...";
                Indeterminate = false;
                MaxValue = selectRange.Sentences.Count;
                ProValue = 0;
                // partOfRange is shared with GetAllSents, which reads its Sentences collection; it
                // is moved to each chunk before that chunk's workers start.
                partOfRange = selectRange.Duplicate;
                int ss = selectRange.Start;
                foreach (int count in starList)
                {
                    partOfRange.Start = ss;
                    partOfRange.End = count;
                    // GetThreadCount also sets preMissionCount and thCount, which the workers and
                    // the wait loop below depend on, so it must run before any thread starts.
                    loopCount = GetThreadCount(partOfRange.Sentences.Count);
                    for (int i = 0; i < loopCount; i++)
                    {
                        Thread th = new Thread(new ParameterizedThreadStart(GetAllSents));
                        th.IsBackground = true;
                        th.Start(i * preMissionCount);
                    }
                    // Each worker decrements thCount once as it exits, normally or after an
                    // exception, so this loop ends when all of them have finished.
                    while (thCount != 0)
                    {
                        Thread.Sleep(1);
                    }
                    ss = count;
                }
                Indeterminate = true;
                StatusString = "收集文本框等对象中的所有句子...";
                // Shape and text-box ranges join the sentence list so they go through the same
                // splitting and matching.
                List<Range> shapesRanges = GetAllShapesRange(myDoc);
                sentList.AddRange(shapesRanges);
                Indeterminate = false;
                StatusString = "断句处理中...";
                // From here progress counts the collected ranges, including those from shapes.
                MaxValue = sentList.Count;
                ProValue = 0;
                loopCount = GetThreadCount(sentList.Count);
                for (int i = 0; i < loopCount; i++)
                {
                    Thread th = new Thread(new ParameterizedThreadStart(SpliteSentsList));
                    th.IsBackground = true;
                    th.Start(i * preMissionCount);
                }
                while (thCount != 0)
                {
                    Thread.Sleep(1);
                }
                StatusString = "正在比对语料库,寻找匹配语料...";
                MaxValue = sentSrcList.Count;
                ProValue = 0;
                // The isSingle flag reaches GetMissionCount, which returns 1 for any input, so
                // each stage here runs one worker over the whole list.
                loopCount = GetThreadCount(sentSrcList.Count, true);
                for (int i = 0; i < loopCount; i++)
                {
                    Thread th = new Thread(new ParameterizedThreadStart(GetTrasnlateString));
                    th.IsBackground = true;
                    th.Start(i * preMissionCount);
                }
                while (thCount != 0)
                {
                    Thread.Sleep(1);
                }
                // Analysis done: show the fill button and hide progress and the range inputs;
                // Translate still reads the text of the hidden boxes.
                ReadyForTranslate = true;
                ShowProBar = false;
                ShowPageInfo = false;
            }

            catch (Exception)
            {

            }
            finally
            {
                TranslateBtnVisibly = true;
            }
        }

        /// <summary>
        /// Runs on TranslateTh: inserts the filtered matches, waits for the worker, then on the UI
        /// thread reports completion or stop according to isStop and closes the form.
        /// </summary>
        private void StartAddBK()
        {
            ShowProBar = true;
            StatusString = "正在填充语料...";
            MaxValue = sentSrcWithTarDic.Count;
            ProValue = 0;
            // Uses the filtered list that Translate stored in sentSrcWithTarDic.
            loopCount = GetThreadCount(sentSrcWithTarDic.Count);
            for (int i = 0; i < loopCount; i++)
            {
                Thread th = new Thread(new ParameterizedThreadStart(AddBookmarks));
                th.IsBackground = true;
                th.Start(i * preMissionCount);
            }
            while (thCount != 0)
            {
                Thread.Sleep(1);
            }
            Command showmes = (s) =>
            {
                if (s)
                {
                    Msg.ShowInfo("预翻译完成！");
                }
                else
                {
                    Msg.ShowInfo("预翻译终止！");
                }
                myWin.Close();
            };
            // The message box and Close have to run on the UI thread, hence the Invoke when this
            // is called from TranslateTh.
            if (this.InvokeRequired)
            {
                this.Invoke(showmes, !isStop);
            }
            else
            {
                if (!isStop)
                {
                    Msg.ShowInfo("预翻译完成！");
                }
                else
                {
                    Msg.ShowInfo("预翻译终止！");
                }
                myWin.Close();
            }
        }

        /// <summary>
        /// Copies sentences of the current chunk into sentList, starting after the offset it is
        /// given. Word's Sentences collection is 1-based, so the counter is incremented before use:
        /// offset 0 reads sentences 1, 2, … up to preMissionCount or the chunk's end.
        /// </summary>
        private void GetAllSents(object index)
        {
            try
            {
                int start = (int)index;
                for (int i = 0; i < preMissionCount; i++)
                {
                    start++;
                    // Stops at the chunk's last sentence, or early once Stop has been called.
                    if (start > partOfRange.Sentences.Count || isStop)
                    {
                        break;
                    }
                    sentList.Add(partOfRange.Sentences[start]);
                    ProValue = ProValue + 1;
                }
                Interlocked.Decrement(ref thCount);
            }
            catch (Exception ex)
            {
                ex.ToString();
                Interlocked.Decrement(ref thCount);
            }
        }

        /// <summary>
        /// Turns each collected sentence into the pieces that will be matched. Each sentence is
        /// first split by WordManager.SplitSentenceByBookmark2; every piece's text goes to the
        /// segmenter, whose entries of the form "start=length" with a 1-based start become
        /// sub-ranges. A sub-range is trimmed of a trailing paragraph or cell mark and kept only if
        /// it still has translatable text.
        /// </summary>
        private void SpliteSentsList(object start)
        {
            try
            {
                int index = (int)start;
                Range sentRange = null;
                int startIndx = 0;
                int endIndex = 0;
                string texts = "";
                string srcText = "";
                for (int i = 0; i < preMissionCount; i++)
                {
                    if (isStop || index + i > sentList.Count)
                    {
                        break;
                    }
                    sentRange = sentList[index + i];
                    var bookList = WordManager.SplitSentenceByBookmark2(sentRange);
                    foreach (var trgSentRange in bookList)
                    {
                        texts = trgSentRange.Text;
                        //分词
                        var cutPoints = ModuleDataManager.Instance.WrapSentencePos(texts, ConfigFactory.DocumentConfig.SrcLanID);
                        srcText = trgSentRange.Text.GetTranslatablilityText();
                        var r = trgSentRange.Duplicate;
                        for (var count = 0; count < cutPoints.Count(); count++)
                        {
                            if (cutPoints[count].IndexOf("=") != -1)
                            {
                                // Example: the entry "3=5" gives startIndx 2 and length 5, so r
                                // covers five characters beginning three characters into the
                                // piece; Substring uses the same start and length to skip blank
                                // segments.
                                startIndx = int.Parse(cutPoints[count].Split('=')[0]) - 1;
                                endIndex = int.Parse(cutPoints[count].Split('=')[1]);
                                if (endIndex > 0 && texts.Substring(startIndx, endIndex).Trim() != "")
                                {
                                    // Cut points that begin beyond the translatable text are
                                    // ignored.
                                    if (startIndx >= srcText.Length) continue;
                                    //句子范围
                                    r.Start = r.Start + startIndx;
                                    r.End = r.Start + endIndex;
                                    // WordManager.GetSentWithHLEnd recomputes the end from the
                                    // current bounds before the trailing marks are checked.
                                    r.End = WordManager.GetSentWithHLEnd(r, r.Start, r.End);
                                    if (r.Text == null)
                                    {
                                        continue;
                                    }
                                    // Word ends a paragraph with \r and a table cell with \r\a;
                                    // each check removes one trailing character.
                                    if (r.Text.EndsWith("\r"))
                                    {
                                        r.End = r.End - 1;
                                    }
                                    if (r.Text.EndsWith("\r\a"))
                                    {
                                        r.End = r.End - 1;
                                    }
                                    if (r.Text != null && r.Text.GetTranslatablilityText() != ""
                                   && r.Text.NeedTrans())
                                    {
                                        // Inline shapes are removed from the range before it is
                                        // queued for matching.
                                        r = WordManager.GetRangeWithOutInLineShapes(r);
                                        sentSrcList.Add(r);
                                    }
                                }
                            }
                            // r is re-based on the piece here, because each cut point's start is
                            // relative to the piece, not to the previous sub-range.
                            r = trgSentRange.Duplicate;
                        }
                    }
                    // Progress counts source sentences, not pieces, in line with MaxValue =
                    // sentList.Count.
                    ProValue = ProValue + 1;
                }
                Interlocked.Decrement(ref thCount);
            }
            catch
            {
                Interlocked.Decrement(ref thCount);
            }
        }
        /// <summary>
        /// Looks up each queued piece, updates the band counters, and keeps every match of 70% or
        /// more together with its target text and band number.
        /// </summary>
        private void GetTrasnlateString(object start)
        {
            try
            {
                int index = (int)start;
                string tartxt = "";
                List<MatchSent> tarObjList = new List<MatchSent>();
                SentencesInfo si = new SentencesInfo();
                string srctxt = "";
                int rate = 0;

                for (int i = 0; i < preMissionCount; i++)
                {
                    if (isStop || index + i > sentSrcList.Count)
                    {
                        break;
                    }
                    var srcRange = sentSrcList[index + i];
                    srctxt = srcRange.Text.Trim();
                    tarObjList = tarObjList = ModuleDataManager.Instance.GetLocalMatchSentTrans(srctxt,0);

                    // A second lookup is made when the first found nothing, or nothing at 100% or
                    // above; its result replaces the first.
                    if (tarObjList.Count <= 0 || tarObjList.FindAll(c => { return c.MatchRate >= 100; }).Count <= 0)
                    {
                        tarObjList = ModuleDataManager.Instance.GetLocalMatchSentTrans(srctxt.Trim(), 0);
                    }
                    if (tarObjList.Count > 0)
                    {
                        tartxt = ArrangeTarObj(tarObjList, matchRate, out rate, srctxt.Trim());
                        // The counters are updated from the best rate even when it is below 70,
                        // which FillTranslateData ignores.
                        FillTranslateData(rate, srcRange, srcLangID);
                        // For each band whose checkbox is still disabled, meaning no match has
                        // reached it yet, the setter also clears Checked; InitializeComponent
                        // starts them checked, so bands without matches end up unchecked.
                        if (!Level1Check)
                        {
                            Level1Check = false;
                        }
                        if (!Level2Check)
                        {
                            Level2Check = false;
                        }

                        if (!Level3Check)
                        {
                            Level3Check = false;
                        }

                        if (!Level4Check)
                        {
                            Level4Check = false;
                        }
                    }
                    if (tartxt != "")
                    {
                        si.SenRange = srcRange.Duplicate;
                        si.TarString = tartxt;
                        // Band mapping: 100 → 1, 95–99 → 2, 85–94 → 3, 70–84 → 4, anything lower →
                        // 5; for example 92 gives 3. Translate gathers only bands 1 to 4.
                        si.RateLevel = rate == 100 ? 1 : (rate < 100 && rate >= 95) ? 2 : (rate < 95 && rate >= 85) ? 3 : (rate < 85 && rate >= 70) ? 4 : 5;
                        sentSrcWithTarDic.Add(si);
                        // A new SentencesInfo for each match, since the list keeps a reference to
                        // the one just added.
                        si = new SentencesInfo();
                        tarObjList = new List<MatchSent>();
                        tartxt = "";
                        ProValue = ProValue + 1;
                    }
                    else
                    {
                        ProValue = ProValue + 1;
                    }
                }
                Interlocked.Decrement(ref thCount);
            }
            catch
            {
                ProValue = ProValue + 1;
                Interlocked.Decrement(ref thCount);
            }
        }

        /// <summary>
        /// Writes each selected target into the document beside its source range through
        /// WordManager.AddTCloudRangeAndBookmarks, which returns the bookmark it created. Entries
        /// outside band 1 get a red double underline on that bookmark's range; a failure there is
        /// ignored and the inserted target stays.
        /// </summary>
        private void AddBookmarks(object start)
        {
            try
            {
                int i21 = (int)start;
                for (int i = 0; i < preMissionCount; i++)
                {
                    if (isStop || i21 + i > sentSrcWithTarDic.Count)
                    {
                        break;
                    }
                    SentencesInfo infoSentence = sentSrcWithTarDic[i + i21];
                    var sourceRange = infoSentence.SenRange.Duplicate;
                    // Skipped entries do not advance ProValue.
                    if (sourceRange.Text.GetTranslatablilityText() == "" && sourceRange.Text.NeedTrans())
                    {
                        continue;
                    }
                    else
                    {
                        Bookmark bm;
                        WordManager.AddTCloudRangeAndBookmarks(sourceRange, infoSentence.TarString.Trim(), out bm);
                        if (infoSentence.RateLevel != 1)
                        {
                            try
                            {
                                bm.Range.Font.Underline = WdUnderline.wdUnderlineDouble;
                                bm.Range.Font.UnderlineColor = WdColor.wdColorRed;
                            }
                            catch
                            {
                            }
                        }
                        ProValue = ProValue + 1;
                    }
                }
                Interlocked.Decrement(ref thCount);
            }
            catch
            {
                Interlocked.Decrement(ref thCount);
            }
        }

        /// <summary>
        /// Picks the best candidate: the list is sorted by MatchRate, highest first, through
        /// Reverser, and topRate reports that best rate. A 90–99% hit whose stored source equals
        /// the sentence after trimming is promoted to 100, both in the list and in topRate. Below
        /// 70 it returns an empty string, which the caller treats as no match. The list must not be
        /// empty; GetTrasnlateString checks Count first. Example: best 93 with an identical source
        /// gives 100 and that target.
        /// </summary>
        private string ArrangeTarObj(List<MatchSent> serviceSentList, int matchRate, out int topRate, string srcString)
        {
            MatchSent untifyMatchSent = new MatchSent();
            Reverser<MatchSent> rr =
                new Reverser<MatchSent>(untifyMatchSent.GetType(), "MatchRate", ReverserInfo.Direction.FromBigToSmall);
            serviceSentList.Sort(rr);
            topRate = serviceSentList[0].MatchRate;
            if (topRate < 100 && topRate >= 90)
            {
                string s_source = serviceSentList[0].Source;
                if (srcString == s_source.Trim())
                {
                    serviceSentList[0].MatchRate = 100;
                    topRate = 100;
                }
            }
            if (serviceSentList[0].MatchRate < 70)
            {
                return "";
            }
            return serviceSentList[0].Target;
        }
        /// <summary>
        /// Adds one matched sentence to its band's sentence and size totals, then enables and
        /// checks that band's checkbox. For language IDs 2052 and 1028 the size is the trimmed
        /// character count; for any other ID it is Word's Words count for the range. Example: rate
        /// 88 with 12 words adds 1 to Level3SentenceCount and 12 to Level3Word. Rates under 70
        /// change nothing.
        /// </summary>
        public void FillTranslateData(int rate, Range srcRange, int srcID)
        {
            int wordCount = 0;
            if (srcID == 2052 || srcID == 1028)
            {
                wordCount = (srcRange.Text.Trim()).Length;
            }
            else
            {
                wordCount = srcRange.Words.Count;
            }
            if (rate == 100)
            {
                Level1SentenceCount = Level1SentenceCount + 1;
                Level1Word = Level1Word + wordCount;
                Level1Check = true;
            }
            else if (rate >= 95 && rate <= 99)
            {
                Level2SentenceCount = Level2SentenceCount + 1;
                Level2Word = Level2Word + wordCount;
                Level2Check = true;
            }
            else if (rate >= 85 && rate <= 94)
            {
                Level3SentenceCount = Level3SentenceCount + 1;
                Level3Word = Level3Word + wordCount;
                Level3Check = true;
            }
            else if (rate >= 70 && rate <= 84)
            {
                Level4SentenceCount = Level4SentenceCount + 1;
                Level4Word = Level4Word + wordCount;
                Level4Check = true;
            }
        }
        /// <summary>
        /// 中止
        /// </summary>
        public void Stop()
        {
            // Workers check this flag before each item and stop; StartAddBK reads it to choose
            // between the finished and the stopped message.
            isStop = true;
        }
        /// <summary>
        /// Returns 1 for any input, so GetThreadCount yields one thread for any non-empty list.
        /// </summary>
        private int GetMissionCount(int bmsCount, bool isSingle)
        {
            return 1;
        }
        private int GetThreadCount(int missionCount)
        {
            return GetThreadCount(missionCount, false);
        }
        /// <summary>
        /// Splits missionCount items into batches of preMissionCount, adding threads to cover the
        /// remainder. If GetMissionCount returned 3 for 10 items: preMissionCount 3, remainder 1,
        /// 1/3 adds none, then 3×3 &lt; 10 adds one, giving 4 threads starting at offsets 0, 3, 6
        /// and 9. With GetMissionCount returning 1, 10 items give one thread and preMissionCount
        /// 10. For 0 items it returns 0, sets thCount to 0 and leaves preMissionCount unchanged.
        /// </summary>
        private int GetThreadCount(int missionCount, bool isSingle)
        {
            int threadCount = 0;
            if (missionCount >= 1)
            {
                threadCount = GetMissionCount(missionCount, isSingle);
                preMissionCount = missionCount / threadCount;
                int leftMissionCount = missionCount - preMissionCount * threadCount;
                threadCount = threadCount + leftMissionCount / preMissionCount;
                threadCount = preMissionCount * threadCount < missionCount ? threadCount + 1 : threadCount;
            }
            // thCount is reset to the number of threads the caller is about to start; each worker
            // decrements it once.
            thCount = threadCount;
            return threadCount;
        }
        /// <summary>
        /// Batch size of the current stage, set by GetThreadCount and read by every worker of that
        /// stage.
        /// </summary>
        private int preMissionCount;
        private int loopCount;
        private bool isStop;
        private int pageCount;
        private int wordCount;
        private int charactersCount;
        private int eastCharactersCount;
        /// <summary>
        /// Running worker count that the stage wait loops spin on; decremented with Interlocked.
        /// </summary>
        private int thCount;
        /// <summary>
        /// Validates the page boxes and converts them to document character offsets: startIndex is
        /// the start of the first page and endIndex the start of the page after the last one, or
        /// the end of the document when the last page is chosen. Example: pages 2 to 4 of 10 span
        /// from the start of page 2 to the start of page 5. On rejection it shows a message, resets
        /// the range with InitPageData and returns false; exceptions are logged and also return
        /// false.
        /// </summary>
        private bool CheckPageValue(out int startIndex, out int endIndex)
        {
            startIndex = 0;
            endIndex = 0;
            try
            {

                int startPage = int.Parse(StartPage.Replace("页", ""));
                int endPage = int.Parse(EndPage.Replace("页", ""));

                if (startPage > endPage)
                {
                    Msg.ShowInfo("起始页不能大于结束页，请您核对后重新输入", Globals.ThisWin32Window);
                    InitPageData();
                    return false;
                }
                if (endPage > PageCount)
                {
                    Msg.ShowInfo("选择的翻译范围超出了文档范围", Globals.ThisWin32Window);
                    InitPageData();
                    return false;
                }
                int pos = -1;
                int posEnd = -1;
                // GoTo below moves the user's selection, so the current selection is saved first
                // when the active document is the one held in Globals.DocmentObj, and reselected
                // at the end.
                if(Globals.Application.Selection != null && Globals.Application.ActiveDocument.FullName == Globals.DocmentObj.Doc.FullName)
                {
                    pos = Globals.Application.Selection.Range.Start;
                    posEnd = Globals.Application.Selection.Range.End;
                }
                object unite = WdGoToItem.wdGoToPage;
                object direction = WdGoToDirection.wdGoToFirst;
                object count = 1;
                object missingValue = "";
                count = startPage;
                Range r = myApp.Selection.GoTo(ref unite, ref direction, ref count, ref missingValue);
                startIndex = r.Start;
                // endPage + 1 exceeds PageCount exactly when endPage is the last page, so there is
                // no next page to jump to; WholeStory extends r over the main text and its End is
                // used.
                if (endPage + 1 > PageCount)
                {
                    r.WholeStory();
                    endIndex = r.End;
                }
                else
                {
                    count = endPage + 1;
                    r = myApp.Selection.GoTo(ref unite, ref direction, ref count, ref missingValue);
                    endIndex = r.Start;
                }
                // Reselects the saved positions in the Globals.DocmentObj document.
                Range selectRange = Globals.DocmentObj.Doc.Content.Duplicate;
                selectRange.SetRange(pos, posEnd);
                selectRange.Select();
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("自动翻译中核对页面序号以及选取翻译范围出错", ex);
                return false;
            }
        }

        /// <summary>
        /// Fill step, called by the fill button after analysis. It refuses when every band total is
        /// 0 or no band is checked, gathers the matches of the checked bands, requires the fill
        /// pages to lie inside the analysed pages, then keeps only ranges whose start and end both
        /// fall within the fill offsets and hands them to StartAddBK on TranslateTh.
        /// </summary>
        public void Translate()
        {
            List<SentencesInfo> fillData = new List<SentencesInfo>();
            if (lblLevel1Word.Text == "0" && lblLevel2Word.Text == "0" && lblLevel3Word.Text == "0" && lblLevel4Word.Text == "0")
            {
                Msg.ShowInfo("未能找到匹配语料，无法进行语料填充", Globals.ThisWin32Window);
                return;
            }

            if (!ckLevel1.Checked && !ckLevel2.Checked && !ckLevel3.Checked && !ckLevel4.Checked)
            {
                Msg.ShowInfo("请选择您需要填充的语料后再次点击填充按钮", Globals.ThisWin32Window);
                return;
            }
            if (ckLevel1.Checked)
            {
                fillData.AddRange(sentSrcWithTarDic.FindAll(c => { return c.RateLevel == 1; }));
            }
            if (ckLevel2.Checked)
            {
                fillData.AddRange(sentSrcWithTarDic.FindAll(c => { return c.RateLevel == 2; }));
            }
            if (ckLevel3.Checked)
            {
                fillData.AddRange(sentSrcWithTarDic.FindAll(c => { return c.RateLevel == 3; }));
            }
            if (ckLevel4.Checked)
            {
                fillData.AddRange(sentSrcWithTarDic.FindAll(c => { return c.RateLevel == 4; }));
            }
            var tempStart = int.Parse(StartPage.Replace("页", ""));
            var tempEnd = int.Parse(EndPage.Replace("页", ""));
            // Example: with pages 1–5 analysed, filling 2–3 passes, while 4–7 is refused because 7
            // > 5.
            if (tempStart < workPageStart || tempStart > workPageEnd || tempEnd < workPageStart || tempEnd > workPageEnd)
            {
                Msg.ShowInfo("填充语料的范围请设定在分析范围之内", Globals.ThisWin32Window);
                return;
            }
            int startIndex = 0;
            int endIndex = 0;
            bool isRangeValidate = CheckPageValue(out startIndex, out endIndex);
            if (isRangeValidate)
            {
                // Both ends must lie within startIndex to endIndex, so a sentence straddling a
                // boundary is left out.
                fillData = fillData.FindAll(c => { return c.SenRange.Start >= startIndex && c.SenRange.Start <= endIndex; });
                fillData = fillData.FindAll(c => { return c.SenRange.End >= startIndex && c.SenRange.End <= endIndex; });
                if (fillData.Count < 1)
                {
                    Msg.ShowInfo("所选范围内未能匹配到语料，请尝试修改填充范围", Globals.ThisWin32Window);
                    return;
                }
                // The field is replaced, not appended to: AddBookmarks reads sentSrcWithTarDic,
                // and the unselected matches are dropped.
                sentSrcWithTarDic = fillData;
                TranslateTh = new Thread(new ThreadStart(StartAddBK));
                TranslateTh.IsBackground = true;
                TranslateTh.Start();
                TranslateBtnVisibly = false;
            }
        }

        private void btnFill_Click(object sender, EventArgs e)
        {
            Translate();
        }

        /// <summary>
        /// Wired to panel5's Paint in InitializeComponent: draws a one-pixel solid border around
        /// the outer panel, since the form itself has no border.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel5.ClientRectangle, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Close button in the header panel.
        /// </summary>
        private void iCatButton6_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
#pragma warning restore 1591
