// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): the application, its
// workbooks of worksheets of cells, the selection and the events, as the add-in's Excel flavour
// calls them. No Excel runs here: the host program (stubs/ExcelHost) opens workbooks and moves the
// selection through it; a workbook opens from and saves to a real .xlsx/.xls file (ExcelFile.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
    public enum XlEnableSelection { xlNoRestrictions = 0, xlUnlockedCells = 1, xlNoSelection = -4142 }
    public enum XlCellType { xlCellTypeLastCell = 11 }
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }

    public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);
    public delegate void AppEvents_NewWorkbookEventHandler(Workbook Wb);
    public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);
    public delegate void AppEvents_WorkbookBeforeSaveEventHandler(Workbook Wb, bool SaveAsUI, ref bool Cancel);
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);
    public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);
    public delegate void WorkbookEvents_BeforeCloseEventHandler(ref bool Cancel);
    public delegate void WorkbookEvents_BeforeSaveEventHandler(bool SaveAsUI, ref bool Cancel);
    public delegate void WorkbookEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);

    public class Application
    {
        private readonly Workbooks workbooks;
        private Workbook active;
        private Range selection;

        public Application()
        {
            workbooks = new Workbooks(this);
            Version = "16.0";
        }

        public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
        public event AppEvents_NewWorkbookEventHandler NewWorkbook;
        public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        public event AppEvents_WorkbookBeforeSaveEventHandler WorkbookBeforeSave;
        public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
        public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;

        public Workbooks Workbooks { get { return workbooks; } }
        /// <summary>Null when no workbook is open, as in Excel.</summary>
        public Workbook ActiveWorkbook { get { return active; } }
        public object Selection { get { return selection; } }
        public string Version { get; set; }
        public int Hwnd { get; set; }
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }

        public void Quit()
        {
            // Closes every workbook without saving and without asking, unlike Excel, which asks
            // about unsaved changes while DisplayAlerts is true.
            foreach (Workbook wb in workbooks.Items.ToList()) wb.Close(false);
        }

        internal void Activate(Workbook wb)
        {
            if (active == wb) return;
            active = wb;
            selection = wb == null ? null : wb.ActiveSheet.Cells[1, 1] as Range;
            if (wb != null && WorkbookActivate != null) WorkbookActivate(wb);
        }

        /// <summary>The user (the host) selected a range: selects it and raises the selection events.</summary>
        public void UserSelect(Range target)
        {
            target.Select();
        }

        /// <summary>Selecting activates the range's sheet; the events are raised for code's selections too.</summary>
        internal void SelectRange(Range target)
        {
            Workbook wb = target.Worksheet.Parent;
            Activate(wb);
            wb.ActiveSheet = target.Worksheet;
            selection = target;
            wb.RaiseSheetSelectionChange(target.Worksheet, target);
            if (SheetSelectionChange != null) SheetSelectionChange(target.Worksheet, target);
        }

        internal void RaiseOpen(Workbook wb, bool isNew)
        {
            if (isNew) { if (NewWorkbook != null) NewWorkbook(wb); }
            else if (WorkbookOpen != null) WorkbookOpen(wb);
        }

        internal void RaiseBeforeSave(Workbook wb, ref bool cancel)
        {
            if (WorkbookBeforeSave != null) WorkbookBeforeSave(wb, false, ref cancel);
        }

        internal void RaiseBeforeClose(Workbook wb, ref bool cancel)
        {
            if (WorkbookBeforeClose != null) WorkbookBeforeClose(wb, ref cancel);
        }
    }

    /// <summary>A second Excel (ProgId Excel.Application), as code opens one to work on a file unseen.</summary>
    [ProgId("Excel.Application")]
    public class ApplicationClass : Application
    {
    }

    public class Workbooks : IEnumerable
    {
        private readonly Application app;
        internal readonly List<Workbook> Items = new List<Workbook>();
        private int untitled;

        internal Workbooks(Application app)
        {
            this.app = app;
        }

        public int Count { get { return Items.Count; } }

        public IEnumerator GetEnumerator() { return Items.ToList().GetEnumerator(); }

        /// <summary>A new workbook of one empty sheet (saved to the current folder as BookN.xlsx).</summary>
        public Workbook Add(object Template = null)
        {
            untitled++;
            // A new workbook gets a full path to BookN.xlsx in the current folder at once, unlike
            // Excel, where FullName is only the name (Book1) until it is saved.
            Workbook wb = new Workbook(app, Path.GetFullPath("Book" + untitled + ".xlsx"));
            wb.Worksheets.Add();
            return Opened(wb, true);
        }

        /// <summary>Opens a .xlsx or .xls file.</summary>
        public Workbook Open(string Filename)
        {
            Workbook wb = new Workbook(app, Path.GetFullPath(Filename));
            ExcelFile.Load(wb, wb.FullName);
            return Opened(wb, false);
        }

        private Workbook Opened(Workbook wb, bool isNew)
        {
            Items.Add(wb);
            app.Activate(wb);
            app.RaiseOpen(wb, isNew);
            return wb;
        }

        internal void Remove(Workbook wb)
        {
            Items.Remove(wb);
            if (app.ActiveWorkbook == wb) app.Activate(Items.LastOrDefault());
        }
    }

    public class Workbook
    {
        private readonly Application app;
        private readonly Sheets sheets;
        private readonly Microsoft.Office.Core.DocumentProperties properties = new Microsoft.Office.Core.DocumentProperties();
        private Worksheet activeSheet;

        internal Workbook(Application app, string fullName)
        {
            this.app = app;
            sheets = new Sheets(this);
            FullName = fullName;
        }

        public event WorkbookEvents_BeforeCloseEventHandler BeforeClose;
        public event WorkbookEvents_BeforeSaveEventHandler BeforeSave;
        public event WorkbookEvents_SheetSelectionChangeEventHandler SheetSelectionChange;

        public Application Application { get { return app; } }
        public string FullName { get; private set; }
        public string Name { get { return System.IO.Path.GetFileName(FullName); } }
        public bool Saved { get; set; }
        public Sheets Worksheets { get { return sheets; } }
        public object CustomDocumentProperties { get { return properties; } }

        /// <summary>Grows on every change of a cell, a sheet or the selection: the host redraws when it moves.</summary>
        public int ChangeCount { get; internal set; }

        /// <summary>A cell or a sheet changed: the workbook has changes to save.</summary>
        internal void Changed()
        {
            ChangeCount++;
            Saved = false;
        }

        public Worksheet ActiveSheet
        {
            get { return activeSheet ?? (sheets.Count > 0 ? sheets.Items[0] : null); }
            internal set { activeSheet = value; ChangeCount++; }
        }

        public void Activate()
        {
            app.Activate(this);
        }

        public void Save()
        {
            bool cancel = false;
            if (BeforeSave != null) BeforeSave(false, ref cancel);
            app.RaiseBeforeSave(this, ref cancel);
            if (cancel) return;
            ExcelFile.Save(this, FullName);
            Saved = true;
        }

        public void SaveAs(string Filename)
        {
            FullName = System.IO.Path.GetFullPath(Filename);
            Save();
        }

        /// <summary>Writes a copy to the file; the workbook stays as it is.</summary>
        public void SaveCopyAs(string Filename)
        {
            ExcelFile.Save(this, System.IO.Path.GetFullPath(Filename));
        }

        public void Close(object SaveChanges = null)
        {
            bool cancel = false;
            if (BeforeClose != null) BeforeClose(ref cancel);
            app.RaiseBeforeClose(this, ref cancel);
            if (cancel) return;
            // With SaveChanges missing, the workbook closes without saving or asking, unlike
            // Excel, which asks about unsaved changes.
            if (SaveChanges is bool && (bool)SaveChanges) Save();
            app.Workbooks.Remove(this);
        }

        internal void RaiseSheetSelectionChange(Worksheet sheet, Range target)
        {
            ChangeCount++;
            if (SheetSelectionChange != null) SheetSelectionChange(sheet, target);
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook workbook;
        internal readonly List<Worksheet> Items = new List<Worksheet>();

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count { get { return Items.Count; } }

        /// <summary>By 1-based index or by name; a name that is not there throws, as in Excel.</summary>
        public object this[object Index]
        {
            get
            {
                // An int index outside 1..Count throws ArgumentOutOfRangeException here, not
                // Excel's COMException.
                Worksheet ws = Index is int ? Items[(int)Index - 1] : Items.Find(s => s.Name == Convert.ToString(Index));
                if (ws == null) throw new COMException("No sheet " + Index);
                return ws;
            }
        }

        public IEnumerator GetEnumerator() { return Items.ToList().GetEnumerator(); }

        /// <summary>A new empty sheet before or after the given one (by default before the active sheet); it becomes active.</summary>
        public object Add(object Before = null, object After = null)
        {
            int n = Items.Count + 1;
            while (Items.Exists(s => s.Name == "Sheet" + n)) n++;
            Worksheet ws = new Worksheet(workbook, "Sheet" + n);
            Insert(ws, Before, After);
            return ws;
        }

        internal void Insert(Worksheet ws, object before, object after)
        {
            int at = before is Worksheet ? Items.IndexOf((Worksheet)before)
                : after is Worksheet ? Items.IndexOf((Worksheet)after) + 1
                : Math.Max(0, Items.IndexOf(workbook.ActiveSheet));
            Items.Insert(at, ws);
            workbook.ActiveSheet = ws;
            workbook.Changed();
        }
    }

    public class Worksheet
    {
        internal const int MaxRow = 1048576, MaxColumn = 16384;
        private readonly Workbook workbook;
        private string name;
        private XlSheetVisibility visible = XlSheetVisibility.xlSheetVisible;
        internal readonly Dictionary<long, object> Values = new Dictionary<long, object>();
        internal readonly object Sync = new object();
        private bool userInterfaceOnly;

        internal Worksheet(Workbook workbook, string name)
        {
            this.workbook = workbook;
            this.name = name;
            Range = new SheetRange(this);
        }

        public Application Application { get { return workbook.Application; } }
        public Workbook Parent { get { return workbook; } }
        internal int Index { get { return workbook.Worksheets.Items.IndexOf(this) + 1; } }
        public string Name { get { return name; } set { name = value; workbook.Changed(); } }
        public XlSheetVisibility Visible { get { return visible; } set { visible = value; workbook.Changed(); } }

        /// <summary>Every cell of the sheet.</summary>
        public Range Cells { get { return new Range(this, 1, 1, MaxRow, MaxColumn); } }

        /// <summary>Range[Cell1, Cell2]: the COM indexed property.</summary>
        public SheetRange Range { get; private set; }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            return Range[Cell1, Cell2];
        }

        /// <summary>From the first to the last cell that holds a value (A1 on an empty sheet).</summary>
        public Range UsedRange
        {
            get
            {
                lock (Sync)
                {
                    if (Values.Count == 0) return new Range(this, 1, 1, 1, 1);
                    IEnumerable<int> rows = Values.Keys.Select(k => (int)(k >> 16)), cols = Values.Keys.Select(k => (int)(k & 0xFFFF));
                    return new Range(this, rows.Min(), cols.Min(), rows.Max(), cols.Max());
                }
            }
        }

        public bool ProtectContents { get; private set; }
        public XlEnableSelection EnableSelection { get; set; }

        /// <summary>Contents protected; with UserInterfaceOnly (the fifth argument) code may still write the cells.</summary>
        public void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null,
            object UserInterfaceOnly = null, object AllowFormattingCells = null, object AllowFormattingColumns = null,
            object AllowFormattingRows = null, object AllowInsertingColumns = null, object AllowInsertingRows = null,
            object AllowInsertingHyperlinks = null, object AllowDeletingColumns = null, object AllowDeletingRows = null,
            object AllowSorting = null, object AllowFiltering = null, object AllowUsingPivotTables = null)
        {
            ProtectContents = !(Contents is bool) || (bool)Contents;
            userInterfaceOnly = UserInterfaceOnly is bool && (bool)UserInterfaceOnly;
            workbook.ChangeCount++;
        }

        public void Unprotect(object Password = null)
        {
            // The password is ignored, unlike Excel, where a wrong password for a protected sheet
            // raises an error.
            ProtectContents = false;
            workbook.ChangeCount++;
        }

        /// <summary>A copy of the sheet (its values) placed before or after the given sheet; the copy becomes active.</summary>
        public void Copy(object Before = null, object After = null)
        {
            int n = 2;
            while (workbook.Worksheets.Items.Exists(s => s.Name == name + " (" + n + ")")) n++;
            Worksheet copy = new Worksheet(workbook, name + " (" + n + ")");
            lock (Sync)
            {
                foreach (KeyValuePair<long, object> v in Values) copy.Values[v.Key] = v.Value;
            }
            // With neither Before nor After, the copy goes after this sheet, unlike Excel, which
            // puts it in a new workbook.
            workbook.Worksheets.Insert(copy, Before, After ?? (Before == null ? this : null));
        }

        public void Activate()
        {
            workbook.ActiveSheet = this;
        }

        internal object GetValue(int row, int column)
        {
            lock (Sync)
            {
                object value;
                return Values.TryGetValue(Key(row, column), out value) ? value : null;
            }
        }

        /// <summary>Writing a cell of a protected sheet fails, unless it was protected for the user interface only.</summary>
        internal void SetValue(int row, int column, object value, bool byUser)
        {
            if (ProtectContents && (byUser || !userInterfaceOnly))
            {
                throw new COMException("The cell or chart that you are trying to change is protected and therefore read-only.");
            }
            if (value is int || value is long || value is float || value is decimal) value = Convert.ToDouble(value);
            lock (Sync)
            {
                if (value == null || value as string == "") Values.Remove(Key(row, column));
                else Values[Key(row, column)] = value;
            }
            workbook.Changed();
        }

        private static long Key(int row, int column)
        {
            return ((long)row << 16) | (long)column;
        }
    }
}
