/*
 * PrepareOptions may modify the BevelCalcOptions flags through the ref parameter; FillReport
 * writes bevel input and computed data into a template.
 */
using SelroLia.Gears.Plugin.Bevel;

namespace SelroLia.Gears.Plugin
{
	internal interface IBevelGearReportFiller : IReportFiller
	{
		void FillReport(ReportTemplateBuilder builder, SelroLia.Gears.Plugin.Bevel.GearingInput gearingInput, ComputedBevelData calculatedGearData);
		void PrepareOptions(ref BevelCalcOptions options, BevelGearPair bevelGearPair);
	}
}
