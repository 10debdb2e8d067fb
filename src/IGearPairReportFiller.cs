/*
 * PrepareOptions adjusts CalculationOptions, and FillReport writes dialog data and calculated gear
 * results into a template.
 */
namespace SelroLia.Gears.Plugin
{
	internal interface IGearPairReportFiller : IReportFiller
	{
		void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData);
		void PrepareOptions(CalculationOptions options);
	}
}
