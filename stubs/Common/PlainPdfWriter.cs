// Stand-in helper shared by the stand-ins for FastReport (its PDF export) and SelectPdf (not the real libraries):
// a small writer of PDF 1.4 files that lays out plain text (paragraphs, table rows) on pages.
// The standard fonts Helvetica and Helvetica-Bold are used (not embedded); characters outside ASCII (Cyrillic,
// Greek, symbols) are given codes 128..255 of a font through an /Encoding /Differences array with /uniXXXX glyph
// names, and every font carries a /ToUnicode map, so the texts can be read back from the file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SelroLia.Stubs
{
    /// <summary>
    /// Lays out plain text on pages and writes them as a PDF file.
    /// </summary>
    internal sealed class PlainPdfWriter
    {
        /// <summary>A4 page size in points.</summary>
        public const float A4Width = 595.28f, A4Height = 841.89f;

        private const float LineSpacing = 1.2f;
        private const float CellPadding = 3f;

        // Helvetica advance widths (1/1000 of the font size) of the characters 32..126.
        private static readonly int[] AsciiWidths =
        {
            278, 278, 355, 556, 556, 889, 667, 191, 333, 333, 389, 584, 278, 333, 278, 278,
            556, 556, 556, 556, 556, 556, 556, 556, 556, 556, 278, 278, 584, 584, 584, 556,
            1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667, 556, 833, 722, 778,
            667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278, 469, 556,
            333, 556, 556, 500, 556, 556, 278, 556, 556, 222, 222, 500, 222, 833, 556, 556,
            556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584
        };

        private readonly float _pageWidth;
        private readonly float _pageHeight;
        private readonly float _marginLeft;
        private readonly float _marginTop;
        private readonly float _marginRight;
        private readonly float _marginBottom;

        private readonly List<StringBuilder> _pages = new List<StringBuilder>();
        private readonly List<FontSlot> _fonts = new List<FontSlot>();
        private StringBuilder _page;
        private float _y;

        public PlainPdfWriter(float pageWidth, float pageHeight, float marginLeft, float marginTop, float marginRight, float marginBottom)
        {
            _pageWidth = pageWidth;
            _pageHeight = pageHeight;
            _marginLeft = marginLeft;
            _marginTop = marginTop;
            _marginRight = marginRight;
            _marginBottom = marginBottom;
            NewPage();
        }

        /// <summary>Width of the text area of a page, in points.</summary>
        public float ContentWidth => _pageWidth - _marginLeft - _marginRight;

        private float ContentHeight => _pageHeight - _marginTop - _marginBottom;

        /// <summary>
        /// Starts a new page.
        /// </summary>
        public void NewPage()
        {
            _page = new StringBuilder();
            _pages.Add(_page);
            _y = 0;
        }

        /// <summary>
        /// Adds vertical space.
        /// </summary>
        public void AddSpace(float points)
        {
            _y += points;
        }

        /// <summary>
        /// Adds a paragraph, wrapped to the text area; align: -1 left, 0 center, 1 right.
        /// </summary>
        public void AddParagraph(string text, float fontSize, bool bold, int align)
        {
            float lineHeight = fontSize * LineSpacing;
            // Text is wrapped and paginated here by this writer's own estimated widths, so line
            // and page breaks need not match the real FastReport PDF export, which draws each
            // object at the position computed when the report was prepared.
            foreach (string line in Wrap(text, ContentWidth, fontSize, bold))
            {
                EnsureRoom(lineHeight);
                float width = MeasureWidth(line, fontSize, bold);
                float x = _marginLeft + (align < 0 ? 0 : align == 0 ? (ContentWidth - width) / 2 : ContentWidth - width);
                WriteText(line, x, Baseline(fontSize), fontSize, bold);
                _y += lineHeight;
            }
        }

        /// <summary>
        /// Adds a table row: the cells side by side in columns of the given relative widths, framed or not.
        /// </summary>
        public void AddRow(IList<string> cells, IList<float> relativeWidths, float fontSize, bool bold, bool framed)
        {
            if (cells.Count == 0)
            {
                return;
            }

            float total = relativeWidths.Take(cells.Count).Sum();
            var widths = cells.Select((c, i) => total > 0 && i < relativeWidths.Count
                ? ContentWidth * relativeWidths[i] / total
                : ContentWidth / cells.Count).ToList();
            var lines = cells.Select((c, i) => Wrap(c, widths[i] - 2 * CellPadding, fontSize, bold)).ToList();
            float lineHeight = fontSize * LineSpacing;
            float rowHeight = Math.Max(1, lines.Max(l => l.Count)) * lineHeight + 2 * CellPadding;
            EnsureRoom(rowHeight);

            float x = _marginLeft;
            float top = _y;
            _page.Append("0.5 w 0.6 G\n");
            for (int i = 0; i < cells.Count; i++)
            {
                if (framed)
                {
                    _page.AppendFormat(CultureInfo.InvariantCulture, "{0:0.##} {1:0.##} {2:0.##} {3:0.##} re S\n",
                        x, _pageHeight - _marginTop - top - rowHeight, widths[i], rowHeight);
                }

                _y = top + CellPadding;
                foreach (string line in lines[i])
                {
                    WriteText(line, x + CellPadding, Baseline(fontSize), fontSize, bold);
                    _y += lineHeight;
                }

                x += widths[i];
            }

            _y = top + rowHeight;
        }

        /// <summary>
        /// Writes the PDF file.
        /// </summary>
        public void Save(Stream stream)
        {
            var offsets = new List<long>();
            var output = new MemoryStream();
            var latin = Encoding.GetEncoding(28591);

            void Write(string s)
            {
                byte[] bytes = latin.GetBytes(s);
                output.Write(bytes, 0, bytes.Length);
            }

            void BeginObject()
            {
                offsets.Add(output.Position);
                Write(offsets.Count + " 0 obj\n");
            }

            void WriteStream(string content)
            {
                BeginObject();
                Write("<< /Length " + latin.GetByteCount(content) + " >>\nstream\n" + content + "\nendstream\nendobj\n");
            }

            if (_fonts.Count == 0)
            {
                GetFontSlot(' ', false);
            }

            // Objects: 1 catalog, 2 page tree, then two per font (font, ToUnicode map), then two per page (page, content).
            int firstFont = 3;
            int firstPage = firstFont + 2 * _fonts.Count;
            Write("%PDF-1.4\n%\u00E2\u00E3\u00CF\u00D3\n");
            BeginObject();
            Write("<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            BeginObject();
            Write("<< /Type /Pages /Count " + _pages.Count + " /Kids ["
                + string.Join(" ", _pages.Select((p, i) => (firstPage + 2 * i) + " 0 R")) + "] >>\nendobj\n");

            for (int f = 0; f < _fonts.Count; f++)
            {
                FontSlot font = _fonts[f];
                var widths = new StringBuilder();
                for (int code = 32; code < 256; code++)
                {
                    char c = font.CharOf(code);
                    widths.Append(c == '\0' ? 0 : CharWidth(c)).Append(code % 16 == 15 ? "\n" : " ");
                }

                string differences = font.Chars.Count == 0 ? ""
                    : " /Differences [128 " + string.Join(" ", font.Chars.Select(c => "/uni" + ((int)c).ToString("X4"))) + "]";
                BeginObject();
                // Every font here is Helvetica or Helvetica-Bold, whatever family the report
                // object names, and italic is never shown. The real FastReport export uses each
                // object's own font.
                Write("<< /Type /Font /Subtype /Type1 /BaseFont /" + (font.Bold ? "Helvetica-Bold" : "Helvetica")
                    + " /FirstChar 32 /LastChar 255 /Widths [" + widths + "]"
                    + " /Encoding << /Type /Encoding /BaseEncoding /WinAnsiEncoding" + differences + " >>"
                    + " /ToUnicode " + (firstFont + 2 * f + 1) + " 0 R >>\nendobj\n");
                WriteStream(ToUnicodeMap(font));
            }

            string fontResources = string.Join(" ", _fonts.Select((f, i) => "/F" + i + " " + (firstFont + 2 * i) + " 0 R"));
            for (int p = 0; p < _pages.Count; p++)
            {
                BeginObject();
                Write(string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Resources << /Font << {2} >> >> /Contents {3} 0 R >>\nendobj\n",
                    _pageWidth, _pageHeight, fontResources, firstPage + 2 * p + 1));
                WriteStream(_pages[p].ToString());
            }

            long xref = output.Position;
            var table = new StringBuilder();
            table.Append("xref\n0 ").Append(offsets.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (long offset in offsets)
            {
                table.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }

            table.Append("trailer\n<< /Size ").Append(offsets.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            Write(table.ToString());
            output.Position = 0;
            output.CopyTo(stream);
        }

        private float Baseline(float fontSize) => _pageHeight - _marginTop - _y - fontSize * 0.9f;

        private void EnsureRoom(float height)
        {
            if (_y > 0 && _y + height > ContentHeight)
            {
                NewPage();
            }
        }

        private void WriteText(string text, float x, float y, float fontSize, bool bold)
        {
            if (text.Length == 0)
            {
                return;
            }

            _page.AppendFormat(CultureInfo.InvariantCulture, "BT {0:0.##} {1:0.##} Td\n", x, y);
            int i = 0;
            while (i < text.Length)
            {
                // A run of characters that one font slot can show.
                FontSlot slot = GetFontSlot(text[i], bold);
                var run = new StringBuilder();
                while (i < text.Length && (IsAscii(text[i]) || ReferenceEquals(GetFontSlot(text[i], bold), slot)))
                {
                    int code = slot.CodeOf(text[i]);
                    run.Append(code == '(' || code == ')' || code == '\\' ? "\\" + (char)code
                        : code < 128 ? ((char)code).ToString() : "\\" + Convert.ToString(code, 8));
                    i++;
                }

                _page.AppendFormat(CultureInfo.InvariantCulture, "/F{0} {1:0.##} Tf ({2}) Tj\n", _fonts.IndexOf(slot), fontSize, run);
            }

            _page.Append("ET\n");
        }

        private FontSlot GetFontSlot(char c, bool bold)
        {
            FontSlot slot = _fonts.FirstOrDefault(f => f.Bold == bold && (IsAscii(c) || f.Has(c)))
                ?? _fonts.FirstOrDefault(f => f.Bold == bold && f.HasRoom);
            if (slot == null)
            {
                slot = new FontSlot(bold);
                _fonts.Add(slot);
            }

            if (!IsAscii(c))
            {
                slot.Add(c);
            }

            return slot;
        }

        private static bool IsAscii(char c) => c >= 32 && c < 127;

        /// <summary>
        /// A character outside ASCII gets one fixed width: 667 if uppercase, 556 otherwise.
        /// Cyrillic or Greek text is therefore measured only approximately for wrapping and
        /// alignment, whereas a real font would supply each glyph's metrics.
        /// </summary>
        private static int CharWidth(char c) =>
            IsAscii(c) ? AsciiWidths[c - 32] : char.IsUpper(c) ? 667 : 556;

        private static float MeasureWidth(string text, float fontSize, bool bold) =>
            text.Sum(c => CharWidth(c)) * fontSize / 1000f * (bold ? 1.05f : 1f);

        private static List<string> Wrap(string text, float maxWidth, float fontSize, bool bold)
        {
            var result = new List<string>();
            foreach (string paragraph in Clean(text).Split('\n'))
            {
                var line = new StringBuilder();
                foreach (string word in paragraph.Split(' '))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    if (MeasureWidth(candidate, fontSize, bold) <= maxWidth || line.Length == 0 && word.Length == 0)
                    {
                        line.Clear().Append(candidate);
                        continue;
                    }

                    if (line.Length > 0)
                    {
                        result.Add(line.ToString());
                        line.Clear();
                    }

                    // A word longer than the line is broken where it no longer fits.
                    foreach (char c in word)
                    {
                        if (line.Length > 0 && MeasureWidth(line.ToString() + c, fontSize, bold) > maxWidth)
                        {
                            result.Add(line.ToString());
                            line.Clear();
                        }

                        line.Append(c);
                    }
                }

                result.Add(line.ToString());
            }

            return result;
        }

        private static string Clean(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n'))
            {
                sb.Append(c == '\n' ? '\n' : char.IsSurrogate(c) ? '?' : c < 32 || c == '\u00A0' ? ' ' : c);
            }

            return sb.ToString();
        }

        private static string ToUnicodeMap(FontSlot font)
        {
            var entries = Enumerable.Range(32, 95).Select(code => new KeyValuePair<int, char>(code, (char)code))
                .Concat(font.Chars.Select((c, i) => new KeyValuePair<int, char>(128 + i, c))).ToList();
            var sb = new StringBuilder();
            sb.Append("/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n")
                .Append("/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n")
                .Append("/CMapName /Adobe-Identity-UCS def\n/CMapType 2 def\n")
                .Append("1 begincodespacerange\n<00> <FF>\nendcodespacerange\n");
            for (int start = 0; start < entries.Count; start += 100)
            {
                var block = entries.Skip(start).Take(100).ToList();
                sb.Append(block.Count).Append(" beginbfchar\n");
                foreach (var e in block)
                {
                    sb.Append('<').Append(e.Key.ToString("X2")).Append("> <").Append(((int)e.Value).ToString("X4")).Append(">\n");
                }

                sb.Append("endbfchar\n");
            }

            sb.Append("endcmap\nCMapName currentdict /CMap defineresource pop\nend\nend");
            return sb.ToString();
        }

        /// <summary>
        /// One font resource: the style and the characters given the codes 128..255.
        /// </summary>
        private sealed class FontSlot
        {
            public FontSlot(bool bold)
            {
                Bold = bold;
            }

            public bool Bold { get; }

            public List<char> Chars { get; } = new List<char>();

            public bool HasRoom => Chars.Count < 128;

            public bool Has(char c) => Chars.Contains(c);

            public void Add(char c)
            {
                if (!Has(c))
                {
                    Chars.Add(c);
                }
            }

            public int CodeOf(char c) => IsAscii(c) ? c : 128 + Chars.IndexOf(c);

            public char CharOf(int code) => code < 127 ? (char)code : code >= 128 && code - 128 < Chars.Count ? Chars[code - 128] : '\0';
        }
    }
}
