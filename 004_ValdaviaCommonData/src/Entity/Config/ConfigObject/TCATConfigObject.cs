namespace Valdavia.Common.Data.Entity.Config.ConfigObject
{
    #region 1、excle配置信息

    /// <summary>
    /// Excel options are plain integers; defaults are placement 1, direction 2 and mode 1.
    /// </summary>
    public class ExcelOptionConf
    {
        public ExcelOptionConf()
        {
            //译文位置
            TranslationPlacement = 1; //默认值
            //翻译方向
            TranslationDirection = 2; //默认值
            //默认翻译模式
            TranslationMode = 1; //默认值
        }

        public int TranslationPlacement { get; set; }

        public int TranslationDirection { get; set; }

        public int TranslationMode { get; set; }
    }

    #endregion

    #region 2、反馈配置信息

    /// <summary>
    /// Feedback window defaults to 400 by 300 with an empty address.
    /// </summary>
    public class FeedBackConf
    {
        public FeedBackConf()
        {
            //反馈地址
            FeedBackUrl = "";
            //反馈窗口配置信息
            Width = 400;
            Height = 300;
        }

        /// <summary>
        /// 反馈地址
        /// </summary>
        public string FeedBackUrl { get; set; }

        /// <summary>
        /// 反馈窗口的宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 反馈窗口的高度
        /// </summary>
        public int Height { get; set; }
    }

    #endregion

    #region 4、本地快捷键配置信息

    /// <summary>
    /// Shortcut texts for each command; every one starts as "", so an unset shortcut is the empty
    /// string, never null.
    /// </summary>
    public class FunctionShortcutsConf
    {
        public FunctionShortcutsConf()
        {
            //术语跟踪
            AddTerms = "";
            BeginTran = "";
            CancelTransed = "";
            StartLessTran = "";
            SaveLessTran = "";
            TranslationAssistant = "";
            ToSetProperties = "";
            AuxiliaryTranslation = "";
            AutomaticTranslation = "";
            PreviewTheMachineTranslation = "";
            ViewTheTransed = "";
            NotationTerms = "";
            DeleteTerms = "";
            RemoveTheSource = "";
            ExportTranslationDraft = "";
            CorpusManagement = "";
            LowerErrorCheck = "";
            ViewProjectTerm = "";
            ViewProjectQuestioned = "";
            HelpInformation = "";
            AboutTCloud = "";
            Feedback = "";
            BatchReplacement = "";
            SubmitRevisedCorpus = "";
            ReleaseInfo = "";
            ELPTask = "";
        }

        /// <summary>
        /// 术语跟踪
        /// </summary>
        public string AddTerms { get; set; }

        public string BeginTran { get; set; }

        public string CancelTransed { get; set; }

        public string StartLessTran { get; set; }

        public string SaveLessTran { get; set; }

        public string TranslationAssistant { get; set; }

        public string ToSetProperties { get; set; }

        public string AuxiliaryTranslation { get; set; }

        public string AutomaticTranslation { get; set; }

        public string PreviewTheMachineTranslation { get; set; }

        public string ViewTheTransed { get; set; }

        public string NotationTerms { get; set; }

        public string DeleteTerms { get; set; }

        public string RemoveTheSource { get; set; }

        public string ExportTranslationDraft { get; set; }

        public string CorpusManagement { get; set; }

        public string LowerErrorCheck { get; set; }

        public string ViewProjectTerm { get; set; }

        public string ViewProjectQuestioned { get; set; }

        public string HelpInformation { get; set; }

        public string AboutTCloud { get; set; }

        public string Feedback { get; set; }

        public string BatchReplacement { get; set; }

        public string SubmitRevisedCorpus { get; set; }

        public string ReleaseInfo { get; set; }

        public string ELPTask { get; set; }
    }

    #endregion

    #region 5、相关信息显示配置信息

    /// <summary>
    /// Same shape as FeedBackConf: empty address and a 400 by 300 window.
    /// </summary>
    public class InfomationConf
    {
        public InfomationConf()
        {
            //信息url
            ShowInfoUrl = "";
            //信息窗口配置信息
            Width = 400;
            Height = 300;
        }

        /// <summary>
        /// 信息url
        /// </summary>
        public string ShowInfoUrl { get; set; }

        /// <summary>
        /// 信息窗口的宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 信息窗口的高度
        /// </summary>
        public int Height { get; set; }
    }

    #endregion

    #region 6、其他配置相关信息

    /// <summary>
    /// All numeric options default to 0 and HideButtonNames to "", so a fresh instance behaves as
    /// if each option were unset.
    /// </summary>
    public class OtherConf
    {
        public OtherConf()
        {
            //悬浮显示对话框时间
            MouseHoverTime = 0;
            //翻译时自动按时间保存文件
            AutosaveInterval = 0;
            //是否在无匹配结果时自动翻译
            IsAllowAutoTransUseMachine = 0;
            //启动同步
            AllowStartSync = false;
            //术语机助 术语返回数量
            LocalLibraryWordMaxResult = 0;
            //隐藏按钮的名称
            HideButtonNames = "";
            LibraryId = 0;
        }

        /// <summary>
        /// 悬浮显示对话框时间
        /// </summary>
        public int MouseHoverTime { get; set; }

        /// <summary>
        /// 翻译时自动按时间保存文件
        /// </summary>
        public int AutosaveInterval { get; set; }

        /// <summary>
        /// 是否在无匹配结果时自动翻译
        /// </summary>
        public int IsAllowAutoTransUseMachine { get; set; }

        /// <summary>
        /// 启动同步
        /// </summary>
        public bool AllowStartSync { get; set; }

        /// <summary>
        /// 术语机助 术语返回数量
        /// </summary>
        public int LocalLibraryWordMaxResult { get; set; }

        /// <summary>
        /// 隐藏按钮的名称
        /// </summary>
        public string HideButtonNames { get; set; }

        public int LibraryId { get; set; }
    }

    #endregion

    #region 7、图文对译配置信息

    /// <summary>
    /// Picture-text window settings; font sizes and position default to 0, so readers must treat 0
    /// as unset.
    /// </summary>
    public class PicWordOptionConf
    {
        //构造函数
        public PicWordOptionConf()
        {
            //审核 警告
            AllowCheckError = false;
            //窗口属性
            Width = 400;
            // Opacity is a fraction; 0.95 leaves the window slightly see-through.
            Opacity = 0.95;
            Background = "";
            //源字体相关
            SrcFontFamilyName = "";
            SrcFontSize = 0;
            //目标字体相关
            TarFontFamilyName = "";
            TarFontSize = 0;
            Left = 0;
            Top = 0;
            //下一句快捷键类型
            NextSentKeyboardShortcutType = 0;
        }

        /// <summary>
        /// 审核 警告
        /// </summary>
        public bool AllowCheckError { get; set; }

        /// <summary>
        /// 图文窗口距离桌面右侧距离 ----最大化坐标
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 图文窗口透明度
        /// </summary>
        public double Opacity { get; set; }

        /// <summary>
        /// 图文窗口的颜色
        /// </summary>
        public string Background { get; set; }

        /// <summary>
        /// 图文窗口源文本的字体名称
        /// </summary>
        public string SrcFontFamilyName { get; set; }

        /// <summary>
        /// 图文窗口源文本的字体大小
        /// </summary>
        public int SrcFontSize { get; set; }

        /// <summary>
        /// 图文窗口目标文本的字体名称
        /// </summary>
        public string TarFontFamilyName { get; set; }

        /// <summary>
        /// 图文窗口目标文本的字体大小
        /// </summary>
        public int TarFontSize { get; set; }

        /// <summary>
        /// 图文窗口距离桌面左侧距离
        /// </summary>
        public int Left { get; set; }

        /// <summary>
        /// 图文窗口距离桌面上方距离
        /// </summary>
        public int Top { get; set; }

        /// <summary>
        /// 图文对译下句快捷键类型 0为 下一句，1为回车键
        /// </summary>
        public int NextSentKeyboardShortcutType { get; set; }
    }

    #endregion

    #region 8、服务器配置信息

    /// <summary>
    /// Both server addresses start empty; callers must fill them before any request.
    /// </summary>
    public class ServerConf
    {
        public ServerConf()
        {
            //登录地址
            LoginServer = "";
            //翻译地址
            Wattserver = "";
        }

        /// <summary>
        /// 登录地址
        /// </summary>
        public string LoginServer { get; set; }

        /// <summary>
        /// 翻译地址
        /// </summary>
        public string Wattserver { get; set; }
    }

    #endregion    

    #region 9、是否启用菜单栏

    /// <summary>
    /// Every menu and button flag defaults to false, so each feature stays hidden until
    /// configuration turns it on.
    /// </summary>
    public class ShowenabledConf
    {
        public ShowenabledConf()
        {
            //相关信息(功能暂无)
            Infomationshow_enabled = false;
            //反馈
            FeedBackshow_enabled = false;
            //帮助
            Helpshow_enabled = false;
            //视图 菜单 领料任务时 运行环境(语言)切换等菜单匹配 
            Languagelocalizationchage_enabled = false;
            //视图 菜单 领料任务
            ELP_enabled = false;
            //术语 跳转到 查看项目词汇（对应bt2）
            ViewProjectTerm_enabled = false;
            //术语 视图 跳转到 查看项目问题（对应bt3）
            ViewProjectQuestion_enabled = false;
            //术语 PDF转换 按钮（对应bt4）
            PDFConvert_enabled = false;
            //术语 批量替换 按钮（对应bt5）
            BatchReplace_enabled = false;
            //术语 保存当前术语集复合版 按钮（对应bt6）
            SubmitCorpus_enabled = false;
            //登录窗口
            ShowLoginForm = false;
            //导入MIF XML 文件（对应 mfxmlSwitch）
            ImportMifXml_enabled = false;
            //漏译检查（对应 btCheckLeak）
            CheckLeak_enabled = false;
            //错误检查（对应 btCheckError）
            CheckError_enabled = false;
            //取消翻译 按钮（对应 btCancelTransed）
            CancelTransed_enabled = false;
            //检查更新 按钮（对应 btCheckUpdates）
            CheckUpdates_enabled = false;
            //清空原文 按钮 （对应 btClearSrc）
            ClearSrc_enabled = false;
        }

        public bool Infomationshow_enabled { get; set; }

        public bool FeedBackshow_enabled { get; set; }

        public bool Helpshow_enabled { get; set; }

        public bool Languagelocalizationchage_enabled { get; set; }

        public bool ELP_enabled { get; set; }

        public bool ViewProjectTerm_enabled { get; set; }

        public bool ViewProjectQuestion_enabled { get; set; }

        public bool PDFConvert_enabled { get; set; }

        public bool BatchReplace_enabled { get; set; }

        public bool SubmitCorpus_enabled { get; set; }

        public bool ShowLoginForm { get; set; }

        public bool ImportMifXml_enabled { get; set; }

        public bool CheckLeak_enabled { get; set; }

        public bool CheckError_enabled { get; set; }

        public bool CancelTransed_enabled { get; set; }

        public bool CheckUpdates_enabled { get; set; }

        public bool ClearSrc_enabled { get; set; }
    }

    #endregion    

    #region 10、一般信息配置信息

    /// <summary>
    /// Language IDs use the same numbering as DocumentConfigData.SrcLanID and TarLanID; both
    /// default to 0.
    /// </summary>
    public class SysInfoConf
    {
        public SysInfoConf()
        {
            //是否为协同翻译
            IsTeamWork = false;
            //领料任务 用户名称
            UserName = "";
            //领料任务 行业版本
            HangYeVer = 0;
            //版本号
            SystemVer = "";
            //翻译的源语言
            SrcLanID = 0;
            //翻译的目标语言
            TarLanID = 0;
            //本地化后不再变化（用于b/s云库模式）
            FixLan = false;
        }

        public bool IsTeamWork { get; set; }

        public string UserName { get; set; }

        public int HangYeVer { get; set; }

        public string SystemVer { get; set; }

        /// <summary>
        /// 翻译的源语言
        /// </summary>
        public int SrcLanID { get; set; }

        /// <summary>
        /// 翻译的目标语言
        /// </summary>
        public int TarLanID { get; set; }

        /// <summary>
        /// 本地化后不再变化（用于b/s云库模式）
        /// </summary>
        public bool FixLan { get; set; }
    }

    #endregion


    #region 12、是否开启翻译组件

    /// <summary>
    /// A single flag, false by default.
    /// </summary>
    public class SystemConf
    {
        public SystemConf()
        {
            //是否开启翻译组件
            DisnableWordAddIns = false;
        }

        public bool DisnableWordAddIns { get; set; }
    }

    #endregion

    #region 第13块

    #region 13.1、TCloudTermAPI配置信息

    /// <summary>
    /// Term cloud login state; Password and Token are plain strings with no protection in this
    /// class.
    /// </summary>
    public class TCloudTermConf
    {
        public TCloudTermConf()
        {
            //术语云 版本
            PitayaVersion = "";
            //术语云 是否登录
            IsLoggedInTermCloud = false;
            //術語雲 術語查詢 域名
            HostUrl = "";
            //術語雲 註冊地址
            RegisterUrl = "";
            //術語雲 登錄記錄用戶名密碼
            IsRecord = false;
            //术语云 登录管理用户名
            UserName = "";
            //术语云 登录管理密码
            Password = "";
            //术语云 登录管理 允许自动登录
            AutoLogin = false;
            //术语云 登录管理 Token
            Token = "";
        }

        /// <summary>
        /// 術語雲 版本
        /// </summary>
        public string PitayaVersion { get; set; }

        /// <summary>
        /// 术语云 是否登录
        /// </summary>
        public bool IsLoggedInTermCloud { get; set; }

        /// <summary>
        /// 術語雲 術語查詢 域名
        /// </summary>
        public string HostUrl { get; set; }

        /// <summary>
        /// 術語雲 註冊地址
        /// </summary>
        public string RegisterUrl { get; set; }

        /// <summary>
        /// 術語雲 登錄記錄用戶名密碼
        /// </summary>
        public bool IsRecord { get; set; }

        /// <summary>
        /// 术语云 登录管理用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 术语云 登录管理密码
        /// </summary>
        public string Password { get; set; }



        /// <summary>
        /// 术语云 登录管理 允许自动登录
        /// </summary>
        public bool AutoLogin { get; set; }


        /// <summary>
        /// 术语云 登录管理 Token
        /// </summary>
        public string Token { get; set; }

    }

    #endregion

    #region 13.2、翻译译文默认配置信息

    /// <summary>
    /// Result source toggles all default to off, and HtmlMark to 0.
    /// </summary>
    public class TranslationEngineConf
    {
        public TranslationEngineConf()
        {
            //HTML标记
            HtmlMark = 0;
            //机器翻译
            MachineTranslation = false;
            //网络释义
            NetworkMeaning = false;
            //参考实例
            ReferenceExample = false;
            //自动查找译文
            IsAutoSearch = false;
        }

        /// <summary>
        /// 替换规则
        /// </summary>
        public int HtmlMark { get; set; }

        /// <summary>
        /// 机器翻译
        /// </summary>
        public bool MachineTranslation { get; set; }

        /// <summary>
        /// 网络释义
        /// </summary>
        public bool NetworkMeaning { get; set; }

        /// <summary>
        /// 参考实例
        /// </summary>
        public bool ReferenceExample { get; set; }

        /// <summary>
        /// 自动查找译文
        /// </summary>
        public bool IsAutoSearch { get; set; }
    }

    #endregion

    #region 13.3、翻译选项默认配置信息

    /// <summary>
    /// MatchRate and TransMode default to 0; nothing here checks their range.
    /// </summary>
    public class TranslationOptionConf
    {
        public TranslationOptionConf()
        {
            //翻译时自动备份
            IsAutoBackupFile = false;
            //自动套用机器翻译
            IsUseMachineTranslate = false;
            //启用自动关联
            IsUseAssociableInput = false;
            //最低匹配度
            MatchRate = 0;
            //工作模式
            this.TransMode = 0;
        }

        /// <summary>
        /// 翻译时自动备份
        /// </summary>
        public bool IsAutoBackupFile { get; set; }

        /// <summary>
        /// 自动套用机器翻译
        /// </summary>
        public bool IsUseMachineTranslate { get; set; }

        /// <summary>
        /// 启用自动关联
        /// </summary>
        public bool IsUseAssociableInput { get; set; }

        /// <summary>
        /// 最低匹配度
        /// </summary>
        public int MatchRate { get; set; }

        /// <summary>
        /// 工作模式
        /// </summary>
        public int TransMode { get; set; }
    }

    #endregion 

    #region 13.4、术语机助语料检索数量信息

    /// <summary>
    /// The constructor comment marks 0 as meaning all results.
    /// </summary>
    public class ViewLocalLibraryWordExamplesConf
    {
        public ViewLocalLibraryWordExamplesConf()
        {
            //和谐翻译数量 0为全部
            MaxResult = 0; //默认值
        }

        /// <summary>
        /// 和谐翻译数量
        /// </summary>
        public int MaxResult { get; set; }
    }

    #endregion

    #region 13.5、更新信息配置信息

    /// <summary>
    /// Update address and current version both start empty.
    /// </summary>
    public class UpdateConf
    {
        public UpdateConf()
        {
            //更新url
            UpdateHostUrl = "";
            //检查版本
            CurrVer = "";
        }

        /// <summary>
        /// 更新url
        /// </summary>
        public string UpdateHostUrl { get; set; }

        /// <summary>
        /// 检查版本
        /// </summary>
        public string CurrVer { get; set; }
    }

    #endregion

    #endregion
}
