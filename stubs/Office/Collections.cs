// Stand-in for Word's object model: the 1-based collections of ranges (sentences, paragraphs,
// characters, words) and the collections that this plain text model keeps empty.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class RangeList : IEnumerable
    {
        internal readonly List<Range> items;

        internal RangeList(List<Range> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }
        public Range First { get { return items.Count > 0 ? items[0] : null; } }
        public Range Last { get { return items.Count > 0 ? items[items.Count - 1] : null; } }
        public Range this[int Index] { get { return items[Index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Sentences : RangeList { internal Sentences(List<Range> items) : base(items) { } }
    public class Characters : RangeList { internal Characters(List<Range> items) : base(items) { } }
    public class Words : RangeList { internal Words(List<Range> items) : base(items) { } }

    public class Paragraph
    {
        internal Paragraph(Range range) { Range = range; }
        public Range Range { get; private set; }
        public ParagraphFormat Format { get { return Range.ParagraphFormat; } set { Range.ParagraphFormat = value; } }
    }

    public class Paragraphs : IEnumerable
    {
        private readonly List<Paragraph> items = new List<Paragraph>();

        internal Paragraphs(List<Range> ranges)
        {
            foreach (Range r in ranges) items.Add(new Paragraph(r));
        }

        public int Count { get { return items.Count; } }
        public Paragraph First { get { return items.Count > 0 ? items[0] : null; } }
        public Paragraph Last { get { return items.Count > 0 ? items[items.Count - 1] : null; } }
        public Paragraph this[int Index] { get { return items[Index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>An empty collection: this text model holds no such objects.</summary>
    public class EmptyList<T> : IEnumerable
    {
        public int Count { get { return 0; } }
        public T this[int Index] { get { throw new System.ArgumentOutOfRangeException("Index"); } }
        public IEnumerator GetEnumerator() { return new List<T>().GetEnumerator(); }
    }

    public class ListParagraphs : EmptyList<Paragraph> { }
    public class Fields : EmptyList<Field> { }
    public class Hyperlinks : EmptyList<Hyperlink> { }
    public class InlineShapes : EmptyList<InlineShape> { }

    public class Field { public Range Code { get; internal set; } }
    public class Hyperlink { public Range Range { get; internal set; } }
    public class InlineShape { public WdInlineShapeType Type { get; internal set; } public Range Range { get; internal set; } }

    public class ListFormat
    {
        /// <summary>No lists in this model: nothing to convert.</summary>
        public void ConvertNumbersToText(ref object NumberType) { }
    }

    /// <summary>
    /// DeleteAll does nothing in this stub; in Word it removes this editor's permissions from the
    /// document.
    /// </summary>
    public class Editor { public void DeleteAll() { } }

    /// <summary>Editing permissions: recorded, never enforced.</summary>
    public class Editors : IEnumerable
    {
        private readonly List<Editor> items = new List<Editor>();
        public int Count { get { return items.Count; } }
        public Editor Add(ref object EditorID) { Editor e = new Editor(); items.Add(e); return e; }
        public Editor Item(ref object Index) { return items[(int)Index - 1]; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ContentControl
    {
        internal ContentControls owner;
        public Range Range { get; internal set; }
        /// <summary>
        /// DeleteContents is ignored, so the text under the control always stays, while Word
        /// removes it when DeleteContents is true.
        /// </summary>
        public void Delete(bool DeleteContents) { owner.items.Remove(this); }
    }

    public class ContentControls : IEnumerable
    {
        internal readonly List<ContentControl> items = new List<ContentControl>();
        public int Count { get { return items.Count; } }

        public ContentControl Add(WdContentControlType Type, ref object Range)
        {
            ContentControl c = new ContentControl { owner = this, Range = Range as Range };
            items.Add(c);
            return c;
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
