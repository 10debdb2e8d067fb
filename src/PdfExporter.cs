/*
 * Converts a FastReport report to a PDF and opens it. The report is first exported in memory as a
 * single HTML page with embedded pictures and no page breaks. SelectPdf then renders that HTML
 * string as an A4 PDF, which is saved and started.
 */
using System;
using System.IO;
using FastReport;
using FastReport.Export;
using FastReport.Export.Html;
using SelectPdf;
using Process = System.Diagnostics.Process;

namespace SelroLia.Gears.Plugin
{
    internal class PdfExporter : IReportExporter
    {
        public void Export(Report report, string path)
        {
            var html = new HTMLExport
            {
                EmbedPictures = true,
                SinglePage = true,
                PageBreaks = false,
                SubFolder = false
            };

            using (html)
            using (var ms = new MemoryStream())
            {
                report.Export(html, ms);

                // The path argument is used as a prefix, not a folder: a new GUID and ".pdf" are
                // appended directly to it, so each call writes a new file.
                var savePath = path + Guid.NewGuid() + ".pdf";
                using (var streamReader = new StreamReader(ms))
                {
                    // Rewinds before reading, because writing the export into the memory stream
                    // left its position after the written data.
                    ms.Seek(0, SeekOrigin.Begin);
                    var reader = streamReader.ReadToEnd();
                    var converter = new HtmlToPdf
                    {
                        Options =
                        {
                            KeepImagesTogether = true,
                            MarginTop = 15,
                            PdfPageSize = PdfPageSize.A4
                        }
                    };

                    var pdf = converter.ConvertHtmlString(reader);
                    pdf.Save(savePath);
                    pdf.Close();

                    Process.Start(savePath);
                }
            }
        }
    }
}
