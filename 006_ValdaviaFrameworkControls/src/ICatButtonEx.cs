using System.Drawing;

namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 扩展按钮：the ICat button with the colours of the gradient style.
    /// </summary>
    public class ICatButtonEx : ICatButton
    {
        public bool AlwaysShowBorder { get; set; }
        public Color BaseColor { get; set; }
        public Color BaseColorEnd { get; set; }
        public Color BorderColor { get; set; }
    }
}
