using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 服务初始化
    /// </summary>
    public static class ServiceManager
    {
        /// <summary>
        /// The language tables and the look-up service of the current document (its source
        /// language's sentence rules).
        /// </summary>
        public static void initService()
        {
            LanguageTypeTurner.InitLanguageTypeList();
            if (ConfigFactory.DocumentConfig != null)
            {
                ModuleDataManager.Instance.SetPrjInfo(ConfigFactory.DocumentConfig);
            }
        }
    }
}
