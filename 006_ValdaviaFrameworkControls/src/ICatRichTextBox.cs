/*
 * Exposes DotNetBar's RichTextBoxEx unchanged; the empty constructor adds no setup.
 */
using DevComponents.DotNetBar.Controls;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 文本输入框
    /// </summary>
    public class ICatRichTextBox : RichTextBoxEx
    {
        public ICatRichTextBox()
        {
        }
    }
}
