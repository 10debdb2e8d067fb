/*
 * PrepareOptions may alter the WormCalculationOptions flags through the ref parameter; FillReport
 * writes worm input and computed results into a template.
 */
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin
{
	internal interface IWormGearReportFiller : IReportFiller
	{
		void FillReport(
			ReportTemplateBuilder builder,
			WormGearInput wormInput,
			ComputedWormData calculatedData);

		void PrepareOptions(
			ref WormCalculationOptions options,
			WormGearPair wormGearPair);
	}
}
