// Stand-in for Word's object model: tables. A table is text in the story: each cell's content
// ends with "\r\a" and each row with one more "\r\a"; the cells are live ranges over their content.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Tables : IEnumerable
    {
        private readonly Document doc;
        internal readonly List<Table> Items;

        internal Tables(Document doc, List<Table> items)
        {
            this.doc = doc;
            Items = items;
        }

        public int Count { get { return Items.Count; } }
        public Table this[int Index] { get { return Items[Index - 1]; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }

        /// <summary>Replaces the range with an empty table of NumRows by NumColumns cells.</summary>
        public Table Add(Range Range, int NumRows, int NumColumns, ref object DefaultTableBehavior, ref object AutoFitBehavior)
        {
            // DefaultTableBehavior and AutoFitBehavior are ignored here, unlike Word.
            lock (doc.Store.Sync)
            {
                int at = Range.Start;
                string cellEnd = "\r\a";
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int r = 0; r < NumRows; r++)
                {
                    for (int c = 0; c <= NumColumns; c++) sb.Append(cellEnd);
                }
                Range.Text = sb.ToString();
                Table table = new Table(doc, at, NumRows, NumColumns);
                doc.Tables.Items.Add(table);
                return table;
            }
        }
    }

    public class Table
    {
        private readonly Range range;
        private readonly List<Row> rows = new List<Row>();
        private readonly List<Column> columns = new List<Column>();
        private readonly Borders borders = new Borders();

        internal Table(Document doc, int at, int numRows, int numColumns)
        {
            int pos = at;
            for (int r = 0; r < numRows; r++)
            {
                List<Cell> cells = new List<Cell>();
                for (int c = 0; c < numColumns; c++)
                {
                    cells.Add(new Cell(new Range(doc, pos, pos)));
                    pos += 2;
                }
                pos += 2;
                rows.Add(new Row(cells));
            }
            for (int c = 0; c < numColumns; c++) columns.Add(new Column());
            range = new Range(doc, at, pos);
        }

        public Range Range { get { return range.Duplicate; } }
        public Rows Rows { get { return new Rows(rows); } }
        public Columns Columns { get { return new Columns(columns); } }
        public Borders Borders { get { return borders; } }
        public Cell Cell(int Row, int Column) { return rows[Row - 1].Cells[Column]; }
        public void Select() { range.Select(); }
    }

    public class Rows : IEnumerable
    {
        private readonly List<Row> items;
        internal Rows(List<Row> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public Row this[int Index] { get { return items[Index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Row
    {
        private readonly List<Cell> cells;
        internal Row(List<Cell> cells) { this.cells = cells; }
        public Cells Cells { get { return new Cells(cells); } }
    }

    public class Cells : IEnumerable
    {
        private readonly List<Cell> items;
        internal Cells() : this(new List<Cell>()) { }
        internal Cells(List<Cell> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public Cell this[int Index] { get { return items[Index - 1]; } }
        public WdCellVerticalAlignment VerticalAlignment { get; set; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Cell
    {
        /// <summary>
        /// Word's Cell.Range includes the end-of-cell mark, so its Text ends in "\r\a"; this one
        /// leaves the mark out.
        /// </summary>
        private readonly Range content;
        internal Cell(Range content) { this.content = content; }

        /// <summary>The cell's content (its end mark left out); setting Text fills the cell.</summary>
        public Range Range { get { return content; } }
    }

    public class Columns
    {
        private readonly List<Column> items;
        internal Columns(List<Column> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public Column this[int Index] { get { return items[Index - 1]; } }
    }

    public class Column
    {
        public float Width { get; set; }
    }
}
