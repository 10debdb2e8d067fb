// Stand-in for FastReport (not the real library): the prepared report - what Report.Prepare printed, page by page,
// as texts, lines of texts, tables and pictures in printing order - that the exports write out.
using System.Collections.Generic;
using System.Drawing;

namespace FastReport.Preview
{
    /// <summary>
    /// The pages of a prepared report.
    /// </summary>
    public class PreparedPages
    {
        internal List<PreparedPage> Pages { get; } = new List<PreparedPage>();
    }

    /// <summary>A prepared page: its items in printing order.</summary>
    internal class PreparedPage
    {
        public List<PreparedItem> Items { get; } = new List<PreparedItem>();
    }

    /// <summary>
    /// A printed item: a grid of texts (one cell: a paragraph; one row: texts side by side; a table) or a picture.
    /// </summary>
    internal class PreparedItem
    {
        /// <summary>The report object printed (rows printed from one table object follow in one item).</summary>
        public ComponentBase Source { get; set; }

        public bool IsTable { get; set; }

        public List<float> ColumnWidths { get; } = new List<float>();

        public List<List<PreparedCell>> Rows { get; } = new List<List<PreparedCell>>();

        public Image Picture { get; set; }
    }

    /// <summary>A printed text and the object whose font, alignment and border it has.</summary>
    internal class PreparedCell
    {
        public PreparedCell(string text, TextObject style)
        {
            Text = text;
            Style = style;
        }

        public string Text { get; }

        public TextObject Style { get; }
    }
}

namespace FastReport.Utils
{
    /// <summary>
    /// Report units: the size of a unit in pixels (96 per inch).
    /// </summary>
    public static class Units
    {
        public const float Centimeters = 96f / 2.54f;
    }
}
