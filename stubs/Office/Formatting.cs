// Stand-in for Word's object model: formatting. Hidden text is real (a flag per character of the
// store); the rest is a property bag.
namespace Microsoft.Office.Interop.Word
{
    public class Font
    {
        private readonly Range range;
        private readonly Borders borders = new Borders();
        private readonly Shading shading = new Shading();

        internal Font(Range range) { this.range = range; }
        internal Font() { }

        /// <summary>1 when all the range's text is hidden, 0 when not; setting hides or shows it.</summary>
        public int Hidden
        {
            get { return range != null && range.Store.IsHidden(range.Start, range.End) ? 1 : 0; }
            set { if (range != null) range.Store.SetHidden(range.Start, range.End, value != 0); }
        }

        public string Name { get; set; }
        public float Size { get; set; }
        public int Bold { get; set; }
        public WdUnderline Underline { get; set; }
        public WdColor UnderlineColor { get; set; }
        public WdColor Color { get; set; }
        public Borders Borders { get { return borders; } }
        public Shading Shading { get { return shading; } }
        public Font Duplicate { get { return new Font { Name = Name, Size = Size, Bold = Bold, Underline = Underline, UnderlineColor = UnderlineColor, Color = Color }; } }
        public void Reset() { Name = null; Size = 0; Bold = 0; Underline = WdUnderline.wdUnderlineNone; }
    }

    public class Borders
    {
        public WdLineStyle OutsideLineStyle { get; set; }
        public WdLineStyle InsideLineStyle { get; set; }
        public bool Enable { get; set; }
    }

    public class Shading
    {
        public WdColor BackgroundPatternColor { get; set; }
        public WdTextureIndex Texture { get; set; }
    }

    public class ParagraphFormat
    {
        private readonly Shading shading = new Shading();
        public WdParagraphAlignment Alignment { get; set; }
        public Shading Shading { get { return shading; } }
        public ParagraphFormat Duplicate { get { return new ParagraphFormat { Alignment = Alignment }; } }
    }

    public class Window
    {
        private readonly View view = new View();
        private readonly Pane pane;
        internal Document doc;

        internal Window(Document doc)
        {
            this.doc = doc;
            pane = new Pane(view);
        }

        public View View { get { return view; } }
        public Pane ActivePane { get { return pane; } }
        public Panes Panes { get { return new Panes(pane); } }
        public Document Document { get { return doc; } }
        /// <summary>The handle of the host's window showing the document (0 until it shows it).</summary>
        public int Hwnd { get; set; }
        public Selection Selection { get { return doc.Application.Selection; } }
        public void SetFocus() { }
        public void Activate() { doc.Activate(); }
    }

    public class View
    {
        public bool ShowHiddenText { get; set; }
        public bool ShowAll { get; set; }
        public bool ShowBookmarks { get; set; }
        public bool ReadingLayout { get; set; }
        public WdSeekView SeekView { get; set; }
        public WdViewType Type { get; set; }
        public WdSpecialPane SplitSpecial { get; set; }
    }

    public class Pane
    {
        private readonly View view;
        internal Pane(View view) { this.view = view; }
        public View View { get { return view; } }
        public void Close() { }
    }

    public class Panes
    {
        private readonly Pane pane;
        internal Panes(Pane pane) { this.pane = pane; }
        /// <summary>
        /// Always one pane, unlike Word, where a split window has two.
        /// </summary>
        public int Count { get { return 1; } }
        public Pane this[int Index] { get { return pane; } }
    }
}
