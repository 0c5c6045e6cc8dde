// Stand-in for Word's object model: the text store behind one document. Positions are UTF-16
// offsets; paragraphs end with '\r' and the story always ends with one. Ranges and bookmarks are
// live: an edit moves the positions after it (an insertion at p moves only positions > p; a
// deletion collapses the positions inside it to its start). One lock guards every read and edit.
using System;
using System.Collections.Generic;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    internal class TextStore
    {
        internal readonly object Sync = new object();
        private readonly StringBuilder text = new StringBuilder("\r");
        private readonly List<bool> hidden = new List<bool> { false };
        private readonly List<WeakReference> ranges = new List<WeakReference>();

        internal int ChangeCount;

        internal int Length
        {
            get { lock (Sync) return text.Length; }
        }

        internal string All
        {
            get { lock (Sync) return text.ToString(); }
        }

        internal void Register(Range range)
        {
            lock (Sync)
            {
                if (ranges.Count > 256) ranges.RemoveAll(w => !w.IsAlive);
                ranges.Add(new WeakReference(range));
            }
        }

        internal string Get(int start, int end, bool includeHidden)
        {
            lock (Sync)
            {
                start = Clamp(start);
                end = Clamp(end);
                if (end <= start) return "";
                if (includeHidden) return text.ToString(start, end - start);
                StringBuilder sb = new StringBuilder();
                for (int i = start; i < end; i++)
                {
                    if (!hidden[i]) sb.Append(text[i]);
                }
                return sb.ToString();
            }
        }

        internal int Clamp(int pos)
        {
            return pos < 0 ? 0 : pos > text.Length ? text.Length : pos;
        }

        /// <summary>
        /// Replaces [start, end) with value; moves every live position; the range that made the
        /// edit (self) then spans the new text.
        /// </summary>
        internal void Replace(int start, int end, string value, Range self)
        {
            lock (Sync)
            {
                start = Clamp(start);
                end = Math.Max(start, Clamp(end));
                value = value ?? "";
                // the story keeps its final paragraph mark
                if (end == text.Length && !value.EndsWith("\r") && end > start && text[end - 1] == '\r')
                {
                    end--;
                }
                text.Remove(start, end - start);
                text.Insert(start, value);
                hidden.RemoveRange(start, end - start);
                hidden.InsertRange(start, new bool[value.Length]);
                if (text.Length == 0 || text[text.Length - 1] != '\r')
                {
                    text.Append('\r');
                    hidden.Add(false);
                }
                ChangeCount++;
                int delta = value.Length - (end - start);
                foreach (WeakReference w in ranges)
                {
                    Range r = w.Target as Range;
                    if (r == null || r == self) continue;
                    // text put in front of a range is not in it
                    bool before = start == end && r.start == start && r.end > r.start;
                    r.start = before ? r.start + delta : Move(r.start, start, end, delta);
                    r.end = Math.Max(r.start, Move(r.end, start, end, delta));
                }
                if (self != null)
                {
                    self.start = start;
                    self.end = start + value.Length;
                }
            }
        }

        private static int Move(int pos, int start, int end, int delta)
        {
            if (pos <= start) return pos;
            if (pos >= end) return pos + delta;
            return start;
        }

        internal void SetHidden(int start, int end, bool value)
        {
            lock (Sync)
            {
                for (int i = Clamp(start); i < Clamp(end); i++) hidden[i] = value;
                ChangeCount++;
            }
        }

        internal bool IsHidden(int start, int end)
        {
            lock (Sync)
            {
                start = Clamp(start);
                end = Clamp(end);
                if (end <= start) return start < text.Length && hidden[start];
                for (int i = start; i < end; i++)
                {
                    if (!hidden[i]) return false;
                }
                return true;
            }
        }

        internal List<int[]> HiddenSpans()
        {
            lock (Sync)
            {
                List<int[]> spans = new List<int[]>();
                for (int i = 0; i < hidden.Count; i++)
                {
                    if (!hidden[i]) continue;
                    int s = i;
                    while (i < hidden.Count && hidden[i]) i++;
                    spans.Add(new[] { s, i });
                }
                return spans;
            }
        }

        /// <summary>
        /// Units of a kind as [start, end) spans over the whole story: sentences end after . ! ?
        /// 。！？ and the spaces after them, or after '\r'; paragraphs end after '\r'; words are
        /// runs of letters or digits, or single other non-space characters.
        /// </summary>
        internal List<int[]> Units(WdUnits unit)
        {
            lock (Sync)
            {
                List<int[]> list = new List<int[]>();
                int n = text.Length;
                int s = 0;
                switch (unit)
                {
                    case WdUnits.wdCharacter:
                        for (int i = 0; i < n; i++) list.Add(new[] { i, i + 1 });
                        break;
                    case WdUnits.wdParagraph:
                        for (int i = 0; i < n; i++)
                        {
                            if (text[i] == '\r') { list.Add(new[] { s, i + 1 }); s = i + 1; }
                        }
                        break;
                    case WdUnits.wdSentence:
                        for (int i = 0; i < n; i++)
                        {
                            char c = text[i];
                            if (c == '\r') { list.Add(new[] { s, i + 1 }); s = i + 1; continue; }
                            if (".!?。！？".IndexOf(c) < 0) continue;
                            int e = i + 1;
                            while (e < n && ".!?。！？\"'”’)）".IndexOf(text[e]) >= 0) e++;
                            bool spaced = e < n && text[e] == ' ';
                            while (e < n && text[e] == ' ') e++;
                            if (c == '.' && !spaced && e < n && text[e] != '\r') { i = e - 1; continue; }
                            if (e < n && text[e] == '\r') e++;
                            list.Add(new[] { s, e });
                            s = e;
                            i = e - 1;
                        }
                        if (s < n) list.Add(new[] { s, n });
                        break;
                    case WdUnits.wdWord:
                        for (int i = 0; i < n;)
                        {
                            int e = i + 1;
                            if (char.IsLetterOrDigit(text[i])) while (e < n && char.IsLetterOrDigit(text[e]) && text[e] < 0x2E80) e++;
                            while (e < n && text[e] == ' ') e++;
                            list.Add(new[] { i, e });
                            i = e;
                        }
                        break;
                    default:
                        list.Add(new[] { 0, n });
                        break;
                }
                return list;
            }
        }
    }
}
