/*
 * Writes the strength section heading: a subtitle, a row naming the selected standard, and, for
 * Iso6336 or Din3990, a row naming the calculation method from a fixed resource. It appears when
 * any of the four strength chapter flags is true. GetTitle supplies the strength report title, and
 * PrepareOptions requests nothing.
 */
using System.Collections.Generic;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
	class StrengthTitleReportFiller : IGearPairReportFiller
	{
		public bool CanFill( ReportChapters chapters )
		{
			// Any single true flag is enough, and null flags count as false. For example,
			// Materials null and Stressing true gives true.
			return
				( chapters.Materials ?? false ) ||
				( chapters.Stressing ?? false ) ||
				( chapters.StrengthCalculation ?? false ) ||
				( chapters.StrengthAnalysis ?? false );
		}
		public void FillReport( ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData )
		{
			builder.AddSubtitle( Resources.IDS_WormGearing_Report_StrengthTitle_Title );

            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(
                    Resources.IDS_CylGearing_Strength_StandardSelect_Name,(data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard).GetDescription())
            });
			// The method row is added only for the two ISO-family standards. Its value is always
			// the method B resource.
			if( data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard == StandaridizedOperatingStandard.Iso6336
			 || data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard == StandaridizedOperatingStandard.Din3990 )
			{
				builder.AddChapter( new List<SimpleTextRow>
				                    {
					                    new SimpleTextRow(Resources.IDS_CylGearing_Strength_Iso_Method_Title,
					                                      Resources
					                                         .IDS_CylGearing_Strength_Iso_MethodB)
				                    } );
			}
		}
		public string GetTitle()
		{
			return Resources.IDS_Report_Title_Strength;
		}
		/// <summary>
		/// The heading uses only dialog data, so no calculation option is added.
		/// </summary>
		public void PrepareOptions( CalculationOptions options )
		{
		}
	}
}
