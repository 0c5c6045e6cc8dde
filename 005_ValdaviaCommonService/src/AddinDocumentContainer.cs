using System.Collections.Generic;
using System.Linq;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 文档容器：one AddinDocument per open Office document.
    /// </summary>
    public abstract class AddinDocumentContainer<TDoc, TAddinDoc> where TAddinDoc : AddinDocument<TDoc>
    {
        private readonly Dictionary<TDoc, TAddinDoc> addinDocumentDict = new Dictionary<TDoc, TAddinDoc>();

        protected Dictionary<TDoc, TAddinDoc> AddinDocumentDict
        {
            get { return addinDocumentDict; }
        }

        /// <summary>The document's AddinDocument, or null when it is not registered.</summary>
        public TAddinDoc this[TDoc doc]
        {
            get
            {
                TAddinDoc addinDoc;
                return doc != null && addinDocumentDict.TryGetValue(doc, out addinDoc) ? addinDoc : null;
            }
        }

        /// <summary>正在翻译的文档，没有时为 null</summary>
        public TAddinDoc TranslatingDocument
        {
            get { return addinDocumentDict.Values.FirstOrDefault(d => d.IsTranslating); }
        }

        /// <summary>注册文档：the document's AddinDocument is kept under the document.</summary>
        public void RegisterDocument(TDoc doc, TAddinDoc addinDoc)
        {
            addinDocumentDict[doc] = addinDoc;
        }

        /// <summary>注销文档</summary>
        public abstract void UnRegisterDocument(TDoc doc);
    }
}
