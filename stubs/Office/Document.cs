// Stand-in for Word's object model: a document. It opens from and saves to a plain text file (one
// paragraph a line); when it has custom properties, bookmarks or hidden text, they are kept on a
// last line starting with '\u001e' (JSON), so a document saved (or copied) and opened again is the
// same.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Office.Core;
using Newtonsoft.Json;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        internal readonly TextStore Store = new TextStore();
        private readonly Application app;
        private readonly Bookmarks bookmarks;
        private readonly Tables tables;
        private readonly Window window;
        private readonly DocumentProperties properties = new DocumentProperties();
        private readonly ContentControls contentControls = new ContentControls();

        internal Document(Application app, string fullName)
        {
            this.app = app;
            bookmarks = new Bookmarks(this);
            tables = new Tables(this, new List<Table>());
            window = new Window(this);
            FullName = fullName;
            ProtectionType = WdProtectionType.wdNoProtection;
        }

        public Application Application { get { return app; } }
        public string FullName { get; private set; }
        public string Name { get { return System.IO.Path.GetFileName(FullName); } }
        public string Path { get { return System.IO.Path.GetDirectoryName(FullName) ?? ""; } }
        public bool Saved { get; set; }
        public bool TrackRevisions { get; set; }
        public bool ShowRevisions { get; set; }
        public bool GrammarChecked { get; set; }
        public WdProtectionType ProtectionType { get; private set; }

        public object CustomDocumentProperties { get { return properties; } }
        public Bookmarks Bookmarks { get { return bookmarks; } }
        public Tables Tables { get { return tables; } }
        public ContentControls ContentControls { get { return contentControls; } }
        public Window ActiveWindow { get { return window; } }
        public Range Content { get { return new Range(this, 0, Store.Length); } }
        public Sentences Sentences { get { return Content.Sentences; } }
        public Paragraphs Paragraphs { get { return Content.Paragraphs; } }

        internal bool ShowsHiddenText
        {
            get { return window.View.ShowHiddenText || window.View.ShowAll; }
        }

        /// <summary>
        /// For the host's view: the story position of each character the window shows (hidden
        /// text is left out unless the view shows it).
        /// </summary>
        public int[] VisiblePositions()
        {
            lock (Store.Sync)
            {
                List<int> positions = new List<int>();
                bool all = ShowsHiddenText;
                for (int i = 0; i < Store.Length; i++)
                {
                    if (all || !Store.IsHidden(i, i + 1)) positions.Add(i);
                }
                return positions.ToArray();
            }
        }

        /// <summary>For the host's view: grows by one on every edit of the text or its hidden marks.</summary>
        public int ChangeCount
        {
            get { return Store.ChangeCount; }
        }

        public Range Range(ref object Start, ref object End)
        {
            int s = Start is int ? (int)Start : 0;
            int e = End is int ? (int)End : Store.Length;
            return new Range(this, s, e);
        }

        public void Activate()
        {
            app.Activate(this);
        }

        public void UndoClear() { }

        /// <summary>Protection is recorded, never enforced.</summary>
        public void Protect(WdProtectionType Type, ref object NoReset, ref object Password, ref object UseIRM, ref object EnforceStyleLock)
        {
            ProtectionType = Type;
        }

        public void Unprotect(ref object Password)
        {
            // The password is ignored, so this never fails, while Word raises an error for a wrong
            // password.
            ProtectionType = WdProtectionType.wdNoProtection;
        }

        public int ComputeStatistics(WdStatistic Statistic, ref object IncludeFootnotesAndEndnotes)
        {
            string all = Store.All;
            switch (Statistic)
            {
                case WdStatistic.wdStatisticPages:
                    // Pages are the form feeds plus one, with none of the layout Word uses to
                    // count them.
                    return all.Count(c => c == '\f') + 1;
                case WdStatistic.wdStatisticFarEastCharacters:
                    return all.Count(IsFarEast);
                case WdStatistic.wdStatisticCharacters:
                    return all.Count(c => !char.IsWhiteSpace(c) && c != '\a');
                case WdStatistic.wdStatisticParagraphs:
                    return Store.Units(WdUnits.wdParagraph).Count(u => u[1] - u[0] > 1);
                case WdStatistic.wdStatisticWords:
                    // Each East Asian character counts as a word, as Word counts them.
                    return all.Count(IsFarEast) + Store.Units(WdUnits.wdWord).Count(u => char.IsLetterOrDigit(all[u[0]]) && !IsFarEast(all[u[0]]));
                default:
                    // Lines are counted as paragraph marks here, not as laid-out lines the way
                    // Word counts them.
                    return all.Split('\r').Length - 1;
            }
        }

        private static bool IsFarEast(char c)
        {
            return c >= 0x2E80 && c <= 0x9FFF || c >= 0xF900 && c <= 0xFAFF || c >= 0xFF00 && c <= 0xFFEF;
        }

        /// <summary>Loads the text file; a last line starting with '\u001e' holds the state.</summary>
        internal void Load(string path)
        {
            string text = File.ReadAllText(path, Encoding.UTF8).Replace("\r\n", "\n");
            State state = null;
            int mark = text.LastIndexOf("\n" + StateMark);
            if (text.StartsWith(StateMark)) mark = -1;
            if (mark >= 0 || text.StartsWith(StateMark))
            {
                int at = mark >= 0 ? mark + 1 : 0;
                state = JsonConvert.DeserializeObject<State>(text.Substring(at + 1).TrimEnd('\n'));
                text = text.Substring(0, at);
            }
            text = text.Replace('\n', '\r');
            if (!text.EndsWith("\r")) text += "\r";
            Store.Replace(0, Store.Length, text, null);
            if (state != null && state.Length == Store.Length)
            {
                foreach (KeyValuePair<string, string> p in state.Properties)
                {
                    properties.Add(p.Key, false, MsoDocProperties.msoPropertyTypeString, p.Value, null);
                }
                foreach (int[] span in state.Hidden) Store.SetHidden(span[0], span[1], true);
                foreach (KeyValuePair<string, int[]> b in state.Bookmarks)
                {
                    bookmarks.Items.Add(new Bookmark(this, b.Key, b.Value[0], b.Value[1]));
                }
            }
            Saved = true;
        }

        private const string StateMark = "\u001e";

        public void Save()
        {
            bool saveAsUI = false, cancel = false;
            app.RaiseBeforeSave(this, ref saveAsUI, ref cancel);
            if (cancel) return;
            lock (Store.Sync)
            {
                string all = Store.All;
                StringBuilder file = new StringBuilder(all.Substring(0, all.Length - 1).Replace('\r', '\n')).Append('\n');
                State state = new State { Length = all.Length, Hidden = Store.HiddenSpans() };
                foreach (DocumentProperty p in properties) state.Properties[p.Name] = Convert.ToString(p.Value);
                foreach (Bookmark b in bookmarks.Items) state.Bookmarks[b.Name] = new[] { b.Mark.start, b.Mark.end };
                if (state.Properties.Count + state.Bookmarks.Count + state.Hidden.Count > 0)
                {
                    file.Append(StateMark).Append(JsonConvert.SerializeObject(state)).Append('\n');
                }
                File.WriteAllText(FullName, file.ToString(), new UTF8Encoding(false));
            }
            Saved = true;
        }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            // Only FileName is used; the file is always written as plain text, whatever FileFormat
            // asks for.
            if (FileName is string && !string.IsNullOrEmpty((string)FileName))
            {
                FullName = System.IO.Path.GetFullPath((string)FileName);
            }
            Save();
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            bool cancel = false;
            app.RaiseBeforeClose(this, ref cancel);
            if (cancel) return;
            // Any value but true closes without saving and without a prompt, where Word may prompt
            // to save changes.
            if (SaveChanges is bool && (bool)SaveChanges) Save();
            app.Documents.Remove(this);
        }

        private class State
        {
            public int Length;
            public Dictionary<string, string> Properties = new Dictionary<string, string>();
            public Dictionary<string, int[]> Bookmarks = new Dictionary<string, int[]>();
            public List<int[]> Hidden = new List<int[]>();
        }
    }
}
