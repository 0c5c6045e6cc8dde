// Stand-in for Word's object model: the selection, one per application (its active window).
using System;

namespace Microsoft.Office.Interop.Word
{
    public class Selection
    {
        private readonly Application app;
        internal Range Span;
        private Find find;

        internal Selection(Application app)
        {
            this.app = app;
        }

        internal void SelectSpan(Document doc, int start, int end)
        {
            if (Span == null || Span.doc != doc)
            {
                Span = new Range(doc, start, end);
                find = null;
            }
            else
            {
                Span.SetRange(start, end);
            }
        }

        private Range Current
        {
            get
            {
                if (Span == null && app.ActiveDocument != null) SelectSpan(app.ActiveDocument, 0, 0);
                return Span;
            }
        }

        public Document Document { get { return Current.doc; } }
        public Range Range { get { return Current.Duplicate; } }
        public int Start { get { return Current.Start; } set { Current.Start = value; } }
        public int End { get { return Current.End; } set { Current.End = value; } }
        public string Text { get { return Current.Text; } set { Current.Text = value; } }
        public Font Font { get { return Current.Font; } }
        public ParagraphFormat ParagraphFormat { get { return Current.ParagraphFormat; } }
        public Shading Shading { get { return Current.Shading; } }
        public Bookmarks Bookmarks { get { return Current.Bookmarks; } }
        public Sentences Sentences { get { return Current.Sentences; } }
        public Paragraphs Paragraphs { get { return Current.Paragraphs; } }
        public Cells Cells { get { return new Cells(); } }
        public Find Find { get { return find ?? (find = new Find(null, this)); } }

        public void SetRange(int Start, int End) { Current.SetRange(Start, End); }
        /// <summary>
        /// ClearFormatting and SplitTable do nothing here; Word clears the formatting and splits
        /// the table.
        /// </summary>
        public void ClearFormatting() { }
        public void SplitTable() { }

        public void Collapse(ref object Direction)
        {
            Range r = Current;
            if (Direction is WdCollapseDirection && (WdCollapseDirection)Direction == WdCollapseDirection.wdCollapseEnd) r.SetRange(r.End, r.End);
            else r.SetRange(r.Start, r.Start);
        }

        /// <summary>To the start of the story (wdStory).</summary>
        public int HomeKey(ref object Unit, ref object Extend)
        {
            // Unit and Extend are ignored. Word moves by Unit (a line by default) and can extend
            // the selection.
            int old = Current.Start;
            Current.SetRange(0, 0);
            return old;
        }

        public bool InRange(Range Range)
        {
            Range r = Current;
            return Range != null && Range.doc == r.doc && r.Start >= Range.Start && r.End <= Range.End;
        }

        /// <summary>
        /// Goes to page Count (pages are split by '\f'; no '\f' means one page) and returns its start.
        /// </summary>
        public Range GoTo(ref object What, ref object Which, ref object Count, ref object Name)
        {
            Document doc = Current.doc;
            int page = Count is int ? (int)Count : 1;
            string all = doc.Store.All;
            int pos = 0;
            for (int p = 1; p < page; p++)
            {
                int next = all.IndexOf('\f', pos);
                if (next < 0) break;
                pos = next + 1;
            }
            Current.SetRange(pos, pos);
            return new Range(doc, pos, pos);
        }
    }
}
