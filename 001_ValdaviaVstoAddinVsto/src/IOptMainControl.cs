/*
 * Main options control passed to each page's Init, giving access to document and system
 * configuration.
 */
using System;
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Vsto
{
    public interface IOptMainControl
    {
        void CanExecute();
        DocumentConfigBase DocumentConfig { get; }
        SystemConfigData SystemConfig { get; }
        event Action<int, int> LanguageChangedEvent;
    }
}
