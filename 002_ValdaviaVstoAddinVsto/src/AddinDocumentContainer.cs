/*
 * Tracks Word documents and the AddinDocument wrapper for each, through the dictionary it
 * inherits. Unregistering tears a wrapper down before its entry is dropped. The current wrapper is
 * looked up from Word's active document. Activation, undo clearing and the translating config all
 * work on the inherited TranslatingDocument.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using Valdavia.Common.Data;
using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Vsto
{
    public class AddinDocumentContainer : AddinDocumentContainer<Document, AddinDocument>, IAddinDocumentContainer
    {
        #region #UnRegisterDocument(注销文档)UnRegisterDocument

        /// <summary>
        /// Documents that were never registered are skipped silently. UnLoad runs before the task
        /// pane is removed, and the entry is dropped last, so both teardown steps can still reach
        /// the wrapper.
        /// </summary>
        public override void UnRegisterDocument(Document doc)
        {
            if (AddinDocumentDict.ContainsKey(doc))
            {
                AddinDocumentDict[doc].UnLoad();
                AddinDocumentDict[doc].customTaskPaneComponent.RemoveCustomTaskPane();
                AddinDocumentDict.Remove(doc);
                LogHelper.DebugLog("UnRegisterDocument:" + doc.FullName);
            }
        }

        #endregion

        #region #CurrentAddinDocument 当前翻译对服对象CurrentAddinDocument

        public AddinDocument CurrentAddinDocument
        {
            get { return this[Globals.Application.ActiveDocument]; }
        }

        /// <summary>
        /// Word编辑视图下判断文档是否可以翻译
        /// </summary>
        /// <returns></returns>
        public bool IsActiveDocumentCanTranslate()
        {
            // Only the document whose full path equals ExcuteName counts as translatable; any
            // other active document returns false.
            return Globals.Application.ActiveDocument.FullName == Globals.ExcuteName;
        }

        public void CheckState(Document doc)
        {
            // The check only runs when both the active document and doc are registered. If focus
            // is on an unregistered document, even a registered doc is left unchecked.
            if (AddinDocumentDict.ContainsKey(Globals.Application.ActiveDocument) && AddinDocumentDict.ContainsKey(doc))
            {
                AddinDocumentDict[doc].CheckState();
            }
        }

        public bool ContainsDocument(Document doc)
        {
            return AddinDocumentDict.ContainsKey(doc);
        }

        #endregion

        public DocumentConfigBase TranslatingDocumentConfig
        {
            get
            {
                // Gives null when no document is being translated, so callers must handle a
                // missing config.
                if (TranslatingDocument != null)
                    return TranslatingDocument.DocConfig;
                return null;
            }
        }

        /// <summary>
        /// Explicit interface member that returns the same wrapper as the public property, typed as
        /// IAddinDocument.
        /// </summary>
        IAddinDocument IAddinDocumentContainer.CurrentAddinDocument
        {
            get { return this.CurrentAddinDocument; }
        }

        /// <summary>
        /// 激活文档
        /// </summary>
        public void Activate()
        {
            // Any exception from activating Word or the document is swallowed, so callers get no
            // failure signal.
            try
            {
                Globals.Application.Activate();
                if (TranslatingDocument!=null)
                {
                    TranslatingDocument.Doc.Activate();
                    TranslatingDocument.Doc.ActiveWindow.SetFocus();
                }

            }
            catch
            {
            }
        }

        #region #CustomUndoRecord(自定义回退记录)

        public void CustomUndoRecord(System.Action action, string name)
        {
            if (action != null)
                action();
            // After the action runs, Word's undo history for the translating document is cleared,
            // so the action's edits cannot be undone through Word.
            TranslatingDocument.Doc.UndoClear();
        }

        public void CustomUndoRecord(System.Action action)
        {
            this.CustomUndoRecord(action, string.Empty);
        }

        public bool Is2010Version()
        {
            // Parses the first two characters of the version string: "14.0" gives 14 and true,
            // while "16.0" gives false.
            return int.Parse(Globals.Application.Version.Substring(0, 2)) == 14;
        }

        #endregion
    }
}
