/*
 * Keeps the registry of AddinDocument objects keyed by Excel workbook and answers questions about
 * the workbook Excel reports as active: which document it is, whether its path matches the name
 * recorded as executing, and whether a document's state should be rechecked. Unregistering unloads
 * a document before dropping it from the dictionary. Activation re-activates the current workbook
 * and ignores failures, and undo recording just runs the given action.
 */
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Data;
using Valdavia.Framework.Controls;
using Valdavia.VstoAddin.Service;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Valdavia.Framework.Utility;
namespace Valdavia.VstoAddin.Vsto
{
    public class AddinDocumentContainer : AddinDocumentContainer<Excel.Workbook, AddinDocument>, IAddinDocumentContainer
    {

        /// <summary>
        /// 初始化AddinDocumentContainer对象。
        /// </summary>
        public AddinDocumentContainer()
            : base()
        {

        }


        /// <summary>
        /// 注销文档。
        /// </summary> 
        /// <param name="doc">文档。</param>
        public override void UnRegisterDocument(Excel.Workbook doc)
        {
            // A workbook that was never registered is ignored; a registered one is unloaded while
            // still in the dictionary and then removed.
            if (AddinDocumentDict.ContainsKey(doc))
            {
                AddinDocumentDict[doc].UnLoad();
                AddinDocumentDict.Remove(doc);
            }
        }

        /// <summary>
        /// 获取当前活动的文档。
        /// </summary>
        public AddinDocument CurrentAddinDocument
        {
            get
            {
                return this[(Globals.Application as Excel.Application).ActiveWorkbook];
            }
        }

        public bool IsActiveDocumentCanTranslate()
        {
            // Only the workbook whose full path matches the recorded executing name counts as
            // translatable; the comparison is case-sensitive, and a null active workbook throws.
            return (Globals.Application as Excel.Application).ActiveWorkbook.FullName == Globals.ExcuteName;
        }


        public void CheckState(Excel.Workbook doc)
        {
            // The state check runs only when both the active workbook and doc are registered, so
            // nothing happens while an unmanaged workbook is active or for an unmanaged doc.
            if (AddinDocumentDict.ContainsKey((Globals.Application as Excel.Application).ActiveWorkbook) && AddinDocumentDict.ContainsKey(doc))
            {
                AddinDocumentDict[doc].CheckState();
            }
        }

        public bool ContainsDocument(Excel.Workbook doc)
        {
            return AddinDocumentDict.ContainsKey(doc);
        }

        public DocumentConfigBase TranslatingDocumentConfig
        {
            get
            {
                // Null when no document is translating.
                if (TranslatingDocument != null)
                {
                    return TranslatingDocument.DocConfig;
                }
                else
                {
                    return null;
                }
            }
        }

        IAddinDocument IAddinDocumentContainer.CurrentAddinDocument
        {
            get
            {
                return CurrentAddinDocument;
            }
        }
        public void Activate()
        {
            // Failures, such as a null active workbook, are caught and ignored, so activation
            // never throws.
            try
            {
                (Globals.Application as Excel.Application).ActiveWorkbook.Activate();
            }
            catch
            { }
        }
        public void CustomUndoRecord(Action action, string name)
        {
            // The action runs immediately and name is not used; a null action does nothing.
            if (action != null)
            {
                action();
            }
        }
        public void CustomUndoRecord(Action action)
        {
            CustomUndoRecord(action, string.Empty);
        }
        public bool Is2010Version()
        {
            // Parses the first two characters of the version string: "14.0" gives 14 and returns
            // true, while "16.0" gives 16 and returns false. A version whose first two characters
            // are not both digits makes int.Parse throw.
            return int.Parse((Globals.Application as Excel.Application).Version.Substring(0, 2)) == 14;
        }
    }
}
