/*
 * Root configuration object that groups fifteen section objects from the ConfigObject namespace.
 * The constructor creates each section, so a new instance has no null sections and every value is
 * that section's own default. The setters allow a whole section to be replaced, including with
 * null, and nothing re-creates a section after that.
 */
using Valdavia.Common.Data.Entity.Config.ConfigObject;

namespace Valdavia.Common.Data
{
    public class SysConfigData
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SysConfigData()
        {
            // Each section's constructor supplies its defaults. For example, ExcelOption starts
            // with placement 1, direction 2 and mode 1, and FeedBack starts with width 400 and
            // height 300.
            ExcelOption = new ExcelOptionConf();
            FeedBack = new FeedBackConf();
            FunctionShortcuts = new FunctionShortcutsConf();
            Infomation = new InfomationConf();
            Other = new OtherConf();
            PicWordOption = new PicWordOptionConf();
            Server = new ServerConf();
            Showenable = new ShowenabledConf();
            SysInfo = new SysInfoConf();
            // A property named System hides the System namespace inside this class, so code here
            // would need global::System to reach that namespace.
            System = new SystemConf();
            TCloudTerm = new TCloudTermConf();
            TranslationEngine = new TranslationEngineConf();
            TranslationOption = new TranslationOptionConf();
            Update = new UpdateConf();
            // MaxResult starts at 0, which the section's own comment treats as returning all
            // results.
            ViewLocalLibraryWordExamples = new ViewLocalLibraryWordExamplesConf();
        }

        /// <summary>
        /// 获取、设置excle文件的配置信息
        /// </summary>
        public ExcelOptionConf ExcelOption { get; set; }

        /// <summary>
        /// 获取、设置反馈的配置信息
        /// </summary>
        public FeedBackConf FeedBack { get; set; }

        /// <summary>
        /// 获取、设置快捷菜单的配置信息
        /// </summary>
        public FunctionShortcutsConf FunctionShortcuts { get; set; }

        /// <summary>
        /// 获取、设置信息显示的配置信息
        /// </summary>
        public InfomationConf Infomation { get; set; }

        /// <summary>
        /// 其他相关配置
        /// </summary>
        public OtherConf Other { get; set; }

        /// <summary>
        /// 图文窗口配置信息
        /// </summary>
        public PicWordOptionConf PicWordOption { get; set; }

        /// <summary>
        /// 服务器配置信息
        /// </summary>
        public ServerConf Server { get; set; }

        /// <summary>
        /// 是否启用配置
        /// </summary>
        public ShowenabledConf Showenable { get; set; }

        /// <summary>
        /// 一般信息配置
        /// </summary>
        public SysInfoConf SysInfo { get; set; }

        /// <summary>
        /// 是否启用菜单相应配置
        /// </summary>
        public SystemConf System { get; set; }

        /// <summary>
        /// 术语云启动配置信息
        /// </summary>
        public TCloudTermConf TCloudTerm { get; set; }

        /// <summary>
        /// 默认翻译译文配置信息
        /// </summary>
        public TranslationEngineConf TranslationEngine { get; set; }

        /// <summary>
        /// 翻译选项默认配置信息
        /// </summary>
        public TranslationOptionConf TranslationOption { get; set; }

        /// <summary>
        /// 更新信息配置
        /// </summary>
        public UpdateConf Update { get; set; }

        /// <summary>
        /// 术语机助返回语料数
        /// </summary>
        public ViewLocalLibraryWordExamplesConf ViewLocalLibraryWordExamples { get; set; }
    }
}
