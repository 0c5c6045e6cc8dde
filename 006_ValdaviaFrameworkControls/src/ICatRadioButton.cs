/*
 * Radio button built from DotNetBar CheckBoxX rather than a separate radio class: the constructor
 * switches its style to RadioButton and its text to black.
 */
using System.Drawing;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 单选框
    /// </summary>
    public class ICatRadioButton : CheckBoxX
    {
        public ICatRadioButton()
        {
            this.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.TextColor = Color.Black;
        }
    }
}
