// Stand-in for the SelroLia CAD host API (not the real host): controls in the cells of a grid.

using System.Collections.Generic;
using System.Linq;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Сетка строк и столбцов; ячейка содержит один элемент и может охватывать несколько ячеек.
    /// Элемент, заданный за пределами сетки, расширяет её.
    /// </summary>
    public class GridControl : BaseControl
    {
        private readonly Dictionary<(int Row, int Column), BaseControl> cells = new Dictionary<(int, int), BaseControl>();
        private readonly Dictionary<(int Row, int Column), (int Rows, int Columns)> spans = new Dictionary<(int, int), (int, int)>();
        private readonly HashSet<int> autoWidthColumns = new HashSet<int>();
        private readonly List<double> widthRatios = new List<double>();
        private int rowCount;

        public GridControl()
        {
        }

        public int RowCount
        {
            get => rowCount;
            set
            {
                rowCount = value;
                RemoveCells(c => c.Row >= value);
            }
        }

        public int ColumnCount
        {
            get => widthRatios.Count;
            set
            {
                while (widthRatios.Count < value)
                    widthRatios.Add(1);
                if (widthRatios.Count > value)
                    widthRatios.RemoveRange(value, widthRatios.Count - value);
                RemoveCells(c => c.Column >= value);
            }
        }

        /// <summary>Относительные ширины столбцов (по одной на столбец).</summary>
        public IList<double> WidthRatios => widthRatios;

        public void SetControl(int row, int column, BaseControl control)
        {
            if (row >= RowCount)
                RowCount = row + 1;
            if (column >= ColumnCount)
                ColumnCount = column + 1;
            if (control == null)
            {
                cells.Remove((row, column));
                return;
            }
            control.Parent = this;
            cells[(row, column)] = control;
        }

        public void SetColumnSpan(int row, int column, int span)
        {
            spans.TryGetValue((row, column), out var old);
            spans[(row, column)] = (old.Rows == 0 ? 1 : old.Rows, span);
        }

        public void SetRowSpan(int row, int column, int span)
        {
            spans.TryGetValue((row, column), out var old);
            spans[(row, column)] = (span, old.Columns == 0 ? 1 : old.Columns);
        }

        /// <summary>Столбец принимает ширину самого широкого элемента.</summary>
        public void SetAutoWidth(int column)
        {
            autoWidthColumns.Add(column);
        }

        private void RemoveCells(System.Func<(int Row, int Column), bool> outside)
        {
            foreach (var key in cells.Keys.Where(outside).ToList())
                cells.Remove(key);
        }
    }
}
