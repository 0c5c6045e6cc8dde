using System.Windows.Forms;

namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 富文本框
    /// </summary>
    public class RichTextEx : RichTextBox
    {
    }
}
