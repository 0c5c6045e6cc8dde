/*
 * DotNetBar CheckBoxX whose constructor sets the square check box style and black text, so callers
 * needn't set either.
 */
using System.Drawing;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 复选框
    /// </summary>
    public class ICatCheckBox : CheckBoxX
    {
        public ICatCheckBox()
        {
            this.CheckBoxStyle = eCheckBoxStyle.CheckBox;
            this.TextColor = Color.Black;
        }
    }
}
