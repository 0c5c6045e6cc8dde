// Stand-in for the DotNetBar control library (DevComponents): the style objects and enums that the
// add-in's designer code sets. Plain property holders; the WinForms controls draw themselves.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Inherit, Square, Rounded, Diagonal }
    public enum eDotNetBarStyle { OfficeXP, Office2003, VS2005, Office2007 = 5, StyleManagerControlled = 7, Windows7 = 8 }
    public enum eColorSchemePart { None, PanelText, PanelBorder, PanelBackground, ItemText }
    public enum eButtonColor { Flat, OrangeWithBackground, BlueWithBackground, Orange, Office2007WithBackground, Blue, Magenta, BlueOrb }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eStyleBorderType { None, Solid, Dash, Dot }
    public enum eBorderType { None, SingleLine }
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    public enum eTooltipColor { Default }

    /// <summary>A colour and the scheme part it may come from.</summary>
    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Style of a PanelEx.</summary>
    public class ItemStyle
    {
        private readonly ColorEx backColor1 = new ColorEx(), backColor2 = new ColorEx(), borderColor = new ColorEx(), foreColor = new ColorEx();
        public ColorEx BackColor1 { get { return backColor1; } }
        public ColorEx BackColor2 { get { return backColor2; } }
        public ColorEx BorderColor { get { return borderColor; } }
        public ColorEx ForeColor { get { return foreColor; } }
        public StringAlignment Alignment { get; set; }
        public int GradientAngle { get; set; }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
    }

    /// <summary>Style of labels, check boxes, group panels and text boxes.</summary>
    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public string Class { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public Color BorderColor { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public Color TextColor { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public Font Font { get; set; }
    }

    /// <summary>A command component; nothing attaches it to a button, so it never fires.</summary>
    public class Command : Component
    {
        public Command(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public string Name { get; set; }
        public event EventHandler Executed;
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme { Blue, Silver, Black }

    public static class RibbonPredefinedColorSchemes
    {
        /// <summary>Colour schemes are not drawn by the stand-in: nothing changes.</summary>
        public static void ChangeOffice2007ColorTable(System.Windows.Forms.Control control, eOffice2007ColorScheme scheme, Color blendColor)
        {
        }
    }
}
