// Stand-in for FastReport (not the real library): the table object - columns, rows and cells - as the plug-in's
// report builder fills it and as a template describes it (see Report.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace FastReport.Table
{
    /// <summary>A table column.</summary>
    public class TableColumn : ComponentBase
    {
        public TableColumn()
        {
            Width = 64;
        }
    }

    /// <summary>A table row: its cells, one per column.</summary>
    public class TableRow : ComponentBase
    {
        public TableRow()
        {
            Height = 19;
        }

        /// <summary>The row takes the height its cells need.</summary>
        public bool AutoSize { get; set; }

        internal List<TableCell> Cells { get; } = new List<TableCell>();

        internal override IEnumerable<Base> ChildObjects => Cells;
    }

    /// <summary>A table cell: a text object placed by its column and row.</summary>
    public class TableCell : TextObject
    {
    }

    /// <summary>
    /// A table of cells.
    /// </summary>
    public class TableObject : ReportComponentBase
    {
        public List<TableColumn> Columns { get; } = new List<TableColumn>();

        public List<TableRow> Rows { get; } = new List<TableRow>();

        public int ColumnCount
        {
            get { return Columns.Count; }
            set
            {
                Resize(Columns, value, () => new TableColumn());
                foreach (TableRow row in Rows)
                {
                    FillCells(row);
                }
            }
        }

        public int RowCount
        {
            get { return Rows.Count; }
            set
            {
                Resize(Rows, value, () => new TableRow());
                foreach (TableRow row in Rows)
                {
                    row.Parent = this;
                    FillCells(row);
                }
            }
        }

        /// <summary>The cell in a column and a row.</summary>
        public TableCell this[int column, int row]
        {
            get { return Rows[row].Cells[column]; }
            set
            {
                value.Parent = Rows[row];
                Rows[row].Cells[column] = value;
            }
        }

        internal override IEnumerable<Base> ChildObjects => Rows;

        private void FillCells(TableRow row)
        {
            Resize(row.Cells, Columns.Count, () => new TableCell { Parent = row });
        }

        private static void Resize<T>(List<T> list, int count, Func<T> create)
        {
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(count));
            }

            if (list.Count > count)
            {
                list.RemoveRange(count, list.Count - count);
            }

            list.AddRange(Enumerable.Range(0, count - list.Count).Select(i => create()));
        }
    }
}
