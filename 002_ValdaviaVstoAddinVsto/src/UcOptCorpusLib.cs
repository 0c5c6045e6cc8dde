/*
 * Lets the user choose which cloud corpus libraries apply to the document's language pair, and
 * which of them is primary. Init takes the document and system configuration from the host window.
 * It then builds a merged list through GetComprehensiveCloudCorpus: server sentence libraries with
 * checked states carried over from the local list, plus a default library created when none fits.
 * The list is drawn as checkbox rows in flowLayoutPanel and feeds the primary drop-down. The
 * checkbox handlers change CloudCorpusCheckedList entries in place, and Save writes that list and
 * the primary choice back. Two System.Timers timers poll for the library list and the sync state,
 * marshal to the UI thread, and stop when the host window closes.
 */
#region using

using DevComponents.DotNetBar;
using Microsoft.Office.Core;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Service;
using Valdavia.Framework.Business;
using Valdavia.Framework.Controls;
using Valdavia.Framework.Utility;

#endregion

namespace Valdavia.VstoAddin.Vsto
{
    public partial class UcOptCorpusLib : UserControl, IOptControl, IOptExtend
    {
        /// <summary>
        /// Builds the designer controls and then hides the login link. InitCloudCorpusStatus later
        /// decides whether the link is shown.
        /// </summary>
        public UcOptCorpusLib()
        {
            InitializeComponent();
            linkLogin.Visible = false;
        }

        #region private

        /// <summary>
        /// Host options window, cast from IOptMainControl in Init. It owns the create-library
        /// dialog and raises the language, login and close events this control listens to.
        /// </summary>
        private FrmSetOption mainWin;
        /// <summary>
        /// Document configuration handed over by the host in Init. The language handler, Save and
        /// the libId overload of LoadCloudCorpusChecked use it directly, so Init must run before
        /// them.
        /// </summary>
        private DocumentConfigBase _documentConfig;
        /// <summary>
        /// Retries loading the library list once a second while the user is logged in but the list
        /// is empty. Every load that needs it stops the old instance and creates a new one.
        /// </summary>
        private System.Timers.Timer libDataUpdater;
        /// <summary>
        /// Ticks counted by libDataUpdater_Elapsed. When it reaches 10, the retry stops even though
        /// no list has arrived.
        /// </summary>
        private int timeFuncCount = 0;
        /// <summary>
        /// Lets libDataUpdater_Elapsed queue BingPtLibListData on the UI thread with BeginInvoke.
        /// </summary>
        delegate void UpdateListData();
        /// <summary>
        /// Sync status text. The setter can be called from the checkUpdateStatus timer, whose
        /// Elapsed event runs on a thread-pool thread. In that case it marshals the write to the UI
        /// thread.
        /// </summary>
        private string Status
        {
            set
            {
                if (lblSynchronousStatus.InvokeRequired)
                {
                    myCommand e = new myCommand((txt) => { this.lblSynchronousStatus.Text = txt; });
                    // Invoke is synchronous, so the setter returns only after the label text has
                    // changed.
                    this.Invoke(e, value);
                }
                else
                {
                    this.lblSynchronousStatus.Text = value;
                }
            }
            get
            {
                // The getter reads the label without marshalling, so it should only be used on the
                // UI thread.
                return lblSynchronousStatus.Text;
            }
        }
        /// <summary>
        /// Polls the sync state of the current language pair. BeginCheckTermData creates it, and
        /// mainWin_Closed stops it.
        /// </summary>
        System.Timers.Timer checkUpdateStatus;
        /// <summary>
        /// Last value returned by PtTermManager.IsInUpdate. -1 and 1 are shown as syncing and 0 as
        /// synced; any other value leaves the label as it is.
        /// </summary>
        int updateStatus = 0;
        /// <summary>
        /// Stops any earlier poller before replacing it, so ticks from an old timer stop arriving.
        /// The new timer starts at a 1000 ms interval, which the Elapsed handler later switches
        /// between 1 s and 5 min.
        /// </summary>
        private void BeginCheckTermData()
        {
            if (this.checkUpdateStatus != null)
            {
                this.checkUpdateStatus.Stop();
            }
            this.checkUpdateStatus = new System.Timers.Timer();
            this.checkUpdateStatus.Interval = 1000;
            this.checkUpdateStatus.Elapsed += new System.Timers.ElapsedEventHandler(checkUpdateStatus_Elapsed);
            this.checkUpdateStatus.Start();
            // Set right away so the label shows syncing before the first tick, which comes a
            // second later.
            Status = "状态：正在同步语料";
        }

        /// <summary>
        /// Id of the primary library. Init reads it from the system configuration and
        /// SetCorpusLibId updates it on save. FillPrimaryCorpusDropDown uses it to reselect the
        /// item after each refill.
        /// </summary>
        private int corpusLibId;
        /// <summary>
        /// Called after a libDataUpdater tick. It rebuilds the list and the checkbox rows for the
        /// current SrcLanId/TarLanId, but does not refill the primary drop-down.
        /// </summary>
        private void BingPtLibListData()
        {
            int srcLanId = this.SrcLanId;
            int tarLanId = this.TarLanId;
            this.CloudCorpusCheckedList = GetComprehensiveCloudCorpus(_documentConfig, srcLanId, tarLanId);

            this.SetItemsSource(this.CloudCorpusCheckedList, this.flowLayoutPanel);

            // A non-empty list while logged in counts as synced at once. Anything else starts the
            // sync poller, which clears the label itself if there is no login.
            if (this.CloudCorpusCheckedList.Count >= 1 && UserManager.IsLogin)
            {
                Status = "状态：已同步";
            }
            else
            {
                BeginCheckTermData();
            }
        }

        /// <summary>
        /// The parameter is typed object and must hold a List&lt;int&gt; of library ids. Any other
        /// type throws InvalidCastException, and the empty catch turns that into a no-op.
        /// </summary>
        private void PrepareMatchID(object termLibList)
        {
            try
            {
                // Both language ids are turned into term version ids before the need-update check.
                // The later GetMatchID call takes the raw language ids instead.
                int srcVersion = LanguageTypeTurner.GetTermVersionTypeID(this.SrcLanId);
                int tarVersion = LanguageTypeTurner.GetTermVersionTypeID(this.TarLanId);
                List<int> libIDList = (List<int>)termLibList;
                //需要更新匹配ID 
                if (PtTermManager.NeedUpdateMatchID(srcVersion, tarVersion, libIDList))
                {
                    PtTermManager.GetMatchID(this.SrcLanId, this.TarLanId);
                }
            }
            catch { }
        }

        #endregion

        #region  公共属性

        private int _srcLanId;
        private int _tarLanId;
        private List<CloudTermChecked> _cloudCorpusCheckedList;
        /// <summary>
        /// Static, so every instance of the control shares the system configuration set by the last
        /// Init.
        /// </summary>
        private static SystemConfigData _SystemConfig;

        /// <summary>
        /// Language pair of the page. Init, both LoadCloudCorpusChecked overloads and nothing else
        /// set it. A value of 0 means no language chosen, as CreateCorpusLibrary checks.
        /// </summary>
        public int SrcLanId { get { return _srcLanId; } set { _srcLanId = value; } }
        public int TarLanId { get { return _tarLanId; } set { _tarLanId = value; } }

        /// <summary>
        /// Hidden from designer serialization. The getter creates an empty list on first read, so
        /// the getter never returns null.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CloudTermChecked> CloudCorpusCheckedList
        {
            get
            {
                if (_cloudCorpusCheckedList == null)
                {
                    _cloudCorpusCheckedList = new List<CloudTermChecked>();
                }

                return _cloudCorpusCheckedList;
            }
            set { _cloudCorpusCheckedList = value; }
        }
        public static SystemConfigData SystemConfig
        {
            get { return _SystemConfig; }
            set { _SystemConfig = value; }
        }

        #endregion

        #region  公共方法

        /// <summary>
        /// Parses the primary library id stored as text in SystemConfig. For example "42" gives 42
        /// and "abc" gives -1. SystemConfig must already be set.
        /// </summary>
        private int GetCorpusLibId()
        {
            int cpuLibId = -1;
            int tmp = -1;
            if (int.TryParse(SystemConfig.SysInfo.PrimaryCorpusLibID, out tmp))
            {
                cpuLibId = tmp;
            }
            return cpuLibId;
        }

        /// <summary>
        /// Keeps the field and the system configuration in step. The id is stored as text so that
        /// GetCorpusLibId can parse it back.
        /// </summary>
        private void SetCorpusLibId(int selectedCorpusLibId)
        {
            this.corpusLibId = selectedCorpusLibId;
            SystemConfig.SysInfo.PrimaryCorpusLibID = selectedCorpusLibId.ToString();
        }

        /// <summary>
        /// Only libraries that are currently checked can become primary, so the drop-down is
        /// rebuilt every time a checkbox changes.
        /// </summary>
        private void FillPrimaryCorpusDropDown(List<CloudTermChecked> cloudCorpusCheckedList, int corpusLibraryId)
        {
            if (cloudCorpusCheckedList != null && cloudCorpusCheckedList.Count > 0)
            {
                try
                {
                    //过滤掉 团队指派 语料（LibType=2指定分配给我的）
                    List<CloudTermChecked> data = cloudCorpusCheckedList.FindAll(c => c.IsChecked == true && ((c.SourceLanguageId == this.SrcLanId && c.TargetLanguageId == this.TarLanId || c.SourceLanguageId == this.TarLanId && c.TargetLanguageId == this.SrcLanId) && (c.LibType == 0 || c.LibType == 4 || c.LibType == 5 || c.LibType == 8)));

                    // data holds the checked libraries of the pair in either direction whose
                    // LibType is 0, 4, 5 or 8. A checked type-1 or type-2 library on the same pair
                    // is left out. Binding by LibraryId as the value lets Save read the id from
                    // SelectedValue.
                    this.cbxPrimaryCorpusLibs.DataSource = data;
                    this.cbxPrimaryCorpusLibs.DisplayMember = "LibraryName";
                    this.cbxPrimaryCorpusLibs.ValueMember = "LibraryId";
                    //如果不是工作模式
                    if (!TermConfigManager.IsWorkStatus || TermConfigManager.MainSentenceLibID == -1)
                    {
                        // Outside work mode, or when no main library is set (-1), the item is
                        // matched by LibraryId. If the id is not among the candidates, the
                        // selection stays as the data binding left it.
                        if (data.Exists(c => c.LibraryId == corpusLibraryId))
                        {
                            this.cbxPrimaryCorpusLibs.SelectedValue = corpusLibraryId;
                        }
                    }
                    else//是工作模式
                    {
                        // In work mode the item is matched by LibraryServerID against
                        // TermConfigManager.MainSentenceLibID and selected by its index in data.
                        int dataIndex = data.FindIndex(c => c.LibraryServerID == TermConfigManager.MainSentenceLibID);
                        if (dataIndex != -1)
                        {
                            this.cbxPrimaryCorpusLibs.SelectedIndex = dataIndex;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    // DataSource is cleared first because a ComboBox rejects changes to Items
                    // while it is data-bound.
                    this.cbxPrimaryCorpusLibs.DataSource = null;
                    this.cbxPrimaryCorpusLibs.Items.Clear();
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// With a null or empty list the panel is emptied and the choose-all box is left unchanged.
        /// </summary>
        private void SetItemsSource(List<CloudTermChecked> cloudTermCheckedList, FlowLayoutPanel flowLayoutPanel)
        {
            if (flowLayoutPanel != null && flowLayoutPanel.Controls.Count > 0)
            {
                flowLayoutPanel.Controls.Clear();
            }

            if (cloudTermCheckedList != null && cloudTermCheckedList.Count > 0)
            {
                GenerateCheckBoxes(cloudTermCheckedList, flowLayoutPanel);
                // The choose-all handler is detached while the box is synced. Otherwise setting
                // Checked would push that value onto every library.
                ckbChooseAll.CheckedChanged -= ckbChooseAll_CheckedChanged;
                ckbChooseAll.Checked = cloudTermCheckedList.All(c => c.IsChecked == true);
                ckbChooseAll.CheckedChanged += ckbChooseAll_CheckedChanged;
            }
        }

        /// <summary>
        /// Works on a copy sorted with checked libraries first, so the order of
        /// CloudCorpusCheckedList is not changed. Each library adds three controls in a row of the
        /// flow panel: the checkbox (140 px), a direction label (100 px) and a type label (40 px).
        /// </summary>
        private void GenerateCheckBoxes(List<CloudTermChecked> cloudTermCheckedList, FlowLayoutPanel flowLayoutPanel)
        {
            List<CloudTermChecked> list = new List<CloudTermChecked>();
            list = cloudTermCheckedList.ToList();
            // This instance is only used to pass its runtime type to Reverser.
            CloudTermChecked c = new CloudTermChecked();
            Reverser<CloudTermChecked> reverser = new Reverser<CloudTermChecked>((c).GetType(), "IsChecked", ReverserInfo.Direction.Desc);
            list.Sort(reverser);
            CheckBox cb = null;
            // A single SuperTooltip component provides the tooltips for all the checkboxes.
            SuperTooltip superTip = new SuperTooltip();
            for (int i = 0; i < list.Count; i++)
            {
                cb = new CheckBox();
                // The library id is kept in the control name, for example id 17 gives
                // "CheckBox17". iCatCheckBox_CheckedChanged parses it back to find the entry.
                cb.Name = "CheckBox" + list[i].LibraryId;
                cb.Margin = new Padding(5);
                cb.Size = new Size(140, 24);
                cb.Text = list[i].LibraryName;
                cb.AutoSize = false;
                cb.AutoEllipsis = true;
                // The handler is attached before Checked is set. A library that starts checked
                // therefore raises iCatCheckBox_CheckedChanged once, which writes true back and
                // refills the drop-down. An unchecked one raises nothing, because Checked stays
                // false.
                cb.CheckedChanged += new System.EventHandler(this.iCatCheckBox_CheckedChanged);
                cb.Checked = list[i].IsChecked;
                cb.Tag = list[i].LibraryName;
                // The body text comes from Tooltip, which GetComprehensiveCloudCorpus filled in.
                // The header and footer are hidden so only the body shows.
                SuperTooltipInfo tooltipInfo = new SuperTooltipInfo("", "", list[i].Tooltip, null, null, DevComponents.DotNetBar.eTooltipColor.Default);
                tooltipInfo.HeaderVisible = false;
                tooltipInfo.FooterVisible = false;
                superTip.SetSuperTooltip(cb, tooltipInfo);
                flowLayoutPanel.Controls.Add(cb);

                // The label names carry the id too, but choose-all only looks at CheckBox
                // controls, so these labels are never toggled.
                Label ccLan = new Label() { Margin = new Padding(5), Name = "L_L_" + list[i].LibraryId, Size = new Size(100, 24), Text = GetLanDirection(list[i]), TextAlign = System.Drawing.ContentAlignment.MiddleCenter, AutoEllipsis = true, Tag = list[i].LibraryName };
                ccLan.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
                flowLayoutPanel.Controls.Add(ccLan);

                Label ccType = new Label() { Margin = new Padding(5), Name = "L_C_" + list[i].LibraryId, Size = new Size(40, 24), Text = GetSimpleTypeDes(list[i].LibType), TextAlign = System.Drawing.ContentAlignment.MiddleCenter, AutoEllipsis = true, Tag = list[i].LibraryName };
                ccType.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
                flowLayoutPanel.Controls.Add(ccType);
            }
        }

        /// <summary>
        /// Short type text for the third column. Types 4 and 5 give the same text, and types
        /// outside 0–5, such as 8, give an empty column.
        /// </summary>
        private static string GetSimpleTypeDes(int libType)
        {
            string typeTxt = string.Empty;
            switch (libType)
            {
                case 0: typeTxt = "创建"; break;
                case 1: typeTxt = "收藏"; break;
                case 2: typeTxt = "团队"; break;
                case 3: typeTxt = "指派"; break;
                case 4: typeTxt = "共享"; break;
                case 5: typeTxt = "共享"; break;
            }
            return typeTxt;
        }

        /// <summary>
        /// Joins the two language display names with "-&gt;". Any error from the lookup gives an
        /// empty string rather than a half-built direction.
        /// </summary>
        private static string GetLanDirection(CloudTermChecked ct)
        {
            string sourceLan = string.Empty;
            string targetLan = string.Empty;
            try
            {
                sourceLan = SystemConfigManager.Instance.GetLanTextFromID(int.Parse(ct.SourceLanguageId.ToString()));
                targetLan = SystemConfigManager.Instance.GetLanTextFromID(int.Parse(ct.TargetLanguageId.ToString()));
            }
            catch
            {
                return "";
            }
            string txt = sourceLan + "->" + targetLan;
            return txt;
        }

        /// <summary>
        /// Longer type text used in the tooltip. It covers the same 0–5 range, and other types give
        /// an empty string.
        /// </summary>
        private static string GetTypeDes(int libType)
        {
            string typeTxt = string.Empty;
            switch (libType)
            {
                case 0: typeTxt = "自己创建的"; break;
                case 1: typeTxt = "收藏的"; break;
                case 2: typeTxt = "团队"; break;
                case 3: typeTxt = "团队指派"; break;
                case 4: typeTxt = "共享给我的"; break;
                case 5: typeTxt = "我共享出去的"; break;
            }
            return typeTxt;
        }

        /// <summary>
        /// Builds the tooltip line by line: name, direction, type, and then description and tags
        /// when present. The trailing newline is removed at the end. If the language lookup fails,
        /// only the name line is returned.
        /// </summary>
        private static string GetTooltipText(CloudTermChecked ct)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append(string.Format("名称：{0}\n", ct.LibraryName));

                string sourceLan = string.Empty;
                string targetLan = string.Empty;
                try
                {
                    sourceLan = SystemConfigManager.Instance.GetLanTextFromID(int.Parse(ct.SourceLanguageId.ToString()));
                    targetLan = SystemConfigManager.Instance.GetLanTextFromID(int.Parse(ct.TargetLanguageId.ToString()));
                }
                catch
                {
                    return sb.ToString().EndsWith("\n") ? sb.ToString().TrimEnd('\n') : sb.ToString();
                }
                string direction = sourceLan + " -> " + targetLan;
                sb.Append(string.Format("方向：{0}\n", direction));

                int libType = ct.LibType;
                sb.Append(string.Format("类型：{0}\n", GetTypeDes(libType)));

                if (!string.IsNullOrEmpty(ct.Explain))
                {
                    sb.Append(string.Format("描述：{0}\n", ct.Explain));
                }
                // Labels are treated as JSON only when their text has a colon, and are then cast
                // to JToken. If the runtime object is not a JToken, the outer catch returns the
                // lines built so far.
                if (ct.Labels != null && !string.IsNullOrEmpty(ct.Labels.ToString().Trim()))
                {
                    string tags = string.Empty;
                    if (ct.Labels.ToString().Contains(":"))
                    {
                        JToken list = (JToken)(object)ct.Labels;
                        if (list.HasValues)
                        {
                            List<string> lst = new List<string>();
                            try
                            {
                                // Captures each quoted value that follows a colon, trimmed inside
                                // the quotes. For example {"k": " x "} gives x. Keys are skipped
                                // because no colon comes before them.
                                Regex regex = new Regex("(?<=:\\s*)\"\\s*(.*?)\\s*\"", RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
                                for (Match match = regex.Match(list.ToString()); match.Success; match = match.NextMatch())
                                {
                                    lst.Add(match.Groups[1].Value);
                                }
                            }
                            catch (ArgumentException)
                            {
                                //Syntax error in the regular expression
                            }
                            // Tags are joined with "、". A JSON value with no quoted values still
                            // adds a tag line with empty text.
                            tags = string.Join("、", lst.ToArray());
                            sb.Append(string.Format("标签：{0}\n", tags));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // TrimEnd removes every trailing newline, not just the last one.
            return sb.ToString().EndsWith("\n") ? sb.ToString().TrimEnd('\n') : sb.ToString();
        }

        /// <summary>
        /// Name of the default library for a pair, built from the short language names. It is
        /// compared by exact text to find the default library, to create it, and to keep it checked
        /// in choose-all.
        /// </summary>
        private static string GetDefaultLibName(int srcLan, int tarLan)
        {
            return string.Format("默认库({0}→{1})", LanguageManager.GetShortNameByID(srcLan), LanguageManager.GetShortNameByID(tarLan));
        }

        /// <summary>
        /// Merges server libraries with the checked states saved locally, then makes sure a default
        /// library exists and is checked. It fills tooltips and sorts the result. The result is
        /// never null, but it is empty when the server has nothing and creation fails.
        /// </summary>
        private static List<CloudTermChecked> GetComprehensiveCloudCorpus(DocumentConfigBase documentConfig, int icatSrcLangId, int icatTarLangId)
        {
            List<CloudTermChecked> localChecked = new List<CloudTermChecked>();
            List<CloudTermChecked> ltchecked = new List<CloudTermChecked>();
            List<CloudTermChecked> resultCloudCorpusChecked = new List<CloudTermChecked>();
            try
            {
                //读取本地数据 
                localChecked = documentConfig.CloudCorpusCheckedList.Where(r => (r.SourceLanguageId == icatSrcLangId && r.TargetLanguageId == icatTarLangId || r.SourceLanguageId == icatTarLangId && r.TargetLanguageId == icatSrcLangId)).ToList();

                // Local entries of either direction of the pair are logged before they are merged.
                if (localChecked != null && localChecked.Count() != 0)
                {
                    LogHelper.LogCloudTermCheckedList("localCorpusChecked", localChecked);
                }

                // Writes the pair into the global ConfigFactory.DocumentConfig as a side effect.
                // Any call therefore changes the global pair, whichever config was passed in.
                ConfigFactory.DocumentConfig.SrcLanID = icatSrcLangId;
                ConfigFactory.DocumentConfig.TarLanID = icatTarLangId;

                //sentenceType=0,企业服务器语料库 
                List<int> ids = new List<int>();
                // Each server library becomes an entry, numbered 1, 2, 3 in server order before
                // filtering. It starts unchecked and is checked only when its LibraryServerID is
                // in PeSentenceLibList.
                TermLib sentenceLibData = PtTermManager.GetSentenceTypeData();
                if (sentenceLibData.Libraries != null && sentenceLibData.Libraries.Count > 0)
                {
                    int k = 0;
                    ids = TermConfigManager.PeSentenceLibList;
                    List<TermLibrary> list = sentenceLibData.Libraries;
                    ltchecked = list.ConvertAll(delegate(TermLibrary tl)
                    {
                        CloudTermChecked ct = new CloudTermChecked(++k, false, tl.Id, tl.LibraryId, tl.LibType, tl.LibraryName, tl.SourceLanguageId, tl.TargetLanguageId, tl.Explain, tl.Labels, tl.Owner, tl.CreateTime);
                        ct.LibraryServerID = tl.LibraryServerID;
                        if (ids != null && ids.Count > 0)
                        {
                            if (ids.Contains(tl.LibraryServerID))
                            {
                                ct.IsChecked = true;
                            }
                            else
                            {
                                //语料工作模式就不应该能选择其他语料库 
                                if (TermConfigManager.IsWorkStatus)
                                {
                                    ct.IsChecked = false;
                                }
                            }
                        }
                        return ct;
                    }).Where(r => (r.SourceLanguageId == icatSrcLangId && r.TargetLanguageId == icatTarLangId || r.SourceLanguageId == icatTarLangId && r.TargetLanguageId == icatSrcLangId)).ToList();
                    LogHelper.LogCloudTermCheckedList("serverCorpusChecked", ltchecked);
                }
                // The merge runs only outside work mode and when local entries exist. The result
                // is the server list with local checked states copied onto matching LibraryIds, so
                // entries found only locally are dropped. If the server list is empty, the result
                // stays empty.
                if (localChecked != null && localChecked.Count > 0 && !TermConfigManager.IsWorkStatus)
                {
                    //这一步的目的：向本地再次添加服务器上有而本地没有的语料库，保证服务器上的公共语料库一定会出现在作业中的语料库下。
                    if (ltchecked != null && ltchecked.Count > 0)
                    {
                        //保留本地的选中状态
                        List<CloudTermChecked> intersects = localChecked.Intersect(ltchecked, new LibraryEqualityComparer()).ToList();
                        ltchecked.ForEach(c =>
                        {
                            CloudTermChecked t = intersects.FirstOrDefault(cl => cl.LibraryId == c.LibraryId);
                            if (t != null)
                            {
                                c.IsChecked = t.IsChecked;
                            }
                        });
                        //工作模式下
                        if (TermConfigManager.AutoStart && ids != null && ids.Count > 0)
                        {
                            //语料工作是从本地添加最后选择的语料库
                            ltchecked.ForEach(c =>
                            {
                                int tar = ids.FirstOrDefault(id => id == c.LibraryId);
                                c.IsChecked = true;
                            });
                        }
                        resultCloudCorpusChecked = ltchecked;
                    }
                }
                else
                {
                    // In work mode, or with no local entries, the server list is used unchanged.
                    resultCloudCorpusChecked = ltchecked;
                }
            }
            catch (Exception) { }

            //如果不是工作模式
            if (!TermConfigManager.IsWorkStatus)
            {
                //如果服务器上没有语料库、、或者当前语种语料库、、本地也没记录
                if (resultCloudCorpusChecked != null && resultCloudCorpusChecked.Count > 0)
                {
                    // Here no library matches the forward direction; for example, only a library
                    // for the reversed pair exists. If no library carries the default name, one is
                    // created.
                    if (!resultCloudCorpusChecked.Exists(c => c.SourceLanguageId == icatSrcLangId && c.TargetLanguageId == icatTarLangId))
                    {
                        string libName = GetDefaultLibName(icatSrcLangId, icatTarLangId);
                        if (!resultCloudCorpusChecked.Exists(c => c.LibraryName == libName))
                        {
                            // This replaces the whole merged list with the fresh list from the
                            // server, where only the default library is checked. Any checked
                            // states carried over from the local list are lost.
                            resultCloudCorpusChecked = CreateDefaultCorpusLib(icatSrcLangId, icatTarLangId);
                        }
                        if (resultCloudCorpusChecked.Exists(c => c.LibraryName == libName && c.IsChecked == false))
                        {
                            //查找将默认库至为选中状态
                            var res = resultCloudCorpusChecked.FirstOrDefault(c => c.LibraryName == libName && c.IsChecked == false);
                            if (res != null)
                            {
                                res.IsChecked = true;
                            }
                        }

                    }
                    else
                    {
                        // Forward-direction libraries exist but none is checked. The default
                        // library is checked if present; otherwise the first unchecked forward
                        // library is.
                        bool exists = resultCloudCorpusChecked.Exists(c => c.SourceLanguageId == icatSrcLangId && c.TargetLanguageId == icatTarLangId && c.IsChecked == true);
                        if (!exists)
                        {
                            string libName = GetDefaultLibName(icatSrcLangId, icatTarLangId);
                            var res1 = resultCloudCorpusChecked.FirstOrDefault(c => c.LibraryName == libName && c.IsChecked == false);
                            if (res1 != null)
                            {
                                res1.IsChecked = true;
                            }
                            else
                            {
                                var res2 = resultCloudCorpusChecked.FirstOrDefault(c => c.SourceLanguageId == icatSrcLangId && c.TargetLanguageId == icatTarLangId && c.LibraryName != libName && c.IsChecked == false);
                                if (res2 != null)
                                {
                                    res2.IsChecked = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Nothing came from the server or from the merge, so the default library is
                    // created and its list is returned.
                    resultCloudCorpusChecked = CreateDefaultCorpusLib(icatSrcLangId, icatTarLangId);
                }
            }

            // Tooltips are filled in here once, and GenerateCheckBoxes reads them later.
            resultCloudCorpusChecked.ForEach(ctc => { ctc.Tooltip = GetTooltipText(ctc); });

            //排序：类型，语向，名称
            try
            {
                if (resultCloudCorpusChecked != null && resultCloudCorpusChecked.Count > 0)
                {
                    // Sorted by LibType, then by direction text, then by name. If sorting throws,
                    // the error is logged and the unsorted list is kept.
                    resultCloudCorpusChecked = resultCloudCorpusChecked.OrderBy(ct => ct.LibType).ThenBy(ct => GetLanDirection(ct)).ThenBy(ct => ct.LibraryName).ToList();
                }
            }
            catch (Exception ex)
            {
                Valdavia.Framework.Log.LogHelper.DebugLog("resultCloudCorpusChecked 排序", ex);
            }

            LogHelper.LogCloudTermCheckedList("resultCloudCorpusChecked 添加默认库之后", resultCloudCorpusChecked);

            return resultCloudCorpusChecked;
        }


        /// <summary>
        /// Creates the default library on the server. A positive flag means success: the library
        /// list is fetched again for the pair, in either direction, and only the entry with the
        /// default name is checked. A flag of -1 opens the login check; both its outcomes return an
        /// empty list. Tooltips are not filled here.
        /// </summary>
        private static List<CloudTermChecked> CreateDefaultCorpusLib(int srcLan, int tarLan)
        {
            List<CloudTermChecked> result = new List<CloudTermChecked>();
            string libName = GetDefaultLibName(srcLan, tarLan);
            int flag = PtTermManager.CreateCorpusLib(libName, srcLan, tarLan);
            if (flag > 0)
            {
                TermLib sentenceLibData = PtTermManager.GetSentenceTypeData();
                if (sentenceLibData.Libraries != null && sentenceLibData.Libraries.Count > 0)
                {
                    List<TermLibrary> list = sentenceLibData.Libraries;
                    list = list.Where(r => (r.SourceLanguageId == srcLan && r.TargetLanguageId == tarLan || r.SourceLanguageId == tarLan && r.TargetLanguageId == srcLan)).ToList();

                    int k = 0;
                    result = list.ConvertAll(delegate(TermLibrary tl)
                    {
                        if (tl.LibraryName == libName)
                        {
                            return new CloudTermChecked(++k, true, tl.Id, tl.LibraryId, tl.LibType, tl.LibraryName, tl.SourceLanguageId, tl.TargetLanguageId, tl.Explain, tl.Labels, tl.Owner, tl.CreateTime);
                        }
                        else
                        {
                            return new CloudTermChecked(++k, false, tl.Id, tl.LibraryId, tl.LibType, tl.LibraryName, tl.SourceLanguageId, tl.TargetLanguageId, tl.Explain, tl.Labels, tl.Owner, tl.CreateTime);
                        }
                    });
                }
            }
            else
            {
                if (flag == -1)
                {
                    // A successful login returns an empty list at once. A failed login shows a
                    // message and then also returns an empty list.
                    TermLoginForm loginForm = new TermLoginForm();
                    bool resLogin = loginForm.ShowByCheckUser();//展示验证用户登陆窗口
                    if (resLogin)//登录
                    {
                        //因返回-1表示异常数据，重新创建
                        return new List<CloudTermChecked>();
                    }
                    else//登录失败
                    {
                        Msg.ShowInfo("请检查您的火云译客客户端是否登录。", Globals.ThisWin32Window);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取语料库列表
        /// </summary>
        /// <param name="icatSrcLangId"></param>
        /// <param name="icatTarLangId"></param>
        /// <returns></returns>
        public static List<CloudTermChecked> GetComprehensiveCloudCorpus(int icatSrcLangId, int icatTarLangId)
        {
            // Uses the global ConfigFactory.DocumentConfig as the source of local checked states.
            return GetComprehensiveCloudCorpus(ConfigFactory.DocumentConfig, icatSrcLangId, icatTarLangId);
        }

        /// <summary>
        /// 合并两处的数据
        /// </summary>
        /// <param name="config"></param>
        public static List<CloudTermChecked> MergeCloudCorpusList(DocumentConfigBase config)
        {
            // The merge reads local states from ConfigFactory.DocumentConfig, not from config.
            // config only supplies the pair and receives the result.
            config.CloudCorpusCheckedList = GetComprehensiveCloudCorpus(config.SrcLanID, config.TarLanID);
            return config.CloudCorpusCheckedList;
        }

        /// <summary>
        /// 语料库
        /// </summary>
        /// <param name="srcLanId"></param>
        /// <param name="tarLanId"></param>
        public List<CloudTermChecked> LoadCloudCorpusChecked(int srcLanId, int tarLanId)
        {
            // Sets the pair, merges and draws the rows. If logged in with an empty list, it starts
            // the retry timer; if logged in with a non-empty list, it starts the sync poller. When
            // not logged in, neither timer starts.
            this.SrcLanId = srcLanId;
            this.TarLanId = tarLanId;

            this.CloudCorpusCheckedList = GetComprehensiveCloudCorpus(_documentConfig, srcLanId, tarLanId);
            try
            {
                this.SetItemsSource(this.CloudCorpusCheckedList, this.flowLayoutPanel);
                // .Result blocks the UI thread until the login-state task completes.
                bool isLogin = UserManager.GetLoginState().Result;
                //更新语料列表用，第二个条件：如果是客户端的情况，某些方向语种权限是不存在的情况
                if (isLogin && this.CloudCorpusCheckedList.Count < 1)
                {
                    // PtIsWorked is called when IsPtAlive returns 0, before the retries begin.
                    if (PtTermManager.IsPtAlive() == 0)
                    {
                        PtTermManager.PtIsWorked();
                    }
                    // The old retry timer is stopped and the counter reset, so the 10-tick limit
                    // starts again for this load.
                    if (this.libDataUpdater != null)
                    {
                        this.libDataUpdater.Stop();
                    }
                    this.libDataUpdater = new System.Timers.Timer();
                    this.libDataUpdater.Elapsed += new System.Timers.ElapsedEventHandler(libDataUpdater_Elapsed);
                    this.timeFuncCount = 0;
                    this.libDataUpdater.Interval = 1000;
                    this.libDataUpdater.Start();
                    // The label is written directly because this code runs on the UI thread.
                    this.lblSynchronousStatus.Text = "状态：正在获取语料库列表";
                }
                else if (isLogin)
                {
                    this.BeginCheckTermData();
                }
            }
            catch (Exception e)
            {
                Valdavia.Framework.Log.LogHelper.DebugLog("OptCloudTerm.LoadCloudTermChecked", e);
            }
            return this.CloudCorpusCheckedList;
        }

        /// <summary>
        /// 语料库
        /// </summary>
        /// <param name="srcLanId"></param>
        /// <param name="tarLanId"></param>
        /// <param name="libId">新插入的语料库ID</param>
        public List<CloudTermChecked> LoadCloudCorpusChecked(int srcLanId, int tarLanId, int libId)
        {
            // Like the two-argument overload, but it also forces the library with libId to
            // checked. It writes the list into _documentConfig before drawing.
            this.SrcLanId = srcLanId;
            this.TarLanId = tarLanId;

            this.CloudCorpusCheckedList = GetComprehensiveCloudCorpus(_documentConfig, srcLanId, tarLanId);
            try
            {
                //保证选中
                if (this.CloudCorpusCheckedList != null && this.CloudCorpusCheckedList.Count > 0)
                {
                    // SingleOrDefault throws if two entries share libId. The catch below then logs
                    // the error, and the list is neither written back nor drawn.
                    CloudTermChecked newLib = this.CloudCorpusCheckedList.SingleOrDefault(c => c.LibraryId == libId);
                    if (newLib != null) { newLib.IsChecked = true; }
                }
                _documentConfig.CloudCorpusCheckedList = this.CloudCorpusCheckedList;
                this.SetItemsSource(this.CloudCorpusCheckedList, this.flowLayoutPanel);

                bool isLogin = UserManager.GetLoginState().Result;
                //更新语料列表用，第二个条件：如果是客户端的情况，某些方向语种权限是不存在的情况
                if (isLogin && this.CloudCorpusCheckedList.Count < 1)
                {
                    if (PtTermManager.IsPtAlive() == 0)
                    {
                        PtTermManager.PtIsWorked();
                    }
                    if (this.libDataUpdater != null)
                    {
                        this.libDataUpdater.Stop();
                    }
                    this.libDataUpdater = new System.Timers.Timer();
                    this.libDataUpdater.Elapsed += new System.Timers.ElapsedEventHandler(libDataUpdater_Elapsed);
                    this.timeFuncCount = 0;
                    this.libDataUpdater.Interval = 1000;
                    this.libDataUpdater.Start();
                    this.lblSynchronousStatus.Text = "状态：正在获取语料库列表";
                }
                else if (isLogin)
                {
                    this.BeginCheckTermData();
                }
            }
            catch (Exception e)
            {
                Valdavia.Framework.Log.LogHelper.DebugLog("OptCloudTerm.LoadCloudTermChecked", e);
            }
            return this.CloudCorpusCheckedList;
        }

        /// <summary>
        /// 读取本地保存的最后使用的语料库
        /// </summary>
        /// <returns></returns>
        private static List<CloudTermChecked> ReadUsedCloudCorpus()
        {
            List<CloudTermChecked> usedList = new List<CloudTermChecked>();
            try
            {
                string fileName = string.Empty;
                // Falls back to the configuration from SystemConfigManager when Init has not set
                // the static SystemConfig.
                SystemConfigData config = SystemConfig == null ? SystemConfigManager.Instance.SystemConfig : SystemConfig;
                fileName = config.SysInfo.LocalCorpusLibrary;
                if (!string.IsNullOrEmpty(fileName))
                {
                    string filePath = ConfigEnvironment.WorkPath + "Temp\\userCloudCorpusLib\\\\" + fileName + ".txt";
                    if (File.Exists(filePath))
                    {
                        string content = File.ReadAllText(filePath, Encoding.Unicode);
                        usedList = CloudTermManager.DeserializeTermChecked(content);
                    }
                }
            }
            catch (Exception)
            {
            }
            return usedList;
        }

        /// <summary>
        /// 读取本地保存的当前语种方向的语料库
        /// </summary>
        /// <param name="icatSrcLangId"></param>
        /// <param name="icatTarLangId"></param>
        /// <returns></returns>
        public static List<CloudTermChecked> ReadUsedCloudCorpus(int icatSrcLangId, int icatTarLangId)
        {
            try
            {
                List<CloudTermChecked> usedList = ReadUsedCloudCorpus();
                // Keeps entries in either direction of the pair. Errors are logged and give an
                // empty list.
                return usedList.Where(r => (r.SourceLanguageId == icatSrcLangId && r.TargetLanguageId == icatTarLangId || r.SourceLanguageId == icatTarLangId && r.TargetLanguageId == icatSrcLangId)).ToList();
            }
            catch (Exception ex)
            {
                Valdavia.Framework.Log.LogHelper.ErrorLog(ex);
                return new List<CloudTermChecked>();
            }
        }

        /// <summary>
        /// 保存最后使用的语料库到本地
        /// </summary>
        /// <param name="cloudTermCheckedList"></param>
        private static void SaveUsedCloudCorpus(List<CloudTermChecked> cloudTermCheckedList)
        {
            // On the first save a GUID is made the file name and stored in SystemConfig; whether
            // it is persisted is up to whoever saves SystemConfig. SystemConfig must be set, as
            // Init does, because these reads come before the try.
            string fileName = string.Empty;
            fileName = SystemConfig.SysInfo.LocalCorpusLibrary;
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = Guid.NewGuid().ToString();
                SystemConfig.SysInfo.LocalCorpusLibrary = fileName;
            }
            string dirPath = ConfigEnvironment.WorkPath + "Temp\\userCloudCorpusLib";
            string filePath = dirPath + "\\" + fileName + ".txt";
            try
            {
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                if (!File.Exists(filePath))
                {
                    using (FileStream fs = File.Create(filePath))
                    {
                        fs.Close();
                    }
                }
                string content = CloudTermManager.SerializeTermChecked(cloudTermCheckedList);
                // WriteAllText replaces the whole file with the serialized list in UTF-16.
                // Failures, such as a locked file, are ignored.
                File.WriteAllText(filePath, content, Encoding.Unicode);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the PrimaryCorpusLibID custom property of the active document. A missing or empty
        /// property gives -1, and so does text that int.Parse rejects, since the throw is caught.
        /// </summary>
        public static int ReadPrimaryCorpusLibId()
        {
            int icatSrcLangId = -1;
            try
            {
                DocumentProperty property = null;
                bool findTerm = ExistDocPropPrimaryCorpusLibID(out property);
                if (findTerm && property != null)
                {
                    string priCorLibId = property.Value.ToString();
                    if (!string.IsNullOrEmpty(priCorLibId))
                    {
                        icatSrcLangId = int.Parse(priCorLibId);
                    }
                }
            }
            catch (Exception)
            {
            }
            return icatSrcLangId;
        }

        /// <summary>
        /// 初始化云语料的用户名、连接状态
        /// </summary>
        /// <returns></returns>
        public void InitCloudCorpusStatus()
        {
            // Shows not connected by default. The same text is checked again below to choose
            // between the login link and the user display.
            lblCloudCorpusConnStatus.Text = "未连接";
            lblCloudCorpusUser.Text = "";
            try
            {
                bool w = UserManager.GetLoginState().Result;
                if (w == true)
                {
                    string userid = UserManager.GetUserName();
                    if (!string.IsNullOrEmpty(userid))
                    {
                        lblCloudCorpusConnStatus.Text = "已连接";
                        lblCloudCorpusConnStatus.Visible = false;
                        // When logged in, the status label is hidden and the switch-account link
                        // takes its place. The user name follows right after the link.
                        linklblSwitchAccount.Location = lblCloudCorpusConnStatus.Location;

                        lblCloudCorpusUser.Text = "(" + userid + ")";
                        // X is the link's X plus its width plus 3, and Y is one pixel higher. For
                        // example, a link at (16,6) that is 56 wide puts the name at (75,5).
                        lblCloudCorpusUser.Location = new System.Drawing.Point(linklblSwitchAccount.Location.X + linklblSwitchAccount.Width + 3, linklblSwitchAccount.Location.Y - 1);
                    }
                }
                // Also reached when the login state is true but no user name came back, since the
                // text is then still not connected.
                if (lblCloudCorpusConnStatus.Text == "未连接")
                {
                    linkLogin.Visible = true;
                    // The login link takes the user label's place, 3 px lower. With the designer
                    // position (63,4), it goes to (63,7).
                    linkLogin.Location = new System.Drawing.Point(lblCloudCorpusUser.Location.X, lblCloudCorpusUser.Location.Y + 3);
                    lblCloudCorpusUser.Visible = false;
                    linklblSwitchAccount.Visible = false;
                }
                else
                {
                    linkLogin.Visible = false;
                    lblCloudCorpusUser.Visible = true;
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// 刷新顶部语种方向
        /// </summary>
        /// <param name="srcLan"></param>
        /// <param name="tarLan"></param>
        private void UpdateLan(int srcLan, int tarLan)
        {
            // Shows the pair as source->target using the language display names.
            lblLanText.Text = string.Format("{0}->{1}", Valdavia.Common.Service.SystemConfigManager.Instance.GetLanTextFromID(srcLan), Valdavia.Common.Service.SystemConfigManager.Instance.GetLanTextFromID(tarLan));
        }
        /// <summary>
        /// 创建语料库
        /// </summary>
        private void CreateCorpusLibrary()
        {
            // Needs two chosen languages that differ. PtChecker.Check must also pass before the
            // modal dialog, owned by the host window, opens. The dialog's result is not read here.
            if (this.SrcLanId != 0 && this.TarLanId != 0 && this.SrcLanId != this.TarLanId)
            {
                if (!PtChecker.Check()) { return; }
                AddCorpusLibForSetOption addWin = new AddCorpusLibForSetOption(mainWin, SrcLanId, TarLanId);
                addWin.Owner = mainWin;
                addWin.ShowDialog();
            }
            else
            {
                Msg.ShowInfo("请选择语种方向!", Globals.ThisWin32Window);
                return;
            }
        }


        #endregion

        #region IOptHost 成员

        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="mainControl"></param>
        public void Init(IOptMainControl mainControl)
        {
            // Order matters: the configs are stored first, then the host is cast (it must be a
            // FrmSetOption) and its events are hooked. Only then is the list loaded, the language
            // label set, the primary id read and the drop-down filled.
            this._documentConfig = mainControl.DocumentConfig;
            SystemConfig = mainControl.SystemConfig;

            mainWin = (FrmSetOption)mainControl;
            mainWin.LanguageChangedEvent += mainWin_LanguageChangedEvent;
            // A successful login on the term library page reloads this page's list as well.
            mainWin.ucOptTermLib1.AfterSuccessfulLoginEvent += ucOptTermLib1_AfterSuccessfulLoginEvent;
            mainWin.Closed += mainWin_Closed;
            mainWin.Closing += mainWin_Closing;

            if (this._documentConfig != null)
            {
                this.SrcLanId = this._documentConfig.SrcLanID;
                this.TarLanId = this._documentConfig.TarLanID;

                // The list drawn on this page is the same object handed to the document config
                // here.
                this._documentConfig.CloudCorpusCheckedList = LoadCloudCorpusChecked(this._documentConfig.SrcLanID, this._documentConfig.TarLanID);

                UpdateLan(this.SrcLanId, this.TarLanId);

                // The primary id comes from the system configuration, not from the document
                // property that ReadPrimaryCorpusLibId reads.
                this.corpusLibId = this.GetCorpusLibId();
                this.FillPrimaryCorpusDropDown(this._documentConfig.CloudCorpusCheckedList, this.corpusLibId);
            }
            InitCloudCorpusStatus();
        }

        /// <summary>
        /// 登录成功后加载云语料列表
        /// </summary>
        /// <param name="obj"></param>
        private void ucOptTermLib1_AfterSuccessfulLoginEvent(bool obj)
        {
            // Only a successful login reloads the list and the status. A failed one changes
            // nothing.
            if (obj)
            {
                LoadCloudCorpusChecked(SrcLanId, TarLanId);
                InitCloudCorpusStatus();
            }
        }

        /// <summary>
        /// 目标语种和源语种变化之后加载新语种的语料列表
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        void mainWin_LanguageChangedEvent(int arg1, int arg2)
        {
            // In work mode the list is not reloaded on a language change, but the language label
            // is always updated. The refill reuses the cached corpusLibId.
            if (!TermConfigManager.IsWorkStatus)
            {
                _documentConfig.CloudCorpusCheckedList = LoadCloudCorpusChecked(arg1, arg2);
                this.FillPrimaryCorpusDropDown(_documentConfig.CloudCorpusCheckedList, corpusLibId);
            }
            UpdateLan(arg1, arg2);
        }


        /// <summary>
        /// 保存方法
        /// </summary>
        public void Save()
        {
            // Does nothing when the list is empty, so neither the file nor the primary library is
            // updated then.
            if (CloudCorpusCheckedList != null && CloudCorpusCheckedList.Count > 0)
            {
                //保存最后使用的语料库
                SaveUsedCloudCorpus(CloudCorpusCheckedList);

                // SelectedValue is a LibraryId. With nothing selected, Convert.ToInt32(null)
                // returns 0 and 0 is stored as the primary id.
                int selectedCorpusLibId = Convert.ToInt32(this.cbxPrimaryCorpusLibs.SelectedValue);
                this.SetCorpusLibId(selectedCorpusLibId);

                var _docConfig = _documentConfig;

                _docConfig.CloudCorpusCheckedList = CloudCorpusCheckedList;
                // Null when no entry has the chosen id. SingleOrDefault throws when two entries
                // share it.
                _docConfig.PrimaryCorpusChecked = CloudCorpusCheckedList.SingleOrDefault(c => c.LibraryId == selectedCorpusLibId);
                LogHelper.LogCloudTermChecked("PrimaryCorpusChecked", _docConfig.PrimaryCorpusChecked);
                //查看是否需要更新匹配
                if (PtTermManager.NeedUpdateMatchID(ConfigFactory.DocumentConfig.SrcLanID, ConfigFactory.DocumentConfig.TarLanID, PtTermManager.GetChooseLibIdList()))
                {
                    PtTermManager.GetMatchID(_docConfig.SrcLanID, _docConfig.TarLanID);
                }
            }
        }

        /// <summary>
        /// This page never blocks closing or saving the options window.
        /// </summary>
        public bool CanClose { get { return true; } }

        public bool CanSave { get { return true; } }

        #endregion

        #region 事件处理

        /// <summary>
        /// 确定窗体关闭的时候判断是否选中的语料库都都选中状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mainWin_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only warns when every library is unchecked. It does not set e.Cancel, so the window
            // still closes.
            if (CloudCorpusCheckedList != null && CloudCorpusCheckedList.Count > 0)
            {
                bool allNotChecked = CloudCorpusCheckedList.All(c => c.IsChecked == false);
                if (allNotChecked)
                {
                    Msg.ShowInfo("你确定不选择任何语料库？\n如果不选择语料库，翻译时将无法匹配任何语料！", Globals.ThisWin32Window);
                }
            }
        }

        /// <summary>
        /// 窗体关闭时停止计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mainWin_Closed(object sender, EventArgs e)
        {
            // Both timers are stopped so that no more ticks call into this control after the
            // window has closed.
            if (this.libDataUpdater != null)
            {
                this.libDataUpdater.Stop();
            }
            if (this.checkUpdateStatus != null)
            {
                this.checkUpdateStatus.Stop();
            }
        }


        /// <summary>
        /// Runs on a thread-pool thread. Without a login the status is cleared but the timer keeps
        /// running, so a later login is picked up on the next tick.
        /// </summary>
        private void checkUpdateStatus_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            //这时需要验证是否登录过，因有的用户不更新建语料库，导致无用户状态

            if (UserManager.IsLogin == false)
            {
                Status = "";
                return;
            }

            // IsInUpdate is called on the timer thread, and only the UI updates are marshalled.
            updateStatus = PtTermManager.IsInUpdate(SrcLanId, TarLanId);
            //正在更新：
            if ((updateStatus == -1) || (updateStatus == 1))
            {
                // BeginInvoke queues the update without waiting. While syncing, the poll stays at
                // 1 s.
                if (this.InvokeRequired)
                {
                    Action act = () =>
                    {
                        Status = "状态：正在同步语料";
                        this.checkUpdateStatus.Interval = 1000;
                    };
                    BeginInvoke(act);
                }
                else
                {
                    Status = "状态：正在同步语料";
                    this.checkUpdateStatus.Interval = 1000;
                }
            }
            //已经更新：
            else if (updateStatus == 0)
            {
                if (this.InvokeRequired)
                {
                    Action act = () =>
                    {
                        Status = "状态：已同步";
                        // Once synced, the poll slows to 300000 ms, which is 5 minutes. It returns
                        // to 1 s if a later poll reports syncing again.
                        this.checkUpdateStatus.Interval = 300000;
                    };
                    BeginInvoke(act);
                }
                else
                {
                    Status = "状态：已同步";
                    this.checkUpdateStatus.Interval = 300000;
                }
            }
        }

        /// <summary>
        /// 提示语料库需要更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void libDataUpdater_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Each tick asks for the library list data again. A result of 0 or more, or a counter
            // already at 10, rebuilds the list and stops the timer.
            int ret = PtTermManager.InitTermLibListData();
            //增加次数控制，为了超时结束
            if (ret >= 0 || this.timeFuncCount >= 10)
            {
                if (this.InvokeRequired)
                {
                    UpdateListData update = new UpdateListData(this.BingPtLibListData);
                    this.BeginInvoke(update);
                }
                else
                {
                    BingPtLibListData();
                }
                this.libDataUpdater.Stop();
                this.timeFuncCount = 0;
            }
            // This also runs after a stop, so the counter is left at 1, not 0.
            this.timeFuncCount++;
        }

        /// <summary>
        /// 创建语料库按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreateCorpusLib_Click(object sender, EventArgs e)
        {
            CreateCorpusLibrary();
        }

        /// <summary>
        /// 登录云语料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // When PtChecker.Check passes, the list and status are reloaded and
            // AfterSuccessfulLoginEvent is raised with true. Otherwise the event is raised with
            // false.
            if (PtChecker.Check())
            {
                LoadCloudCorpusChecked(SrcLanId, TarLanId);
                InitCloudCorpusStatus();

                if (AfterSuccessfulLoginEvent != null)
                {
                    AfterSuccessfulLoginEvent(true);
                }
            }
            else
            {
                if (AfterSuccessfulLoginEvent != null)
                {
                    AfterSuccessfulLoginEvent(false);
                }
            }

            // Runs whether or not the login passed, and needs an active document in
            // Globals.DocmentObj. NUL characters are removed from the user id before the sign text
            // is built.
            var userId = UserManager.GetUserID();
            if (userId != null && userId != string.Empty)
            {
                userId = userId.Replace("\0", "");
                // The sign is full path, name and user id joined by "*". When it differs from the
                // stored sign, the document history is reset for this user.
                string signText = string.Format("{0}*{1}*{2}", Globals.DocmentObj.Doc.FullName, Globals.DocmentObj.Doc.Name, userId);

                //历史，如果重新签入之后发现不一样
                if (signText != HistoryDocMananger.ReSetSign)
                {
                    HistoryDocMananger.ReSetHistory(Globals.DocmentObj.Doc.FullName, Globals.DocmentObj.Doc.Name, userId);
                }
            }
        }

        /// <summary>
        /// 切换账号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linklblSwitchAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            bool isLogin = false;
            try
            {
                DialogResult res;
                // Reuses the shared login form when one exists, and otherwise shows a new one.
                // Only DialogResult.OK counts as logged in.
                if (Globals.LoginForm == null)
                {
                    res = new TermLoginForm().ShowDialog();
                }
                else
                {
                    res = Globals.LoginForm.ShowDialog();
                }

                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    isLogin = true;
                }
            }
            catch (Exception)
            {
                // An error while showing the dialog is treated like a cancelled login.
                isLogin = false;
            }
            if (isLogin)
            {
                LoadCloudCorpusChecked(SrcLanId, TarLanId);
                InitCloudCorpusStatus();

                if (AfterSuccessfulLoginEvent != null)
                {
                    AfterSuccessfulLoginEvent(true);
                }
            }
            else
            {
                if (AfterSuccessfulLoginEvent != null)
                {
                    AfterSuccessfulLoginEvent(false);
                }
            }
        }

        /// <summary>
        /// 选择和取消所有语料库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ckbChooseAll_CheckedChanged(object sender, EventArgs e)
        {
            // Sets every entry in CloudCorpusCheckedList to the choose-all state. It then updates
            // each checkbox with its handler detached, so the per-item handler does not run for
            // each box.
            ICatCheckBox cbSource = sender as ICatCheckBox;
            //默认语料库名称
            string libDefaultName = GetDefaultLibName(this.SrcLanId, this.TarLanId);

            try
            {
                this.CloudCorpusCheckedList.ForEach(c => { c.IsChecked = cbSource.Checked; });

                //处理全选时 保留默认库为选中状态
                var cbList = this.flowLayoutPanel.Controls.OfType<CheckBox>().ToList();
                cbList.ForEach(c =>
                {
                    c.CheckedChanged -= iCatCheckBox_CheckedChanged;
                    c.Checked = cbSource.Checked;

                    // When unchecking all, the default library's box has its handler attached
                    // before it is forced back to checked. iCatCheckBox_CheckedChanged then sets
                    // its entry back to true and refills the primary drop-down.
                    if (c.Text == libDefaultName && !c.Checked)
                    {
                        c.CheckedChanged += iCatCheckBox_CheckedChanged;
                        c.Checked = true;
                    }

                    c.CheckedChanged += iCatCheckBox_CheckedChanged;
                });
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 单个选中和取消语料库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iCatCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Finds the entry through the first integer in the control name, sign included; for
            // example "CheckBox-3" gives -3. It applies the new state, keeps the drop-down and
            // choose-all in step, and refuses to leave the forward direction with no checked
            // library.
            CheckBox cb = sender as CheckBox;
            try
            {
                Match match = Regex.Match(cb.Name, @"-?\d+", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
                int termLib_Id = Convert.ToInt32(match.Value);
                //找到当前操作的语料库对像
                CloudTermChecked cloudCorpusChecked = this.CloudCorpusCheckedList.SingleOrDefault(c => c.LibraryId == termLib_Id);
                if (cloudCorpusChecked != null)
                {
                    cloudCorpusChecked.IsChecked = cb.Checked;
                    // Only libraries in the exact forward direction are counted; checked libraries
                    // for the reversed pair do not count.
                    int num = this.CloudCorpusCheckedList.Where(c => c.SourceLanguageId == SrcLanId && c.TargetLanguageId == TarLanId && c.IsChecked).Count();
                    // Setting the box back to checked runs this handler again with Checked true,
                    // which restores the entry and refills the drop-down.
                    if (num < 1 && !cb.Checked)
                    {
                        Msg.ShowInfo("至少需要勾选一个此语种方向的语料库", this);
                        cb.Checked = true;
                    }
                }
                this.FillPrimaryCorpusDropDown(this.CloudCorpusCheckedList, this.corpusLibId);
                // Detached while syncing the choose-all box, so its handler does not overwrite
                // every library.
                ckbChooseAll.CheckedChanged -= ckbChooseAll_CheckedChanged;
                ckbChooseAll.Checked = this.CloudCorpusCheckedList.All(c => c.IsChecked == true);
                ckbChooseAll.CheckedChanged += ckbChooseAll_CheckedChanged;
            }
            catch (Exception) { }
        }
        #endregion 事件处理

        /// <summary>
        /// Raised with true after a successful login or account switch from this page, and with
        /// false when it fails or is cancelled.
        /// </summary>
        public event Action<bool> AfterSuccessfulLoginEvent;

        #region 禁用/局部锁定语料库

        /// <summary>
        /// In work mode the primary selector and the create button are locked. Only the controls
        /// already in the flow panel when Load runs are disabled, and rows built later stay
        /// enabled.
        /// </summary>
        private void UcOptCorpusLib_Load(object sender, EventArgs e)
        {
            if (TermConfigManager.IsWorkStatus == true)
            {
                panel1.Enabled = false;
                btnCreateCorpusLib.Visible = false;
                foreach (Control item in flowLayoutPanel.Controls)
                {
                    item.Enabled = false;
                }
            }
        }

        private void linklblSwitchAccount_VisibleChanged(object sender, EventArgs e)
        {
            // The handler detaches itself while it changes Visible, so hiding the link does not
            // call it again.
            this.linklblSwitchAccount.VisibleChanged -= linklblSwitchAccount_VisibleChanged;
            if (TermConfigManager.IsWorkStatus == true && linklblSwitchAccount.Visible)
            {
                linklblSwitchAccount.Visible = false;
                // With the link hidden in work mode, the user name moves to the left edge.
                // Otherwise it goes back to its designer position, (63,4).
                lblCloudCorpusUser.Location = new System.Drawing.Point(16, 4);
            }
            else
            {
                lblCloudCorpusUser.Location = new System.Drawing.Point(63, 4);
            }
            this.linklblSwitchAccount.VisibleChanged += linklblSwitchAccount_VisibleChanged;
        }

        #endregion

        #region 文档自定义属性
        /// <summary>
        /// 获取文档中的自定义属性
        /// </summary>
        /// <param name="rProp"></param>
        /// <returns></returns>
        public static bool ExistDocumentPropertyCloudCorpusLib(out DocumentProperty rProp)
        {
            // Looks for the CloudCorpusLib custom property on Globals.ThisDocument and returns it
            // through rProp.
            return DocConfigHelper.ExistDocumentProperty(Globals.ThisDocument, "CloudCorpusLib", out rProp);
        }

        /// <summary>
        /// Writes the given id to the active document through DocConfigHelper.
        /// </summary>
        public static void WriteCloudCorpusLibToDoc(string cloudGuid)
        {
            DocConfigHelper.WriteCloudCorpusIDToDoc(cloudGuid, Globals.ThisDocument);
        }

        /// <summary>
        /// 获取文档中的主语料库ID属性
        /// </summary>
        /// <param name="rProp"></param>
        public static bool ExistDocPropPrimaryCorpusLibID(out DocumentProperty rProp)
        {
            // Same lookup as above for the PrimaryCorpusLibID property, which
            // ReadPrimaryCorpusLibId parses.
            return DocConfigHelper.ExistDocumentProperty(Globals.ThisDocument, "PrimaryCorpusLibID", out rProp);
        }
        /// <summary>
        /// 主语料库ID设置到文档属性
        /// </summary>
        /// <param name="priLibId"></param>
        public static void WritePrimaryCorpusLibIDToDoc(string priLibId)
        {
            // Writes the primary library id, as text, to the active document.
            DocConfigHelper.WritePrimaryCorpusLibIDToDoc(priLibId, Globals.ThisDocument);
        }
        #endregion

        /// <summary>
        /// Delegate that lets the Status setter pass the new text through Invoke.
        /// </summary>
        delegate void myCommand(string txt);
    }
}
