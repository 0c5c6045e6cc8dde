// Stand-in for Word's object model: the application, its documents and its events. The host
// program (stubs/WordHost) opens documents and moves the selection through it; the events are
// raised as Word raises them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public delegate void ApplicationEvents4_DocumentOpenEventHandler(Document Doc);
    public delegate void ApplicationEvents4_NewDocumentEventHandler(Document Doc);
    public delegate void ApplicationEvents4_DocumentBeforeSaveEventHandler(Document Doc, ref bool SaveAsUI, ref bool Cancel);
    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler(Document Doc, ref bool Cancel);
    public delegate void ApplicationEvents4_WindowSelectionChangeEventHandler(Selection Sel);
    public delegate void ApplicationEvents4_WindowActivateEventHandler(Document Doc, Window Wn);

    public interface _Application
    {
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class Application : _Application
    {
        private readonly Documents documents;
        private readonly Selection selection;
        private readonly COMAddIns comAddIns = new COMAddIns();
        private Document active;

        public Application()
        {
            documents = new Documents(this);
            selection = new Selection(this);
            Visible = true;
            // The version is fixed here, whereas Word reports its installed version.
            Version = "16.0";
        }

        public event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
        public event ApplicationEvents4_NewDocumentEventHandler NewDocument;
        public event ApplicationEvents4_DocumentBeforeSaveEventHandler DocumentBeforeSave;
        public event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;
        public event ApplicationEvents4_WindowSelectionChangeEventHandler WindowSelectionChange;
        public event ApplicationEvents4_WindowActivateEventHandler WindowActivate;

        public Documents Documents { get { return documents; } }
        public Selection Selection { get { return selection; } }
        public COMAddIns COMAddIns { get { return comAddIns; } }
        public string Version { get; set; }
        public bool Visible { get; set; }
        public string Caption { get; set; }
        public bool ScreenUpdating { get; set; }

        public Document ActiveDocument
        {
            get
            {
                if (active == null) throw new COMException("This command is not available because no document is open.");
                return active;
            }
        }

        public Window ActiveWindow { get { return ActiveDocument.ActiveWindow; } }

        /// <summary>
        /// This does nothing here, whereas Word brings its window to the front.
        /// </summary>
        public void Activate() { }

        internal void Activate(Document doc)
        {
            if (active == doc) return;
            active = doc;
            selection.SelectSpan(doc, 0, 0);
            if (WindowActivate != null) WindowActivate(doc, doc.ActiveWindow);
        }

        internal void Deactivate(Document doc)
        {
            if (active != doc) return;
            active = null;
            if (documents.Count > 0) Activate(documents.Items[documents.Count - 1]);
        }

        /// <summary>
        /// The user moved the selection (called by the host): selects the span and raises
        /// WindowSelectionChange.
        /// </summary>
        public void UserSelect(Document doc, int start, int end)
        {
            Activate(doc);
            selection.SelectSpan(doc, start, end);
            RaiseSelectionChange();
        }

        /// <summary>Word raises WindowSelectionChange for selections made by code too.</summary>
        internal void RaiseSelectionChange()
        {
            if (WindowSelectionChange != null) WindowSelectionChange(selection);
        }

        internal void RaiseOpen(Document doc, bool isNew)
        {
            if (isNew) { if (NewDocument != null) NewDocument(doc); }
            else if (DocumentOpen != null) DocumentOpen(doc);
        }

        internal void RaiseBeforeSave(Document doc, ref bool saveAsUI, ref bool cancel)
        {
            if (DocumentBeforeSave != null) DocumentBeforeSave(doc, ref saveAsUI, ref cancel);
        }

        internal void RaiseBeforeClose(Document doc, ref bool cancel)
        {
            if (DocumentBeforeClose != null) DocumentBeforeClose(doc, ref cancel);
        }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            foreach (Document doc in new List<Document>(documents.Items))
            {
                doc.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
            }
        }
    }

    /// <summary>A second Word (the export opens one); ProgId Word.Application.</summary>
    [ProgId("Word.Application")]
    public class ApplicationClass : Application
    {
    }

    public class Documents : IEnumerable
    {
        private readonly Application app;
        internal readonly List<Document> Items = new List<Document>();
        private int untitled;

        internal Documents(Application app)
        {
            this.app = app;
        }

        public int Count { get { return Items.Count; } }

        public Document Item(ref object Index)
        {
            // A bad number throws ArgumentOutOfRangeException here and an unknown name gives null,
            // whereas Word throws a COMException for both.
            if (Index is int) return Items[(int)Index - 1];
            string name = Convert.ToString(Index);
            return Items.Find(d => string.Equals(d.FullName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator GetEnumerator() { return new List<Document>(Items).GetEnumerator(); }

        /// <summary>A new empty document (saved to the current folder as DocumentN.txt).</summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            untitled++;
            // Here a new document gets a full path ending in .txt at once, whereas in Word its
            // FullName is just DocumentN until it is saved.
            Document doc = new Document(app, Path.GetFullPath("Document" + untitled + ".txt"));
            Items.Add(doc);
            doc.Activate();
            app.RaiseOpen(doc, true);
            return doc;
        }

        /// <summary>Opens a plain text file (one paragraph a line).</summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            string path = Path.GetFullPath((string)FileName);
            Document doc = new Document(app, path);
            doc.Load(path);
            Items.Add(doc);
            doc.Activate();
            app.RaiseOpen(doc, false);
            return doc;
        }

        internal void Remove(Document doc)
        {
            Items.Remove(doc);
            app.Deactivate(doc);
        }
    }
}
