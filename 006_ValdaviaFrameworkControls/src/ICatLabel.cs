/*
 * DotNetBar LabelX whose constructor defaults the fore colour to black; later property assignments
 * can override it.
 */
using System.Drawing;
using DevComponents.DotNetBar;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 标签
    /// </summary>
    public class ICatLabel : LabelX
    {
        public ICatLabel()
        {
            this.ForeColor = Color.Black;
        }
    }
}
