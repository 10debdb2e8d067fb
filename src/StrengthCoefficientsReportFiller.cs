/*
 * Fills the strength-coefficient chapter of a gear pair report. FillReport adds a subtitle and
 * then branches on the operating standard stored in the GOST operating parameters. Any standard
 * other than GOST produces DIN/ISO contact and bending tables. GOST produces its own two tables
 * for external pairs and a text message for any other pair type. PrepareOptions adds strength
 * analysis to the requested calculation options.
 */
using System;

namespace SelroLia.Gears.Plugin
{
	class StrengthCoefficientsReportFiller : IGearPairReportFiller
	{
		public bool CanFill(ReportChapters chapters)
		{
			// The chapter is enabled only by an explicit true.
			return chapters.StrengthCalculation == true;
		}

		public void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
		{
			builder.AddSubtitle(Properties.Resources.IDS_Report_Subtitle_Coefficients);

			// The standard is read from the Gost branch even when ISO applies, and any value other
			// than Gost routes to DIN/ISO.
			if (data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard != OperatingStandardType.Gost)
			{
				AddDinIsoData(builder, data, calculatedGearData);
			}
			else
			{
				// Pairs that are not external get only a message instead of GOST tables.
				if (data.Type == PairType.External)
				{
					AddGostData(builder, data);
				}
				else
				{
					builder.AddSimpleText(Properties.Resources.IDS_ReportWindow_StrengthAnalysis_InnerGearMessage, false);
				}
			}
		}

		/// <summary>
		/// Builds the contact table and then the bending table from the stored GOST operating
		/// parameters, each preceded by its title.
		/// </summary>
		private void AddGostData(ReportTemplateBuilder builder, DialogData data)
		{
			
			GostOperatingParameters operational = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

			ContactCoefficients contactCoeffs = operational.ContactCoefficients;

			builder.AddSimpleText(Properties.Resources.IDS_ContactCoefficientsTitle, true);

			// The caption is empty. Single-value rows pass false and an empty string, while pair
			// rows pass separate pinion and gear values followed by false.
			CoefficientsTable contactTable = new CoefficientsTable("", true);
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientKH, contactCoeffs.CoefficientKH, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientKA, contactCoeffs.CoefficientKA, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientKHupsilon, contactCoeffs.CoefficientKHupsilon, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientKHbeta, contactCoeffs.CoefficientKHbeta, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientKHalpha, contactCoeffs.CoefficientKHalfa, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientZE, contactCoeffs.CoefficientZE, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientZepsilon, contactCoeffs.CoefficientZepsilon, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientZbeta, contactCoeffs.CoefficientZbeta, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientZH, contactCoeffs.CoefficientZH, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientZNPair, contactCoeffs.CoefficientZNPinion, contactCoeffs.CoefficientZNGear, false);
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientZLPair, contactCoeffs.CoefficientZLPinion, contactCoeffs.CoefficientZLGear, false);
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientZR, contactCoeffs.CoefficientZR, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientZupsilonPair, contactCoeffs.CoefficientZupsilonPinion, contactCoeffs.CoefficientZupsilonGear, false);
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientZomegaPair, contactCoeffs.CoefficientZomegaPinion, contactCoeffs.CoefficientZomegaGear, false);
			contactTable.AddRow(Constants.StrengthAnalysis.CoefficientZXPair, contactCoeffs.CoefficientZXPinion, contactCoeffs.CoefficientZXGear, false);
			builder.AddTable(contactTable);

			BendingCoefficients bendintCoeffs = operational.BendingCoeffs;

			builder.AddSimpleText(Properties.Resources.IDS_BendingCoefficientsTitle, true);

			CoefficientsTable bendindTable = new CoefficientsTable("", true);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientKF, bendintCoeffs.CoefficientKF, false, "");
			// The bending table repeats KA under its own label, taking the value from the contact
			// coefficients.
			bendindTable.AddRow(Constants.StrengthAnalysis.DubbedCoefficientKA, contactCoeffs.CoefficientKA, false, "");
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientKFupsilon, bendintCoeffs.CoefficientKFupsilon, false, "");
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientKFbeta, bendintCoeffs.CoefficientKFbeta, false, "");
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientKFalpha, bendintCoeffs.CoefficientKFalpha, false, "");
			// These rows pass one pair-level value and false, using the shorter AddRow overload.
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientKStPair, bendintCoeffs.CoefficientKStPair, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYFSPair, bendintCoeffs.CoefficientYFS, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYbeta, bendintCoeffs.CoefficientYbeta, false, "");
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYepsilon, bendintCoeffs.CoefficientYepsilon, false, "");
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYNPair, bendintCoeffs.CoefficientYN, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYRPair, bendintCoeffs.CoefficientYR, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYXPair, bendintCoeffs.CoefficientYX, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYdeltaPair, bendintCoeffs.CoefficientYdelta, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYTPair, bendintCoeffs.CoefficientYT, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYZPair, bendintCoeffs.CoefficientYZ, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYgPair, bendintCoeffs.CoefficientYg, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYdPair, bendintCoeffs.CoefficientYd, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYAPair, bendintCoeffs.CoefficientYA, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYgStPair, bendintCoeffs.CoefficientYgSt, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYdStPair, bendintCoeffs.CoefficientYdSt, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.CoefficientYNmaxPair, bendintCoeffs.CoefficientYNmax, false);
			builder.AddTable(bendindTable);
		}

		/// <summary>
		/// The contact and bending values come from the ISO operating parameters that
		/// GetIsoOperatingParameters returns.
		/// </summary>
		private void AddDinIsoData(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
		{
			IsoOperatingParameters operating= data.OperatingCharacteristics.GetIsoOperatingParameters();

			//Контактная прочность
			builder.AddSimpleText(Properties.Resources.IDS_ContactCoefficientsTitle, true);

			CoefficientsTable contactTable = new CoefficientsTable("", true);
			var contactCoeffs = operating.ContactCoefficients;
			contactTable.AddRow(Constants.StrengthAnalysis.FactorKAContact, contactCoeffs.FactorKAContact, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.FactorKVContact, contactCoeffs.FactorKVContact, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.FactorKBetaContact, contactCoeffs.FactorKBetaContact, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.FactorKAlfaContact, contactCoeffs.FactorKAlfaContact, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZH, contactCoeffs.FactorZH, false, "");
			// This row combines ZB for the pinion with ZD for the gear.
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZBPinionZDGear, contactCoeffs.FactorZBPinion, contactCoeffs.FactorZDGear, false);
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZE, contactCoeffs.FactorZE, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZEpsilon, contactCoeffs.FactorZEpsilon, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZBeta, contactCoeffs.FactorZBeta, false, "");
			// Rows without the trailing empty string use the shorter AddRow overload.
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZNT, contactCoeffs.FactorZNT, false);
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZNTStatic, contactCoeffs.FactorZNTStatic, false);
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZL, contactCoeffs.FactorZL, false);
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZv, contactCoeffs.FactorZv, false);
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZR, contactCoeffs.FactorZR, false);
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZW, contactCoeffs.FactorZW, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZWStatic, contactCoeffs.FactorZWStatic, false, "");
			contactTable.AddRow(Constants.StrengthAnalysis.FactorZX, contactCoeffs.FactorZX, false);

			builder.AddTable(contactTable);

			//Изгибная прочность
			builder.AddSimpleText(Properties.Resources.IDS_BendingCoefficientsTitle, true);

			CoefficientsTable bendindTable = new CoefficientsTable("", true);

			var bendintCoeffs = operating.BendingCoefficients;
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorKABending, bendintCoeffs.FactorKABending, false, "");
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorKVBending, bendintCoeffs.FactorKVBending, false, "");
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorKBetaBending, bendintCoeffs.FactorKBetaBending, false, "");
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorKAlfaBending, bendintCoeffs.FactorKAlfaBending, false, "");
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorYF, bendintCoeffs.FactorYF, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorYEpsilon, bendintCoeffs.FactorYEpsilon, false, "");
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorYS, bendintCoeffs.FactorYS, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorYST, bendintCoeffs.FactorYST, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorYBeta, bendintCoeffs.FactorYBeta, false, "");
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorYB, bendintCoeffs.FactorYB, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorYDT, bendintCoeffs.FactorYDT, false, "");
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorYNT, bendintCoeffs.FactorYNT, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorYNTStatic, bendintCoeffs.FactorYNTStatic, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorYDeltaRelT, bendintCoeffs.FactorYDeltaRelT, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorYRRelT, bendintCoeffs.FactorYRRelT, false);
			bendindTable.AddRow(Constants.StrengthAnalysis.FactorYX, bendintCoeffs.FactorYX, false);

			builder.AddTable(bendindTable);
		}

		/// <summary>
		/// No title is supplied, and FillReport adds its own subtitle instead.
		/// </summary>
		public string GetTitle()
		{
			return "";
		}

		public void PrepareOptions(CalculationOptions options)
		{
			// The bitwise OR keeps any calculation flags that are already set.
			options.Current |= CalculationOption.ComputeStrengthAnalysis;
		}
	}
}
