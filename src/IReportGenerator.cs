/*
 * Builds a FastReport Report from the selected report chapters.
 */
using FastReport;

namespace SelroLia.Gears.Plugin
{
	interface IReportGenerator
	{
		Report MakeReport(ReportChapters chapters);
	}
}
