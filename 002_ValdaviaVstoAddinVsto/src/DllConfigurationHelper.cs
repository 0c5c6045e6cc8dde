using System.Configuration;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 插件配置：the add-in's own .config file (Valdavia.VstoAddin.Vsto.dll.config beside it).
    /// </summary>
    public static class DllConfigurationHelper
    {
        public static Configuration GetConfiguration()
        {
            return ConfigurationManager.OpenExeConfiguration(typeof(DllConfigurationHelper).Assembly.Location);
        }
    }
}
