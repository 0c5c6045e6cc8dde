using Valdavia.Common.Data;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 配置工厂：the configuration the add-in works with now.
    /// </summary>
    public static class ConfigFactory
    {
        /// <summary>所有文档的容器</summary>
        public static IAddinDocumentContainer Container { get; set; }

        /// <summary>当前翻译文档的配置</summary>
        public static DocumentConfigBase DocumentConfig { get; set; }

        /// <summary>系统配置</summary>
        public static SystemConfigData SysConfig
        {
            get { return SystemConfigManager.Instance.SystemConfig; }
        }

        /// <summary>
        /// 初始化配置：loads the system config and makes docConfig (when there is one) the current
        /// document config.
        /// </summary>
        public static void InitConfig(DocumentConfigBase docConfig)
        {
            SystemConfigManager manager = SystemConfigManager.Instance;
            if (docConfig != null)
            {
                DocumentConfig = docConfig;
            }
        }
    }
}
