/*
 * Base window on DotNetBar's Office2007Form: construction turns on double buffering, turns glass
 * off and recolours the form's colour table.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using System.Drawing;
using System.Windows.Forms;

namespace Valdavia.Framework.Controls
{
    public class ICatWindow : Office2007Form
    {
        private Color color = Color.FromArgb(255, 239, 211, 210);
        public ICatWindow()
        {
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            // Recolours only this form, starting from the Blue scheme and passing the color field
            // as the extra colour.
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, eOffice2007ColorScheme.Blue, color);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ICatWindow
            // 
            this.ClientSize = new System.Drawing.Size(373, 293);
            this.DoubleBuffered = true;
            this.Name = "ICatWindow";
            this.ResumeLayout(false);

        }
    }
}
