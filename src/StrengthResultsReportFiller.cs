/*
 * Writes the strength results chapter from precomputed data in calculatedGearData.ComputedData.
 * The Gost standard value prints the GOST results, but only for external gear pairs; other pair
 * types get a text message instead. Every other standard value prints the DIN/ISO results. Each
 * result branch writes a contact table followed by a bending table, with pinion and gear columns.
 * The filler runs when the StrengthAnalysis flag is true and asks for strength analysis to be
 * computed.
 */
using System;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
	class StrengthResultsReportFiller : IGearPairReportFiller
	{
		public bool CanFill( ReportChapters chapters )
		{
			// A null StrengthAnalysis flag is treated as false.
			return chapters.StrengthAnalysis ?? false;
		}
		public void FillReport( ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData )
		{
			builder.AddSubtitle(Resources.IDS_Report_Subtitle_Results);
            switch (data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard)
			{
				case StandaridizedOperatingStandard.Gost:

					// Pairs whose type is not External get only the message under GOST.
					// GostStrengthData is not read for them.
					if (data.Type == GearPairType.External)
					{
						AddGostData(builder, data, calculatedGearData.ComputedData.GostStrengthData);
					}
					else
					{
						builder.AddSimpleText(Resources.IDS_ReportWindow_StrengthAnalysis_InnerGearMessage, false);
					}
					break;

				case StandaridizedOperatingStandard.Iso6336:
				case StandaridizedOperatingStandard.Din3990:
				// Because default shares this case, any standard value not listed is reported with
				// the DIN/ISO results.
				default:

					AddDinIsoData(builder, data, calculatedGearData.ComputedData.IsoStrengthData);
					break;
			}
		}

        /// <summary>
        /// Reads the contact and bending parameter groups from the GOST analysis data. For each
        /// load type it prints the stress, the maximum stress, the safety factor, the cycle count
        /// and the work resource, in that order.
        /// </summary>
        private void AddGostData(ReportTemplateBuilder builder, DialogData dialogData, GostOperationalAnalysisData analysisData)
		{
			builder.AddSimpleText(Resources.IDS_ContactCoefficientsTitle, true);
			var contactStressesTable = new ParameterPinionGearTable();

			var contactStressParameter = analysisData.ContactStressParameter;
			contactStressesTable.AddRow( Constants.StrengthAnalysis.SigmaH, contactStressParameter.SigmaH );
			contactStressesTable.AddRow( Constants.StrengthAnalysis.SigmaHMax, contactStressParameter.SigmaHmax );
			contactStressesTable.AddRow( Constants.StrengthAnalysis.SH, contactStressParameter.SH );
			// The cycle count and work resource rows come from the same contact parameter group as
			// the stresses above them.
			contactStressesTable.AddRow( Constants.StrengthAnalysis.СyclesNumberNL, contactStressParameter.СyclesNumberNL );
			contactStressesTable.AddRow( Constants.StrengthAnalysis.WorkResource, contactStressParameter.WorkResourceLL );
			builder.AddTable( contactStressesTable );

			builder.AddSimpleText(Resources.IDS_BendingCoefficientsTitle, true);
			var bendingStressesTable = new ParameterPinionGearTable();

			var bendingStressParameter = analysisData.BendingStressParameter;
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SigmaF, bendingStressParameter.SigmaF );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SigmaFmax, bendingStressParameter.SigmaFmax );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SF, bendingStressParameter.SF );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.BendingСyclesNumberNL, bendingStressParameter.СyclesNumberNL );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.BendingWorkResource, bendingStressParameter.WorkResourceLL );
			builder.AddTable( bendingStressesTable );
		}

		/// <summary>
		/// The DIN/ISO results add static and limited-life stresses and a static safety factor to
		/// each table. The last row of each table is a service life value.
		/// </summary>
		private void AddDinIsoData( ReportTemplateBuilder builder, DialogData dialogData, IsoOperationalAnalysisData analysisData )
		{
			builder.AddSimpleText(Resources.IDS_ContactCoefficientsTitle, true);
			var contactStressesTable = new ParameterPinionGearTable();

			var contactStressParameter = analysisData.ContactStressParameter;
            contactStressesTable.AddRow(Constants.StrengthAnalysis.SigmaHDinIso, contactStressParameter.SigmaH);
            contactStressesTable.AddRow(Constants.StrengthAnalysis.SigmaHforSt, contactStressParameter.SigmaHforSt);
			contactStressesTable.AddRow( Constants.StrengthAnalysis.SigmaHforLimitedLife, contactStressParameter.SigmaHforLimitedLife );
			contactStressesTable.AddRow( Constants.StrengthAnalysis.SHDinIso, contactStressParameter.SH );
			contactStressesTable.AddRow( Constants.StrengthAnalysis.SHStatic, contactStressParameter.SHStatic );
			contactStressesTable.AddRow( Constants.StrengthAnalysis.ContactServiceLife, contactStressParameter.ContactServiceLife );
			builder.AddTable( contactStressesTable );

			builder.AddSimpleText(Resources.IDS_BendingCoefficientsTitle, true);
			var bendingStressesTable = new ParameterPinionGearTable();

			var bendingStressParameter = analysisData.BendingStressParameter;
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.BendingSigmaF, bendingStressParameter.SigmaF );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SigmaFforSt, bendingStressParameter.SigmaFforSt );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SigmaFforLimitedLife, bendingStressParameter.SigmaFforLimitedLife );
			// SF is printed under the SFmax label. BendingServiceLife is printed under the
			// BendingWorkResource label, which the GOST table also uses.
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SFmax, bendingStressParameter.SF );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SFStatic, bendingStressParameter.SFStatic );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.BendingWorkResource, bendingStressParameter.BendingServiceLife );
			 builder.AddTable( bendingStressesTable );
		}

		public string GetTitle()
		{
			return "";
		}
		public void PrepareOptions( CalculationOptions options )
		{
			// Setting the flag with OR keeps any options already requested.
			options.Current |= CalculationOption.ComputeStrengthAnalysis;
		}
	}
}
