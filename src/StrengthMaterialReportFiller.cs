/*
 * Builds the materials chapter of a gear-pair report. It writes a subtitle, then a material block
 * for the pinion, then one for the gear, and ends with a stress-parameter section. Every branch
 * point reads the operating standard stored on the Gost parameters object. The Gost value selects
 * tables built from GearMaterial objects and GOST tooth data (hardening, hardness, roughness,
 * blank, yield strength). Any other value goes down the DIN/ISO path, which takes elastic data
 * from the ISO contact coefficients and grade data from the ISO tooth parameters. The filler runs
 * only when the Materials chapter flag is true, and it asks for strength analysis to be computed.
 */
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Model3D.Units;

namespace SelroLia.Gears.Plugin
{
	class StrengthMaterialReportFiller : IGearPairReportFiller
	{
		/// <summary>
		/// A null Materials flag counts as not selected, so the chapter is added only when the flag
		/// is explicitly true.
		/// </summary>
		public bool CanFill( ReportChapters chapters )
		{
			return chapters.Materials ?? false;
		}
		public void FillReport( ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData )
		{
			// The steps run in a fixed order: the chapter subtitle, the pinion block, the gear
			// block, and last the stress tables that cover both teeth.
			builder.AddSubtitle( Resources.IDS_Report_Subtitle_Material );

			// Шестерня

			builder.AddSubSubTitle( Resources.IDS_Report_Subtitle_Material_Pinion );

			AddToothInfo( builder, data, ToothType.Pinion );

			// Колесо

			builder.AddSubSubTitle( Resources.IDS_Report_Subtitle_Material_Gear );

			AddToothInfo( builder, data, ToothType.Gear );

			AddStressParameters(builder, data);
		}

		private void AddStressParameters(ReportTemplateBuilder builder, DialogData data)
		{
			// The standard is read from the Gost parameters object even when the ISO path is
			// chosen. Any value other than Gost, including Iso6336 and Din3990, ends up in
			// AddDinIsoStressData.
			if(data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard == StandaridizedOperatingStandard.Gost)
				AddGostStressData(builder, data);
            else
				AddDinIsoStressData(builder, data);
		}

		private void AddToothInfo(ReportTemplateBuilder builder, DialogData data, ToothType toothType)
		{
			if (data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard == StandaridizedOperatingStandard.Gost)
			{
                // On the GOST path the elastic modulus and Poisson ratio come from the per-tooth
                // GearMaterial objects. The DIN/ISO path reads them from the ISO contact
                // coefficient pairs instead.
                GearMaterial material = (toothType == ToothType.Pinion ? data.OperatingCharacteristics.PinionMaterial : data.OperatingCharacteristics.GearMaterial);
				AddMaterial(builder, material);

                GostOperatingParameters goData = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
                // The GOST tooth parameters are picked by the same toothType test as the material,
                // so both tables for a block describe the same tooth.
                StandardizedOperatingToothParameters toothData = (toothType == ToothType.Pinion ? goData.Pinion : goData.Gear);
				AddGostData(builder, data, toothData);
				// Returning here stops the GOST block from also running into the ISO tables below.
				return;
			}

            IsoOperatingParameters isoOperatingParameters = data.OperatingCharacteristics.GetIsoOperatingParameters();
            // The caller picks the ISO tooth side here. AddDinIsoData also receives toothType,
            // because the elasticity and Poisson pairs are stored per pair and must be split
            // inside.
            IsoToothOperatingParameters isoTooth = toothType == ToothType.Pinion ? isoOperatingParameters.Pinion : isoOperatingParameters.Gear;

            AddDinIsoData(builder, isoTooth, data, toothType);
        }

		/// <summary>
		/// Builds one two-column table for a single tooth. The switch reads the matching side of
		/// the ElasticityModulus and PoissonRatio pairs, so a toothType other than Pinion or Gear
		/// would leave out those two rows. The remaining rows come from isoTooth: the material type
		/// and quality grade as enum descriptions, the yield strength, and the two roughness
		/// values.
		/// </summary>
		static void AddDinIsoData( ReportTemplateBuilder builder, IsoToothOperatingParameters isoTooth, DialogData data, ToothType toothType )
		{
			TwoColumnTable table = new TwoColumnTable();

            IsoOperatingParameters isoOperatingParameters = data.OperatingCharacteristics.GetIsoOperatingParameters();
            switch (toothType)
            {
                case ToothType.Pinion:
                    table.AddRow(Resources.IDS_Report_Strength_Material_Elastic, isoOperatingParameters.ContactCoefficients.ElasticityModulus.Pinion.Value);
                    table.AddRow(Resources.IDS_PoissonRatio, isoOperatingParameters.ContactCoefficients.PoissonRatio.Pinion.Value);
                    break;
                case ToothType.Gear:
                    table.AddRow( Resources.IDS_Report_Strength_Material_Elastic, isoOperatingParameters.ContactCoefficients.ElasticityModulus.Gear.Value);
                    table.AddRow(Resources.IDS_PoissonRatio, isoOperatingParameters.ContactCoefficients.PoissonRatio.Gear.Value);
                    break;
            }

            table.AddRow( Resources.IDS_MaterialType, isoTooth.IsoMaterialsAbbreviation.GetDescription() );
			table.AddRow( Resources.IDS_MaterialQualityGrade, isoTooth.IsoStrengthTypeQuality.GetDescription() );
			table.AddRow( Resources.IDS_YieldStressStrength, isoTooth.YieldStrength );

			// With an empty value cell this row only carries a label and sits directly before the
			// two roughness rows.
			table.AddRow( Resources.IDS_ManufacturingAccuracy, "" );

			// The label joins the roughness name and the units resource with ", ". The cast to
			// double selects the double overload of AddRow.
			table.AddRow( Resources.IDS_OperationalIsoAnalysis_RoughnessFlank + ", " + Resources.IDS_OperationalIsoAnalysis_RoughnessUnits, (double) isoTooth.FlankSurfaceRoughness );
			table.AddRow( Resources.IDS_OperationalIsoAnalysis_RoughnessFilletSurface + ", " + Resources.IDS_OperationalIsoAnalysis_RoughnessUnits, (double) isoTooth.FilletSurfaceRoughness );

			builder.AddTable( table );
		}

		/// <summary>
		/// Adds a stress-parameters heading, then a contact table and a bending table, each with
		/// pinion and gear columns. The limit stresses come from
		/// StandardizedOperatingParameters.Iso. The hardness and pit rows come from the object
		/// returned by GetIsoOperatingParameters.
		/// </summary>
		static void AddDinIsoStressData( ReportTemplateBuilder builder, DialogData data )
		{
            IsoOperatingParameters isoOperatingParameters = data.OperatingCharacteristics.GetIsoOperatingParameters();
			builder.AddSubSubTitle( Resources.IDS_StressParameters );

			builder.AddSimpleText( Resources.IDS_ContactCoefficientsTitle, true );
			IsoOperatingParameters isoData = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso;

			var contactStressesTable = new ParameterPinionGearTable();
			contactStressesTable.AddRow( Constants.StrengthAnalysis.SigmaHlimDinIso, isoData.IsoContactStresses.SigmaHlim );
			contactStressesTable.AddRow( Constants.StrengthAnalysis.SigmaHG, isoData.IsoContactStresses.SigmaHG );
			contactStressesTable.AddRow( Constants.StrengthAnalysis.SigmaHGStatic, isoData.IsoContactStresses.SigmaHGStatic );
			// The contact table uses the ToothFlanksBendingHardness label here, the same label as
			// the bending hardness row further down.
			contactStressesTable.AddRow( Constants.StrengthAnalysis.ToothFlanksBendingHardness, isoOperatingParameters.ContactCoefficients.ToothFlanksHardness );
			// The pit-permissibility row passes two separate description strings, one per tooth,
			// instead of a pair object.
			contactStressesTable.AddRow( Constants.StrengthAnalysis.IsoPitPermissible, isoOperatingParameters.IsoContactStresses.PinionPitsPermissible.GetDescription(), isoOperatingParameters.IsoContactStresses.GearPitsPermissible.GetDescription() );
			builder.AddTable( contactStressesTable );

			builder.AddSimpleText( Resources.IDS_BendingCoefficientsTitle, true );
			IsoOperatingParameters isoDataTwo = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso;

			var bendingStressesTable = new ParameterPinionGearTable();
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SigmaFlim, isoDataTwo.IsoBendingStresses.SigmaFlim );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SigmaFG, isoDataTwo.IsoBendingStresses.SigmaFG );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SigmaFGStatic, isoDataTwo.IsoBendingStresses.SigmaFGStatic );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.ToothFlanksBendingHardness, isoOperatingParameters.BendingCoefficients.ToothFlanksHardness );
			builder.AddTable( bendingStressesTable );
		}

		/// <summary>
		/// Builds one tooth's GOST table. The hardening flag is printed as a boolean. Label-only
		/// rows with empty values introduce the hardness and the roughness groups, followed by
		/// blank manufacturing type and yield strength.
		/// </summary>
		static void AddGostData( ReportTemplateBuilder builder, DialogData data, StandardizedOperatingToothParameters tooth )
		{
			TwoColumnTable table = new TwoColumnTable();

			// Any SurfaceHardeningEnabled value other than SurfaceHardening gives false. In that
			// case the hardening-type row below is left out and the table has one row fewer.
			bool hardened = tooth.SurfaceHardeningEnabled == SurfaceMaterialСharacteristic.SurfaceHardening;
			table.AddRow( Resources.IDS_SurfaceHardening, hardened );

			if( hardened )
			{
				table.AddRow( Resources.IDS_SurfaceHardeningType, tooth.SurfaceHardeningType.GetDescription() );
			}

			table.AddRow( Resources.IDS_Hardness, "" );

			// Each hardness label carries the description of its hardness scale after a comma, so
			// the surface and body scales can differ.
			table.AddRow( Resources.IDS_SurfaceHardness + ", " + tooth.SurfaceHardnessType.GetDescription(), (double) tooth.SurfaceHardness );
			table.AddRow( Resources.IDS_BodyHardness + ", " + tooth.BodyHardnessType.GetDescription(), (double) tooth.BodyHardness );

			table.AddRow( Resources.IDS_Roughness, "" );

			table.AddRow( Resources.IDS_StrengthAnalysis_Gost_Roughness_Working + ", " + Resources.IDS_RoughnessLabel, tooth.Roughness );
			table.AddRow( Resources.IDS_StrengthAnalysis_Gost_Roughness_Fillet + ", " + Resources.IDS_RoughnessLabel, tooth.RoughnessFillet );

			table.AddRow( Resources.IDS_BlankManufacturingType, tooth.TypeBlankManufacturing.GetDescription() );
			table.AddRow( Resources.IDS_YieldStrength, tooth.YieldStrength );

			builder.AddTable( table );
		}

		/// <summary>
		/// Writes the shared GOST stress section: a contact table with two rows and a bending table
		/// with four. Each value is a unit pair object that holds both teeth, so one row fills the
		/// pinion and gear columns together.
		/// </summary>
		static void AddGostStressData( ReportTemplateBuilder builder, DialogData data )
		{
			builder.AddSubSubTitle( Resources.IDS_StressParameters );

			GostOperatingParameters gostData = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

			builder.AddSimpleText( Resources.IDS_ContactCoefficientsTitle, true );

			var contactStressesTable = new ParameterPinionGearTable();
			contactStressesTable.AddRow( Constants.StrengthAnalysis.SigmaHlim, gostData.ContactStresses.SigmaHlimUnitPair );
			contactStressesTable.AddRow( Constants.StrengthAnalysis.SigmaHPmax, gostData.ContactStresses.SigmaHPmaxUnitPair );
			builder.AddTable( contactStressesTable );

			builder.AddSimpleText( Resources.IDS_BendingCoefficientsTitle, true );

			var bendingStressesTable = new ParameterPinionGearTable();
			BendingStresses bendingStresses = gostData.BendingStresses;
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SigmaFlimb0Pair, bendingStresses.SigmaFlimb0UnitPair );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SigmaFPmaxPair, bendingStresses.SigmaFPmaxUnitPair );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SigmaFStPair, bendingStresses.SigmaFStUnitPair );
			bendingStressesTable.AddRow( Constants.StrengthAnalysis.SigmaFSt0Pair, bendingStresses.SigmaFSt0UnitPair );
			builder.AddTable( bendingStressesTable );
		}

		/// <summary>
		/// Writes the two elastic rows (modulus and Poisson ratio) for one tooth on the GOST path.
		/// </summary>
		static void AddMaterial( ReportTemplateBuilder builder, GearMaterial material )
		{
			TwoColumnTable table = new TwoColumnTable();

			table.AddRow( Resources.IDS_Report_Strength_Material_Elastic, material.ElasticModulus );
			table.AddRow( Resources.IDS_PoissonRatio, material.PoissonRatio );

			builder.AddTable( table );
		}

		/// <summary>
		/// Returns an empty title. The strength heading is written by StrengthTitleReportFiller,
		/// whose GetTitle returns a resource string.
		/// </summary>
		public string GetTitle()
		{
			return "";
		}
		public void PrepareOptions( CalculationOptions options )
		{
			// The flag is OR-ed in, so options set by other fillers are kept.
			options.Current |= CalculationOption.ComputeStrengthAnalysis;
		}
	}
}
