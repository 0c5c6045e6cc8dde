/*
 * Exposes DotNetBar's MaskedTextBoxAdv unchanged; the empty constructor adds no setup over it.
 */
using DevComponents.DotNetBar.Controls;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 限定格式的文本输入框
    /// </summary>
    public class ICatMaskedTextBox : MaskedTextBoxAdv
    {
        public ICatMaskedTextBox()
        {
        }
    }
}
