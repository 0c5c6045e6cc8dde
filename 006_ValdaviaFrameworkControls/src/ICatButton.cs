/*
 * Exposes DotNetBar's ButtonX unchanged; the constructor only runs the base constructor.
 */
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 按钮控件
    /// </summary>
    public class ICatButton : DevComponents.DotNetBar.ButtonX
    {
        public ICatButton():base()
        {
            
        }
    }
}
