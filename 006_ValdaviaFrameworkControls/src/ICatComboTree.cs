/*
 * Exposes DotNetBar's ComboTree unchanged; the empty constructor adds no setup.
 */
using DevComponents.DotNetBar.Controls;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 下拉树型结构列表
    /// </summary>
    public class ICatComboTree : ComboTree
    {
        public ICatComboTree()
        {
           
        }
    }
}
