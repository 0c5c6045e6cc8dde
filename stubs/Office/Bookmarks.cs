// Stand-in for Word's object model: bookmarks, named live spans of a document.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Bookmark
    {
        internal readonly Document doc;
        internal readonly Range Mark;

        internal Bookmark(Document doc, string name, int start, int end)
        {
            this.doc = doc;
            Name = name;
            Mark = new Range(doc, start, end);
        }

        public string Name { get; private set; }
        public Range Range { get { return Mark.Duplicate; } }
        public int Start { get { return Mark.Start; } set { Mark.Start = value; } }
        public int End { get { return Mark.End; } set { Mark.End = value; } }

        /// <summary>Removes the mark only; the text stays.</summary>
        public void Delete()
        {
            lock (doc.Store.Sync) doc.Bookmarks.Items.Remove(this);
        }

        public void Select()
        {
            Mark.Select();
        }
    }

    /// <summary>
    /// A document's bookmarks (in name order) or a range's (in document order); 1-based.
    /// </summary>
    public class Bookmarks : IEnumerable
    {
        private readonly Document doc;
        internal readonly List<Bookmark> Items;
        private readonly bool owner;

        internal Bookmarks(Document doc)
        {
            this.doc = doc;
            Items = new List<Bookmark>();
            owner = true;
        }

        internal Bookmarks(Document doc, List<Bookmark> items)
        {
            this.doc = doc;
            Items = items;
        }

        private List<Bookmark> Ordered()
        {
            lock (doc.Store.Sync)
            {
                List<Bookmark> list = new List<Bookmark>(Items);
                if (owner) list.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
                return list;
            }
        }

        public int Count { get { lock (doc.Store.Sync) return Items.Count; } }
        /// <summary>
        /// ShowHidden is only stored and never filters the listing, while in Word it decides
        /// whether hidden bookmarks are listed.
        /// </summary>
        public bool ShowHidden { get; set; }
        public bool DefaultSorting { get; set; }

        /// <summary>Adds (or moves) the named bookmark to the range.</summary>
        public Bookmark Add(string Name, ref object Range)
        {
            Range r = Range as Range;
            lock (doc.Store.Sync)
            {
                doc.Bookmarks.Items.RemoveAll(b => string.Equals(b.Name, Name, StringComparison.OrdinalIgnoreCase));
                Bookmark bm = new Bookmark(doc, Name, r != null ? r.Start : 0, r != null ? r.End : 0);
                doc.Bookmarks.Items.Add(bm);
                if (!owner) Items.Add(bm);
                return bm;
            }
        }

        public bool Exists(string Name)
        {
            lock (doc.Store.Sync) return Items.Exists(b => string.Equals(b.Name, Name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>By name, or by 1-based index.</summary>
        public Bookmark Item(ref object Index)
        {
            List<Bookmark> list = Ordered();
            // An index out of range throws ArgumentOutOfRangeException in this stub, where Word
            // raises a COMException.
            if (Index is int) return list[(int)Index - 1];
            string name = Convert.ToString(Index);
            Bookmark bm = list.Find(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase));
            if (bm == null) throw new System.Runtime.InteropServices.COMException("The requested member of the collection does not exist.");
            return bm;
        }

        public IEnumerator GetEnumerator()
        {
            return Ordered().GetEnumerator();
        }
    }
}
