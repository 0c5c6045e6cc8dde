// Stand-in for Excel the program: its window. The active sheet as an editable grid with a tab for
// each visible sheet; the grid's current cell (or selected cells) is Excel's selection and an edit
// sets the cell's value. The ribbon and the task pane are AddinHostForm's.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Valdavia.Stubs.Hosts;
using Excel = Microsoft.Office.Interop.Excel;

namespace Valdavia.Stubs.ExcelHost
{
    public class HostForm : AddinHostForm
    {
        private readonly Excel.Application app;
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 50, Font = new Font(FontFamily.GenericSansSerif, 10), AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells };
        private readonly ToolStrip tabs = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden };
        private Excel.Workbook shown;
        private Excel.Worksheet shownSheet;
        private int shownChange = -1;
        private bool updating;

        public HostForm(Excel.Application app, string progId)
            : this(app, progId, new Panel { Dock = DockStyle.Fill })
        {
        }

        private HostForm(Excel.Application app, string progId, Panel view)
            : base(view)
        {
            this.app = app;
            Text = "Excel (stand-in)";
            view.Controls.Add(grid);
            view.Controls.Add(tabs);
            ToolStripMenuItem file = new ToolStripMenuItem("文件");
            file.DropDownItems.Add("打开...", null, (s, e) => OpenWorkbook());
            file.DropDownItems.Add("保存", null, (s, e) => { if (app.ActiveWorkbook != null) app.ActiveWorkbook.Save(); });
            file.DropDownItems.Add("退出", null, (s, e) => Close());
            Menu.Items.Add(file);
            ToolStripMenuItem windows = new ToolStripMenuItem("窗口");
            windows.DropDownOpening += (s, e) =>
            {
                windows.DropDownItems.Clear();
                foreach (Excel.Workbook wb in app.Workbooks) windows.DropDownItems.Add(wb.Name, null, (o, a) => wb.Activate());
            };
            Menu.Items.Add(windows);
            grid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grid.SelectionChanged += (s, e) => UserSelect();
            grid.CellEndEdit += (s, e) => UserEdit(e.RowIndex, e.ColumnIndex);

            CreateHandle();
            app.Hwnd = Handle.ToInt32();
            ConnectAddin(app, progId, "Microsoft.Excel.Workbook");
        }

        private Excel.Range Cell(int row, int column)
        {
            return (Excel.Range)shownSheet.Cells[row, column];
        }

        /// <summary>Shows the active sheet again when its workbook changed (cells, sheets or selection).</summary>
        protected override void ShowDocument()
        {
            Excel.Workbook wb = app.ActiveWorkbook;
            if (wb == null || grid.IsCurrentCellInEditMode) return;
            if (wb == shown && wb.ChangeCount == shownChange && wb.ActiveSheet == shownSheet) return;
            updating = true;
            shown = wb;
            shownSheet = wb.ActiveSheet;
            shownChange = wb.ChangeCount;
            Text = wb.Name + " - Excel (stand-in)";
            tabs.Items.Clear();
            foreach (Excel.Worksheet ws in wb.Worksheets)
            {
                if (ws.Visible != Excel.XlSheetVisibility.xlSheetVisible) continue;
                Excel.Worksheet sheet = ws;
                tabs.Items.Add(new ToolStripButton(ws.Name, null, (s, e) => app.UserSelect((Excel.Range)sheet.Cells[1, 1])) { Checked = ws == shownSheet });
            }
            Excel.Range used = shownSheet.UsedRange;
            // The grid shows at least 8 columns and 30 rows, plus a few beyond the used range,
            // whereas Excel's sheet extends much further.
            grid.ColumnCount = Math.Max(8, used.Column + used.Columns.Count + 1);
            grid.RowCount = Math.Max(30, used.Row + used.Rows.Count + 5);
            for (int c = 1; c <= grid.ColumnCount; c++)
            {
                grid.Columns[c - 1].HeaderText = Cell(1, c).get_Address(false, false).TrimEnd('1');
                grid.Columns[c - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                grid.Columns[c - 1].Width = 160;
            }
            for (int r = 1; r <= grid.RowCount; r++)
            {
                grid.Rows[r - 1].HeaderCell.Value = r.ToString();
                for (int c = 1; c <= grid.ColumnCount; c++) grid[c - 1, r - 1].Value = Cell(r, c).Text;
            }
            grid.ReadOnly = shownSheet.ProtectContents;
            Excel.Range selection = app.Selection as Excel.Range;
            if (selection != null && selection.Worksheet == shownSheet && selection.Row <= grid.RowCount && selection.Column <= grid.ColumnCount)
            {
                grid.CurrentCell = grid[selection.Column - 1, selection.Row - 1];
                foreach (Excel.Range cell in selection)
                {
                    if (cell.Row <= grid.RowCount && cell.Column <= grid.ColumnCount) grid[cell.Column - 1, cell.Row - 1].Selected = true;
                }
            }
            updating = false;
        }

        /// <summary>The grid's selected cells become Excel's selection (and raise its events).</summary>
        private void UserSelect()
        {
            if (updating || shownSheet == null || grid.SelectedCells.Count == 0) return;
            var cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            Excel.Range first = Cell(cells.Min(c => c.RowIndex) + 1, cells.Min(c => c.ColumnIndex) + 1);
            Excel.Range last = Cell(cells.Max(c => c.RowIndex) + 1, cells.Max(c => c.ColumnIndex) + 1);
            app.UserSelect(shownSheet.get_Range(first, last));
        }

        /// <summary>Typing into a cell sets its value (a number when it reads as one); a protected sheet refuses it.</summary>
        private void UserEdit(int row, int column)
        {
            string text = Convert.ToString(grid[column, row].Value);
            double number;
            // Only invariant-culture numbers become numbers here, whereas Excel also reads dates,
            // percentages and numbers in the user's locale.
            object value = text == "" ? null : double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (object)number : text;
            try
            {
                Cell(row + 1, column + 1).UserSetValue(value);
            }
            catch (COMException ex)
            {
                MessageBox.Show(this, ex.Message, "Excel");
            }
            shownChange = -1;
        }

        /// <summary>Opens another workbook; it becomes the active one.</summary>
        private void OpenWorkbook()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Excel 工作簿 (*.xlsx;*.xls)|*.xlsx;*.xls|所有文件 (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) app.Workbooks.Open(dialog.FileName);
            }
        }

        /// <summary>Each changed workbook asks whether to save it (取消 keeps Excel open); then the add-in disconnects.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            foreach (Excel.Workbook wb in app.Workbooks)
            {
                if (wb.Saved) continue;
                DialogResult answer = MessageBox.Show(this, "是否保存对“" + wb.Name + "”的更改？", "Excel", MessageBoxButtons.YesNoCancel);
                if (answer == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (answer == DialogResult.Yes) wb.Save();
            }
            DisconnectAddin(() => app.Quit());
            base.OnFormClosing(e);
        }
    }
}
