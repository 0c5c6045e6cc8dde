/*
 * Base for one section of the lookup page. GetHtmlTag supplies placeholder markup whose element id
 * equals HtmlMarkId, and InitHtml fills Html from GetContentHtml for the given Sentence and
 * CurrentConfig.
 */
using Valdavia.Common.Data;
using Valdavia.Common.Service;

using System.Web;
using Valdavia.Framework.Log;

namespace Valdavia.VstoAddin.Vsto
{
    public abstract class HtmlMarkBase
    {
        protected HtmlMarkBase()
        {

        }

        protected abstract string GetContentHtml();

        public string Html { get; protected set; }

        public string Sentence { get; set; }

        public void InitHtml()
        {
            this.Html = GetContentHtml();
        }

        public abstract string HtmlMarkId { get; }

        public object CurrentConfig { get; set; }

        public abstract string GetHtmlTag();
    }
}
