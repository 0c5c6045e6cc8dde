using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using Valdavia.Common.Service;
using Office = Microsoft.Office.Core;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 任务窗格组件（Excel）：one component for all workbooks; its pane is the active workbook's.
    /// </summary>
    public partial class CustomTaskPaneComponent : IAddinComponent<Workbook>
    {
        /// <summary>
        /// One instance serves every workbook; Pane follows whichever workbook is active.
        /// </summary>
        private static readonly CustomTaskPaneComponent instance = new CustomTaskPaneComponent();
        private readonly List<Office.CustomTaskPane> followed = new List<Office.CustomTaskPane>();

        public static CustomTaskPaneComponent Instance
        {
            get { return instance; }
        }

        /// <summary>The active workbook's pane (made on first use); null while no workbook is open.</summary>
        private Office.CustomTaskPane Pane
        {
            get
            {
                Office.CustomTaskPane pane = Globals.CurrentCustomTaskPane;
                // A pane is followed only once, however often Pane is read, because it is
                // remembered in followed.
                if (pane != null && !followed.Contains(pane))
                {
                    followed.Add(pane);
                    Follow(pane);
                }
                return pane;
            }
        }

        public void CheckState(AddinDocument<Workbook> obj)
        {
            // The document's FullName, or null when it has no document.
            HideUnlessTranslating(obj.IsTranslating, obj.Doc != null ? obj.Doc.FullName : null);
        }

        public void InitState(AddinDocument<Workbook> obj)
        {
        }

        public void SaveState(AddinDocument<Workbook> obj)
        {
        }
    }
}
