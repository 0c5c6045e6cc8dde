// Stand-in for the Office core library (Microsoft.Office.Core) and the add-in interfaces Word
// uses (Extensibility, stdole): document properties, the ribbon and task pane interfaces, COM
// add-ins. The host supplies how a task pane's control is made (CTPFactory.ControlFactory).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoDocProperties { msoPropertyTypeNumber = 1, msoPropertyTypeBoolean = 2, msoPropertyTypeDate = 3, msoPropertyTypeString = 4, msoPropertyTypeFloat = 5 }
    public enum MsoCTPDockPosition { msoCTPDockPositionLeft = 0, msoCTPDockPositionTop = 1, msoCTPDockPositionRight = 2, msoCTPDockPositionBottom = 3, msoCTPDockPositionFloating = 4 }

    public class DocumentProperty
    {
        public string Name { get; internal set; }
        public object Value { get; set; }
        public MsoDocProperties Type { get; internal set; }
        public void Delete() { if (Owner != null) Owner.items.Remove(this); }
        internal DocumentProperties Owner;
        public override string ToString() { return Convert.ToString(Value); }
    }

    /// <summary>An ordered name/value store.</summary>
    public class DocumentProperties : IEnumerable
    {
        internal readonly List<DocumentProperty> items = new List<DocumentProperty>();

        public int Count { get { return items.Count; } }

        public DocumentProperty this[object Index]
        {
            get
            {
                if (Index is int) return items[(int)Index - 1];
                DocumentProperty p = items.Find(i => i.Name == Convert.ToString(Index));
                if (p == null) throw new ArgumentException("No document property " + Index);
                return p;
            }
        }

        /// <summary>
        /// LinkToContent and LinkSource are ignored, so a property is never linked to document
        /// content as it can be in Office.
        /// </summary>
        public DocumentProperty Add(string Name, bool LinkToContent, object Type, object Value, object LinkSource)
        {
            if (items.Exists(i => i.Name == Name)) throw new ArgumentException("The document property " + Name + " exists");
            DocumentProperty p = new DocumentProperty { Name = Name, Value = Value, Type = Type is MsoDocProperties ? (MsoDocProperties)Type : MsoDocProperties.msoPropertyTypeString, Owner = this };
            items.Add(p);
            return p;
        }

        public IEnumerator GetEnumerator() { return new List<DocumentProperty>(items).GetEnumerator(); }
    }

    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
    }

    /// <summary>The ribbon handle given to the add-in; the host listens to Invalidated (null: all).</summary>
    public class RibbonUI : IRibbonUI
    {
        public event Action<string> Invalidated;
        public void Invalidate() { if (Invalidated != null) Invalidated(null); }
        public void InvalidateControl(string ControlID) { if (Invalidated != null) Invalidated(ControlID); }
    }

    public interface IRibbonControl
    {
        string Id { get; }
        object Context { get; }
        string Tag { get; }
    }

    public class RibbonControl : IRibbonControl
    {
        public RibbonControl(string id, string tag) { Id = id; Tag = tag; }
        public string Id { get; private set; }
        public object Context { get; set; }
        public string Tag { get; private set; }
    }

    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface ICustomTaskPaneConsumer
    {
        void CTPFactoryAvailable(ICTPFactory CTPFactoryInst);
    }

    public interface ICTPFactory
    {
        CustomTaskPane CreateCTP(string CTPAxID, string CTPTitle, object CTPParentWindow);
    }

    /// <summary>Makes task panes; the control of each is made by ControlFactory from its ProgId.</summary>
    public class CTPFactory : ICTPFactory
    {
        public Func<string, object> ControlFactory { get; set; }
        public event Action<CustomTaskPane> Created;

        public CustomTaskPane CreateCTP(string CTPAxID, string CTPTitle, object CTPParentWindow)
        {
            CustomTaskPane pane = new CustomTaskPane(ControlFactory(CTPAxID), CTPTitle, CTPParentWindow);
            if (Created != null) Created(pane);
            return pane;
        }
    }

    public class CustomTaskPane
    {
        private bool visible;

        internal CustomTaskPane(object control, string title, object window)
        {
            ContentControl = control;
            Title = title;
            Window = window;
        }

        public event Action<CustomTaskPane> VisibleStateChange;
        public object ContentControl { get; private set; }
        public string Title { get; private set; }
        public object Window { get; private set; }
        public int Width { get; set; }
        public MsoCTPDockPosition DockPosition { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (VisibleStateChange != null) VisibleStateChange(this);
            }
        }

        /// <summary>
        /// This stub only hides the pane and raises VisibleStateChange; in Office, Delete removes
        /// the pane and the object can no longer be used.
        /// </summary>
        public void Delete() { Visible = false; }
    }

    public class COMAddIn
    {
        public string ProgId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Connect is only stored and setting it loads or unloads nothing, while in Office it
        /// connects or disconnects the add-in.
        /// </summary>
        public bool Connect { get; set; }
        public object Object { get; set; }
    }

    public class COMAddIns : IEnumerable
    {
        private readonly List<COMAddIn> items = new List<COMAddIn>();
        public int Count { get { return items.Count; } }
        public void Register(COMAddIn addIn) { items.Add(addIn); }

        public COMAddIn Item(ref object Index)
        {
            if (Index is int) return items[(int)Index - 1];
            string key = Convert.ToString(Index);
            COMAddIn a = items.Find(i => i.ProgId == key || i.Description == key);
            if (a == null) throw new ArgumentException("No COM add-in " + Index);
            return a;
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}

namespace Extensibility
{
    public enum ext_ConnectMode { ext_cm_AfterStartup = 0, ext_cm_Startup = 1, ext_cm_External = 2, ext_cm_CommandLine = 3 }
    public enum ext_DisconnectMode { ext_dm_HostShutdown = 0, ext_dm_UserClosed = 1 }

    public interface IDTExtensibility2
    {
        void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom);
        void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom);
        void OnAddInsUpdate(ref Array custom);
        void OnStartupComplete(ref Array custom);
        void OnBeginShutdown(ref Array custom);
    }
}

namespace stdole
{
    public interface IPictureDisp
    {
    }
}
