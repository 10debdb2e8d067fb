/*
 * Builds a report from an IReport and hands it to the injected exporter. It registers the report's
 * data, loads its template from the plugin resources and sets its parameters. It then prepares the
 * report and passes it, with the temp directory, to the exporter.
 */
using FastReport;
using FastReport.Export.Pdf;
using System.IO;

namespace SelroLia.Gears.Plugin
{
    internal class ReportGenerator
    {
        private readonly IReportExporter _reportExporter;

        public ReportGenerator(IReportExporter reportExporter)
        {
            _reportExporter = reportExporter;
        }

        public void Generate(IReport gearingReport)
        {
            Report report = new Report();
            gearingReport.FillData(report);

            report.Load(TFGearsPlugin.GetResourceStream(gearingReport.GetTemplateName()));

            gearingReport.FillParameters(report);

            report.Prepare();

            string path = Path.GetTempPath();

            _reportExporter.Export(report, path);
        }
    }
}
