/*
 * Panel that paints its own one-pixel solid border on every Paint event, and ShowBorder only
 * chooses which of two fixed colours it uses, so a border is drawn either way. The constructor
 * removes the native border, pads the interior by one pixel and hooks the paint handler.
 * ContainerDesigner, attached through the Designer attribute, lets the panel take child controls
 * at design time.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 容器面板
    /// </summary>
    [Designer(typeof(ContainerDesigner))]
    public class PanelContainer : Panel
    {
        #region 属性

        /// <summary>
        /// Border colour drawn when ShowBorder is true.
        /// </summary>
        private Color borderColor = Color.FromArgb(211, 214, 216);

        /// <summary>
        /// Border colour drawn when ShowBorder is false; the panel still outlines itself in this
        /// colour.
        /// </summary>
        private Color borderColorNone = Color.FromArgb(233, 237, 241);

        private bool _showBorder = true;
        public PanelContainer()
        {
            this.BorderStyle = BorderStyle.None;

            // One-pixel padding keeps docked children inside the painted border rather than over
            // it.
            this.Padding = new Padding(1);
            this.Paint += PanelContainer_Paint;

        }
     
        /// <summary>
        /// Only the Paint handler reads this, so a change shows at the next repaint.
        /// </summary>
        public bool ShowBorder
        {
            get
            {
                return _showBorder;
            }
            set
            {
                _showBorder = value;
            }
        }


        #endregion

        #region 事件
        /// <summary>
        /// 绘制边框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanelContainer_Paint(object sender, PaintEventArgs e)
        {
            if (this.ShowBorder)
            {
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, borderColor, 1,
                    ButtonBorderStyle.Solid, borderColor, 1,
                    ButtonBorderStyle.Solid, borderColor, 1,
                    ButtonBorderStyle.Solid, borderColor, 1,
                    ButtonBorderStyle.Solid);

            }
            else
            {
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, borderColorNone, 1,
                     ButtonBorderStyle.Solid, borderColorNone, 1,
                     ButtonBorderStyle.Solid, borderColorNone, 1,
                     ButtonBorderStyle.Solid, borderColorNone, 1,
                     ButtonBorderStyle.Solid);

            }
        }
        #endregion

        protected override ControlCollection CreateControlsInstance()
        {
            return base.CreateControlsInstance();
        }
    }

    public class ContainerDesigner : ParentControlDesigner
    {
        /// <summary>
        /// Returns true for every control, so the designer accepts any control dropped onto the
        /// panel.
        /// </summary>
        public override bool CanParent(Control control)
        {
            return true;
        }
    }
}
