/*
 * Fills the bevel-gear parameter table of a drawing, one row at a time. Data comes from computed
 * geometry, the pair's accuracy and standardized inputs, and precomputed chord and tolerance
 * results. FillTable writes rows in a fixed order and sets each row's visibility from the
 * calculation standard (GOST, ISO or DIN) and the tooth form. Forms fall into three families:
 * straight, oblique, and circular/spiral. Accuracy and extra rows are first registered as defaults
 * and then resolved through the settings lists. InitializeSettings must fill those lists before
 * FillTable runs, or the loops over them add nothing.
 */
using System.Collections.Generic;
using System.Linq;
using SelroLia.Gears.Plugin;
using SelroLia.Gears.Plugin.Bevel;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Table writer for bevel pairs. The base class owns the Settings object and the AddRow,
	/// AddChosenParameterRow, AddDefaultUserControlParameter and AddReferenceParameter helpers that
	/// this class calls.
	/// </summary>
	internal class BevelGostDrawingTable : BaseDrawingTable
	{
		/// <summary>
		/// Source of the geometry (module, angles, depths, thicknesses, tool data) and of the tooth
		/// type and standard that drive row visibility.
		/// </summary>
		protected readonly BevelGearData _gearData;
		/// <summary>
		/// Only its Parameters are read: the accuracy input for the grade row and the standardized
		/// input for the standard-contour check.
		/// </summary>
		protected readonly BevelGearPair _bevelGear;
		/// <summary>
		/// Nominal chord thicknesses and heights to those chords, used for the chosen-parameter
		/// rows and as the nominals of the deviation objects.
		/// </summary>
		protected readonly BevelStandardParameters _standardParametersResult;
		/// <summary>
		/// Tolerance results whose Backlash, Kinematics, SmoothOperation and Contact groups supply
		/// the accuracy rows and the chord deviation limits.
		/// </summary>
		protected readonly BevelStandardAccuracyParameters _gostAccuracyResult;
		/// <summary>
		/// Only stores its inputs and passes settings to the base class, so a null argument only
		/// fails later, when FillTable reads through it.
		/// </summary>
		public BevelGostDrawingTable(BevelGearData gearData, BevelGearPair bevelGear, BevelStandardParameters standardParametersResult, BevelStandardAccuracyParameters gostAccuracyResult, ProductStructureSettings settings) : base(settings)
		{
			this._gearData = gearData;
			this._bevelGear = bevelGear;
			this._standardParametersResult = standardParametersResult;
			this._gostAccuracyResult = gostAccuracyResult;
		}
		/// <summary>
		/// Emits every row, hidden ones included, in one pass. A row's visibility flag decides
		/// whether it shows, rather than whether it exists, so the row order stays the same for
		/// every standard and tooth form.
		/// </summary>
		public override void FillTable()
		{
			// Short local aliases; every later branch reads through these, so all rows reflect the
			// same snapshot of the inputs.
			BevelStandardGeometricalParameters bSGP = this._gearData.BevelStandardGeometricalParameters;
			BevelTypeModelData bevelTypeModelData = this._gearData.BevelTypeModelData;
			AccuracyInput accuracyInput = this._bevelGear.Parameters.AccuracyInput;
			StandardizedInput standardizedInput = this._bevelGear.Parameters.StandardizedInput;
			BevelStandardParameters bevelStandardParameters = this._standardParametersResult;
			BevelStandardAccuracyParameters bevelStandardAccuracyParameters = this._gostAccuracyResult;
			bool visible = false;
			// The straight family is GOST Straight, ISO Straight or DIN Gerade. Because && binds
			// tighter than ||, the unbracketed GOST clause still groups correctly. Only one of the
			// three module rows that follow ends up visible for a given form.
			bool isStraight = bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight || (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Straight) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Gerade);
			if (isStraight)
			{
				visible = true;
			}
			this.AddRow(BevelPsTableParameter.OuterTransverseModule, bSGP.Module.OuterTransverseModule.Pinion, bSGP.Module.OuterTransverseModule.Wheel, visible);
			bool outerNormalModuleVisible = false;
			// The oblique family exists only for ISO and DIN. A GOST pair never matches here, so
			// the outer normal module row stays hidden for every GOST form.
			bool isOblique = (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Oblique) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Schraeg);
			if (isOblique)
			{
				outerNormalModuleVisible = true;
			}
			this.AddRow(BevelPsTableParameter.OuterNormalModule, bSGP.Module.OuterNormalModule, outerNormalModuleVisible);
			bool meanNormalModuleVisible = false;
			// The circular family is GOST Circle, ISO Spiral or DIN Bogen. This same three-way
			// test recurs below for the tooth form text, the mean spiral angle, the cutter head
			// and the extra outer transverse module row.
			bool isCircle = (bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Circle) || (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Spiral) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Bogen);
			if (isCircle)
			{
				meanNormalModuleVisible = true;
			}
			this.AddRow(BevelPsTableParameter.MeanNormalModule, bSGP.Module.MeanNormalModule, meanNormalModuleVisible);
			// Teeth numbers are shown for every standard and form.
			this.AddRow(BevelPsTableParameter.TeethNumber, bSGP.TeethNumber.Pinion, bSGP.TeethNumber.Wheel, true);
			bool toothFormTypeVisible = false;
			string toothFormTypeText = "";
			// The three form tests below check distinct form values within each standard, so at
			// most one of them sets the text. If none matches, the row keeps empty text and stays
			// hidden.
			bool isStraightForm = (bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight) || (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Straight) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Gerade);
			if (isStraightForm)
			{
				toothFormTypeVisible = true;
				toothFormTypeText = Properties.Resources.IDS_BevelPsTableParameter_ToothFormTypeStraight;
			}
			bool isObliqueForm = (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Oblique) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Schraeg);
			if (isObliqueForm)
			{
				toothFormTypeVisible = true;
				toothFormTypeText = Properties.Resources.IDS_BevelPsTableParameter_ToothFormTypeTangent;
			}
			bool isCircleForm = (bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Circle) || (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Spiral) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Bogen);
			if (isCircleForm)
			{
				toothFormTypeVisible = true;
				toothFormTypeText = Properties.Resources.IDS_BevelPsTableParameter_ToothFormTypeCircle;
			}
			this.AddRow(BevelPsTableParameter.ToothFormType, toothFormTypeText, toothFormTypeVisible);
			bool toothFormStandardVisible = false;
			// Only a GOST circular-tooth pair shows this row, and its value is always empty text.
			bool isGostCircle = bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Circle;
			if (isGostCircle)
			{
				toothFormStandardVisible = true;
			}
			this.AddRow(BevelPsTableParameter.ToothFormStandard, "", toothFormStandardVisible);
			bool outerSpiralAngleVisible = false;
			// Spiral angle rows split by family: the outer angle is shown for oblique teeth and
			// the mean angle for circular teeth. Straight teeth show neither.
			bool isObliqueSpiral = (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Oblique) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Schraeg);
			if (isObliqueSpiral)
			{
				outerSpiralAngleVisible = true;
			}
			this.AddRow(BevelPsTableParameter.OuterSpiralAngle, bSGP.AnglesInDg.OuterSpiralAngle.Pinion, bSGP.AnglesInDg.OuterSpiralAngle.Wheel, outerSpiralAngleVisible);
			bool meanSpiralAngleVisible = false;
			bool isCircleSpiral = (bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Circle) || (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Spiral) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Bogen);
			if (isCircleSpiral)
			{
				meanSpiralAngleVisible = true;
			}
			this.AddRow(BevelPsTableParameter.MeanSpiralAngle, bSGP.AnglesInDg.MeanSpiralAngle.Pinion, bSGP.AnglesInDg.MeanSpiralAngle.Wheel, meanSpiralAngleVisible);
			bool angleDirectionVisible = false;
			string angleDirectionText = "";
			// The direction row is shown for every non-straight tooth, that is, the union of the
			// oblique and circular families.
			bool hasToothAngle = (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Oblique) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Schraeg) || (bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Circle) || (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Spiral) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Bogen);
			if (hasToothAngle)
			{
				angleDirectionVisible = true;
				// If AngleType is neither Left nor Right, the row is still visible but its text
				// stays empty.
				bool isLeft = bevelTypeModelData.AngleType == AngleType.Left;
				if (isLeft)
				{
					angleDirectionText = Properties.Resources.IDS_BevelPsTableParameter_ToothAngleDirectionLeft;
				}
				bool isRight = bevelTypeModelData.AngleType == AngleType.Right;
				if (isRight)
				{
					angleDirectionText = Properties.Resources.IDS_BevelPsTableParameter_ToothAngleDirectionRight;
				}
			}
			this.AddRow(BevelPsTableParameter.ToothAngleDirection, angleDirectionText, angleDirectionVisible);
			string sourceContourText = "";
			// The contour text depends on the standard and, for GOST, also on the form. The
			// standard checks exclude each other, so the order of these ifs never changes the
			// result. A GOST pair with any form other than Straight or Circle leaves the text
			// empty.
			bool isGostStraight = bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight;
			if (isGostStraight)
			{
				sourceContourText = Properties.Resources.IDS_BevelPsTableParameter_SourceContourStandardGostStraight;
			}
			bool isGostCircleContour = bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Circle;
			if (isGostCircleContour)
			{
				sourceContourText = Properties.Resources.IDS_BevelPsTableParameter_SourceContourStandardGostCircle;
			}
			bool isIso = bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006;
			if (isIso)
			{
				sourceContourText = Properties.Resources.IDS_BevelPsTableParameter_SourceContourStandardIso;
			}
			bool isDin = bevelTypeModelData.StadardType == CalcStandard.Din3971;
			if (isDin)
			{
				sourceContourText = Properties.Resources.IDS_BevelPsTableParameter_SourceContourStandardDin;
			}
			bool isStandardContour = false;
			// The basic rack counts as standard only for GOST, with GOST fillet radii, addendum
			// coefficient exactly 1.0, radial gap coefficient exactly 0.2 and pressure angle
			// exactly 20.0. A pressure angle of 20.5, or any ISO or DIN pair, gives false.
			bool matchesGostContour = bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && standardizedInput.Gost.FilletRadiusCoefficientType == FilletRadiusCoefficientType.Gost && standardizedInput.Gost.HaCoefficient == 1.0 && standardizedInput.Gost.RadialGapCoefficient == 0.2 && standardizedInput.PressureAngle == 20.0;
			if (matchesGostContour)
			{
				isStandardContour = true;
			}
			// A standard contour is shown only by its text, and the four explicit rack rows below
			// are hidden. Otherwise the text row is hidden and the pressure angle, addendum,
			// fillet and gap coefficients are listed instead.
			this.AddRow(BevelPsTableParameter.SourceContourStandard, sourceContourText, isStandardContour);
			this.AddRow(BevelPsTableParameter.MeanNormalPressureAngle, bSGP.AnglesInDg.MeanNormalPressureAngle, !isStandardContour);
			// The GOST basic-rack value is the default and is replaced for ISO and DIN. The fillet
			// and gap rows below use the same pattern.
			double haCoefficient = bSGP.GostBasicRack.HaCoefficient;
			bool isIsoOrDin = bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 || bevelTypeModelData.StadardType == CalcStandard.Din3971;
			if (isIsoOrDin)
			{
				haCoefficient = bSGP.Depth.AddendumFactor;
			}
			this.AddRow(BevelPsTableParameter.HaCoefficient, haCoefficient, !isStandardContour);
			// For ISO and DIN, fillet coefficients come from the per-gear output parameters
			// instead of the GOST rack, and are given separately for pinion and wheel.
			double filletPinion = bSGP.GostBasicRack.FilletRadiusCoefficient.Pinion;
			double filletWheel = bSGP.GostBasicRack.FilletRadiusCoefficient.Wheel;
			bool isIsoOrDinFillet = bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 || bevelTypeModelData.StadardType == CalcStandard.Din3971;
			if (isIsoOrDinFillet)
			{
				filletPinion = this._gearData.BevelOutParameters.Pinion.FilletRadiusCoefficient;
				filletWheel = this._gearData.BevelOutParameters.Wheel.FilletRadiusCoefficient;
			}
			this.AddRow(BevelPsTableParameter.FilletRadiusCoefficient, filletPinion, filletWheel, !isStandardContour);
			double radialGapCoefficient = bSGP.GostBasicRack.RadialGapCoefficient;
			bool isIsoOrDinGap = bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 || bevelTypeModelData.StadardType == CalcStandard.Din3971;
			if (isIsoOrDinGap)
			{
				radialGapCoefficient = bSGP.Depth.ClearanceFactor;
			}
			this.AddRow(BevelPsTableParameter.RadialGapCoefficient, radialGapCoefficient, !isStandardContour);
			this.AddRow(BevelPsTableParameter.ProfileShiftCoefficient, bSGP.Thickness.ProfileShiftCoefficient.Pinion, bSGP.Thickness.ProfileShiftCoefficient.Wheel, true);
			// The GOST correction coefficient is the default. ISO replaces it with its
			// modification coefficient and DIN with its own correction coefficient, since only one
			// standard can match.
			double thicknessCorrectionPinion = bSGP.SpecialGeneralParamGost.ThicknessCorrectiontCoef.Pinion;
			double thicknessCorrectionWheel = bSGP.SpecialGeneralParamGost.ThicknessCorrectiontCoef.Wheel;
			bool isIsoThickness = bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006;
			if (isIsoThickness)
			{
				thicknessCorrectionPinion = bSGP.Thickness.ThicknessModificationCoefficientIso.Pinion;
				thicknessCorrectionWheel = bSGP.Thickness.ThicknessModificationCoefficientIso.Wheel;
			}
			bool isDinThickness = bevelTypeModelData.StadardType == CalcStandard.Din3971;
			if (isDinThickness)
			{
				thicknessCorrectionPinion = bSGP.Thickness.ThicknessCorrectionCoefDin.Pinion;
				thicknessCorrectionWheel = bSGP.Thickness.ThicknessCorrectionCoefDin.Wheel;
			}
			this.AddRow(BevelPsTableParameter.ThicknessCorrectionCoef, thicknessCorrectionPinion, thicknessCorrectionWheel, true);
			this.AddRow(BevelPsTableParameter.PitchAngle, bSGP.AnglesInDg.PitchAngle.Pinion, bSGP.AnglesInDg.PitchAngle.Wheel, true);
			bool cutterHeadVisible = false;
			double cutterHeadDiameter = 0.0;
			// The cutter head diameter applies only to circular teeth. For other forms the row is
			// hidden and carries 0.
			bool isCircleCutter = (bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Circle) || (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Spiral) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Bogen);
			if (isCircleCutter)
			{
				cutterHeadDiameter = bSGP.ToolGost.GostCutterHeadDiameter;
				bool isIsoCutter = bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006;
				if (isIsoCutter)
				{
					// ISO stores a radius, so it is doubled: a cutter radius of 75 gives a
					// diameter of 150. GOST and DIN values are already diameters.
					cutterHeadDiameter = 2.0 * bSGP.ToolIso.CutterRadius;
				}
				bool isDinCutter = bevelTypeModelData.StadardType == CalcStandard.Din3971;
				if (isDinCutter)
				{
					cutterHeadDiameter = bSGP.ToolDin.CutterHeadDiameter;
				}
				cutterHeadVisible = true;
			}
			this.AddRow(BevelPsTableParameter.CutterHeadDiameter, cutterHeadDiameter, cutterHeadVisible);
			PsTableParameter parameter = BevelPsTableParameter.AccuracyGradeAndBacklashAccuracyType;
			// Builds the text by joining the common grade with the backlash type of each gear. For
			// example, a grade whose text is 7 and a wheel backlash type whose text is C give 7C.
			string first = accuracyInput.AccuracyGostInput.CommonAccuracyGrade.ToString() + accuracyInput.AccuracyGostInput.BacklashAccuracyTypePinion.ToString();
			string second = accuracyInput.AccuracyGostInput.CommonAccuracyGrade.ToString() + accuracyInput.AccuracyGostInput.BacklashAccuracyTypeWheel.ToString();
			// The combined row is shown only when both gears share one accuracy grade, meaning
			// DifferentAccuracyGrade is false.
			bool visible5 = !accuracyInput.AccuracyGostInput.DifferentAccuracyGrade;
			this.AddRow(parameter, first, second, visible5);
			// The nested Pinion = { ... } form sets properties on the objects that Pinion and Gear
			// already hold rather than creating new ones, so the constructor must create them.
			// Limits are negated and divided by 1000. For example, Escs 40 and TH 60 give an upper
			// limit of -0.04 and a lower limit of (-40 - 60) / 1000 = -0.1.
			GostDevietionsForTableObject meanChordDeviations = new GostDevietionsForTableObject
			{
				Pinion = 
				{
					Nominal = bevelStandardParameters.MeanConstantChord.Pinion,
					UpperLimit = -bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value / 1000.0,
					BottomLimit = (-bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value - bevelStandardAccuracyParameters.Backlash.TH.Pinion.Value) / 1000.0
				},
				Gear = 
				{
					Nominal = bevelStandardParameters.MeanConstantChord.Wheel,
					UpperLimit = -bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value / 1000.0,
					BottomLimit = (-bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value - bevelStandardAccuracyParameters.Backlash.TH.Wheel.Value) / 1000.0
				}
			};
			// Same construction as above, for the outer constant chord, using the outer
			// upper-deviation and tolerance values.
			GostDevietionsForTableObject outerChordDeviations = new GostDevietionsForTableObject
			{
				Pinion = 
				{
					Nominal = bevelStandardParameters.OuterConstantChord.Pinion,
					UpperLimit = -bevelStandardAccuracyParameters.Backlash.Escse_Outer.Pinion.Value / 1000.0,
					BottomLimit = (-bevelStandardAccuracyParameters.Backlash.Escse_Outer.Pinion.Value - bevelStandardAccuracyParameters.Backlash.THsce_Outer.Pinion.Value) / 1000.0
				},
				Gear = 
				{
					Nominal = bevelStandardParameters.OuterConstantChord.Wheel,
					UpperLimit = -bevelStandardAccuracyParameters.Backlash.Escse_Outer.Wheel.Value / 1000.0,
					BottomLimit = (-bevelStandardAccuracyParameters.Backlash.Escse_Outer.Wheel.Value - bevelStandardAccuracyParameters.Backlash.THsce_Outer.Wheel.Value) / 1000.0
				}
			};
			// Same construction, for the pitch chord thickness in the measuring section, using the
			// measured-section deviation and tolerance values.
			GostDevietionsForTableObject measureSectionDeviations = new GostDevietionsForTableObject
			{
				Pinion = 
				{
					Nominal = bevelStandardParameters.PitchChordThicknessInMeasureSection.Pinion,
					UpperLimit = -bevelStandardAccuracyParameters.Backlash.Essx_Measured.Pinion.Value / 1000.0,
					BottomLimit = (-bevelStandardAccuracyParameters.Backlash.Essx_Measured.Pinion.Value - bevelStandardAccuracyParameters.Backlash.THsx_Measured.Pinion.Value) / 1000.0
				},
				Gear = 
				{
					Nominal = bevelStandardParameters.PitchChordThicknessInMeasureSection.Wheel,
					UpperLimit = -bevelStandardAccuracyParameters.Backlash.Essx_Measured.Wheel.Value / 1000.0,
					BottomLimit = (-bevelStandardAccuracyParameters.Backlash.Essx_Measured.Wheel.Value - bevelStandardAccuracyParameters.Backlash.THsx_Measured.Wheel.Value) / 1000.0
				}
			};
			// The six chosen-parameter rows follow the same order as GetContourChosenParameters.
			// Thickness rows carry deviation objects, and height rows are added without them.
			this.AddChosenParameterRow(BevelPsTableParameter.PitchChordThicknessInMeasureSection, bevelStandardParameters.PitchChordThicknessInMeasureSection.Pinion, bevelStandardParameters.PitchChordThicknessInMeasureSection.Wheel, measureSectionDeviations);
			this.AddChosenParameterRow(BevelPsTableParameter.HeightToPitchChordInMeasureSection, bevelStandardParameters.HeightToPitchChordInMeasureSection.Pinion, bevelStandardParameters.HeightToPitchChordInMeasureSection.Wheel);
			this.AddChosenParameterRow(BevelPsTableParameter.OuterConstantChord, bevelStandardParameters.OuterConstantChord.Pinion, bevelStandardParameters.OuterConstantChord.Wheel, outerChordDeviations);
			this.AddChosenParameterRow(BevelPsTableParameter.HeightToOuterConstantChord, bevelStandardParameters.HeightToOuterConstantChord.Pinion, bevelStandardParameters.HeightToOuterConstantChord.Wheel);
			this.AddChosenParameterRow(BevelPsTableParameter.MeanConstantChord, bevelStandardParameters.MeanConstantChord.Pinion, bevelStandardParameters.MeanConstantChord.Wheel, meanChordDeviations);
			this.AddChosenParameterRow(BevelPsTableParameter.HeightToMeanConstantChord, bevelStandardParameters.HeightToMeanConstantChord.Pinion, bevelStandardParameters.HeightToMeanConstantChord.Wheel);
			// Registers the default values of the accuracy rows. These 22 calls match, one for
			// one, the parameters that InitializeSettings puts into UserControlParameters. Some
			// take one value for the pair, the others a pinion value and a wheel value.
			this.AddDefaultUserControlParameter(BevelPsTableParameter.FDashi0Param, bevelStandardAccuracyParameters.Kinematics.FDashi0Param.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.FDashiParam, bevelStandardAccuracyParameters.Kinematics.FDashiParam.Pinion.Value, bevelStandardAccuracyParameters.Kinematics.FDashiParam.Wheel.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.FrParam, bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.Value, bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.FcParam, bevelStandardAccuracyParameters.Kinematics.FcParam.Pinion.Value, bevelStandardAccuracyParameters.Kinematics.FcParam.Wheel.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.FDoubleDashiSumm0Param, bevelStandardAccuracyParameters.Kinematics.FDoubleDashiSumm0Param.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.FupsilonjParam, bevelStandardAccuracyParameters.Kinematics.FupsilonjParam.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.FpkParam, bevelStandardAccuracyParameters.Kinematics.FpkParam.Pinion.Value, bevelStandardAccuracyParameters.Kinematics.FpkParam.Wheel.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.FpParam, bevelStandardAccuracyParameters.Kinematics.FpParam.Pinion.Value, bevelStandardAccuracyParameters.Kinematics.FpParam.Wheel.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fptParam, bevelStandardAccuracyParameters.SmoothOperation.fptParam.Pinion.Value, bevelStandardAccuracyParameters.SmoothOperation.fptParam.Wheel.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fDoubleDashiSumm0Param, bevelStandardAccuracyParameters.SmoothOperation.fDoubleDashiSumm0Param.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fcParam, bevelStandardAccuracyParameters.SmoothOperation.fcParam.Pinion.Value, bevelStandardAccuracyParameters.SmoothOperation.fcParam.Wheel.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fAMParam, bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.Value, bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fzz0Param, bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Pinion.Value, bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Wheel.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fzkParam, bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Pinion.Value, bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fzk0Param, bevelStandardAccuracyParameters.SmoothOperation.fzk0Param.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Contact_faParam, bevelStandardAccuracyParameters.Contact.faParam.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Contact_MinContactDimensionByToothLength, bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothLength.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Contact_MinContactDimensionByToothDepth, bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothDepth.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Backlash_jnminParam, bevelStandardAccuracyParameters.Backlash.jnminParam.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Backlash_Esumm, bevelStandardAccuracyParameters.Backlash.Esumm.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Backlash_Escs, bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value, bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.Backlash_TH, bevelStandardAccuracyParameters.Backlash.TH.Pinion.Value, bevelStandardAccuracyParameters.Backlash.TH.Wheel.Value);
			// Walks the settings list after all defaults are registered, so each entry can be
			// resolved against a value added above. The list's order and content come from
			// Settings, not from this method.
			foreach (PsTableDefaultParameter rowData in this.Settings.UserControlParameters)
			{
				this.AddReferenceParameter(rowData);
			}
			// Reference section: the shaft angle and the modules below are shown for every form,
			// with one extra module row per family.
			this.AddRow(BevelPsTableParameter.ShaftAngle, bSGP.AnglesInDg.ShaftAngle, true);
			bool meanTransverseModuleVisible = false;
			// The extra modules are swapped against the main section. Straight teeth add the mean
			// transverse module, oblique teeth the mean normal module, and circular teeth the
			// outer transverse module.
			bool isStraightAdd = (bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight) || (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Straight) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Gerade);
			if (isStraightAdd)
			{
				meanTransverseModuleVisible = true;
			}
			this.AddRow(BevelPsTableParameter.MeanTransverseModuleAdd, bSGP.Module.MeanTransverseModule.Pinion, bSGP.Module.MeanTransverseModule.Wheel, meanTransverseModuleVisible);
			bool meanNormalModuleAddVisible = false;
			bool isObliqueAdd = (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Oblique) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Schraeg);
			if (isObliqueAdd)
			{
				meanNormalModuleAddVisible = true;
			}
			this.AddRow(BevelPsTableParameter.MeanNormalModuleAdd, bSGP.Module.MeanNormalModule, meanNormalModuleAddVisible);
			bool outerTransverseModuleAddVisible = false;
			bool isCircleAdd = (bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Circle) || (bevelTypeModelData.StadardType == CalcStandard.Iso23509_2006 && bevelTypeModelData.FormType == BevelToothFormType.Spiral) || (bevelTypeModelData.StadardType == CalcStandard.Din3971 && bevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Bogen);
			if (isCircleAdd)
			{
				outerTransverseModuleAddVisible = true;
			}
			this.AddRow(BevelPsTableParameter.OuterTransverseModuleAdd, bSGP.Module.OuterTransverseModule.Pinion, bSGP.Module.OuterTransverseModule.Wheel, outerTransverseModuleAddVisible);
			// Cone distances, mean diameters, root angles and whole depths are listed for every
			// standard and form.
			this.AddRow(BevelPsTableParameter.OuterPitchConeDistance, bSGP.ConeDistance.OuterPitchConeDistance.Pinion, bSGP.ConeDistance.OuterPitchConeDistance.Wheel, true);
			this.AddRow(BevelPsTableParameter.MeanPitchConeDistance, bSGP.ConeDistance.MeanPitchConeDistance.Pinion, bSGP.ConeDistance.MeanPitchConeDistance.Wheel, true);
			this.AddRow(BevelPsTableParameter.MeanPitchDiameter, bSGP.Diameters.MeanPitchDiameter.Pinion, bSGP.Diameters.MeanPitchDiameter.Wheel, true);
			this.AddRow(BevelPsTableParameter.RootAngle, bSGP.AnglesInDg.RootAngle.Pinion, bSGP.AnglesInDg.RootAngle.Wheel, true);
			this.AddRow(BevelPsTableParameter.OuterWholeDepth, bSGP.Depth.OuterWholeDepth.Pinion, bSGP.Depth.OuterWholeDepth.Wheel, true);
			// Registers defaults for the five parameters that InitializeSettings puts into
			// AdditionalParameters.
			this.AddDefaultUserControlParameter(BevelPsTableParameter.OuterAddendum, bSGP.Depth.OuterAddendum.Pinion, bSGP.Depth.OuterAddendum.Wheel);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.OuterTransverseCircularThickness, bSGP.Thickness.OuterTransverseCircularThickness.Pinion, bSGP.Thickness.OuterTransverseCircularThickness.Wheel);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.OuterNormalCircularToothThickness, bSGP.Thickness.OuterNormalCircularToothThickness.Pinion, bSGP.Thickness.OuterNormalCircularToothThickness.Wheel);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.MeanTransverseCircularThickness, bSGP.Thickness.MeanTransverseCircularThickness.Pinion, bSGP.Thickness.MeanTransverseCircularThickness.Wheel);
			this.AddDefaultUserControlParameter(BevelPsTableParameter.MeanNormalCircularToothThickness, bSGP.Thickness.MeanNormalCircularToothThickness.Pinion, bSGP.Thickness.MeanNormalCircularToothThickness.Wheel);
			// Adds the pair title row with empty text, always visible, ahead of the additional
			// parameters.
			this.AddRow(BevelPsTableParameter.PairDrawingTitle, "", true);
			// Resolves the additional parameters after their defaults above, in the order that
			// Settings holds them.
			foreach (PsTableDefaultParameter rowData2 in this.Settings.AdditionalParameters)
			{
				this.AddReferenceParameter(rowData2);
			}
		}
		/// <summary>
		/// Lazy iterator over the six parameters that FillTable writes through
		/// AddChosenParameterRow, in the same order. Each enumeration starts again from the first
		/// item.
		/// </summary>
		public static IEnumerable<PsTableParameter> GetContourChosenParameters()
		{
			yield return BevelPsTableParameter.PitchChordThicknessInMeasureSection;
			yield return BevelPsTableParameter.HeightToPitchChordInMeasureSection;
			yield return BevelPsTableParameter.OuterConstantChord;
			yield return BevelPsTableParameter.HeightToOuterConstantChord;
			yield return BevelPsTableParameter.MeanConstantChord;
			yield return BevelPsTableParameter.HeightToMeanConstantChord;
		}
		/// <summary>
		/// Replaces both settings lists with new ones, dropping any entries they held before. It
		/// must run before FillTable, which only iterates these lists.
		/// </summary>
		public static void InitializeSettings(ProductStructureSettings settings)
		{
			// These 22 parameters are the ones FillTable registers through
			// AddDefaultUserControlParameter. A parameter added here without a matching
			// registration there would have no default to refer to.
			List<PsTableParameter> userControlSource = new List<PsTableParameter>
			{
				BevelPsTableParameter.FDashi0Param,
				BevelPsTableParameter.FDashiParam,
				BevelPsTableParameter.FrParam,
				BevelPsTableParameter.FcParam,
				BevelPsTableParameter.FDoubleDashiSumm0Param,
				BevelPsTableParameter.FupsilonjParam,
				BevelPsTableParameter.FpkParam,
				BevelPsTableParameter.FpParam,
				BevelPsTableParameter.Smooth_fptParam,
				BevelPsTableParameter.Smooth_fDoubleDashiSumm0Param,
				BevelPsTableParameter.Smooth_fcParam,
				BevelPsTableParameter.Smooth_fAMParam,
				BevelPsTableParameter.Smooth_fzz0Param,
				BevelPsTableParameter.Smooth_fzkParam,
				BevelPsTableParameter.Smooth_fzk0Param,
				BevelPsTableParameter.Contact_faParam,
				BevelPsTableParameter.Contact_MinContactDimensionByToothLength,
				BevelPsTableParameter.Contact_MinContactDimensionByToothDepth,
				BevelPsTableParameter.Backlash_jnminParam,
				BevelPsTableParameter.Backlash_Esumm,
				BevelPsTableParameter.Backlash_Escs,
				BevelPsTableParameter.Backlash_TH
			};
			// Wraps each parameter in a new default entry, keeping the list order. That order is
			// the order the rows appear in FillTable's user-control loop.
			settings.UserControlParameters = userControlSource.Select(parameter => new PsTableDefaultParameter(parameter)).ToList<PsTableDefaultParameter>();
			// The five parameters that FillTable registers with defaults just before the pair
			// title row.
			List<PsTableParameter> additionalSource = new List<PsTableParameter>
			{
				BevelPsTableParameter.OuterAddendum,
				BevelPsTableParameter.OuterTransverseCircularThickness,
				BevelPsTableParameter.OuterNormalCircularToothThickness,
				BevelPsTableParameter.MeanTransverseCircularThickness,
				BevelPsTableParameter.MeanNormalCircularToothThickness
			};
			// Assigned as a new list, so changes made to it later do not affect the source list
			// above.
			settings.AdditionalParameters = additionalSource.Select(parameter => new PsTableDefaultParameter(parameter)).ToList<PsTableDefaultParameter>();
		}
	}
}
