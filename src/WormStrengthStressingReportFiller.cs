/*
 * Writes the loading chapter of a worm gear report when the Stressing flag is true. Like the other
 * worm strength fillers, PrepareOptions adds StrengthIsoDin. FillReport, however, reads only the
 * strength input: a load table from the Loading settings and an additional table from the Other
 * settings, each under its own sub-title. Enum settings are shown by their description text,
 * numeric ones as they are.
 */
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin
{
	internal class WormStrengthStressingReportFiller : IWormGearReportFiller
	{
		// IReportFiller
		public string GetTitle() => "";
		/// <summary>
		/// Only a Stressing flag equal to true enables this filler.
		/// </summary>
		public bool CanFill(ReportChapters chapters) => chapters.Stressing == true;

		// IWormGearReportFiller
		public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
		{
			// The OR keeps existing option flags; calculated data is not read in FillReport.
			options = options | WormCalculationOptions.StrengthIsoDin;
		}

		public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			builder.AddSubtitle(Resources.IDS_WormGearing_Report_StrengthLoad_Title);

			builder.AddSubSubTitle(Resources.IDS_WormGearing_Report_StrengthLoad_Load);
			TwoColumnTable loadTable = new TwoColumnTable("");
			// The driving type value repeats the label before the description; with label text L
			// and description D the cell reads "L - D".
			loadTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LoadTab_DrivingType_Name, Resources.IDS_WormGearing_StrengthIso_LoadTab_DrivingType_Name + " - " + wormInput.StrengthInput.IsoAndDin.Loading.DrivingType.GetDescription());
			loadTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LoadTab_InputType_Name, wormInput.StrengthInput.IsoAndDin.Loading.PowerInputType.GetDescription());
			loadTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LoadTab_NominalOutputTorque, wormInput.StrengthInput.IsoAndDin.Loading.NominalOutputTorque_TN);
			loadTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LoadTab_RotationalSpeed, wormInput.StrengthInput.IsoAndDin.Loading.RotationalSpeed_n);
			loadTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LoadTab_DynamicFactor, wormInput.StrengthInput.IsoAndDin.Loading.DynamicFactor_KA);
			loadTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LoadTab_LifeTime, wormInput.StrengthInput.IsoAndDin.Loading.LifeTime_Lh);
			loadTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LoadTab_StartPerHourNumber, wormInput.StrengthInput.IsoAndDin.Loading.StartPerHourNumber_NS);
		
			// The load table is added only after all seven rows are filled, before the additional
			// section's sub-title.
			builder.AddTable(loadTable);

			builder.AddSubSubTitle(Resources.IDS_WormGearing_Report_StrengthLoad_Additional);
			TwoColumnTable additionalTable = new TwoColumnTable("");
			// Accuracy grade and bearing type are enums shown by description; the three bearing
			// spacings, rim thickness and ambient temperature follow as plain values.
			additionalTable.AddRow(Resources.IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Name, wormInput.StrengthInput.IsoAndDin.Other.AccordingAccuracyGradeDIN.GetDescription());
			additionalTable.AddRow(Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingType_Name, wormInput.StrengthInput.IsoAndDin.Other.BearingType.GetDescription());
			additionalTable.AddRow(Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l1, wormInput.StrengthInput.IsoAndDin.Other.BearingSpacing_l1);
			additionalTable.AddRow(Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l11, wormInput.StrengthInput.IsoAndDin.Other.BearingSpacing_l11);
			additionalTable.AddRow(Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l12, wormInput.StrengthInput.IsoAndDin.Other.BearingSpacing_l12);
			additionalTable.AddRow(Resources.IDS_WormGearing_StrengthIso_OtherTab_RimThickness, wormInput.StrengthInput.IsoAndDin.Other.RimThickness_sk);
			additionalTable.AddRow(Resources.IDS_WormGearing_StrengthIso_OtherTab_AmbientTemperature, wormInput.StrengthInput.IsoAndDin.Other.AmbientTemperature_Theta0);

			builder.AddTable(additionalTable);
		}
	}
}
