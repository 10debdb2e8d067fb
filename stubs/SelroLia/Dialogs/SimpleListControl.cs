// Stand-in for the SelroLia CAD host API (not the real host): a table of texts with a header row.

using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    public class SimpleListControl : BaseControl
    {
        private readonly List<string[]> rows = new List<string[]>();

        public int ColumnCount { get; set; }

        /// <summary>Число строк, видимых без прокрутки.</summary>
        public int RowCount { get; set; }

        public void SetHeaders(params string[] headers)
        {
        }

        public void SetWidthCoefficients(params double[] coefficients)
        {
        }

        public void AddRow(params string[] cells)
        {
            rows.Add(cells);
        }
    }
}
