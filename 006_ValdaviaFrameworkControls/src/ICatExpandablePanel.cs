/*
 * Exposes DotNetBar's ExpandablePanel unchanged; the empty constructor adds no setup over it.
 */
using DevComponents.DotNetBar;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 有展开按钮的panel
    /// </summary>
    public class ICatExpandablePanel : ExpandablePanel
    {
        public ICatExpandablePanel()
        {

        }
    }
}
