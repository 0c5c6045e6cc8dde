using System;
using System.Drawing;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 功能区项：one ribbon control's state and its handler.
    /// </summary>
    public interface IRibbonItem
    {
        string Id { get; set; }
        bool Checked { get; set; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
        string Label { get; set; }
        string Desc { get; set; }
        Bitmap Image { get; set; }
        Action<IRibbonItem> OnClickEvent { get; set; }
    }
}
