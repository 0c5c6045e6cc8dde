// Stand-in for an Office program's window, what Word and Excel share: the add-in loaded by its
// ProgId and connected as Office connects it, a ribbon row built from the add-in's ribbon XML
// (buttons, toggle buttons and check boxes, with the labels, pressed and enabled state its
// callbacks give, refreshed when the add-in invalidates) and the task pane when the add-in shows
// it. The program's own view (a document, a sheet) is the subclass's.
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

namespace Valdavia.Stubs.Hosts
{
    public abstract class AddinHostForm : Form
    {
        private object addin;
        private readonly RibbonUI ribbonUI = new RibbonUI();
        private readonly CTPFactory factory = new CTPFactory();
        private readonly FlowLayoutPanel ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = true, Padding = new Padding(4) };
        private readonly Panel taskPane = new Panel { Dock = DockStyle.Right, Width = 300, Visible = false };
        private readonly Dictionary<string, Control> controls = new Dictionary<string, Control>();
        private readonly Dictionary<string, XElement> definitions = new Dictionary<string, XElement>();
        private readonly Timer refresh = new Timer { Interval = 300 };
        protected readonly MenuStrip Menu = new MenuStrip();

        /// <summary>Lays the window out: the menu, the ribbon row, the task pane on the right and the program's view.</summary>
        protected AddinHostForm(Control view)
        {
            Size = new Size(1100, 700);
            Controls.Add(view);
            Controls.Add(taskPane);
            Controls.Add(ribbon);
            Controls.Add(Menu);
            MainMenuStrip = Menu;
            factory.ControlFactory = CreateFromProgId;
            factory.Created += pane => pane.VisibleStateChange += p => ShowPane(p);
            ribbonUI.Invalidated += id => BeginInvoke(new Action(() => RefreshRibbon(id)));
        }

        /// <summary>Loads the add-in registered under the ProgId and calls it as Office does at start.</summary>
        protected void ConnectAddin(object application, string progId, string ribbonId)
        {
            addin = CreateFromProgId(progId);
            Array custom = new object[0];
            ((IDTExtensibility2)addin).OnConnection(application, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            ICustomTaskPaneConsumer consumer = addin as ICustomTaskPaneConsumer;
            if (consumer != null) consumer.CTPFactoryAvailable(factory);
            IRibbonExtensibility extensibility = addin as IRibbonExtensibility;
            if (extensibility != null) BuildRibbon(extensibility.GetCustomUI(ribbonId));
            ((IDTExtensibility2)addin).OnStartupComplete(ref custom);
            refresh.Tick += (s, e) => ShowDocument();
            refresh.Start();
            ShowDocument();
        }

        /// <summary>Shows the active document again when it changed.</summary>
        protected abstract void ShowDocument();

        /// <summary>Office shuts down: the add-in is told, the documents are closed (closeDocuments), the add-in disconnected.</summary>
        protected void DisconnectAddin(Action closeDocuments)
        {
            refresh.Stop();
            Array custom = new object[0];
            ((IDTExtensibility2)addin).OnBeginShutdown(ref custom);
            closeDocuments();
            ((IDTExtensibility2)addin).OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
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
    }
}
