/*
 * Exposes two read-only report-control sets, one for contact stress and one for bending stress.
 */
using SelroLia.Gears.Plugin;

namespace SelroLia.Gears.Plugin
{
	internal interface IAnalysisReportControls
	{
		SaveReportControls ContactStressReportControls { get; }
		SaveReportControls BendingStressReportControls { get; }
	}
}
