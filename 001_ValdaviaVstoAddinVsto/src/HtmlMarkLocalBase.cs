/*
 * Adds a GetALanguageText that returns its input unchanged, and DocConfig, which casts
 * CurrentConfig to DocumentConfigBase.
 */
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Vsto
{
    public abstract class HtmlMarkLocalBase : HtmlMarkBase
    {
        public string GetALanguageText(string str)
        {
            return str;
        }

        public DocumentConfigBase DocConfig
        {
            get
            {
                return (DocumentConfigBase)CurrentConfig;
            }
        }
    }
}
