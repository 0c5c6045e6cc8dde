// Stand-in for Word the program: its window. A ribbon row built from the add-in's ribbon XML
// (buttons, toggle buttons and check boxes, with the labels, pressed and enabled state its
// callbacks give, refreshed when the add-in invalidates), the document's visible text in an
// editable view whose selection is Word's selection, and the task pane when the add-in shows it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Stubs.WordHost
{
    public class HostForm : Form
    {
        private readonly Word.Application app;
        private readonly object addin;
        private readonly RibbonUI ribbonUI = new RibbonUI();
        private readonly CTPFactory factory = new CTPFactory();
        private readonly FlowLayoutPanel ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = true, Padding = new Padding(4) };
        private readonly RichTextBox view = new RichTextBox { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericSansSerif, 11), HideSelection = false };
        private readonly Panel taskPane = new Panel { Dock = DockStyle.Right, Width = 300, Visible = false };
        private readonly Dictionary<string, Control> controls = new Dictionary<string, Control>();
        private readonly Dictionary<string, XElement> definitions = new Dictionary<string, XElement>();
        private readonly Timer refresh = new Timer { Interval = 300 };
        private Word.Document shown;
        private int shownChange = -1;
        private int[] positions = new int[0];
        private string shownText = "";
        private bool updating;

        public HostForm(Word.Application app, string progId)
        {
            this.app = app;
            Text = "Word (stand-in)";
            Size = new Size(1100, 700);
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("文件");
            file.DropDownItems.Add("打开...", null, (s, e) => OpenDocument());
            file.DropDownItems.Add("保存", null, (s, e) => SaveDocument());
            file.DropDownItems.Add("退出", null, (s, e) => Close());
            menu.Items.Add(file);
            ToolStripMenuItem windows = new ToolStripMenuItem("窗口");
            windows.DropDownOpening += (s, e) =>
            {
                windows.DropDownItems.Clear();
                foreach (Word.Document doc in app.Documents) windows.DropDownItems.Add(doc.Name, null, (o, a) => doc.Activate());
            };
            menu.Items.Add(windows);
            Controls.Add(view);
            Controls.Add(taskPane);
            Controls.Add(ribbon);
            Controls.Add(menu);
            MainMenuStrip = menu;
            factory.ControlFactory = CreateFromProgId;
            factory.Created += pane => pane.VisibleStateChange += p => ShowPane(p);
            ribbonUI.Invalidated += id => BeginInvoke(new Action(() => RefreshRibbon(id)));
            view.SelectionChanged += (s, e) => UserSelect();
            view.TextChanged += (s, e) => UserEdit();

            CreateHandle();
            foreach (Word.Document doc in app.Documents) doc.ActiveWindow.Hwnd = Handle.ToInt32();
            addin = CreateFromProgId(progId);
            Array custom = new object[0];
            ((IDTExtensibility2)addin).OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            ICustomTaskPaneConsumer consumer = addin as ICustomTaskPaneConsumer;
            if (consumer != null) consumer.CTPFactoryAvailable(factory);
            IRibbonExtensibility extensibility = addin as IRibbonExtensibility;
            if (extensibility != null) BuildRibbon(extensibility.GetCustomUI("Microsoft.Word.Document"));
            ((IDTExtensibility2)addin).OnStartupComplete(ref custom);
            refresh.Tick += (s, e) => ShowDocument();
            refresh.Start();
            ShowDocument();
        }

        /// <summary>Makes the class registered under the ProgId (as COM would, from the loaded assemblies).</summary>
        private static object CreateFromProgId(string progId)
        {
            foreach (Assembly assembly in LoadedAndBeside())
            {
                Type type;
                try
                {
                    type = assembly.GetTypes().FirstOrDefault(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(a => a.Value == progId));
                }
                catch (ReflectionTypeLoadException)
                {
                    continue;
                }
                if (type != null) return Activator.CreateInstance(type);
            }
            throw new COMException("Class not registered: " + progId);
        }

        private static IEnumerable<Assembly> LoadedAndBeside()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string dll in System.IO.Directory.GetFiles(dir, "Valdavia.*.dll"))
            {
                Assembly.LoadFrom(dll);
            }
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        private object Callback(string name, params object[] args)
        {
            if (string.IsNullOrEmpty(name)) return null;
            MethodInfo method = addin.GetType().GetMethod(name);
            try
            {
                return method == null ? null : method.Invoke(addin, args);
            }
            catch (TargetInvocationException ex)
            {
                // Word goes on when an add-in's callback fails.
                Console.Error.WriteLine(name + ": " + ex.InnerException);
                return null;
            }
        }

        private void BuildRibbon(string xml)
        {
            XDocument ui = XDocument.Parse(xml);
            XElement root = ui.Root;
            Callback((string)root.Attribute("onLoad"), ribbonUI);
            foreach (XElement group in root.Descendants().Where(e => e.Name.LocalName == "group"))
            {
                ribbon.Controls.Add(new Label { Text = (string)group.Attribute("label") + "：", AutoSize = true, Margin = new Padding(8, 8, 2, 0), ForeColor = Color.DimGray });
                foreach (XElement item in group.Elements())
                {
                    string id = (string)item.Attribute("id");
                    Control control;
                    if (item.Name.LocalName == "button")
                    {
                        control = new Button { AutoSize = true };
                        control.Click += (s, e) => Callback((string)item.Attribute("onAction"), new RibbonControl(id, (string)item.Attribute("tag")));
                    }
                    else
                    {
                        CheckBox box = new CheckBox { AutoSize = true, Appearance = item.Name.LocalName == "toggleButton" ? Appearance.Button : Appearance.Normal, AutoCheck = false };
                        box.Click += (s, e) => Callback((string)item.Attribute("onAction"), new RibbonControl(id, (string)item.Attribute("tag")), !box.Checked);
                        control = box;
                    }
                    control.Name = id;
                    controls[id] = control;
                    definitions[id] = item;
                    ribbon.Controls.Add(control);
                }
            }
            RefreshRibbon(null);
        }

        /// <summary>Reads each control's label, enabled and pressed state again (null: all).</summary>
        private void RefreshRibbon(string id)
        {
            foreach (KeyValuePair<string, Control> pair in controls)
            {
                if (id != null && pair.Key != id) continue;
                XElement item = definitions[pair.Key];
                RibbonControl control = new RibbonControl(pair.Key, (string)item.Attribute("tag"));
                pair.Value.Text = (string)Callback((string)item.Attribute("getLabel"), control) ?? (string)item.Attribute("label");
                object enabled = Callback((string)item.Attribute("getEnabled"), control);
                pair.Value.Enabled = enabled == null || (bool)enabled;
                CheckBox box = pair.Value as CheckBox;
                object pressed = Callback((string)item.Attribute("getPressed"), control);
                if (box != null && pressed != null) box.Checked = (bool)pressed;
            }
            ShowDocument();
        }

        private void ShowPane(CustomTaskPane pane)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => ShowPane(pane)));
                return;
            }
            Control content = pane.ContentControl as Control;
            if (content != null && content.Parent != taskPane)
            {
                taskPane.Controls.Clear();
                content.Dock = DockStyle.Fill;
                taskPane.Controls.Add(content);
            }
            if (pane.Width > 0) taskPane.Width = pane.Width;
            taskPane.Visible = pane.Visible;
        }

        /// <summary>Shows the active document's visible text again when it changed.</summary>
        private void ShowDocument()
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
            refresh.Stop();
            Array custom = new object[0];
            ((IDTExtensibility2)addin).OnBeginShutdown(ref custom);
            object save = true, missing = Type.Missing;
            foreach (Word.Document doc in app.Documents)
            {
                doc.Close(ref save, ref missing, ref missing);
            }
            ((IDTExtensibility2)addin).OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            base.OnFormClosing(e);
        }
    }
}
