/*
 * Exposes DotNetBar's DateTimeInput unchanged; the empty constructor adds no setup.
 */
using DevComponents.Editors.DateTimeAdv;

namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 时间控件
    /// </summary>
    public class ICatDateTimeInput : DateTimeInput
    {
        public ICatDateTimeInput()
        {
        }
    }
}
