/*
 * Renders a prepared FastReport report as one HTML page, with pictures embedded and no page breaks
 * or subfolder. It writes the page to a newly named file and opens that file with Process.Start.
 */
using FastReport;
using FastReport.Export.Pdf;
using System;
using FastReport.Utils;
using System.Diagnostics;
using System.IO;
using FastReport.Export.Html;

namespace SelroLia.Gears.Plugin
{
    internal class HtmlExporter : IReportExporter
    {
        public void Export(Report report, string path)
        {
            using(var exp = new HTMLExport()
            {
                EmbedPictures = true,
                PageBreaks = false,
                SinglePage = true,
                SubFolder = false,

            })
            {
                // The path is joined by plain concatenation, so it must end with a directory
                // separator, as Path.GetTempPath's result does. A new GUID per call gives each
                // export its own file.
                string exportFilePath = path + Guid.NewGuid().ToString() + ".html";

                using (FileStream fs = new FileStream(exportFilePath, FileMode.Create))
                {
                    report.Export(exp, fs);
                    Process.Start(exportFilePath);
                }
            }
        }
    }
}
