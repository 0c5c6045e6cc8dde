// Stand-in for the DotNetBar control library (DevComponents): each control is the matching
// standard WinForms control with the extra members the add-in's code sets.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        /// <summary>
        /// These are only stored here. DotNetBar's ButtonX draws with its color table and style,
        /// while this keeps the standard Button look.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public int ImageTextSpacing { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public Size ImageFixedSize { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public Color TextColor { get { return ForeColor; } set { ForeColor = value; } }

        private readonly ToolTip toolTip = new ToolTip();
        private string tooltip;
        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; toolTip.SetToolTip(this, value); }
        }
    }

    public class LabelX : Label
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();
        public ElementStyle BackgroundStyle { get { return backgroundStyle; } }

        public StringAlignment TextAlignment
        {
            get { return TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near; }
            set { TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft; }
        }
    }

    public class PanelEx : Panel
    {
        private readonly ItemStyle style = new ItemStyle();
        public ItemStyle Style { get { return style; } }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color CanvasColor { get; set; }
    }

    public class Office2007Form : Form
    {
        public bool EnableGlass { get; set; }
    }

    public class ExpandablePanel : Panel { }
    public class SuperTabControl : System.Windows.Forms.TabControl { }
    public class TabControl : System.Windows.Forms.TabControl { }

    public class SuperTooltipInfo
    {
        /// <summary>
        /// The images and color are ignored here, although DotNetBar's tooltip shows them.
        /// </summary>
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText;
            FooterText = footerText;
            BodyText = bodyText;
            HeaderVisible = FooterVisible = true;
        }

        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
        public bool HeaderVisible { get; set; }
        public bool FooterVisible { get; set; }
    }

    /// <summary>Shows the tooltip's body text through a WinForms ToolTip.</summary>
    public class SuperTooltip : System.ComponentModel.Component
    {
        private readonly ToolTip toolTip = new ToolTip();

        public void SetSuperTooltip(Control control, SuperTooltipInfo info)
        {
            // Only the body text shows here, whereas DotNetBar's SuperTooltip also shows the
            // header and footer.
            toolTip.SetToolTip(control, info == null ? null : info.BodyText);
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// A check box; with CheckBoxStyle RadioButton, checking it unchecks the radio-style
    /// CheckBoxX siblings in the same parent.
    /// </summary>
    public class CheckBoxX : CheckBox
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();
        public ElementStyle BackgroundStyle { get { return backgroundStyle; } }
        public eDotNetBarStyle Style { get; set; }
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public Color TextColor { get { return ForeColor; } set { ForeColor = value; } }

        /// <summary>"Y" when checked, "N" when not.</summary>
        public object CheckValue
        {
            get { return Checked ? "Y" : "N"; }
            set { Checked = value != null && (value.ToString() == "Y" || value.ToString() == "1" || value.ToString() == "True"); }
        }

        protected override void OnCheckedChanged(System.EventArgs e)
        {
            if (Checked && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    CheckBoxX other = sibling as CheckBoxX;
                    if (other != null && other != this && other.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnCheckedChanged(e);
        }
    }

    public class GroupPanel : Panel
    {
        private readonly ElementStyle style = new ElementStyle(), styleMouseDown = new ElementStyle(), styleMouseOver = new ElementStyle();
        public ElementStyle Style { get { return style; } }
        public ElementStyle StyleMouseDown { get { return styleMouseDown; } }
        public ElementStyle StyleMouseOver { get { return styleMouseOver; } }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public bool DrawTitleBox { get; set; }
        public Color CanvasColor { get; set; }
    }

    public class TextBoxX : TextBox
    {
        private readonly ElementStyle border = new ElementStyle();
        public ElementStyle Border { get { return border; } }
    }

    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }

        /// <summary>The library draws its own items when the owner-draw mode is set.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0) return;
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }
    }

    public class DataGridViewX : DataGridView { }
    public class CircularProgress : ProgressBar { }
    public class ComboTree : ComboBox { }
    public class MaskedTextBoxAdv : MaskedTextBox { }
    public class ProgressBarX : ProgressBar { }
    public class RichTextBoxEx : RichTextBox { }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    public class SuperGridControl : DataGridView { }
}

namespace DevComponents.Editors
{
    public class DoubleInput : NumericUpDown { }
}

namespace DevComponents.Editors.DateTimeAdv
{
    public class DateTimeInput : DateTimePicker { }
}
