using System;
using Valdavia.Common.Service;
using Office = Microsoft.Office.Core;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 任务窗格组件：the side bar's task pane (made on first use through
    /// Globals.CurrentCustomTaskPane), its visibility and its side bar. Which pane it is (a
    /// document's own, or the active workbook's) is in the flavour's half.
    /// </summary>
    public partial class CustomTaskPaneComponent : ISideBarComponent
    {
        public event Action<bool> VisibleChanged;

        /// <summary>The pane's visibility changes are handed on as VisibleChanged.</summary>
        private Office.CustomTaskPane Follow(Office.CustomTaskPane found)
        {
            if (found != null) found.VisibleStateChange += p => { if (VisibleChanged != null) VisibleChanged(p.Visible); };
            return found;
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

        public void UpdateState()
        {
            if (SideBarView != null) SideBarView.UpdateState();
        }

        public void SetSearchText(string text)
        {
            if (SideBarView != null) SideBarView.SetSearchText(text);
        }

        /// <summary>A document that is not being translated shows no side bar.</summary>
        private static void HideUnlessTranslating(bool translating, string fullName)
        {
            Office.CustomTaskPane pane;
            if (!translating && fullName != null && Globals.CurrentCustomTaskPaneList.TryGetValue(fullName, out pane) && pane.Visible) pane.Visible = false;
        }
    }
}
