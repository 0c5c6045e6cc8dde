using System;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Service;
using Office = Microsoft.Office.Core;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 任务窗格组件：the side bar's task pane of one document (made on first use through
    /// Globals.CurrentCustomTaskPane), its visibility and its side bar.
    /// </summary>
    public class CustomTaskPaneComponent : ISideBarComponent, IAddinComponent<Document>
    {
        private readonly AddinDocument owner;
        private Office.CustomTaskPane pane;

        public CustomTaskPaneComponent(AddinDocument owner)
        {
            this.owner = owner;
        }

        public event Action<bool> VisibleChanged;

        /// <summary>The document's pane; null while the document has none and is not the active one.</summary>
        private Office.CustomTaskPane Pane
        {
            get
            {
                if (pane == null && owner.Doc != null)
                {
                    Office.CustomTaskPane found;
                    if (Globals.CurrentCustomTaskPaneList.TryGetValue(owner.Doc.FullName, out found)) pane = found;
                    else if (Globals.Application != null && Globals.Application.Documents.Count > 0 && Globals.Application.ActiveDocument == owner.Doc) pane = Globals.CurrentCustomTaskPane;
                    if (pane != null) pane.VisibleStateChange += p => { if (VisibleChanged != null) VisibleChanged(p.Visible); };
                }
                return pane;
            }
        }

        /// <summary>侧边栏</summary>
        public SideBar SideBarView
        {
            get { return Pane != null ? Pane.ContentControl as SideBar : null; }
        }

        public bool Visible
        {
            get { return Pane != null && Pane.Visible; }
            set { if (Pane != null) Pane.Visible = value; }
        }

        /// <summary>移除窗格：the document closes, so its pane goes.</summary>
        public void RemoveCustomTaskPane()
        {
            if (owner.Doc != null) Globals.CurrentCustomTaskPaneList.Remove(owner.Doc.FullName);
            if (pane != null) pane.Delete();
            pane = null;
        }

        public void UpdateState()
        {
            if (SideBarView != null) SideBarView.UpdateState();
        }

        public void SetSearchText(string text)
        {
            if (SideBarView != null) SideBarView.SetSearchText(text);
        }

        /// <summary>A document that is not being translated shows no side bar.</summary>
        public void CheckState(AddinDocument<Document> obj)
        {
            if (!obj.IsTranslating && pane != null && pane.Visible) pane.Visible = false;
        }

        public void InitState(AddinDocument<Document> obj)
        {
        }

        public void SaveState(AddinDocument<Document> obj)
        {
        }
    }
}
