// Stand-in for Word's object model: Range, a live span of a document's text.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public class Range
    {
        internal readonly Document doc;
        internal int start, end;
        private Find find;

        internal Range(Document doc, int start, int end)
        {
            this.doc = doc;
            this.start = Math.Min(start, end);
            this.end = Math.Max(start, end);
            doc.Store.Register(this);
        }

        internal TextStore Store { get { return doc.Store; } }

        public Document Document { get { return doc; } }
        public Application Application { get { return doc.Application; } }
        public WdStoryType StoryType { get { return WdStoryType.wdMainTextStory; } }
        public Range NextStoryRange { get { return null; } }

        public int Start
        {
            get { lock (Store.Sync) return start; }
            set { lock (Store.Sync) { start = Store.Clamp(value); if (end < start) end = start; } }
        }

        public int End
        {
            get { lock (Store.Sync) return end; }
            set { lock (Store.Sync) { end = Store.Clamp(value); if (start > end) start = end; } }
        }

        public void SetRange(int Start, int End)
        {
            lock (Store.Sync)
            {
                start = Store.Clamp(Math.Min(Start, End));
                end = Store.Clamp(Math.Max(Start, End));
            }
        }

        /// <summary>
        /// The text, null for a collapsed range; hidden text is left out unless the view shows it.
        /// Setting it replaces the content, and the range then spans the new text.
        /// </summary>
        public string Text
        {
            get
            {
                lock (Store.Sync)
                {
                    if (start == end) return null;
                    return Store.Get(start, end, doc.ShowsHiddenText);
                }
            }
            set { lock (Store.Sync) Store.Replace(start, end, value, this); }
        }

        public Range Duplicate { get { lock (Store.Sync) return new Range(doc, start, end); } }

        public void WholeStory()
        {
            SetRange(0, Store.Length);
        }

        public int MoveEnd(ref object Unit, ref object Count)
        {
            lock (Store.Sync)
            {
                int old = end;
                WdUnits unit = Unit is WdUnits ? (WdUnits)Unit : WdUnits.wdCharacter;
                int count = Count is int ? (int)Count : 1;
                if (unit == WdUnits.wdStory) end = count > 0 ? Store.Length : start;
                else end = Store.Clamp(end + count);
                if (end < start) start = end;
                return end - old;
            }
        }

        /// <summary>
        /// The unit after this range, or null at the end of the story.
        /// </summary>
        public Range Next(ref object Unit, ref object Count)
        {
            WdUnits unit = Unit is WdUnits ? (WdUnits)Unit : WdUnits.wdWord;
            int count = Count is int ? (int)Count : 1;
            lock (Store.Sync)
            {
                List<int[]> units = Store.Units(unit);
                int idx = units.FindIndex(u => u[0] >= end);
                if (idx < 0) return null;
                idx += count - 1;
                if (idx >= units.Count) return null;
                return new Range(doc, units[idx][0], units[idx][1]);
            }
        }

        /// <summary>
        /// Unit and Count are ignored. A collapsed range deletes nothing and returns 0, where Word
        /// deletes Count units after it. Any other deletion returns 1.
        /// </summary>
        public int Delete(ref object Unit, ref object Count)
        {
            lock (Store.Sync)
            {
                int len = end - start;
                if (len == 0) return 0;
                Store.Replace(start, end, "", this);
                return 1;
            }
        }

        public void InsertAfter(string Text)
        {
            lock (Store.Sync)
            {
                int s = start;
                Store.Replace(end, end, Text, this);
                start = s;
            }
        }

        public void InsertBefore(string Text)
        {
            lock (Store.Sync)
            {
                int e = end;
                Store.Replace(start, start, Text, this);
                end = e + (Text ?? "").Length;
            }
        }

        /// <summary>
        /// Inserts the text of the XML's w:t runs (paragraphs as '\r'); the range then covers it.
        /// </summary>
        public void InsertXML(string XML, ref object Transform)
        {
            string plain;
            try
            {
                System.Xml.XmlDocument x = new System.Xml.XmlDocument();
                x.LoadXml(XML);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (System.Xml.XmlNode p in x.SelectNodes("//*[local-name()='p']"))
                {
                    if (sb.Length > 0) sb.Append('\r');
                    foreach (System.Xml.XmlNode t in p.SelectNodes(".//*[local-name()='t']")) sb.Append(t.InnerText);
                }
                if (sb.Length == 0)
                {
                    foreach (System.Xml.XmlNode t in x.SelectNodes("//*[local-name()='t']")) sb.Append(t.InnerText);
                }
                plain = sb.ToString();
            }
            catch (System.Xml.XmlException)
            {
                plain = Regex.Replace(XML, "<[^>]*>", "");
            }
            Text = plain;
        }

        public void Select()
        {
            doc.Application.Selection.SelectSpan(doc, Start, End);
            doc.Application.RaiseSelectionChange();
        }

        public Find Find { get { return find ?? (find = new Find(this, null)); } }

        public Sentences Sentences { get { return new Sentences(Overlapping(WdUnits.wdSentence)); } }
        public Paragraphs Paragraphs { get { return new Paragraphs(Overlapping(WdUnits.wdParagraph)); } }
        public Characters Characters { get { return new Characters(Overlapping(WdUnits.wdCharacter)); } }
        public Words Words { get { return new Words(Overlapping(WdUnits.wdWord)); } }

        /// <summary>
        /// The whole units that overlap this range (for a collapsed range, the one holding it).
        /// </summary>
        internal List<Range> Overlapping(WdUnits unit)
        {
            lock (Store.Sync)
            {
                List<Range> list = new List<Range>();
                foreach (int[] u in Store.Units(unit))
                {
                    bool hit = start == end ? (u[0] <= start && start < u[1]) : (u[0] < end && u[1] > start);
                    if (unit == WdUnits.wdCharacter) hit = u[0] >= start && u[1] <= end;
                    if (hit) list.Add(new Range(doc, u[0], u[1]));
                }
                if (list.Count == 0 && start == end && start == Store.Length && unit != WdUnits.wdCharacter)
                {
                    List<int[]> all = Store.Units(unit);
                    if (all.Count > 0) list.Add(new Range(doc, all[all.Count - 1][0], all[all.Count - 1][1]));
                }
                return list;
            }
        }

        /// <summary>
        /// The bookmarks that overlap or enclose this range (for a collapsed range, those holding the
        /// point, their ends included), in document order.
        /// </summary>
        public Bookmarks Bookmarks
        {
            get
            {
                lock (Store.Sync)
                {
                    List<Bookmark> list = doc.Bookmarks.Items.FindAll(b => start == end || b.Mark.start == b.Mark.end
                        ? b.Mark.start <= end && b.Mark.end >= start
                        : b.Mark.start < end && b.Mark.end > start);
                    list.Sort((a, b) => a.Mark.start != b.Mark.start ? a.Mark.start.CompareTo(b.Mark.start) : a.Mark.end.CompareTo(b.Mark.end));
                    return new Bookmarks(doc, list);
                }
            }
        }

        private Font font;
        /// <summary>
        /// Setting Font does nothing in this stub; in Word it applies the given font's formatting
        /// to the range.
        /// </summary>
        public Font Font { get { return font ?? (font = new Font(this)); } set { } }

        private readonly Shading shading = new Shading();
        public Shading Shading { get { return shading; } }
        private ParagraphFormat paragraphFormat = new ParagraphFormat();
        public ParagraphFormat ParagraphFormat { get { return paragraphFormat; } set { paragraphFormat = value ?? new ParagraphFormat(); } }

        /// <summary>
        /// These collections are always new and empty here, whatever the range holds, unlike Word.
        /// </summary>
        public ListParagraphs ListParagraphs { get { return new ListParagraphs(); } }
        public ListFormat ListFormat { get { return new ListFormat(); } }
        public InlineShapes InlineShapes { get { return new InlineShapes(); } }
        public Fields Fields { get { return new Fields(); } }
        public Hyperlinks Hyperlinks { get { return new Hyperlinks(); } }
        public Editors Editors { get { return new Editors(); } }
        /// <summary>
        /// This returns the whole document's content controls, not only those in the range as Word
        /// does.
        /// </summary>
        public ContentControls ContentControls { get { return doc.ContentControls; } }

        /// <summary>The tables that lie in this range.</summary>
        public Tables Tables
        {
            get
            {
                lock (Store.Sync)
                {
                    return new Tables(doc, doc.Tables.Items.FindAll(t => t.Range.Start < end && t.Range.End > start));
                }
            }
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
