/*
 * Contracts for writing into geometrical and strength analysis reports, and for exporting a
 * FastReport report to a path.
 */
using FastReport;

namespace SelroLia.Gears.Plugin
{
    internal interface IGearingReportable
    {
        void WriteToReport(GeometricalAnalysisReport report);
    }

    internal interface IStrengthAnalysisReportable
    {
        void WriteToReport(StrengthAnalysisReport report);
    }

    internal interface IReportExporter
    {
        void Export(Report report, string path);
    }
}
