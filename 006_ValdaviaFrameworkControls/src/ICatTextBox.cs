/*
 * Exposes DotNetBar's TextBoxX unchanged; the empty constructor adds no setup.
 */
using DevComponents.DotNetBar.Controls;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 文本输入框
    /// </summary>
    public class ICatTextBox : TextBoxX
    {
        public ICatTextBox()
        {
        }
    }
}
