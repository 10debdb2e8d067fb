/*
 * Writes the materials chapter of a worm gear report when that chapter is selected. PrepareOptions
 * adds the StrengthIsoDin calculation option. FillReport then builds three titled sections: worm
 * material, wheel material and lubricant. Worm values come straight from the strength input, while
 * the wheel's elasticity modulus and Poisson ratio are read from the calculated StrengthIsoDin
 * results.
 */
using System.Collections.Generic;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin
{
	internal class WormStrengthMaterialReportFiller : IWormGearReportFiller
	{
		// IReportFiller
		public string GetTitle() => "";
		/// <summary>
		/// Only a Materials flag equal to true enables this filler; comparing with true means a
		/// false value, or a null one if the flag is nullable, leaves the chapter out.
		/// </summary>
		public bool CanFill(ReportChapters chapters) => chapters.Materials == true;

		// IWormGearReportFiller
		public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
		{
			// Bitwise OR keeps any options that other fillers already set and adds StrengthIsoDin;
			// if options already held it, the value stays the same.
			options = options | WormCalculationOptions.StrengthIsoDin;
		}

		public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			builder.AddSubtitle(Resources.IDS_WormGearing_Report_StrengthMaterial_Title);

			builder.AddSubSubTitle(Resources.IDS_WormGearing_Report_WormLable);
			// The worm material name goes in a one-row text chapter ahead of the numeric table.
			builder.AddChapter(new List<SimpleTextRow>()
			{
				new SimpleTextRow(Resources.IDS_WormGearing_Report_StrengthMaterial_Worm, wormInput.StrengthInput.IsoAndDin.Material.WormMaterialObject.Name),
			});

			CoefficientsTable wormTable = new CoefficientsTable("", false);
			wormTable.AddRow(Constants.WormStrengthParametersIso.WormElasticityModulus_E1, wormInput.StrengthInput.IsoAndDin.Material.WormMaterialObject.ElasticModulus);
			wormTable.AddRow(Constants.WormStrengthParametersIso.WormPoissonRatio_nu1, wormInput.StrengthInput.IsoAndDin.Material.WormMaterialObject.PoissonRatio);
			// The roughness row passes Rz as an extra argument between the label and the value,
			// unlike the two rows labelled by constants.
			wormTable.AddRow(Resources.IDS_BevelStandardStrength_Iso_SurfaceRoughness, "Rz", wormInput.StrengthInput.IsoAndDin.Material.WormFlanksRoughness_Rz1);

			builder.AddTable(wormTable);

			builder.AddSubSubTitle(Resources.IDS_WormGearing_Report_WheelLable);
			// The wheel row shows the material type's description rather than a material object
			// name.
			builder.AddChapter(new List<SimpleTextRow>()
			{
				new SimpleTextRow(Resources.IDS_WormGearing_Report_StrengthMaterial_Wheel, wormInput.StrengthInput.IsoAndDin.Material.WormWheelMaterialType.GetDescription()),
			});

			CoefficientsTable wormWheelTable = new CoefficientsTable("", false);
			// These two values come from calculatedData.StrengthIsoDin, not from the input, so the
			// calculation must have produced that part; PrepareOptions requests the matching
			// option.
			wormWheelTable.AddRow(Constants.WormStrengthParametersIso.WheelElasticityModulus_E2, calculatedData.StrengthIsoDin.OutputWindows.Coefficient.PittingResistanceTab.WheelElasticityModulus_E2);
			wormWheelTable.AddRow(Constants.WormStrengthParametersIso.WheelPoissonRatio_nu2, calculatedData.StrengthIsoDin.OutputWindows.Coefficient.PittingResistanceTab.WheelPoissonRatio_nu2);

			builder.AddTable(wormWheelTable);

			builder.AddSubSubTitle(Resources.IDS_WormGearing_Report_StrengthMaterial_Lubricant_Title);
			TwoColumnTable lubricantTable = new TwoColumnTable("");
			lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_Name, wormInput.StrengthInput.IsoAndDin.Lubrication.LubricationType.GetDescription());
			lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_Name, wormInput.StrengthInput.IsoAndDin.Lubrication.LubricationAdditiveType.GetDescription());
			lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_KinematicViscosity40, wormInput.StrengthInput.IsoAndDin.Lubrication.KinematicViscosity_nu40);
			lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_KinematicViscosity100, wormInput.StrengthInput.IsoAndDin.Lubrication.KinematicViscosity_nu100);
			lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricantDensity, wormInput.StrengthInput.IsoAndDin.Lubrication.LubricantDensity_rooil);
			// Each boolean lubrication setting becomes a row with the same label in both branches
			// and a Yes or No resource string as its value; false gives No.
			if (wormInput.StrengthInput.IsoAndDin.Lubrication.WellRibbedHousingMadeOutOfCastIron)
			{
				lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_WellRibbedHousingMadeOutOfCastIron, Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_Yes);
			}
			else
			{
				lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_WellRibbedHousingMadeOutOfCastIron, Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_No);
			}
			if (wormInput.StrengthInput.IsoAndDin.Lubrication.HousingWithFan)
			{
				lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_HousingWithFan, Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_Yes);
			}
			else
			{
				lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_HousingWithFan, Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_No);
			}
			if (wormInput.StrengthInput.IsoAndDin.Lubrication.ImmersedWheel)
			{
				lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_ImmersedWheel, Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_Yes);
			}
			else
			{
				lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_ImmersedWheel, Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_No);
			}

			builder.AddTable(lubricantTable);
		}
	}
}
