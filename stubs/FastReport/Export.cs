// Stand-in for FastReport (not the real library): the exports of a prepared report - HTML (texts, tables and
// pictures in printing order, with the fonts, alignments and borders of their objects) and PDF (the same texts as
// a plain text layout written by the shared PlainPdfWriter in stubs/Common).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using FastReport.Preview;
using SelroLia.Stubs;

namespace FastReport.Export
{
    /// <summary>
    /// The base of the exports; an export is used once per <see cref="Report.Export"/> and holds no resources.
    /// </summary>
    public abstract class ExportBase : IDisposable
    {
        /// <summary>Writes the prepared pages of the report to the stream.</summary>
        internal abstract void Export(Report report, Stream stream);

        public void Dispose()
        {
        }
    }
}

namespace FastReport.Export.Html
{
    /// <summary>
    /// Writes a prepared report as one HTML document (UTF-8).
    /// </summary>
    public class HTMLExport : ExportBase
    {
        /// <summary>Pictures are written into the HTML as data URIs; otherwise as PNG files beside the HTML file
        /// (left out when the stream is not a file).</summary>
        public bool EmbedPictures { get; set; } = true;

        /// <summary>All pages in one document (the stand-in writes one stream, so it always does).</summary>
        public bool SinglePage { get; set; } = true;

        /// <summary>Pages start on a new sheet when the document is printed.</summary>
        public bool PageBreaks { get; set; } = true;

        /// <summary>Picture files go into a folder named after the HTML file instead of beside it.</summary>
        public bool SubFolder { get; set; }

        internal override void Export(Report report, Stream stream)
        {
            var html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>")
                .Append(Encode(report.Name)).Append("</title>\n")
                .Append("<style>body{font-family:Arial,sans-serif} table{border-collapse:collapse} td{vertical-align:top} p{margin:4px 0}</style>\n")
                .Append("</head>\n<body>\n");
            int pictureNumber = 0;
            for (int p = 0; p < report.PreparedPages.Pages.Count; p++)
            {
                html.Append(p > 0 && PageBreaks ? "<div class=\"page\" style=\"page-break-before:always\">\n" : "<div class=\"page\">\n");
                foreach (PreparedItem item in report.PreparedPages.Pages[p].Items)
                {
                    if (item.Picture != null)
                    {
                        string source = PictureSource(item.Picture, stream, ++pictureNumber);
                        if (source != null)
                        {
                            html.AppendFormat("<p><img src=\"{0}\" alt=\"{1}\" width=\"{2}\" height=\"{3}\"></p>\n", source,
                                Encode(item.Source.Name), Math.Round(item.Source.Width > 0 ? item.Source.Width : item.Picture.Width),
                                Math.Round(item.Source.Height > 0 ? item.Source.Height : item.Picture.Height));
                        }
                    }
                    else if (!item.IsTable && item.Rows.Count == 1 && item.Rows[0].Count == 1)
                    {
                        PreparedCell cell = item.Rows[0][0];
                        html.Append("<p style=\"").Append(TextStyle(cell.Style)).Append("\">").Append(Encode(cell.Text)).Append("</p>\n");
                    }
                    else
                    {
                        html.Append(item.IsTable ? "<table class=\"table\">\n" : "<table class=\"line\">\n");
                        foreach (List<PreparedCell> row in item.Rows)
                        {
                            html.Append("<tr>");
                            for (int c = 0; c < row.Count; c++)
                            {
                                string width = c < item.ColumnWidths.Count ? "width:" + Math.Round(item.ColumnWidths[c]) + "px;" : "";
                                html.Append("<td style=\"").Append(width).Append(TextStyle(row[c].Style)).Append(BorderStyle(row[c].Style))
                                    .Append("\">").Append(Encode(row[c].Text)).Append("</td>");
                            }

                            html.Append("</tr>\n");
                        }

                        html.Append("</table>\n");
                    }
                }

                html.Append("</div>\n");
            }

            html.Append("</body>\n</html>\n");
            byte[] bytes = new UTF8Encoding(false).GetBytes(html.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private string PictureSource(Image picture, Stream stream, int number)
        {
            if (EmbedPictures)
            {
                using (var png = new MemoryStream())
                {
                    picture.Save(png, ImageFormat.Png);
                    return "data:image/png;base64," + Convert.ToBase64String(png.ToArray());
                }
            }

            var file = stream as FileStream;
            if (file == null)
            {
                return null;
            }

            string folder = Path.GetDirectoryName(file.Name) ?? "";
            string baseName = Path.GetFileNameWithoutExtension(file.Name);
            string relativeFolder = SubFolder ? baseName + ".files" : "";
            Directory.CreateDirectory(Path.Combine(folder, relativeFolder));
            string fileName = baseName + "." + number + ".png";
            picture.Save(Path.Combine(folder, relativeFolder, fileName), ImageFormat.Png);
            return SubFolder ? relativeFolder + "/" + fileName : fileName;
        }

        private static string TextStyle(TextObject style)
        {
            Font font = style.Font;
            var css = new StringBuilder();
            css.Append("font-family:'").Append(string.IsNullOrEmpty(font.OriginalFontName) ? font.Name : font.OriginalFontName).Append("';font-size:")
                .Append(font.SizeInPoints.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append("pt;");
            if (font.Bold)
            {
                css.Append("font-weight:bold;");
            }

            if (font.Italic)
            {
                css.Append("font-style:italic;");
            }

            css.Append("text-align:").Append(style.HorzAlign == HorzAlign.Justify ? "justify" : style.HorzAlign.ToString().ToLowerInvariant()).Append(';');
            css.Append("vertical-align:").Append(style.VertAlign == VertAlign.Center ? "middle" : style.VertAlign.ToString().ToLowerInvariant()).Append(';');
            if (style.Padding != System.Windows.Forms.Padding.Empty)
            {
                css.AppendFormat("padding:{0}px {1}px {2}px {3}px;", style.Padding.Top, style.Padding.Right, style.Padding.Bottom, style.Padding.Left);
            }

            return css.ToString();
        }

        private static string BorderStyle(TextObject style)
        {
            if (!style.FlagUseBorder)
            {
                return "";
            }

            var css = new StringBuilder();
            Border border = style.Border;
            void Side(BorderLines side, string name, BorderLine line)
            {
                if ((border.Lines & side) != 0)
                {
                    css.AppendFormat("border-{0}:{1}px solid #{2:X2}{3:X2}{4:X2};", name, Math.Max(1, Math.Round(line.Width)),
                        line.Color.R, line.Color.G, line.Color.B);
                }
            }

            Side(BorderLines.Left, "left", border.LeftLine);
            Side(BorderLines.Top, "top", border.TopLine);
            Side(BorderLines.Right, "right", border.RightLine);
            Side(BorderLines.Bottom, "bottom", border.BottomLine);
            return css.ToString();
        }

        // Only the characters HTML reserves are escaped: the document is UTF-8.
        private static string Encode(string text) =>
            (text ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;")
                .Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "<br>");
    }
}

namespace FastReport.Export.Pdf
{
    /// <summary>
    /// Writes a prepared report as a PDF file of A4 pages holding its texts (pictures are left out).
    /// </summary>
    public class PDFExport : ExportBase
    {
        private const float Margin = 28f;

        internal override void Export(Report report, Stream stream)
        {
            var pdf = new PlainPdfWriter(PlainPdfWriter.A4Width, PlainPdfWriter.A4Height, Margin, Margin, Margin, Margin);
            for (int p = 0; p < report.PreparedPages.Pages.Count; p++)
            {
                if (p > 0)
                {
                    pdf.NewPage();
                }

                foreach (PreparedItem item in report.PreparedPages.Pages[p].Items.Where(i => i.Picture == null))
                {
                    if (!item.IsTable && item.Rows.Count == 1 && item.Rows[0].Count == 1)
                    {
                        PreparedCell cell = item.Rows[0][0];
                        int align = cell.Style.HorzAlign == HorzAlign.Center ? 0 : cell.Style.HorzAlign == HorzAlign.Right ? 1 : -1;
                        pdf.AddParagraph(cell.Text, cell.Style.Font.SizeInPoints, cell.Style.Font.Bold, align);
                        continue;
                    }

                    foreach (List<PreparedCell> row in item.Rows.Where(r => r.Count > 0))
                    {
                        bool framed = item.IsTable && row.Any(c => c.Style.FlagUseBorder && c.Style.Border.Lines != BorderLines.None);
                        pdf.AddRow(row.Select(c => c.Text).ToList(), item.ColumnWidths, row[0].Style.Font.SizeInPoints,
                            row[0].Style.Font.Bold, framed);
                    }
                }
            }

            pdf.Save(stream);
        }
    }
}
