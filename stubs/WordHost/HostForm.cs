// Stand-in for Word the program: its window. The document's visible text in an editable view
// whose selection is Word's selection, with the ribbon and the task pane of AddinHostForm.
using System;
using System.Drawing;
using System.Windows.Forms;
using Valdavia.Stubs.Hosts;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Stubs.WordHost
{
    public class HostForm : AddinHostForm
    {
        private readonly Word.Application app;
        private readonly RichTextBox view;
        private Word.Document shown;
        private int shownChange = -1;
        private int[] positions = new int[0];
        private string shownText = "";
        private bool updating;

        public HostForm(Word.Application app, string progId)
            : this(app, progId, new RichTextBox { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericSansSerif, 11), HideSelection = false })
        {
        }

        private HostForm(Word.Application app, string progId, RichTextBox view)
            : base(view)
        {
            this.app = app;
            this.view = view;
            Text = "Word (stand-in)";
            ToolStripMenuItem file = new ToolStripMenuItem("文件");
            file.DropDownItems.Add("打开...", null, (s, e) => OpenDocument());
            file.DropDownItems.Add("保存", null, (s, e) => SaveDocument());
            file.DropDownItems.Add("退出", null, (s, e) => Close());
            Menu.Items.Add(file);
            ToolStripMenuItem windows = new ToolStripMenuItem("窗口");
            windows.DropDownOpening += (s, e) =>
            {
                windows.DropDownItems.Clear();
                foreach (Word.Document doc in app.Documents) windows.DropDownItems.Add(doc.Name, null, (o, a) => doc.Activate());
            };
            Menu.Items.Add(windows);
            view.SelectionChanged += (s, e) => UserSelect();
            view.TextChanged += (s, e) => UserEdit();

            CreateHandle();
            foreach (Word.Document doc in app.Documents) doc.ActiveWindow.Hwnd = Handle.ToInt32();
            ConnectAddin(app, progId, "Microsoft.Word.Document");
        }

        /// <summary>Shows the active document's visible text again when it changed.</summary>
        protected override void ShowDocument()
        {
            if (app.Documents.Count == 0) return;
            Word.Document doc = app.ActiveDocument;
            int[] now = doc.VisiblePositions();
            if (doc == shown && doc.ChangeCount == shownChange && now.Length == positions.Length) return;
            updating = true;
            shown = doc;
            shownChange = doc.ChangeCount;
            positions = now;
            shownText = doc.Content.Text ?? "";
            view.Text = shownText.Replace('\r', '\n');
            Text = doc.Name + " - Word (stand-in)";
            int start = Array.IndexOf(positions, app.Selection.Start);
            if (start >= 0) view.Select(start, Math.Max(0, Array.IndexOf(positions, app.Selection.End) - start));
            updating = false;
        }

        private int ToStory(int visible)
        {
            if (visible < positions.Length) return positions[visible];
            return positions.Length > 0 ? positions[positions.Length - 1] + 1 : 0;
        }

        /// <summary>The view's selection becomes Word's selection (and raises its event).</summary>
        private void UserSelect()
        {
            if (updating || shown == null) return;
            int start = ToStory(view.SelectionStart);
            int end = view.SelectionLength == 0 ? start : ToStory(view.SelectionStart + view.SelectionLength - 1) + 1;
            app.UserSelect(shown, start, end);
        }

        /// <summary>Typing in the view edits the document: the changed middle is replaced.</summary>
        private void UserEdit()
        {
            if (updating || shown == null) return;
            string now = view.Text.Replace('\n', '\r');
            int prefix = 0;
            while (prefix < now.Length && prefix < shownText.Length && now[prefix] == shownText[prefix]) prefix++;
            int suffix = 0;
            while (suffix < now.Length - prefix && suffix < shownText.Length - prefix && now[now.Length - 1 - suffix] == shownText[shownText.Length - 1 - suffix]) suffix++;
            object start = ToStory(prefix), end = ToStory(shownText.Length - suffix);
            if ((int)end < (int)start) end = start;
            shown.Range(ref start, ref end).Text = now.Substring(prefix, now.Length - prefix - suffix);
            shownChange = shown.ChangeCount;
            shownText = shown.Content.Text ?? "";
            positions = shown.VisiblePositions();
        }

        /// <summary>Opens another text document; it becomes the active one.</summary>
        private void OpenDocument()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "文本文件 (*.txt)|*.txt|所有文件 (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                object file = dialog.FileName, missing = Type.Missing;
                Word.Document doc = app.Documents.Open(ref file, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                doc.ActiveWindow.Hwnd = Handle.ToInt32();
                ShowDocument();
            }
        }

        private void SaveDocument()
        {
            if (app.Documents.Count > 0) app.ActiveDocument.Save();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            DisconnectAddin(() =>
            {
                // Closing saves every open document without asking. Word asks about unsaved
                // changes before it closes.
                object save = true, missing = Type.Missing;
                foreach (Word.Document doc in app.Documents)
                {
                    doc.Close(ref save, ref missing, ref missing);
                }
            });
            base.OnFormClosing(e);
        }
    }
}
