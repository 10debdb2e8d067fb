/*
 * Writes the strength heading section of a worm gear report with the strength title, the chosen
 * standard and the IsoAndDin method. It applies when any of the Materials, Stressing,
 * StrengthCalculation or StrengthAnalysis flags is true. Its PrepareOptions adds no calculation
 * options, leaving the value unchanged.
 */
using System.Collections.Generic;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin
{
	internal class WormStrengthTitleReportFiller : IWormGearReportFiller
	{
		// IReportFiller
		public string GetTitle() => Resources.IDS_Report_Title_Strength;

		public bool CanFill(ReportChapters chapters) =>
			   chapters.Materials == true
			|| chapters.Stressing == true
			|| chapters.StrengthCalculation == true
			|| chapters.StrengthAnalysis == true;

		/// <summary>
		/// Both rows come from the input; each sits in its own one-row chapter, standard first,
		/// then method.
		/// </summary>
		public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			builder.AddSubtitle(Resources.IDS_WormGearing_Report_StrengthTitle_Title);

			builder.AddChapter(new List<SimpleTextRow>()
			{
				new SimpleTextRow(Resources.IDS_WormGearing_Strength_StandardSelect_Name, wormInput.StrengthInput.Standard.GetDescription()),
			});

			builder.AddChapter(new List<SimpleTextRow>()
			{
				new SimpleTextRow(Resources.IDS_WormGearing_StrengthIso_MethodSelect_Name, wormInput.StrengthInput.IsoAndDin.Method.GetDescription()),
			});
		}

		// IWormGearReportFiller
		public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
		{
		}
	}
}
