/*
 * Writes the loading chapter of a gear-pair report. For Iso6336 and Din3990 it first prints the
 * gearing workflow: the arrangement figure, an optional contact pattern variant, and the torque
 * position. It then writes a drive table with power, speed, torque and three transverse forces
 * from calculatedGearData, plus rows that depend on the standard. Last comes a coefficients table.
 * Under GOST it holds minimum safety factors, load types and deviations; under ISO/DIN it holds
 * safety factors, lubricant class, deviations, base thickness and pinion shaft data. A standard
 * value outside these three gets the ISO load step row and an empty coefficients table.
 */
using System;
using System.Collections.Generic;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Model3D.Units;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
	class StrengthStressingReportFiller : IGearPairReportFiller
	{
		public bool CanFill( ReportChapters chapters )
		{
			return chapters.Stressing ?? false;
		}
		public void FillReport( ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData )
		{
			// Appends ", " and the short name of the Newton unit to a force label. The three force
			// rows are labelled this way.
			Func<string, string> FormatForce =
				name => name + @", " + StandardUnits.Force.Newton.ShortName;

			builder.AddSubtitle(Resources.IDS_CylGearing_Report_StrengthLoad_Title);

            StandaridizedOperatingStandard operatingStandard = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard;
			// The standard is read from the Gost parameters object and reused below to choose
			// rows.
			if( operatingStandard == StandaridizedOperatingStandard.Iso6336 || operatingStandard == StandaridizedOperatingStandard.Din3990 )
			{
				IsoOperatingParameters isoData = data.OperatingCharacteristics.GetIsoOperatingParameters();
				string contactPatternPositionVariants = "";
				// The contact pattern variant is appended only for TypeD and TypeE. For those the
				// text becomes the figure description, then ", ", then the variant description.
				// For other figures the text is the figure description alone.
				if (isoData.Gearing.ArrangementFigure == ArrangementFigure.TypeD || isoData.Gearing.ArrangementFigure == ArrangementFigure.TypeE)
				{
					contactPatternPositionVariants = @", " + isoData.Gearing.ContactPatternPositionVariants.GetDescription();
				}
				// A one-row chapter holds the workflow label with a colon. The figure and torque
				// texts follow in a separate chapter.
				builder.AddChapter(
				                   new List<SimpleTextRow>()
				                   {
					                   new SimpleTextRow( Resources.IDS_GearingWorkflow + ":" )
				                   } );
				List<SimpleTextRow> parameters =
					new List<SimpleTextRow>()
					{
						new SimpleTextRow( isoData.Gearing.ArrangementFigure.GetDescription() + contactPatternPositionVariants ),
						new SimpleTextRow( isoData.Gearing.TorquePositionVariants.GetDescription() )
					};
				builder.AddChapter( parameters );
			}
			builder.AddSubSubTitle(Resources.IDS_DriveParameters);

			TwoColumnTable table = new TwoColumnTable();

			table.AddRow( Resources.IDS_Power, data.OperatingCharacteristics.Power );
			table.AddRow( Resources.IDS_RevolutionsNumber, data.OperatingCharacteristics.Revolutions );
			table.AddRow( Resources.IDS_Torque, data.OperatingCharacteristics.Torque );

			// The forces are read from the calculated gear data, not from the dialog, so they
			// reflect the computed geometry.
			PowerCharacteristics power = calculatedGearData.GearData.PowerCharacteristics;

			table.AddRow( FormatForce( Resources.IDS_PowerCharacteristicControls_Circumferential ), power.CircumferentialTransverseForce );
			table.AddRow( FormatForce( Resources.IDS_PowerCharacteristicControls_Normal ), power.NormalTransverseForce );
			table.AddRow( FormatForce( Resources.IDS_PowerCharacteristicControls_Radial ), power.RadialTransverseForce );

			if( operatingStandard == StandaridizedOperatingStandard.Gost )
			{
				GostOperatingParameters gostData = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

				// GOST adds the maximum torque and its load step number. Every other standard adds
				// only the load step from the ISO gearing parameters.
				table.AddRow( Resources.IDS_MaxTorque, gostData.MaxTorqueDefUnits );
				table.AddRow( Resources.IDS_LoadStepNumber, gostData.LoadStepNumber );
			}
			else
			{
				IsoGearingOperatingParameters gearingData = data.OperatingCharacteristics.GetIsoOperatingParameters().Gearing;

				table.AddRow( Resources.IDS_LoadStepNumber, gearingData.LoadStepNumber );
			}
			builder.AddTable( table );

			builder.AddSubSubTitle(Resources.IDS_CylGearing_Report_StrengthLoad_Additional);

			CoefficientsTable coefficientsTable = new CoefficientsTable("", true);

			if (operatingStandard == StandaridizedOperatingStandard.Gost)
			{
				GostOperatingParameters gostData = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
				coefficientsTable.AddRow( Constants.StrengthAnalysis.SHmin, gostData.ContactStresses.SHminPair, false );
				coefficientsTable.AddRow( Constants.StrengthAnalysis.SFmin, gostData.BendingStresses.SFmin, false );
				// Each tooth's load type is checked separately. Two-sided loading decides which
				// extra torque and Yn cells are filled below.
				bool pinionTypeTwoSided = gostData.Pinion.GostLoadType == TypeGostLoadOnObject.Twosided;
				bool gearTypeTwoSided = gostData.Gear.GostLoadType == TypeGostLoadOnObject.Twosided;
				coefficientsTable.AddRow( Constants.StrengthAnalysis.LoadType.Name,
				                          Constants.StrengthAnalysis.LoadType.Symbol,
				                          gostData.Pinion.GostLoadType.GetDescription(),
				                          gostData.Gear.GostLoadType.GetDescription() );
				// The three inner tests are mutually exclusive, so at most one OtherGearingTorque
				// row and one CoefficientYn row are added. A tooth that is not two-sided gets an
				// empty cell. For example, if only the pinion is two-sided, the pinion column
				// shows its values, formatted by Utils.ToString with precision argument 3, and the
				// gear column stays blank.
				if( pinionTypeTwoSided || gearTypeTwoSided )
				{
					if( pinionTypeTwoSided && !gearTypeTwoSided )
					{
						coefficientsTable.AddRow( Constants.StrengthAnalysis.OtherGearingTorque.Name,
						                          Constants.StrengthAnalysis.OtherGearingTorque.Symbol,
						                          Utils.ToString( gostData.Pinion.OtherGearingTorque.Value, 3 ),
						                          "" );
						coefficientsTable.AddRow( Constants.StrengthAnalysis.CoefficientYn.Name,
						                          Constants.StrengthAnalysis.CoefficientYn.Symbol,
						                          Utils.ToString( gostData.Pinion.CoefficientYn.Value, 3 ),
						                          "" );
					}
					if( !pinionTypeTwoSided && gearTypeTwoSided )
					{
						coefficientsTable.AddRow( Constants.StrengthAnalysis.OtherGearingTorque.Name,
						                          Constants.StrengthAnalysis.OtherGearingTorque.Symbol,
						                          "",
						                          Utils.ToString( gostData.Gear.OtherGearingTorque.Value, 3 ) );
						coefficientsTable.AddRow( Constants.StrengthAnalysis.CoefficientYn.Name,
						                          Constants.StrengthAnalysis.CoefficientYn.Symbol,
						                          "",
						                          Utils.ToString( gostData.Gear.CoefficientYn.Value, 3 ) );
					}
					if( pinionTypeTwoSided && gearTypeTwoSided )
					{
						coefficientsTable.AddRow( Constants.StrengthAnalysis.OtherGearingTorque.Name,
						                          Constants.StrengthAnalysis.OtherGearingTorque.Symbol,
						                          Utils.ToString( gostData.Pinion.OtherGearingTorque.Value, 3 ),
						                          Utils.ToString( gostData.Gear.OtherGearingTorque.Value, 3 ) );
						coefficientsTable.AddRow( Constants.StrengthAnalysis.CoefficientYn.Name,
						                          Constants.StrengthAnalysis.CoefficientYn.Symbol,
						                          Utils.ToString( gostData.Pinion.CoefficientYn.Value, 3 ),
						                          Utils.ToString( gostData.Gear.CoefficientYn.Value, 3 ) );
					}
				}
				// The Fpb row is built from a pair object assembled from the two teeth's separate
				// ParameterFpb values.
				coefficientsTable.AddRow( Constants.StrengthAnalysis.FpbGost, new DoubleDefaultUnitPair() { Pinion = gostData.Pinion.ParameterFpb, Gear = gostData.Gear.ParameterFpb }, false );
				coefficientsTable.AddRow( Constants.StrengthAnalysis.FkGost, gostData.LineContactBearingSkew, false, ""  );
				coefficientsTable.AddRow( Constants.StrengthAnalysis.FbetaGost, gostData.ToothDirectionOffset, false, "" );
			}
			if (operatingStandard == StandaridizedOperatingStandard.Iso6336 || operatingStandard == StandaridizedOperatingStandard.Din3990)
			{
				IsoOperatingParameters isoData = data.OperatingCharacteristics.GetIsoOperatingParameters();
				// ISO/DIN uses one safety factor for the whole pair, so the same formatted value
				// is placed in both the pinion and gear columns.
				coefficientsTable.AddRow( Resources.IDS_ContactStressSafetyFactor, "",
				                          Utils.ToString( isoData.Gearing.ContactStressSafetyFactor, 3 ),
				                          Utils.ToString( isoData.Gearing.ContactStressSafetyFactor, 3 ) );
				coefficientsTable.AddRow( Resources.IDS_BendingStressSafetyFactor, "",
				                          Utils.ToString( isoData.Gearing.BendingStressSafetyFactor, 3 ),
				                          Utils.ToString( isoData.Gearing.BendingStressSafetyFactor, 3 ) );
				// The lubricant viscosity class is written as a single value cell using its
				// ToString text.
				coefficientsTable.AddRow( Resources.IDS_ISOLubricantViscosity, "",
				                          isoData.Gearing.ISOLubricantViscosityClass.ToString() );
				// Iso6336 labels the deviations fpb and fHβT, while Din3990 labels them fpe and
				// fHβ. Both read the same ParameterFpb and ParameterFhBeta fields.
				if( operatingStandard == StandaridizedOperatingStandard.Iso6336 )
				{
					Constants.ParameterNameInfo fpbName = new Constants.ParameterNameInfo( Resources.IDS_StrengthAnalysis_Iso_fpb_hint, Constants.StrengthAnalysis.fpb );
					Constants.ParameterNameInfo fhBetaTName = new Constants.ParameterNameInfo( Resources.IDS_StrengthAnalysis_Iso_fHBetaT_hint, Constants.StrengthAnalysis.fHBetaT );
					coefficientsTable.AddRow( fpbName, new DoubleDefaultUnitPair() { Pinion = isoData.Pinion.ParameterFpb, Gear = isoData.Gear.ParameterFpb }, false );
					coefficientsTable.AddRow( fhBetaTName, new DoubleDefaultUnitPair() { Pinion = isoData.Pinion.ParameterFhBeta, Gear = isoData.Gear.ParameterFhBeta }, false );
				}
				if( operatingStandard == StandaridizedOperatingStandard.Din3990 )
				{
					Constants.ParameterNameInfo fpeName = new Constants.ParameterNameInfo( Resources.IDS_StrengthAnalysis_Iso_fpe_hint, Constants.StrengthAnalysis.fpe );
					Constants.ParameterNameInfo fhBetaName = new Constants.ParameterNameInfo( Resources.IDS_StrengthAnalysis_Iso_fHBeta_hint, Constants.StrengthAnalysis.fHBeta );
					coefficientsTable.AddRow( fpeName, new DoubleDefaultUnitPair() { Pinion = isoData.Pinion.ParameterFpb, Gear = isoData.Gear.ParameterFpb }, false );
					coefficientsTable.AddRow( fhBetaName, new DoubleDefaultUnitPair() { Pinion = isoData.Pinion.ParameterFhBeta, Gear = isoData.Gear.ParameterFhBeta }, false );
				}
				// The label switches between the DIN and ISO constants, and the row holds each
				// tooth's ParameterFhBetaGrade.
				Constants.ParameterNameInfo fpbInfo = operatingStandard == StandaridizedOperatingStandard.Din3990 ? Constants.StrengthAnalysis.FpbDin : Constants.StrengthAnalysis.FpbIso;
				coefficientsTable.AddRow( fpbInfo, new DoubleDefaultUnitPair() { Pinion = isoData.Pinion.ParameterFhBetaGrade, Gear = isoData.Gear.ParameterFhBetaGrade }, false );
				coefficientsTable.AddRow( new Constants.ParameterNameInfo( Resources.IDS_BaseThickness, "" ),
				                          new DoubleDefaultPair(){Pinion = isoData.IsoLoadParameters.ThicknessSR.Pinion,  Gear = isoData.IsoLoadParameters.ThicknessSR.Gear}, false );

				// A label-only row introduces the shaft group. The diameter, L and S rows below
				// fill only the pinion column.
				coefficientsTable.AddRow( Resources.IDS_PinionShaftParameters, "", "", "" );
				coefficientsTable.AddRow( Resources.IDS_ShaftDiameter, "",
				                          Utils.ToString( isoData.IsoLoadParameters.ShaftDiameter.Pinion.Value, 3 ), "" );
				coefficientsTable.AddRow( Resources.IDS_ShaftParameterL, "",
				                          Utils.ToString( isoData.IsoLoadParameters.ShaftLength.Pinion.Value, 3 ), "" );
				coefficientsTable.AddRow( Resources.IDS_ShaftParameterS, "",
				                          Utils.ToString( isoData.IsoLoadParameters.ShaftOffset.Pinion.Value, 3 ), "" );
			}

			// The coefficients table is added even if no standard branch filled it, which happens
			// for a standard outside Gost, Iso6336 and Din3990.
			builder.AddTable( coefficientsTable );
		}

		public string GetTitle()
		{
			return "";
		}
		/// <summary>
		/// The flag is OR-ed into the current options, so other requested computations remain set.
		/// </summary>
		public void PrepareOptions( CalculationOptions options )
		{
			options.Current |= CalculationOption.ComputeStrengthAnalysis;
		}
	}
}
