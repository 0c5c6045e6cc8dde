// Stand-in for Excel's object model: a range, a rectangle of a sheet's cells addressed in A1
// style. Reading and writing Value2 reads and writes the sheet's cells; enumerating a range walks
// its cells row by row, as Excel does.
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    public class Range : IEnumerable
    {
        private readonly Worksheet sheet;
        private readonly int row1, column1, row2, column2;
        private readonly int countBy; // 0: cells, 1: rows, 2: columns

        internal Range(Worksheet sheet, int row1, int column1, int row2, int column2, int countBy = 0)
        {
            this.sheet = sheet;
            this.row1 = Math.Min(row1, row2);
            this.row2 = Math.Max(row1, row2);
            this.column1 = Math.Min(column1, column2);
            this.column2 = Math.Max(column1, column2);
            this.countBy = countBy;
        }

        public Worksheet Worksheet { get { return sheet; } }
        public int Row { get { return row1; } }
        public int Column { get { return column1; } }
        public Range Cells { get { return new Range(sheet, row1, column1, row2, column2); } }
        public Range Rows { get { return new Range(sheet, row1, column1, row2, column2, 1); } }
        public Range Columns { get { return new Range(sheet, row1, column1, row2, column2, 2); } }

        public int Count
        {
            get { return countBy == 1 ? row2 - row1 + 1 : countBy == 2 ? column2 - column1 + 1 : (int)(long)CountLarge; }
        }

        public object CountLarge { get { return (long)(row2 - row1 + 1) * (column2 - column1 + 1); } }

        /// <summary>The cell at row and column, counted from this range's first cell.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = row1 + Convert.ToInt32(RowIndex) - 1, c = column1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, r, c, r, c);
            }
        }

        /// <summary>A cell's value (null when empty, a string, a double or a bool); for several cells an object[,] from 1.</summary>
        public object Value2
        {
            get
            {
                if (row1 == row2 && column1 == column2) return sheet.GetValue(row1, column1);
                object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { row2 - row1 + 1, column2 - column1 + 1 }, new[] { 1, 1 });
                for (int r = row1; r <= row2; r++)
                    for (int c = column1; c <= column2; c++) values[r - row1 + 1, c - column1 + 1] = sheet.GetValue(r, c);
                return values;
            }
            set { SetValue(value, false); }
        }

        /// <summary>The first cell's value as shown.</summary>
        public object Text { get { return Convert.ToString(sheet.GetValue(row1, column1)); } }

        /// <summary>The user typed into the cells (the host): refused on a protected sheet.</summary>
        public void UserSetValue(object value)
        {
            SetValue(value, true);
        }

        private void SetValue(object value, bool byUser)
        {
            object[,] values = value as object[,];
            for (int r = row1; r <= row2; r++)
                for (int c = column1; c <= column2; c++)
                    sheet.SetValue(r, c, values == null ? value : values[r - row1 + values.GetLowerBound(0), c - column1 + values.GetLowerBound(1)], byUser);
        }

        /// <summary>The A1 address: $A$1, or $A$1:$C$4 for several cells; RowAbsolute/ColumnAbsolute false leave out the $.</summary>
        public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
        {
            bool rowAbs = !(RowAbsolute is bool) || (bool)RowAbsolute, colAbs = !(ColumnAbsolute is bool) || (bool)ColumnAbsolute;
            string first = CellAddress(row1, column1, rowAbs, colAbs);
            return row1 == row2 && column1 == column2 ? first : first + ":" + CellAddress(row2, column2, rowAbs, colAbs);
        }

        /// <summary>The last cell: the sheet's last used row and column.</summary>
        public Range SpecialCells(XlCellType Type, object Value = null)
        {
            Range used = sheet.UsedRange;
            return new Range(sheet, used.row2, used.column2, used.row2, used.column2);
        }

        public void Select()
        {
            sheet.Application.SelectRange(this);
        }

        public IEnumerator GetEnumerator()
        {
            for (int r = row1; r <= row2; r++)
                for (int c = column1; c <= column2; c++) yield return new Range(sheet, r, c, r, c);
        }

        public override bool Equals(object obj)
        {
            Range other = obj as Range;
            return other != null && other.sheet == sheet && other.row1 == row1 && other.column1 == column1 && other.row2 == row2 && other.column2 == column2;
        }

        public override int GetHashCode()
        {
            return row1 * 31 + column1;
        }

        internal static string ColumnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26) name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        private static string CellAddress(int row, int column, bool rowAbs, bool colAbs)
        {
            return (colAbs ? "$" : "") + ColumnName(column) + (rowAbs ? "$" : "") + row;
        }

        /// <summary>The rectangle of an A1 reference ("B3", "$B$3", "A1:C4"): row1, column1, row2, column2.</summary>
        internal static int[] Parse(string reference)
        {
            MatchCollection cells = Regex.Matches(reference.ToUpperInvariant(), @"\$?([A-Z]+)\$?(\d+)");
            if (cells.Count == 0) throw new System.Runtime.InteropServices.COMException("Bad cell reference " + reference);
            int[] rect = null;
            foreach (Match m in cells)
            {
                int column = 0;
                foreach (char ch in m.Groups[1].Value) column = column * 26 + ch - 'A' + 1;
                int row = int.Parse(m.Groups[2].Value);
                rect = rect == null ? new[] { row, column, row, column }
                    : new[] { Math.Min(rect[0], row), Math.Min(rect[1], column), Math.Max(rect[2], row), Math.Max(rect[3], column) };
            }
            return rect;
        }

        internal int[] Rectangle { get { return new[] { row1, column1, row2, column2 }; } }
    }

    /// <summary>Worksheet.Range[Cell1, Cell2]: a reference or a range for each corner.</summary>
    public class SheetRange
    {
        private readonly Worksheet sheet;

        internal SheetRange(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public Range this[object Cell1, object Cell2 = null]
        {
            get
            {
                int[] a = Corners(Cell1), b = Cell2 == null || Cell2 == Type.Missing ? a : Corners(Cell2);
                return new Range(sheet, Math.Min(a[0], b[0]), Math.Min(a[1], b[1]), Math.Max(a[2], b[2]), Math.Max(a[3], b[3]));
            }
        }

        private static int[] Corners(object cell)
        {
            Range range = cell as Range;
            return range != null ? range.Rectangle : Range.Parse(Convert.ToString(cell));
        }
    }
}
