/*
 * Fills a drawing parameter table for a worm gear pair from dialog input, computed geometry,
 * accuracy results and control dimensions. The constructor only stores these inputs, and FillTable
 * reads them to add rows in a fixed order: worm identification and profile rows, worm control
 * dimensions and tolerances, user-configurable reference lists, then the matching wheel rows.
 * Every row-adding call sits behind a check that the table type is Worm, so for any other type
 * FillTable computes the wheel thickness limits but adds nothing. The static initializers seed
 * settings lists whose entries match the values FillTable supplies through its default
 * user-control calls, and the two static enumerators list the rows that carry chosen control
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelroLia.Gears.Plugin
{
    using Properties;

    /// <summary>
    /// Inputs stay read-only after construction; the base receives both settings objects, and
    /// FillTable reads their parameter lists through the base's Settings and SettingsSecond.
    /// </summary>
    class WormDrawingTable : BaseDrawingTable
    {
        /// <summary>
        /// Selects the table variant; each row-adding block in FillTable runs only when this is
        /// Worm.
        /// </summary>
        protected readonly WormDrawingTableType wormTableType;
        protected readonly Worm.WormGearPair _dialogData;
        protected readonly WormGearData _geomResult;
        /// <summary>
        /// GOST accuracy results; read when the dialog's accuracy standard is Gost367571, including
        /// the worm chord limits in that case.
        /// </summary>
        protected readonly WormStandardAccuracyParameters _accuracyGost;
        /// <summary>
        /// DIN accuracy results; read only when the accuracy standard is Din3974And3967.
        /// </summary>
        protected readonly WormStandardAccuracyParametersDin _accuracyDin;
        /// <summary>
        /// Control dimensions for both the GOST and DIN control standards; FillTable picks one side
        /// by the dialog's StandardControllInput.Standard.
        /// </summary>
        protected readonly WormStandardParameters _controlDimension;
        /// <summary>
        /// Stores the references without checks, so a null argument only surfaces when FillTable
        /// dereferences it.
        /// </summary>
        public WormDrawingTable(WormDrawingTableType tableType, Worm.WormGearPair dialogData, WormGearData geomResult, WormStandardAccuracyParameters accuracyGost, WormStandardAccuracyParametersDin accuracyDin, WormStandardParameters controlDimension, ProductStructureSettings settingsWorm, ProductStructureSettings settingsWheel)
            : base(settingsWorm, settingsWheel)
        {
            wormTableType = tableType;
            _dialogData = dialogData;
            _geomResult = geomResult;
            _accuracyGost = accuracyGost;
            _accuracyDin = accuracyDin;
            _controlDimension = controlDimension;
        }

        /// <summary>
        /// Rows are added in the sequence of the calls below, which sets the table order; worm rows
        /// go through AddWorm* calls and wheel rows through AddWheel* calls.
        /// </summary>
        public override void FillTable()
        {
            var input = _geomResult.WormStandardGeometricalParameters;
            var standardizedInput = _dialogData.Input.StandardizedInput;
            if (wormTableType == WormDrawingTableType.Worm)
            {
                AddWormRow(WormPsTableParameter.Module, input.Module.AxialModule_mx1);
                AddWormRow(WormPsTableParameter.WormTeethNumber, input.TeethNumber_z.Worm);
                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.A)
                    AddWormRow(WormPsTableParameter.WormType, WormProfilesTypeGost.ZA.ToString());
                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.C)
                    AddWormRow(WormPsTableParameter.WormType, WormProfilesTypeGost.ZT.ToString());
                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.I)
                    AddWormRow(WormPsTableParameter.WormType, WormProfilesTypeGost.ZI.ToString());
                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.K)
                    AddWormRow(WormPsTableParameter.WormType, WormProfilesTypeGost.ZK.ToString());
                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.N)
                    AddWormRow(WormPsTableParameter.WormType, WormProfilesTypeGost.ZN.ToString());

                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.I)
                    AddWormRow(WormPsTableParameter.BaseLeadAngle, input.AngleInDg.BaseLeadAngleForIProfile_gammab1);
                else
                    AddWormRow(WormPsTableParameter.ReferenceLeadAngle, input.AngleInDg.ReferenceLeadAngle_gammam1);
                // Only Left and Right produce a direction row; any other tilt value leaves it out.
                if (_geomResult.WormTypeModelData.WormLeadAngleType == Worm.WormLeadAngleTilt.Left)
                    AddWormRow(WormPsTableParameter.AngleDirection, Resources.IDS_WormPsTableParameter_AngleDirection_Left);
                if (_geomResult.WormTypeModelData.WormLeadAngleType == Worm.WormLeadAngleTilt.Right)
                    AddWormRow(WormPsTableParameter.AngleDirection, Resources.IDS_WormPsTableParameter_AngleDirection_Right);

                // Decides whether the worm's parameters match the standard's default basic
                // profile. Under GOST 19650 that means pressure angle 20, thread depth coefficient
                // 2.2, tip coefficient 1 and no user-set curvature or calculation depth
                // coefficient. Under the other standards all four addendum and dedendum
                // coefficients must be 1 and 1.2, and the tool pressure angle must be 20:
                // transverse for an A profile, normal for the rest.
                var leadUseParameters = false;
                var leadToolInput = _dialogData.Input.ToolInput;
                if (_geomResult.WormTypeModelData.CalcStandard == WormCalcStandard.Gost19650)
                {
                    // The comparisons are exact equality on the stored values, so a value such as
                    // 2.2000001 leaves the flag false.
                    if (standardizedInput.PressureAngle.Value == 20 && standardizedInput.ThreadDepthCoefficient.Value == 2.2 && standardizedInput.TipThreadDepthCoefficientNumeric.Value == 1 && !standardizedInput.CurvatureCoeff.UseValue && !standardizedInput.ThreadCalcDepthCoefficient.UseValue)
                        leadUseParameters = true;
                }
                else if (standardizedInput.WormHaCoefficient.Value == 1 && standardizedInput.WormHfCoefficient.Value == 1.2 && standardizedInput.WheelHaCoefficient.Value == 1 &&
                 standardizedInput.WheelHfCoefficient.Value == 1.2)
                {
                    if (leadToolInput.ToolNormalPressureAngle == 20 && _geomResult.WormTypeModelData.WormProfilesType != WormProfilesType.A)
                        leadUseParameters = true;
                    if (leadToolInput.ToolTransversePressureAngle == 20 && _geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.A)
                        leadUseParameters = true;
                }

                // The source row gets the flag itself while the profile rows below get its
                // negation, so the two always receive opposite values. A standard outside the
                // three cases adds no source row.
                switch (_geomResult.WormTypeModelData.CalcStandard)
                {
                    case WormCalcStandard.Gost19650:
                        AddWormRow(WormPsTableParameter.SourceWorm, Resources.IDS_WormPsTableParameter_SourceWorm_Gost, leadUseParameters);
                        break;
                    case WormCalcStandard.IsoTr10828:
                        AddWormRow(WormPsTableParameter.SourceWorm, Resources.IDS_WormGearing_Geometry_CalcStandard_Iso, leadUseParameters);
                        break;
                    case WormCalcStandard.Din3975:
                        AddWormRow(WormPsTableParameter.SourceWorm, Resources.IDS_WormGearing_Geometry_CalcStandard_Din, leadUseParameters);
                        break;
                }

                // An A profile is described by the tool's transverse pressure angle, the others by
                // the normal one.
                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.A)
                    AddWormRow(WormPsTableParameter.PressureAxialAngle, input.AngleInDg.ToolTransversePressureAngle_alfa0t, !leadUseParameters);
                else
                    AddWormRow(WormPsTableParameter.PressureNormalAngle, input.AngleInDg.ToolNormalPressureAngle_alfa0n, !leadUseParameters);
                // Coefficients are depths divided by the axial module; for example h = 11 and mx1
                // = 5 give 2.2, and ham = 5 gives 1.
                AddWormRow(WormPsTableParameter.ToothDepthCoeff, input.Depth.ReferenceToothDepth_h.Worm / input.Module.AxialModule_mx1, !leadUseParameters);
                AddWormRow(WormPsTableParameter.AddendumCoeff, input.Depth.ReferenceAddendum_ham.Worm / input.Module.AxialModule_mx1, !leadUseParameters);
                // Under GOST the stored thickness coefficient is multiplied by π, so 0.5 becomes
                // about 1.5708; other standards show the stored value as is.
                if (_geomResult.WormTypeModelData.CalcStandard == WormCalcStandard.Gost19650)
                    AddWormRow(WormPsTableParameter.ThicknessCoeff, input.Thickness.ThreadThicknessCoefficientWorm_starSmx1 * Math.PI, !leadUseParameters);
                else
                    AddWormRow(WormPsTableParameter.ThicknessCoeff, input.Thickness.ThreadThicknessCoefficientWorm_starSmx1, !leadUseParameters);
                // Only GOST gives a tool curvature coefficient here; the other standards get the
                // not-regulated text instead of a number.
                if (_geomResult.WormTypeModelData.CalcStandard == WormCalcStandard.Gost19650)
                    AddWormRow(WormPsTableParameter.CurvatureCoeff, input.ToolGost.CurvatureCoeff_star_rof1, !leadUseParameters);
                else
                    AddWormRow(WormPsTableParameter.CurvatureCoeff, Resources.IDS_WormPsTableParameter_NotRegulated, !leadUseParameters);
                // The grade text joins its parts with " - ": for GOST the worm smoothness grade
                // and backlash accuracy, for DIN the worm grade followed by the two DIN 3967
                // series values.
                switch (_dialogData.Input.AccuracyInput.AccuracyStandard)
                {
                    case Worm.AccuracyStandard.Gost367571:
                        AddWormRow(WormPsTableParameter.WormAccuracyGradeGost, _dialogData.Input.AccuracyInput.Gost.SmoothNormWormGrade + " - " + _dialogData.Input.AccuracyInput.Gost.BacklashAccuracy);
                        break;
                    case Worm.AccuracyStandard.Din3974And3967:
                        AddWormRow(WormPsTableParameter.WormAccuracyGradeDin, _dialogData.Input.AccuracyInput.Din.AccuracyGradeWorm + " - "
                            + _dialogData.Input.AccuracyInput.Din.Din3967Abmassreiche + " - " + _dialogData.Input.AccuracyInput.Din.Din3967Toleranzereiche);
                        break;
                }
            }

            // Accumulators for the chosen worm control values; the control-standard switch fills
            // them and the accuracy switch may then overwrite the limits, so these two switches
            // must stay in this order.
            var wormChosenParameterNominal = new GostDevietionsForTableValues();
            var wormChosenParameterHeight = 0d;
            var wormChosenParameterRolldimensionNominal = new GostDevietionsForTableValues();
            var wormChosenParameterRolldimension = 0d;
            if (wormTableType == WormDrawingTableType.Worm)
            {
                // GOST takes the chord and its height from the computed control dimensions; DIN
                // takes the chord with limits expressed relative to the nominal and the height
                // from user input. Example: chord 10, max 10.05, min 9.94 gives upper +0.05 and
                // bottom -0.06.
                switch (_dialogData.Input.StandardControllInput.Standard)
                {
                    case WormStandardParametersType.Gost:
                        wormChosenParameterNominal.Nominal = _controlDimension.Gost.ChordWorm;
                        wormChosenParameterHeight = _controlDimension.Gost.HeightChordWorm;
                        break;
                    case WormStandardParametersType.Din:
                        wormChosenParameterNominal.Nominal = _controlDimension.Din.Chord.Worm;
                        wormChosenParameterNominal.UpperLimit = _controlDimension.Din.ChordMax.Worm - _controlDimension.Din.Chord.Worm;
                        wormChosenParameterNominal.BottomLimit = _controlDimension.Din.ChordMin.Worm - _controlDimension.Din.Chord.Worm;
                        wormChosenParameterHeight = _dialogData.Input.StandardControllInput.Din.HeightChord_h.Value;
                        break;
                }
                // With GOST accuracy the worm's normal thickness deviations replace any limits set
                // above, DIN-derived ones included. With DIN accuracy nothing changes, so the
                // limits stay the DIN ones or, after a GOST control standard, whatever a new
                // GostDevietionsForTableValues holds.
                switch (_dialogData.Input.AccuracyInput.AccuracyStandard)
                {
                    case Worm.AccuracyStandard.Gost367571:
                        wormChosenParameterNominal.UpperLimit = _accuracyGost.ToothNormalThicknessDeviations.UpperDeviation.Worm;
                        wormChosenParameterNominal.BottomLimit = _accuracyGost.ToothNormalThicknessDeviations.LowerDeviation.Worm;
                        break;
                    case Worm.AccuracyStandard.Din3974And3967:
                        break;
                }
                AddWormChosenParameterRow(WormPsTableParameter.WormThicknessChord, wormChosenParameterNominal);
                AddWormChosenParameterRow(WormPsTableParameter.WormHeightChord, wormChosenParameterHeight);

                // GOST passes the computed dimension by roll directly, with no limits, while DIN
                // adds a nominal with limits derived like the chord; the roll diameter follows the
                // same split between computed GOST data and DIN user input.
                switch (_dialogData.Input.StandardControllInput.Standard)
                {
                    case WormStandardParametersType.Gost:
                        AddWormChosenParameterRow(WormPsTableParameter.WormDimensionByRoll, _controlDimension.Gost.DimensionByRollWorm);
                        wormChosenParameterRolldimension = _controlDimension.Gost.RollDiameterWorm;
                        break;
                    case WormStandardParametersType.Din:
                        wormChosenParameterRolldimensionNominal.Nominal = _controlDimension.Din.DimensionByRoll.Worm;
                        wormChosenParameterRolldimensionNominal.UpperLimit = _controlDimension.Din.DimensionByRollMax.Worm - _controlDimension.Din.DimensionByRoll.Worm;
                        wormChosenParameterRolldimensionNominal.BottomLimit = _controlDimension.Din.DimensionByRollMin.Worm - _controlDimension.Din.DimensionByRoll.Worm;
                        AddWormChosenParameterRow(WormPsTableParameter.WormDimensionByRoll, wormChosenParameterRolldimensionNominal);
                        wormChosenParameterRolldimension = _dialogData.Input.StandardControllInput.Din.RollDiameter_D.Value;
                        break;
                }
                AddWormChosenParameterRow(WormPsTableParameter.WormRollDiameter, wormChosenParameterRolldimension);

                // Supplies fPx and fr from whichever accuracy result matches the standard; these
                // are the two entries WormInitializeSettings places in UserControlParameters.
                switch (_dialogData.Input.AccuracyInput.AccuracyStandard)
                {
                    case Worm.AccuracyStandard.Gost367571:
                        AddWormDefaultUserControlParameter(WormPsTableParameter.Parameter_fPx, _accuracyGost.Smooth.Parameter_fPx);
                        AddWormDefaultUserControlParameter(WormPsTableParameter.Parameter_fr, _accuracyGost.Smooth.Parameter_fr);
                        break;
                    case Worm.AccuracyStandard.Din3974And3967:
                        AddWormDefaultUserControlParameter(WormPsTableParameter.Parameter_fPx, _accuracyDin.Parameter_fpx);
                        AddWormDefaultUserControlParameter(WormPsTableParameter.Parameter_fr, _accuracyDin.Parameter_Fr1);
                        break;
                }

                // Adds a row for each entry in the settings list, in list order, after the default
                // values above have been supplied.
                foreach (var parameter in Settings.UserControlParameters)
                    AddWormReferenceParameter(parameter);
            }

            if (wormTableType == WormDrawingTableType.Worm)
            {
                AddWormRow(WormPsTableParameter.WormReferenceDiameter, input.DiameterAndRadius.ReferenceDiameter_dm.Worm);
                AddWormRow(WormPsTableParameter.WormLead, input.Pitch.Lead_pz1);
                // CenterDistance through WheelConnectDrawing are exactly the defaults
                // WormInitializeSettings puts in AdditionalParameters; the connected drawing is
                // given an empty string.
                AddWormDefaultUserControlParameter(WormPsTableParameter.CenterDistance, input.CentreDistance_a);
                AddWormDefaultUserControlParameter(WormPsTableParameter.DiameterQuotient, input.Pitch.DiameterQuotient_q1);
                AddWormDefaultUserControlParameter(WormPsTableParameter.WormToothDepth, input.Depth.ReferenceToothDepth_h.Worm);
                AddWormDefaultUserControlParameter(WormPsTableParameter.WheelConnectTeethNumber, input.TeethNumber_z.Wheel);
                AddWormDefaultUserControlParameter(WormPsTableParameter.WheelConnectDrawing, "");

                foreach (var parameter in Settings.AdditionalParameters)
                    AddWormReferenceParameter(parameter);
            }
            // Same ToolInput object as leadToolInput above, read again under another name for the
            // wheel section.
            var endMillInput = _dialogData.Input.ToolInput;
            if (wormTableType == WormDrawingTableType.Worm)
            {
                // Wheel rows use the transverse module; the direction row reuses the worm's lead
                // tilt, again only for Left or Right.
                AddWheelRow(WormPsTableParameter.WheelModule, input.Module.TransverseModule_mt2);
                AddWheelRow(WormPsTableParameter.WheelTeethNumber, input.TeethNumber_z.Wheel);
                if (_geomResult.WormTypeModelData.WormLeadAngleType == Worm.WormLeadAngleTilt.Left)
                    AddWheelRow(WormPsTableParameter.WheelAngleDirection, Resources.IDS_WormPsTableParameter_AngleDirection_Left);
                if (_geomResult.WormTypeModelData.WormLeadAngleType == Worm.WormLeadAngleTilt.Right)
                    AddWheelRow(WormPsTableParameter.WheelAngleDirection, Resources.IDS_WormPsTableParameter_AngleDirection_Right);
                // The offset coefficient listed with the wheel is the worm's profile shift
                // coefficient x.
                AddWheelRow(WormPsTableParameter.WormOffsetCoeff, input.Thickness.ProfileShiftCoefficientWorm_x.Value);

                // Under GOST 19650 the flag is true only when none of the five end mill overrides
                // is in use; under the other standards the test repeats the one for
                // leadUseParameters on the same tool input, so the two flags agree there.
                var profileDataUse = false;
                if (_geomResult.WormTypeModelData.CalcStandard == WormCalcStandard.Gost19650)
                {
                    if (!endMillInput.AddendumCoeff.UseValue && !endMillInput.DepthCoeff.UseValue  && !endMillInput.ThicknessCoeff.UseValue && !endMillInput.DiameterQuotient.UseValue && !endMillInput.TeethNumber.UseValue)
                        profileDataUse = true;
                }
                else if (standardizedInput.WormHaCoefficient.Value == 1 && standardizedInput.WormHfCoefficient.Value == 1.2 && standardizedInput.WheelHaCoefficient.Value == 1 &&
                 standardizedInput.WheelHfCoefficient.Value == 1.2)
                {
                    if (endMillInput.ToolNormalPressureAngle == 20 && _geomResult.WormTypeModelData.WormProfilesType != WormProfilesType.A)
                        profileDataUse = true;
                    if (endMillInput.ToolTransversePressureAngle == 20 && _geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.A)
                        profileDataUse = true;
                }

                // As for the worm, the source row receives the flag and the profile rows below its
                // negation.
                switch (_geomResult.WormTypeModelData.CalcStandard)
                {
                    case WormCalcStandard.Gost19650:
                        AddWheelRow(WormPsTableParameter.SourceGenerationWorm, Resources.IDS_WormPsTableParameter_SourceWorm_Gost, profileDataUse);
                        break;
                    case WormCalcStandard.IsoTr10828:
                        AddWheelRow(WormPsTableParameter.SourceGenerationWorm, Resources.IDS_WormGearing_Geometry_CalcStandard_Iso, profileDataUse);
                        break;
                    case WormCalcStandard.Din3975:
                        AddWheelRow(WormPsTableParameter.SourceGenerationWorm, Resources.IDS_WormGearing_Geometry_CalcStandard_Din, profileDataUse);
                        break;
                }

                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.A)
                    AddWheelRow(WormPsTableParameter.WheelPressureAxialAngle, input.AngleInDg.ToolTransversePressureAngle_alfa0t, !profileDataUse);
                else
                    AddWheelRow(WormPsTableParameter.WheelPressureNormalAngle, input.AngleInDg.ToolNormalPressureAngle_alfa0n, !profileDataUse);

                // Under GOST the wheel's depth, addendum and thickness coefficients come straight
                // from the end mill input and the edge curvature is a fixed 0.25. Other standards
                // derive them from the worm geometry as in the worm section, without the π factor,
                // and mark edge curvature as not regulated.
                if (_geomResult.WormTypeModelData.CalcStandard == WormCalcStandard.Gost19650)
                {
                    AddWheelRow(WormPsTableParameter.WheelToothDepthCoeff, endMillInput.DepthCoeff.Value, !profileDataUse);
                    AddWheelRow(WormPsTableParameter.WheelAddendumCoeff, endMillInput.AddendumCoeff.Value, !profileDataUse);
                    AddWheelRow(WormPsTableParameter.WheelThicknessCoeff, endMillInput.ThicknessCoeff.Value, !profileDataUse);
                    AddWheelRow(WormPsTableParameter.WheelEdgeCurvatureCoeff, 0.25, !profileDataUse);
                }
                else
                {
                    AddWheelRow(WormPsTableParameter.WheelToothDepthCoeff, input.Depth.ReferenceToothDepth_h.Worm / input.Module.AxialModule_mx1, !profileDataUse);
                    AddWheelRow(WormPsTableParameter.WheelAddendumCoeff, input.Depth.ReferenceAddendum_ham.Worm / input.Module.AxialModule_mx1, !profileDataUse);
                    AddWheelRow(WormPsTableParameter.WheelThicknessCoeff, input.Thickness.ThreadThicknessCoefficientWorm_starSmx1, !profileDataUse);
                    AddWheelRow(WormPsTableParameter.WheelEdgeCurvatureCoeff, Resources.IDS_WormPsTableParameter_NotRegulated, !profileDataUse);
                }

                // Same format as the worm grade, using the wheel's smoothness grade or DIN wheel
                // grade.
                switch (_dialogData.Input.AccuracyInput.AccuracyStandard)
                {
                    case Worm.AccuracyStandard.Gost367571:
                        AddWheelRow(WormPsTableParameter.WheelAccuracyGradeGost, _dialogData.Input.AccuracyInput.Gost.SmoothNormWheelGrade + " - " + _dialogData.Input.AccuracyInput.Gost.BacklashAccuracy);
                        break;
                    case Worm.AccuracyStandard.Din3974And3967:
                        AddWheelRow(WormPsTableParameter.WheelAccuracyGradeDin, _dialogData.Input.AccuracyInput.Din.AccuracyGradeWheel + " - "
                            + _dialogData.Input.AccuracyInput.Din.Din3967Abmassreiche + " - " + _dialogData.Input.AccuracyInput.Din.Din3967Toleranzereiche);
                        break;
                }
            }

            // Built for every table type, though only added for Worm. Nominal is the reference
            // transverse tooth thickness sm2; the limits turn the wheel's normal thickness
            // deviations into transverse ones by dividing by the cosine of the reference lead
            // angle. Example: a deviation of -0.1 with an angle of 0.1 gives about -0.1005.
            // Math.Cos takes radians, so this reads input.Angle rather than the degree values used
            // for display.
            var wheelChosenParameterSm2 = new GostDevietionsForTableValues();
            wheelChosenParameterSm2.Nominal = input.Thickness.ReferenceTransverseToothThickness_sm2;
            switch (_dialogData.Input.AccuracyInput.AccuracyStandard)
            {
                case Worm.AccuracyStandard.Gost367571:
                    wheelChosenParameterSm2.UpperLimit = _accuracyGost.ToothNormalThicknessDeviations.UpperDeviation.Wheel / Math.Cos(input.Angle.ReferenceLeadAngle_gammam1);
                    wheelChosenParameterSm2.BottomLimit = _accuracyGost.ToothNormalThicknessDeviations.LowerDeviation.Wheel / Math.Cos(input.Angle.ReferenceLeadAngle_gammam1);
                    break;
                case Worm.AccuracyStandard.Din3974And3967:
                    wheelChosenParameterSm2.UpperLimit = _accuracyDin.ToothNormalThicknessDeviations.UpperDeviation.Wheel / Math.Cos(input.Angle.ReferenceLeadAngle_gammam1);
                    wheelChosenParameterSm2.BottomLimit = _accuracyDin.ToothNormalThicknessDeviations.LowerDeviation.Wheel / Math.Cos(input.Angle.ReferenceLeadAngle_gammam1);
                    break;
            }

            if (wormTableType == WormDrawingTableType.Worm)
            {
                AddWheelChosenParameterRow(WormPsTableParameter.WheelReferenceTransverseToothThickness_sm2, wheelChosenParameterSm2);
                // Supplies fPt2 from the matching accuracy result; WheelInitializeSettings seeds
                // UserControlParameters with this same parameter.
                switch (_dialogData.Input.AccuracyInput.AccuracyStandard)
                {
                    case Worm.AccuracyStandard.Gost367571:
                        AddWheelDefaultUserControlParameter(WormPsTableParameter.WheelParameter_fPt2, _accuracyGost.Smooth.Parameter_fPt);
                        break;
                    case Worm.AccuracyStandard.Din3974And3967:
                        AddWheelDefaultUserControlParameter(WormPsTableParameter.WheelParameter_fPt2, _accuracyDin.Parameter_fp2);
                        break;
                }

                // Adds a row for each entry in the second settings list, in list order.
                foreach (var parameter in SettingsSecond.UserControlParameters)
                    AddWheelReferenceParameter(parameter);
            }


            if (wormTableType == WormDrawingTableType.Worm)
            {
                // Centre distance and wheel reference diameter, then the connected worm's profile
                // label using the same five-way mapping as the worm type row.
                AddWheelRow(WormPsTableParameter.WheelCenterDistance, input.CentreDistance_a);
                AddWheelRow(WormPsTableParameter.WheelReferenceDiameter, input.DiameterAndRadius.ReferenceDiameter_dm.Wheel);
                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.A)
                    AddWheelRow(WormPsTableParameter.WormConnectType, WormProfilesTypeGost.ZA.ToString());
                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.C)
                    AddWheelRow(WormPsTableParameter.WormConnectType, WormProfilesTypeGost.ZT.ToString());
                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.I)
                    AddWheelRow(WormPsTableParameter.WormConnectType, WormProfilesTypeGost.ZI.ToString());
                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.K)
                    AddWheelRow(WormPsTableParameter.WormConnectType, WormProfilesTypeGost.ZK.ToString());
                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.N)
                    AddWheelRow(WormPsTableParameter.WormConnectType, WormProfilesTypeGost.ZN.ToString());
                AddWheelRow(WormPsTableParameter.WormConnectTeethNumber, input.TeethNumber_z.Worm);
                // TransversePitch and OutsideAddendumWheel match the AdditionalParameters defaults
                // from WheelInitializeSettings.
                AddWheelDefaultUserControlParameter(WormPsTableParameter.TransversePitch, input.Pitch.TransversePitch_pt2);
                AddWheelDefaultUserControlParameter(WormPsTableParameter.OutsideAddendumWheel, input.Depth.OutsideAddendumWheel_he2);
                foreach (var parameter in SettingsSecond.AdditionalParameters)
                    AddWheelReferenceParameter(parameter);
                // Added after the additional parameter loop, so the connected worm drawing row
                // follows those entries; its value is an empty string.
                AddWheelRow(WormPsTableParameter.WormConnectDrawing, "");
            }
        }

        /// <summary>
        /// Lists, lazily, the four worm rows that FillTable adds through AddWormChosenParameterRow,
        /// in the order it adds them.
        /// </summary>
        public static IEnumerable<PsTableParameter> GetWormControlChosenParameters()
        {
            yield return WormPsTableParameter.WormThicknessChord;
            yield return WormPsTableParameter.WormHeightChord;
            yield return WormPsTableParameter.WormDimensionByRoll;
            yield return WormPsTableParameter.WormRollDiameter;
        }

        /// <summary>
        /// The single wheel row that FillTable adds through AddWheelChosenParameterRow.
        /// </summary>
        public static IEnumerable<PsTableParameter> GetWheelControlChosenParameters()
        {
            yield return WormPsTableParameter.WheelReferenceTransverseToothThickness_sm2;
        }

        /// <summary>
        /// Replaces both lists on the given settings with fresh defaults, discarding previous
        /// entries; each parameter is wrapped in a PsTableDefaultParameter.
        /// </summary>
        public static void WormInitializeSettings(ProductStructureSettings settings)
        {
            settings.UserControlParameters = new List<PsTableParameter>()
            {
                WormPsTableParameter.Parameter_fPx, WormPsTableParameter.Parameter_fr
            }.Select(it => new PsTableDefaultParameter(it)).ToList();
            settings.AdditionalParameters = new List<PsTableParameter>()
            {
                WormPsTableParameter.CenterDistance, WormPsTableParameter.DiameterQuotient, WormPsTableParameter.WormToothDepth,
                WormPsTableParameter.WheelConnectTeethNumber,
                WormPsTableParameter.WheelConnectDrawing
            }.Select(it => new PsTableDefaultParameter(it)).ToList();
        }

        /// <summary>
        /// Wheel counterpart: one user control default and two additional defaults, again replacing
        /// the existing lists.
        /// </summary>
        public static void WheelInitializeSettings(ProductStructureSettings settings)
        {
            settings.UserControlParameters = new List<PsTableParameter>()
            {
                WormPsTableParameter.WheelParameter_fPt2
            }.Select(it => new PsTableDefaultParameter(it)).ToList();
            settings.AdditionalParameters = new List<PsTableParameter>()
            {
                WormPsTableParameter.TransversePitch, WormPsTableParameter.OutsideAddendumWheel
            }.Select(it => new PsTableDefaultParameter(it)).ToList();
        }
    }
}
