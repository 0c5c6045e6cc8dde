/*
 * Exposes DotNetBar's ComboBoxEx unchanged; the empty constructor adds no setup.
 */
using DevComponents.DotNetBar.Controls;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 下拉列表
    /// </summary>
    public class ICatComboBox : ComboBoxEx
    {
        public ICatComboBox()
        {
        }
    }
}
