using System.Runtime.InteropServices;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 侧边栏（Excel）：the side bar under the ProgId the Excel add-in's task pane asks for.
    /// </summary>
    [ComVisible(true)]
    [ProgId("iCAT.Excel.TaskPaneUI")]
    public class ExcelSideBar : SideBar
    {
    }
}
