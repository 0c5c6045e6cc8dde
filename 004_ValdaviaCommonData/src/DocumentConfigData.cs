/*
 * Property-based version of the document settings, with the same defaults, term list, whole-word
 * rules and ToString output as DocumentConfigBase. It has no corpus lists and no
 * PrimaryCorpusChecked. The constructor sets most values explicitly, while WindowLessTranslation,
 * WindowLessHighlight and IsProtectDoc keep the default false, and LastPosition keeps null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Valdavia.Common.Data
{
    public class DocumentConfigData
    {
        /// <summary>
        /// Auto-properties would otherwise start as null or 0, so the strings are set to "" here;
        /// without this, ToString and string comparisons would see null.
        /// </summary>
        public DocumentConfigData()
        {
            //项目ID
            XMID = "";
            //IsTeamWork
            IsTeamWork = false;
            //生成ProjectID
            ProjectID = "";
            //doc当前打开的文件名
            CurDocName = "";
            UserID = "";
            UserType = "";
            //doc当前打开文件的唯一标识
            OwnDocID = "";
            //当前用户CloudSessionID 用于存储到doc文件自定义属性中
            SessionID = "";
            TaskID = "";
            //备份术语回写文件目录
            BackupfileTermPath = "";
            //行业版本
            HangYeID = 0;
            //翻译的源语言
            SrcLanID = 0;
            //翻译的目标语言
            TarLanID = 0;
            //备份文件目录
            BackupfilePath = "";
            //执行文档的模式
            StartupMode = ManuscriptStartupMode.StandAlone;
            // Together with StartupMode, these are the only defaults that are not empty, zero or
            // false.
            RoleVisitorModeOfTCloud = RoleVisitorMode.TR;
            IsShowAll = 1;
        }

        /// <summary>
        /// 保存云语料的项目ID
        /// </summary>
        public string XMID { get; set; }

        public bool IsTeamWork { get; set; }

        public string ProjectID { get; set; }

        public string CurDocName { get; set; }

        public string UserID { get; set; }

        public string UserType { get; set; }
        /// <summary>
        /// 文档的OwnDocID，用于协同翻译
        /// </summary>
        public string OwnDocID { get; set; }

        public string SessionID { get; set; }

        public string TaskID { get; set; }

        public string BackupfileTermPath { get; set; }
        /// <summary>
        /// 行业版本
        /// </summary>
        public int HangYeID { get; set; }
        /// <summary>
        /// 翻译的源语言
        /// </summary>
        public int SrcLanID { get; set; }
        /// <summary>
        /// 翻译的目标语言
        /// </summary>
        public int TarLanID { get; set; }
        /// <summary>
        /// 备份文件目录
        /// </summary>
        public string BackupfilePath { get; set; }
        /// <summary>
        /// 执行文档的模式
        /// </summary>
        public ManuscriptStartupMode StartupMode { get; set; }

        public RoleVisitorMode RoleVisitorModeOfTCloud { get; set; }

        /// <summary>
        /// 是否为预览模式
        /// </summary>
        public int IsShowAll { get; set; }

        /// <summary>
        /// 是否不启用翻译框
        /// </summary>
        public bool WindowLessTranslation { get; set; }

        /// <summary>
        /// 是否不启用匹配高亮
        /// </summary>
        public bool WindowLessHighlight { get; set; }

        /// <summary>
        /// 是否对文档进行保护，如果进行了文档保护的话，所有非TranSn操作的用户将无法修改文档。
        /// </summary>
        public bool IsProtectDoc { get; set; }

        /// <summary>
        /// 新加的变量,术语云使用的语料
        /// </summary>
        public List<CloudTermChecked> CloudTermCheckedChoose
        {
            //获取 被选中的云术语
            get { return (from r in CloudTermCheckedList where r.IsChecked select r).ToList(); }
        }

        /// <summary>
        /// 术语云的列表
        /// </summary>
        public List<CloudTermChecked> CloudTermCheckedList
        {
            // Creates and stores an empty list on the first read, so CloudTermCheckedChoose and
            // other callers never get null.
            get
            {
                //初始化判断
                _cloudTermCheckedList = _cloudTermCheckedList ?? new List<CloudTermChecked>();
                return _cloudTermCheckedList;
            }
            set
            {
                // Null is accepted here; the next read replaces it with a new empty list.
                _cloudTermCheckedList = value;
            }
        }
        /// <summary>
        /// 保存术语云下载的有值
        /// </summary>
        private List<CloudTermChecked> _cloudTermCheckedList;

        /// <summary>
        /// 保存云端 在进度条当前位置的所有匹配术语（颜色标记）
        /// </summary>
        public List<MatchTerm> UsedTerms
        {
            get { return _UsedTerms; }
            set { _UsedTerms = value; }
        }
        /// <summary>
        /// It starts non-null, but assigning null through UsedTerms is kept as is.
        /// </summary>
        private List<MatchTerm> _UsedTerms = new List<MatchTerm>();

        /// <summary>
        /// The property is read for each comparison, so it gives the same result as
        /// DocumentConfigBase: false for 2052, 1028, 1042 or 1041 and true otherwise.
        /// </summary>
        public bool IsMatchWholeWord()
        {
            if (SrcLanID == 2052
                || SrcLanID == 1028
                || SrcLanID == 1042
                || SrcLanID == 1041 //如果是中文、韩文、繁体中文、日文，那么全字符匹配失效
            )
                return false;
            else
                return true;
        }

        /// <summary>
        /// The same rule applied to TarLanID, independent of the source check.
        /// </summary>
        public bool IsMatchTargetWholeWord()
        {
            if (TarLanID == 2052
                || TarLanID == 1028
                || TarLanID == 1042
                || TarLanID == 1041 //如果是中文、韩文、繁体中文、日文，那么全字符匹配失效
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
        /// Null until LastPosition is set, since the constructor does not assign it.
        /// </summary>
        private string lastPosition;

        /// <summary>
        /// Same ten-line output as DocumentConfigBase.ToString; fields that are not listed are
        /// omitted.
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
}
