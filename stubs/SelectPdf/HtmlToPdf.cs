// Stand-in for SelectPdf (not the real library): converts an HTML string (as the plug-in's HTML report export
// writes it) into a PDF document holding its text: headings and paragraphs as wrapped lines, table rows as framed
// cells, <br> as line breaks; <head>, <style>, <script> and pictures are left out. The PDF is written by the shared
// PlainPdfWriter (stubs/Common).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using SelroLia.Stubs;

namespace SelectPdf
{
    /// <summary>
    /// Page sizes of the converter.
    /// </summary>
    public enum PdfPageSize
    {
        A4
    }

    /// <summary>
    /// Options of <see cref="HtmlToPdf"/>.
    /// </summary>
    public class HtmlToPdfOptions
    {
        /// <summary>Keep pictures on one page (the stand-in draws no pictures, so nothing is split).</summary>
        public bool KeepImagesTogether { get; set; }

        /// <summary>Top margin of the pages, in points.</summary>
        public int MarginTop { get; set; }

        /// <summary>
        /// This stub has only A4, and ConvertHtmlString never reads this property, so every page is
        /// A4; SelectPdf offers many more page sizes and uses the one set here.
        /// </summary>
        public PdfPageSize PdfPageSize { get; set; } = PdfPageSize.A4;
    }

    /// <summary>
    /// A converted document.
    /// </summary>
    public class PdfDocument
    {
        private PlainPdfWriter _writer;

        internal PdfDocument(PlainPdfWriter writer)
        {
            _writer = writer;
        }

        /// <summary>Writes the document to a PDF file.</summary>
        public void Save(string path)
        {
            if (_writer == null)
            {
                throw new ObjectDisposedException(nameof(PdfDocument));
            }

            using (var stream = new System.IO.FileStream(path, System.IO.FileMode.Create))
            {
                _writer.Save(stream);
            }
        }

        /// <summary>Releases the document.</summary>
        public void Close()
        {
            _writer = null;
        }
    }

    /// <summary>
    /// Converts HTML to PDF.
    /// </summary>
    public class HtmlToPdf
    {
        private const float DefaultFontSize = 10f;
        private const float SideMargin = 28f;

        private static readonly Regex Token = new Regex(@"<!--.*?-->|<[!?][^>]*>|<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*)>|[^<]+|<",
            RegexOptions.Singleline | RegexOptions.Compiled);

        public HtmlToPdfOptions Options { get; } = new HtmlToPdfOptions();

        /// <summary>
        /// Converts the HTML text to a PDF document.
        /// </summary>
        public PdfDocument ConvertHtmlString(string html)
        {
            // The left, right and bottom margins are fixed at 28 points, and a negative MarginTop
            // becomes 0; SelectPdf has its own MarginLeft, MarginRight and MarginBottom options,
            // which this stub lacks.
            var writer = new PlainPdfWriter(PlainPdfWriter.A4Width, PlainPdfWriter.A4Height, SideMargin,
                Math.Max(Options.MarginTop, 0), SideMargin, SideMargin);
            new Layout(writer).Run(html ?? "");
            return new PdfDocument(writer);
        }

        /// <summary>
        /// Walks the HTML tags and text and lays them out.
        /// </summary>
        private sealed class Layout
        {
            private readonly PlainPdfWriter _writer;
            private readonly StringBuilder _text = new StringBuilder();
            private readonly Stack<Format> _formats = new Stack<Format>();
            private Format _paragraphFormat;
            private List<string> _rowCells;
            private List<float> _rowWidths;
            private Format _rowFormat;
            private bool _tableFramed;
            private bool _rowFramed;
            private int _skipDepth;

            public Layout(PlainPdfWriter writer)
            {
                _writer = writer;
                _formats.Push(new Format(DefaultFontSize, false, -1));
            }

            public void Run(string html)
            {
                foreach (Match m in Token.Matches(html))
                {
                    if (m.Value.StartsWith("<!", StringComparison.Ordinal) || m.Value.StartsWith("<?", StringComparison.Ordinal))
                    {
                        continue;
                    }

                    if (!m.Groups[2].Success)
                    {
                        if (_skipDepth == 0)
                        {
                            AddText(WebUtility.HtmlDecode(m.Value));
                        }

                        continue;
                    }

                    string tag = m.Groups[2].Value.ToLowerInvariant();
                    string attributes = m.Groups[3].Value;
                    bool closing = m.Groups[1].Value == "/";
                    bool selfClosing = attributes.EndsWith("/", StringComparison.Ordinal) || tag == "br" || tag == "img"
                        || tag == "meta" || tag == "link" || tag == "hr";
                    if (tag == "head" || tag == "style" || tag == "script" || tag == "title")
                    {
                        _skipDepth = Math.Max(0, _skipDepth + (closing ? -1 : 1));
                        continue;
                    }

                    if (_skipDepth > 0)
                    {
                        continue;
                    }

                    if (closing)
                    {
                        Close(tag);
                    }
                    else
                    {
                        Open(tag, attributes, selfClosing);
                    }
                }

                FlushParagraph();
                FlushRow();
            }

            private void Open(string tag, string attributes, bool selfClosing)
            {
                switch (tag)
                {
                    case "br":
                        _text.Append('\n');
                        return;
                    case "hr":
                        FlushParagraph();
                        _writer.AddSpace(DefaultFontSize);
                        return;
                    case "table":
                        FlushParagraph();
                        _tableFramed = Regex.IsMatch(attributes, @"border\s*=\s*[""']?[1-9]", RegexOptions.IgnoreCase);
                        break;
                    case "tr":
                        FlushParagraph();
                        FlushRow();
                        _rowCells = new List<string>();
                        _rowWidths = new List<float>();
                        _rowFramed = _tableFramed;
                        break;
                    case "td":
                    case "th":
                        FlushParagraph();
                        _text.Clear();
                        _rowWidths?.Add(ReadWidth(attributes));
                        _rowFramed |= Regex.IsMatch(attributes, @"border(-\w+)?\s*:\s*[1-9]", RegexOptions.IgnoreCase);
                        break;
                    default:
                        if (IsBlock(tag))
                        {
                            FlushParagraph();
                        }

                        break;
                }

                if (!selfClosing)
                {
                    _formats.Push(_formats.Peek().Apply(tag, attributes));
                }
            }

            private void Close(string tag)
            {
                if (tag == "td" || tag == "th")
                {
                    if (_rowCells != null)
                    {
                        _rowFormat = _rowFormat ?? _paragraphFormat ?? _formats.Peek();
                        _rowCells.Add(Normalize(_text.ToString()));
                        _text.Clear();
                        _paragraphFormat = null;
                    }
                }
                else if (tag == "tr" || tag == "table")
                {
                    FlushRow();
                }
                else if (IsBlock(tag))
                {
                    FlushParagraph();
                }

                if (_formats.Count > 1)
                {
                    _formats.Pop();
                }
            }

            private void AddText(string text)
            {
                if (_paragraphFormat == null && text.Trim().Length > 0)
                {
                    _paragraphFormat = _formats.Peek();
                }

                _text.Append(text);
            }

            private void FlushParagraph()
            {
                if (_rowCells != null)
                {
                    // Inside a table row a block only breaks the line of the cell.
                    if (_text.Length > 0)
                    {
                        _text.Append('\n');
                    }

                    return;
                }

                string text = Normalize(_text.ToString());
                _text.Clear();
                if (text.Length > 0)
                {
                    Format format = _paragraphFormat ?? _formats.Peek();
                    _writer.AddParagraph(text, format.Size, format.Bold, format.Align);
                }

                _paragraphFormat = null;
            }

            private void FlushRow()
            {
                if (_rowCells != null && _rowCells.Count > 0)
                {
                    Format format = _rowFormat ?? _formats.Peek();
                    _writer.AddRow(_rowCells, _rowWidths, format.Size, format.Bold, _rowFramed);
                }

                _rowCells = null;
                _rowWidths = null;
                _rowFormat = null;
            }

            private static bool IsBlock(string tag) =>
                tag == "p" || tag == "div" || tag == "li" || tag == "table" || tag == "body"
                || tag.Length == 2 && tag[0] == 'h' && char.IsDigit(tag[1]);

            // Collapses white space as HTML shows it, keeping the line breaks of <br>.
            private static string Normalize(string text)
            {
                var lines = text.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    lines[i] = Regex.Replace(lines[i], @"[ \t\r\f\u00A0]+", " ").Trim();
                }

                return string.Join("\n", lines).Trim('\n');
            }

            private static float ReadWidth(string attributes)
            {
                Match m = Regex.Match(attributes, @"width\s*[:=]\s*[""']?\s*([0-9.]+)", RegexOptions.IgnoreCase);
                return m.Success && float.TryParse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float w) && w > 0 ? w : 1f;
            }
        }

        /// <summary>
        /// Font size (points), weight and alignment (-1 left, 0 center, 1 right) in force inside an element.
        /// </summary>
        private sealed class Format
        {
            public Format(float size, bool bold, int align)
            {
                Size = size;
                Bold = bold;
                Align = align;
            }

            public float Size { get; }

            public bool Bold { get; }

            public int Align { get; }

            public Format Apply(string tag, string attributes)
            {
                float size = Size;
                bool bold = Bold || tag == "b" || tag == "strong" || tag == "th" || tag.Length == 2 && tag[0] == 'h' && char.IsDigit(tag[1]);
                int align = Align;
                if (tag == "h1" || tag == "h2" || tag == "h3")
                {
                    size = 18 - 2 * (tag[1] - '0');
                }

                // Styles come only from the element's own attributes: font-size in pt or px,
                // font-weight, and text-align or align. Class rules and other CSS properties
                // change nothing here, unlike SelectPdf, which renders the page with a browser
                // engine.
                Match m = Regex.Match(attributes, @"font-size\s*:\s*([0-9.]+)\s*(pt|px)", RegexOptions.IgnoreCase);
                if (m.Success && float.TryParse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                {
                    size = m.Groups[2].Value.ToLowerInvariant() == "px" ? value * 0.75f : value;
                }

                if (Regex.IsMatch(attributes, @"font-weight\s*:\s*(bold|[6-9]00)", RegexOptions.IgnoreCase))
                {
                    bold = true;
                }

                m = Regex.Match(attributes, @"(?:text-align\s*:|align\s*=\s*[""']?)\s*(left|center|right)", RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    string a = m.Groups[1].Value.ToLowerInvariant();
                    align = a == "left" ? -1 : a == "center" ? 0 : 1;
                }

                return new Format(size, bold, align);
            }
        }
    }
}
