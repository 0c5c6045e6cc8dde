/*
 * Per-document translation settings kept as public fields with defaults, alongside CommonVariant,
 * a set of shared constants. Two cloud lists create themselves on first read, and their Choose
 * properties return filtered copies of the checked entries. Whole-word matching is switched off
 * for the four language IDs in the inline comments and left on for every other ID, including the
 * default 0. CommonVariant holds bookmark name parts, the single-bit values 0x1, 0x2 and 0x4 that
 * can be OR-ed together, an Excel sheet name, and a UI language ID that is fixed in code.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Valdavia.Common.Data
{
    public class DocumentConfigBase
    {
        /// <summary>
        /// The constructor does no work because field initializers supply the defaults: strings
        /// start as "", the industry and language IDs start at 0, StartupMode is StandAlone and
        /// IsShowAll is 1.
        /// </summary>
        public DocumentConfigBase()
        {
        }
        /// <summary>
        /// 保存云语料的项目ID
        /// </summary>
        public string XMID = "";
        /// <summary>
        /// IsTeamWork
        /// </summary>
        public bool IsTeamWork;

        /// <summary>
        /// 生成ProjectID
        /// </summary>
        public string ProjectID = "";

        /// <summary>
        /// doc当前打开的文件名
        /// </summary>
        public string CurDocName = "";

        /// <summary>
        /// These start as "" rather than null, so ToString prints an empty value for them before
        /// they are assigned.
        /// </summary>
        public string UserID = "";
        public string UserType = "";
        /// <summary>
        /// 文档的OwnDocID，用于协同翻译
        /// </summary>
        public string OwnDocID = "";

        /// <summary>
        ///  当前用户CloudSessionID 用于存储到doc文件自定义属性中
        /// </summary>
        public string SessionID = "";

        /// <summary>
        /// 任务ID
        /// </summary>
        public string TaskID = "";

        /// <summary>
        /// 备份术语回写文件目录
        /// </summary>
        public string BackupfileTermPath = "";

        #region HangYeID
        /// <summary>
        /// 行业版本
        /// </summary>
        public int HangYeID;
        #endregion

        #region SrcLanID
        /// <summary>
        /// 翻译的源语言
        /// </summary>
        public int SrcLanID;
        #endregion

        #region TarLanID
        /// <summary>
        /// 翻译的目标语言
        /// </summary>
        public int TarLanID;
        #endregion

        #region BackupfilePath
        /// <summary>
        /// 备份文件目录
        /// </summary>
        public string BackupfilePath = "";
        #endregion


        /// <summary>
        /// 执行文档的模式
        /// </summary>
        public ManuscriptStartupMode StartupMode = ManuscriptStartupMode.StandAlone;


        /// <summary>
        /// Defaults to TR; nothing in this class reads it again.
        /// </summary>
        public RoleVisitorMode RoleVisitorModeOfTCloud = RoleVisitorMode.TR;

        /// <summary>
        /// 是否为预览模式
        /// </summary>
        public int IsShowAll = 1;

        /// <summary>
        /// 是否不启用翻译框
        /// </summary>
        public bool WindowLessTranslation;

        /// <summary>
        /// 是否不启用匹配高亮
        /// </summary>
        public bool WindowLessHighlight;

        /// <summary>
        /// 是否对文档进行保护，如果进行了文档保护的话，所有非TranSn操作的用户将无法修改文档。
        /// </summary>
        public bool IsProtectDoc;

        /// <summary>
        /// This field stays null until the CloudTermCheckedList getter runs for the first time.
        /// </summary>
        private List<CloudTermChecked> _cloudTermCheckedList;

        /// <summary>
        /// 新加的变量,术语云使用的语料
        /// </summary>
        public List<CloudTermChecked> CloudTermCheckedChoose
        {
            //获取 被选中的云术语
            get
            {
                // It reads through CloudTermCheckedList, so it never meets null. Each call builds
                // a new list, so adding to or removing from the result leaves the stored list
                // unchanged, but the items are the same objects. For example, three entries
                // flagged true, false and true give a two-item list.
                return CloudTermCheckedList.Where(r => r.IsChecked).ToList();
            }
        }

        /// <summary>
        /// 术语云的列表
        /// </summary>
        public List<CloudTermChecked> CloudTermCheckedList
        {
            // If the backing field is null, the getter stores a new empty list and returns it.
            // Setting null and then reading therefore gives an empty list, never null.
            get
            {
                //初始化判断
                _cloudTermCheckedList = _cloudTermCheckedList ?? new List<CloudTermChecked>();
                return _cloudTermCheckedList;
            }
            set
            {
                // The setter keeps the caller's list by reference, so later changes made through
                // either reference are visible to both.
                _cloudTermCheckedList = value;
            }
        }

        /// <summary>
        /// Same lazy pattern as the term list; it stays null until CloudCorpusCheckedList is first
        /// read.
        /// </summary>
        private List<CloudTermChecked> _cloudCorpusCheckedList;

        /// <summary>
        /// 新加的变量,语料云使用的语料
        /// </summary>
        public List<CloudTermChecked> CloudCorpusCheckedChoose
        {
            //获取 被选中的云语料
            get
            {
                // A filtered copy of the corpus list, built from a new list on each call, just
                // like CloudTermCheckedChoose.
                return CloudCorpusCheckedList.Where(r => r.IsChecked).ToList();
            }
        }


        /// <summary>
        /// 保存语料云下载的有值
        /// </summary>
        public List<CloudTermChecked> CloudCorpusCheckedList
        {
            get
            {
                // Replaces null with a stored empty list, so callers can iterate the result
                // without a null check.
                _cloudCorpusCheckedList = _cloudCorpusCheckedList ?? new List<CloudTermChecked>();
                return _cloudCorpusCheckedList;
            }
            set
            {
                _cloudCorpusCheckedList = value;
            }
        }


        /// <summary>
        /// 在术语云加载时可以选中的单个语料
        /// </summary>
        public CloudTermChecked PrimaryCorpusChecked
        {
            get
            {
                // There is no lazy creation here, unlike the two lists, so this can return null
                // until a value is set.
                return _PrimaryCorpusChecked;
            }
            set
            {
                _PrimaryCorpusChecked = value;
            }
        }

        private CloudTermChecked _PrimaryCorpusChecked;

        /// <summary>
        /// 保存云端 在进度条当前位置的所有匹配术语（颜色标记）
        /// </summary>
        public List<MatchTerm> UsedTerms
        {
            get { return _UsedTerms; }
            set { _UsedTerms = value; }
        }
        /// <summary>
        /// It starts as an empty list, but the setter accepts null, so unlike the cloud lists it
        /// can become null.
        /// </summary>
        private List<MatchTerm> _UsedTerms = new List<MatchTerm>();

        /// <summary>
        /// Returns false when SrcLanID is 2052, 1028, 1042 or 1041 and true for any other value.
        /// For example, 2052 gives false, while 1033 or an unset 0 gives true.
        /// </summary>
        public bool IsMatchWholeWord()
        {
            // The ID is copied into a local once, so the four comparisons below all test the same
            // value.
            int lanId = SrcLanID;
            if (lanId == 2052
                || lanId == 1028
                || lanId == 1042
                || lanId == 1041 //如果是中文、韩文、繁体中文、日文，那么全字符匹配失效
            )
                return false;
            else
                return true;
        }

        /// <summary>
        /// Applies the same four-ID rule to TarLanID, so the two sides can differ. For example,
        /// with source 2052 and target 1033, IsMatchWholeWord is false and this method returns
        /// true.
        /// </summary>
        public bool IsMatchTargetWholeWord()
        {
            int lanId = TarLanID;
            if (lanId == 2052
               || lanId == 1028
               || lanId == 1042
               || lanId == 1041 //如果是中文、韩文、繁体中文、日文，那么全字符匹配失效
            )
                return false;
            else
                return true;
        }

        /// <summary>
        /// 最后的位置
        /// </summary>
        public string LastPosition
        {
            get { return lastPosition; }
            set { lastPosition = value; }
        }

        /// <summary>
        /// Has no initializer, so LastPosition is null by default, unlike the string fields that
        /// start as "".
        /// </summary>
        private string lastPosition;

        /// <summary>
        /// Writes ten "name -&gt; value" lines, one per listed field. Paths, flags, lists, XMID and
        /// CurDocName are left out, a null string prints as empty, and bools print as True or
        /// False.
        /// </summary>
        public override string ToString()
        {
            var st = new StringBuilder();
            st.AppendLine("SrcLanID  -> " + SrcLanID);
            st.AppendLine("TarLanID  -> " + TarLanID);
            st.AppendLine("HangYeID  -> " + HangYeID);
            st.AppendLine("TaskID    -> " + TaskID);
            st.AppendLine("SessionID -> " + SessionID);
            st.AppendLine("ProjectID -> " + ProjectID);
            st.AppendLine("OwnDocID  -> " + OwnDocID);
            st.AppendLine("UserID    -> " + UserID);
            st.AppendLine("UserType  -> " + UserType);
            st.AppendLine("IsTeamWork-> " + IsTeamWork);
            return st.ToString();
        }
    }


    /// <summary>
    /// TCAT公共变量
    /// </summary>
    public class CommonVariant
    {
        #region 支持文件目录

        /// <summary>
        /// 支持文件的目录
        /// </summary>
        public const string TCATSupportUrl = @"E:\TCAT\Vsto\TCATWord2003AddIn\TCATWord2003AddIn\bin\Debug\";

        #endregion

        #region 书签的字符全称

        /// <summary>
        /// 语句对应书签的名称全称
        /// </summary>
        public const string myBKName = "myBookMark";

        /// <summary>
        /// Its value matches the ending of myBookMark_Tar.
        /// </summary>
        public const string myTargetBkEnd = "_Tar";

        /// <summary>
        /// 原语句对应书签的名称
        /// </summary>
        public const string myBookMark_Src = "myBookMark_Src";

        /// <summary>
        /// 译语句对应书签的名称
        /// </summary>
        public const string myBookMark_Tar = "myBookMark_Tar";

        /// <summary>
        /// 内容控件对应书签的名称全称
        /// </summary>
        public const string myContentCtrl = "myValdaviaCtrl_";

        /// <summary>
        /// 增加书签 type
        /// </summary>
        public const int t_AddBookMark = 0x1;

        /// <summary>
        /// 激活句子 type
        /// </summary>
        public const int t_OpenSentence = 0x2;

        /// <summary>
        /// 解除激活句子 type
        /// </summary>
        public const int t_CloseSentence = 0x4;

        #endregion

        #region ====Excel 常量

        /// <summary>
        /// Sheet的名 用于存储Sheet的 TCAT信息
        /// </summary>
        public const string TCAT_SheetName = "Sheet_Valdavia_TCAT_Info";
        #endregion

        #region===== 三种文档类型的 TCloud生成文件后缀名
        /// <summary>
        /// As a const, this value is copied into any assembly that uses it at build time, so
        /// changing it means rebuilding those assemblies too.
        /// </summary>
        public const string TCLOUD_DATAFILE_SUFFIX = "_TRDATA";
        #endregion

        /// <summary>
        /// 组建名称
        /// </summary>
        public const string AppName = "TCloud";

        public const string CloudTermLib = "CloudTermLib";

        /// <summary>
        /// Always returns 2052 and reads no setting; this is one of the IDs for which whole-word
        /// matching is turned off.
        /// </summary>
        public static int CurrUILanguage()
        {
            return 2052;
        }
    }
}
