using Microsoft.Office.Interop.Word;
using Valdavia.Common.Service;
using Office = Microsoft.Office.Core;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 任务窗格组件（Word）：each document has its own component and pane.
    /// </summary>
    public partial class CustomTaskPaneComponent : IAddinComponent<Document>
    {
        /// <summary>
        /// Each document has its own component, made by its AddinDocument.
        /// </summary>
        private readonly AddinDocument owner;
        private Office.CustomTaskPane pane;

        public CustomTaskPaneComponent(AddinDocument owner)
        {
            this.owner = owner;
        }

        /// <summary>The document's pane; null while the document has none and is not the active one.</summary>
        private Office.CustomTaskPane Pane
        {
            get
            {
                // Once found, the pane is kept. It is looked up by the document's FullName first;
                // failing that, the current pane is taken only if this document is the active one.
                // Count is checked because ActiveDocument fails with no document open.
                if (pane == null && owner.Doc != null)
                {
                    Office.CustomTaskPane found;
                    if (Globals.CurrentCustomTaskPaneList.TryGetValue(owner.Doc.FullName, out found)) pane = Follow(found);
                    else if (Globals.Application != null && Globals.Application.Documents.Count > 0 && Globals.Application.ActiveDocument == owner.Doc) pane = Follow(Globals.CurrentCustomTaskPane);
                }
                return pane;
            }
        }

        /// <summary>移除窗格：the document closes, so its pane goes.</summary>
        public void RemoveCustomTaskPane()
        {
            // The entry goes from the list first, so a later read of Pane cannot find the deleted
            // pane; clearing the field makes it look again.
            if (owner.Doc != null) Globals.CurrentCustomTaskPaneList.Remove(owner.Doc.FullName);
            if (pane != null) pane.Delete();
            pane = null;
        }

        public void CheckState(AddinDocument<Document> obj)
        {
            HideUnlessTranslating(obj.IsTranslating, obj.Doc != null ? obj.Doc.FullName : null);
        }

        public void InitState(AddinDocument<Document> obj)
        {
        }

        public void SaveState(AddinDocument<Document> obj)
        {
        }
    }
}
