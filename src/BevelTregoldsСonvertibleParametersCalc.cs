using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Has no fields; the instance method only builds and returns a new result object, so one
    /// instance can serve any number of calls.
    /// </summary>
    class BevelTregoldsСonvertibleParametersCalc
    {
        /// <summary>
        /// Every output is a pinion/wheel pair at the section given by coneDistance. coneChordTooth
        /// and coneChordSpace are tooth and space chords at that section and must not exceed the
        /// equivalent pitch diameter, because they go through Math.Asin. pressureAngle serves the
        /// symmetric case, while pressureAngleHyp gives separate drive and coast angles for ISO
        /// hypoid gears. If StadardType matches none of the three handled standards, the
        /// per-standard block is skipped and later steps read the result fields as constructed.
        /// </summary>
        public BevelTregoldsСonvertibleParameters СonvertibleParametersCalc(BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam, double pressureAngle, BevelDoubleTypeSide pressureAngleHyp, BevelDoublePair spiraleAngle, BevelDoublePair coneDistance, BevelDoublePair coneChordTooth, BevelDoublePair coneChordSpace)
        {
            BevelTregoldsСonvertibleParameters cstr = new BevelTregoldsСonvertibleParameters();
            // Working pairs for the tooth and space arc lengths on the equivalent pitch circle;
            // they are filled near the end and then copied into the result.
            BevelDoublePair halfToothThikness = new BevelDoublePair();
            BevelDoublePair halfToothSpace = new BevelDoublePair();
            // Offset-angle pairs for the ISO hypoid linear-angle types; they are assigned only in
            // the block below and read later only by the hypoid branches.
            BevelDoublePair eqvOffsetAngleShEquiv = new BevelDoublePair();
            BevelDoublePair eqvOffsetAngleShEquivCoast = new BevelDoublePair();

            #region Гипоидная передача. Угол наклона зубьев и угловое смешение в плоскости обкатки

            if (typeModelData.StadardType == Bevel.CalcStandard.Iso23509_2016 && typeModelData.FormType == BevelToothFormType.Hypoid)
            {
                if ((typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngle) ||
                    (typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngleByWheel))
                {
                    // This variant takes no spiral angle pair; its result is used only further
                    // down, where the pitch diameters are divided by its cosine.
                    eqvOffsetAngleShEquiv = BevelOutParameters.HypoidVirtualSpiralAngleDifferent(typeModelData.HypodCalcParam.EquivalentHypoidClaculationType,
                        typeModelData.HypodCalcParam.HypoidSpiraleAngleCalcType, geomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                        geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, geomParam.ConeDistance.MeanPitchConeDistance.Pinion, geomParam.Angles.ShaftAngleDeparture,
                        geomParam.Angles.PitchAngle, geomParam.Hypoid.HypoidOffset.DimensionV, geomParam.Hypoid.HypoidOffset.DimensionH, geomParam.SpecialGeneralParamIso.OffsetInPitchPlane,
                        coneDistance.Pinion);

                    // This variant also takes the local spiral angles; its absolute values become
                    // the linear tooth angles in the hypoid branch whenever the type is not
                    // CommonSpiralAngle.
                    eqvOffsetAngleShEquivCoast = BevelOutParameters.HypoidVirtualSpiralAngle(typeModelData.HypodCalcParam.EquivalentHypoidClaculationType,
                        typeModelData.HypodCalcParam.HypoidSpiraleAngleCalcType, spiraleAngle, geomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                        geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, geomParam.ConeDistance.MeanPitchConeDistance.Pinion, geomParam.Angles.ShaftAngleDeparture,
                        geomParam.Angles.PitchAngle, geomParam.Hypoid.HypoidOffset.DimensionV, geomParam.Hypoid.HypoidOffset.DimensionH, geomParam.SpecialGeneralParamIso.OffsetInPitchPlane,
                        coneDistance.Pinion);
                }
            }

            #endregion

            #region Формула преодразования

            if (typeModelData.StadardType == Bevel.CalcStandard.Iso23509_2016)
            {
                if ((typeModelData.FormType == BevelToothFormType.Oblique) && (typeModelData.ObliqueCalculationType == BevelObliqueCalculationType.EquivalentToothAngleConstant))
                {
                    // Mean of the absolute mean spiral angles, so opposite hands do not cancel:
                    // +35° and −35° give 35°, 30° and 40° also give 35°. Because it uses the mean
                    // section rather than coneDistance, the angle stays the same at every section.
                    cstr.LinearToothAngle.Wheel = (Math.Abs(geomParam.Angles.MeanSpiralAngle.Pinion) + Math.Abs(geomParam.Angles.MeanSpiralAngle.Wheel)) / 2;

                    cstr.LinearToothAngle.Pinion = cstr.LinearToothAngle.Wheel;

                    // The module comes from wheel data only and is copied to the pinion. This
                    // branch passes the signed mean spiral angle, while the other ISO branches
                    // pass the absolute local angle.
                    cstr.TransverseModule.Wheel = EquivalentTransverseModule (coneDistance.Wheel, geomParam.Angles.PitchAngle.Wheel, geomParam.Angles.MeanSpiralAngle.Wheel,
                        geomParam.TeethNumber.Wheel, cstr.LinearToothAngle.Wheel);

                    cstr.TransverseModule.Pinion = cstr.TransverseModule.Wheel;
                }
                else if (typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    if (typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonSpiralAngle)
                    {
                        // CommonSpiralAngle: each member keeps the absolute value of its own local
                        // spiral angle, so pinion and wheel linear angles may differ.
                        cstr.LinearToothAngle.Wheel = Math.Abs(spiraleAngle.Wheel);
                        cstr.LinearToothAngle.Pinion = Math.Abs(spiraleAngle.Pinion);
                    }
                    else
                    {
                        cstr.LinearToothAngle.Pinion = Math.Abs(eqvOffsetAngleShEquivCoast.Pinion);
                        cstr.LinearToothAngle.Wheel = Math.Abs(eqvOffsetAngleShEquivCoast.Wheel);
                    }

                    // Both transverse modules start from the same wheel normal module at this
                    // section and differ only by the cosine of each member's linear angle. For
                    // example, a normal module of 4 with 40° and 30° gives 5.22 for the wheel and
                    // 4.62 for the pinion.
                    cstr.TransverseModule.Wheel = EquivalentTransverseModule (coneDistance.Wheel, geomParam.Angles.PitchAngle.Wheel, Math.Abs(spiraleAngle.Wheel),
                        geomParam.TeethNumber.Wheel, cstr.LinearToothAngle.Wheel);

                    cstr.TransverseModule.Pinion = EquivalentTransverseModule(coneDistance.Wheel, geomParam.Angles.PitchAngle.Wheel, Math.Abs(spiraleAngle.Wheel),
                        geomParam.TeethNumber.Wheel, cstr.LinearToothAngle.Pinion);
                }
                else
                {
                    // Other ISO forms use the mean of the absolute local spiral angles, shared by
                    // both members.
                    cstr.LinearToothAngle.Wheel = (Math.Abs(spiraleAngle.Pinion) + Math.Abs(spiraleAngle.Wheel)) / 2;

                    cstr.LinearToothAngle.Pinion = cstr.LinearToothAngle.Wheel;

                    cstr.TransverseModule.Wheel = EquivalentTransverseModule(coneDistance.Wheel, geomParam.Angles.PitchAngle.Wheel, Math.Abs(spiraleAngle.Wheel),
                        geomParam.TeethNumber.Wheel, cstr.LinearToothAngle.Wheel);

                    cstr.TransverseModule.Pinion = cstr.TransverseModule.Wheel;
                }

                if (typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    // Hypoid members each get a transverse angle from their own linear angle.
                    // Otherwise the wheel value is copied, because both linear angles are equal
                    // there.
                    cstr.TransversePressureAngle.Wheel = TransversePressureAngle(pressureAngle, cstr.LinearToothAngle.Wheel);

                    cstr.TransversePressureAngle.Pinion = TransversePressureAngle(pressureAngle, cstr.LinearToothAngle.Pinion);
                }
                else
                {
                    cstr.TransversePressureAngle.Wheel = TransversePressureAngle(pressureAngle, cstr.LinearToothAngle.Wheel);

                    cstr.TransversePressureAngle.Pinion = cstr.TransversePressureAngle.Wheel;
                }

                // Back-cone pitch diameter at this section, computed per member from its own cone
                // distance and pitch angle.
                cstr.TransversePitchDiameter.Pinion = EquivalentPitchDiameterCalculation(coneDistance.Pinion, geomParam.Angles.PitchAngle.Pinion);

                cstr.TransversePitchDiameter.Wheel = EquivalentPitchDiameterCalculation(coneDistance.Wheel, geomParam.Angles.PitchAngle.Wheel);

                if (typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    if ((typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngle) ||
                        (typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngleByWheel))
                    {
                        // For the linear-angle hypoid types the diameter grows by 1/cos of the
                        // offset angle; a 10° value scales it by about 1.0154. This must come
                        // before the base, tip, root and chord-angle steps, which all read the
                        // corrected diameter.
                        cstr.TransversePitchDiameter.Pinion /= Math.Cos(Math.Abs(eqvOffsetAngleShEquiv.Pinion));

                        cstr.TransversePitchDiameter.Wheel /= Math.Cos(Math.Abs(eqvOffsetAngleShEquiv.Wheel));
                    }
                }

                // Base diameters use the symmetric transverse pressure angle and inherit any
                // hypoid correction made just above.
                cstr.TransversetBasicDiameter.Pinion = EquivalentBaseDiameterCalculation(cstr.TransversePitchDiameter.Pinion, cstr.TransversePressureAngle.Pinion);

                cstr.TransversetBasicDiameter.Wheel = EquivalentBaseDiameterCalculation(cstr.TransversePitchDiameter.Wheel, cstr.TransversePressureAngle.Wheel);

                if (typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    // Hypoid flanks have different pressure angles, so drive and coast transverse
                    // angles and base diameters are computed separately. They feed the per-flank
                    // active diameters and rotation angles below.
                    cstr.HypoidParam.TransversePressureAngleDrive.Wheel = TransversePressureAngle(pressureAngleHyp.DriveSide, cstr.LinearToothAngle.Wheel);

                    cstr.HypoidParam.TransversePressureAngleCoast.Wheel = TransversePressureAngle(pressureAngleHyp.CoastSide, cstr.LinearToothAngle.Wheel);

                    cstr.HypoidParam.TransversePressureAngleDrive.Pinion = TransversePressureAngle(pressureAngleHyp.DriveSide, cstr.LinearToothAngle.Pinion);

                    cstr.HypoidParam.TransversePressureAngleCoast.Pinion = TransversePressureAngle(pressureAngleHyp.CoastSide, cstr.LinearToothAngle.Pinion);

                    cstr.HypoidParam.TransversetBasicDiameterDrive.Pinion = EquivalentBaseDiameterCalculation(cstr.TransversePitchDiameter.Pinion, cstr.HypoidParam.TransversePressureAngleDrive.Pinion);

                    cstr.HypoidParam.TransversetBasicDiameterDrive.Wheel = EquivalentBaseDiameterCalculation(cstr.TransversePitchDiameter.Wheel, cstr.HypoidParam.TransversePressureAngleDrive.Wheel);

                    cstr.HypoidParam.TransversetBasicDiameterCoast.Pinion = EquivalentBaseDiameterCalculation(cstr.TransversePitchDiameter.Pinion, cstr.HypoidParam.TransversePressureAngleCoast.Pinion);

                    cstr.HypoidParam.TransversetBasicDiameterCoast.Wheel = EquivalentBaseDiameterCalculation(cstr.TransversePitchDiameter.Wheel, cstr.HypoidParam.TransversePressureAngleCoast.Wheel);
                }

                // Tip diameter at this section is the pitch diameter plus twice the addendum,
                // carried from the mean section along the addendum angle (see CurrentAddendum).
                cstr.TransverseDaReal.Pinion = cstr.TransversePitchDiameter.Pinion + 2 * CurrentAddendum(geomParam.Depth.MeanAddendum.Pinion, geomParam.Angles.AddendumAngle.Pinion,
                    geomParam.ConeDistance.MeanPitchConeDistance.Pinion, coneDistance.Pinion);

                // Root diameter is built the same way with the dedendum and dedendum angle,
                // subtracted twice.
                cstr.TransverseDf.Pinion = cstr.TransversePitchDiameter.Pinion - 2 * CurrentDedendum(geomParam.Depth.MeanDedendum.Pinion, geomParam.Angles.DedendumAngle.Pinion,
                    geomParam.ConeDistance.MeanPitchConeDistance.Pinion, coneDistance.Pinion);

                cstr.TransverseDaReal.Wheel = cstr.TransversePitchDiameter.Wheel + 2 * CurrentAddendum(geomParam.Depth.MeanAddendum.Wheel, geomParam.Angles.AddendumAngle.Wheel,
                    geomParam.ConeDistance.MeanPitchConeDistance.Wheel, coneDistance.Wheel);

                cstr.TransverseDf.Wheel = cstr.TransversePitchDiameter.Wheel - 2 * CurrentDedendum(geomParam.Depth.MeanDedendum.Wheel, geomParam.Angles.DedendumAngle.Wheel,
                    geomParam.ConeDistance.MeanPitchConeDistance.Wheel, coneDistance.Wheel);

                // Virtual teeth number is d/mt, not rounded and usually fractional; since it comes
                // from the diameter, it already includes the hypoid correction.
                cstr.TeethNumber.Pinion = EquivalentTeethNumber(cstr.TransversePitchDiameter.Pinion, cstr.TransverseModule.Pinion);

                cstr.TeethNumber.Wheel = EquivalentTeethNumber(cstr.TransversePitchDiameter.Wheel, cstr.TransverseModule.Wheel);
            }
            else if (typeModelData.StadardType == Bevel.CalcStandard.Gost19624_74_19326_73)
            {
                // GOST: one linear angle, taken from the wheel's absolute local spiral angle,
                // serves both members. The module depends on the plane-gear teeth number and the
                // wheel cone distance.
                cstr.LinearToothAngle.Wheel = Math.Abs(spiraleAngle.Wheel);
                cstr.LinearToothAngle.Pinion = cstr.LinearToothAngle.Wheel;

                cstr.TransverseModule.Wheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedTransverseModule(geomParam.SpecialGeneralParamGost.PlaneGearTeethNumber,
                    coneDistance.Wheel);

                cstr.TransverseModule.Pinion = cstr.TransverseModule.Wheel;

                cstr.TransversePressureAngle.Wheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedTransversePressureAngle(geomParam.Angles.MeanNormalPressureAngle,
                    Math.Abs(spiraleAngle.Wheel));

                cstr.TransversePressureAngle.Pinion = cstr.TransversePressureAngle.Wheel;

                // Unlike ISO, teeth numbers are computed first. The pitch diameters are then
                // derived from them, using the mean normal module and the ratio of mean to current
                // cone distance.
                cstr.TeethNumber.Pinion = BevelGostCalculation.BevelGostEquivalentParamCalc.EquivTeethNumber(geomParam.TeethNumber.Pinion, geomParam.Angles.PitchAngle.Pinion);

                cstr.TeethNumber.Wheel = BevelGostCalculation.BevelGostEquivalentParamCalc.EquivTeethNumber(geomParam.TeethNumber.Wheel, geomParam.Angles.PitchAngle.Wheel);

                cstr.TransversePitchDiameter.Pinion = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivPitchDiameter(cstr.TeethNumber.Pinion,
                    geomParam.Module.MeanNormalModule, geomParam.Angles.MeanSpiralAngle.Pinion, geomParam.ConeDistance.MeanPitchConeDistance.Pinion, coneDistance.Pinion);

                cstr.TransversePitchDiameter.Wheel = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivPitchDiameter(cstr.TeethNumber.Wheel,
                    geomParam.Module.MeanNormalModule, geomParam.Angles.MeanSpiralAngle.Wheel, geomParam.ConeDistance.MeanPitchConeDistance.Wheel, coneDistance.Wheel);

                cstr.TransversetBasicDiameter.Pinion = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivBaseDiameter(cstr.TransversePressureAngle.Pinion,
                    cstr.TransversePitchDiameter.Pinion);

                cstr.TransversetBasicDiameter.Wheel = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivBaseDiameter(cstr.TransversePressureAngle.Wheel,
                    cstr.TransversePitchDiameter.Wheel);

                // GOST scales addendum and dedendum from the outer section and outer cone
                // distance, whereas ISO and DIN scale from the mean section.
                double currEqvAddendumFactPinion = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedAddendum(geomParam.Depth.OuterAddendum.Pinion,
                    geomParam.Angles.AddendumAngle.Pinion, geomParam.ConeDistance.OuterPitchConeDistance.Pinion, coneDistance.Pinion);

                double currEqvAddendumFactWheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedAddendum(geomParam.Depth.OuterAddendum.Wheel,
                    geomParam.Angles.AddendumAngle.Wheel, geomParam.ConeDistance.OuterPitchConeDistance.Wheel, coneDistance.Wheel);

                cstr.TransverseDaReal.Pinion = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivTipDiameter(cstr.TransversePitchDiameter.Pinion,
                    currEqvAddendumFactPinion);

                cstr.TransverseDaReal.Wheel = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivTipDiameter(cstr.TransversePitchDiameter.Wheel,
                    currEqvAddendumFactWheel);

                double currEqvDedendumFactPinion = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedDedendum(geomParam.Depth.OuterDedendum.Pinion,
                    geomParam.Angles.DedendumAngle.Pinion, geomParam.ConeDistance.OuterPitchConeDistance.Pinion, coneDistance.Pinion);

                double currEqvDedendumFactWheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedDedendum(geomParam.Depth.OuterDedendum.Wheel,
                    geomParam.Angles.DedendumAngle.Wheel, geomParam.ConeDistance.OuterPitchConeDistance.Wheel, coneDistance.Wheel);

                cstr.TransverseDf.Pinion = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivBottomDiameter(cstr.TransversePitchDiameter.Pinion,
                    currEqvDedendumFactPinion);

                cstr.TransverseDf.Wheel = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivBottomDiameter(cstr.TransversePitchDiameter.Wheel,
                    currEqvDedendumFactWheel);
            }
            else if (typeModelData.StadardType == Bevel.CalcStandard.Din3971)
            {
                // DIN: as with GOST, the wheel's absolute spiral angle and wheel-based module and
                // pressure angle are shared by both members.
                cstr.LinearToothAngle.Wheel = Math.Abs(spiraleAngle.Wheel);

                cstr.LinearToothAngle.Pinion = cstr.LinearToothAngle.Wheel;

                cstr.TransverseModule.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedTransverseModule(geomParam.TeethNumber.Wheel, geomParam.Angles.PitchAngle.Wheel,
                    coneDistance.Wheel);

                cstr.TransverseModule.Pinion = cstr.TransverseModule.Wheel;

                cstr.TransversePressureAngle.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedTransversePressureAngle(geomParam.Angles.MeanNormalPressureAngle,
                    Math.Abs(spiraleAngle.Wheel));

                cstr.TransversePressureAngle.Pinion = cstr.TransversePressureAngle.Wheel;

                // Virtual teeth number z/cos δ does not depend on the section: 20 teeth on a 30°
                // pitch cone give about 23.09.
                cstr.TeethNumber.Pinion = geomParam.TeethNumber.Pinion / Math.Cos(geomParam.Angles.PitchAngle.Pinion);

                cstr.TeethNumber.Wheel = geomParam.TeethNumber.Wheel / Math.Cos(geomParam.Angles.PitchAngle.Wheel);

                cstr.TransversePitchDiameter.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivalentPitchDiameter(geomParam.Angles.PitchAngle.Pinion, coneDistance.Pinion);

                cstr.TransversePitchDiameter.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivalentPitchDiameter(geomParam.Angles.PitchAngle.Wheel, coneDistance.Wheel);

                // DIN base diameter is computed directly from normal pressure angle, pitch angle,
                // local spiral angle and cone distance, not from the pitch diameter above. Each
                // member uses its own spiral angle here.
                cstr.TransversetBasicDiameter.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivalentBasicDiameter(geomParam.Angles.MeanNormalPressureAngle,
                    geomParam.Angles.PitchAngle.Pinion, Math.Abs(spiraleAngle.Pinion), coneDistance.Pinion);

                cstr.TransversetBasicDiameter.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivalentBasicDiameter(geomParam.Angles.MeanNormalPressureAngle,
                    geomParam.Angles.PitchAngle.Wheel, Math.Abs(spiraleAngle.Wheel), coneDistance.Wheel);

                cstr.TransverseDaReal.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivTipDiameter(geomParam.Angles.PitchAngle.Pinion, geomParam.Depth.MeanAddendum.Pinion,
                    geomParam.Angles.AddendumAngle.Pinion, geomParam.ConeDistance.MeanPitchConeDistance.Pinion, coneDistance.Pinion);

                cstr.TransverseDaReal.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivTipDiameter(geomParam.Angles.PitchAngle.Wheel, geomParam.Depth.MeanAddendum.Wheel,
                    geomParam.Angles.AddendumAngle.Wheel, geomParam.ConeDistance.MeanPitchConeDistance.Wheel, coneDistance.Wheel);

                cstr.TransverseDf.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivBottomDiameter(geomParam.Angles.PitchAngle.Pinion,
                    geomParam.Depth.MeanDedendum.Pinion, geomParam.Angles.DedendumAngle.Pinion, geomParam.ConeDistance.MeanPitchConeDistance.Pinion, coneDistance.Pinion);

                cstr.TransverseDf.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivBottomDiameter(geomParam.Angles.PitchAngle.Wheel,
                    geomParam.Depth.MeanDedendum.Wheel, geomParam.Angles.DedendumAngle.Wheel, geomParam.ConeDistance.MeanPitchConeDistance.Wheel, coneDistance.Wheel);
            }

            #region Диаметры выступов и впадин

            // Приращение эквивалентных диаметров выступов и впадин 

            double dOutAddPinionAdd = 0.125 * (geomParam.Depth.MeanAddendum.Pinion + geomParam.Depth.MeanDedendum.Pinion) * cstr.TransverseModule.Pinion /
                geomParam.Module.MeanTransverseModule.Pinion;

            // Each increment is one eighth of the mean whole depth, scaled by the ratio of
            // equivalent to mean transverse module. A depth of 8 with ratio 1.1 gives 1.1, so the
            // generating tip diameter below is 2.2 larger.
            double dOutAddWheelAdd = 0.125 * (geomParam.Depth.MeanAddendum.Wheel + geomParam.Depth.MeanDedendum.Wheel) * cstr.TransverseModule.Wheel /
                geomParam.Module.MeanTransverseModule.Wheel;

            // Эквивалентные диаметры выступов и впадин профиля производящего зубчатого колеса 

            cstr.TransverseDa.Pinion = cstr.TransverseDaReal.Pinion + 2 * dOutAddPinionAdd;

            // The generating-profile tip diameter exceeds the real one by twice the increment,
            // while TransverseDaReal keeps the real value; this runs for every standard.
            cstr.TransverseDa.Wheel = cstr.TransverseDaReal.Wheel + 2 * dOutAddWheelAdd;

            #endregion

            // Arc length subtended by the space chord on the equivalent pitch circle (angle times
            // radius). It is needed here because the active-diameter calls below read it, and it
            // is reassigned later with the same value.
            cstr.EquivalentPitchCircularSpaceThickness.Pinion = 0.5 * ChordToCircularAngle(coneChordSpace.Pinion, cstr.TransversePitchDiameter.Pinion) * cstr.TransversePitchDiameter.Pinion;

            cstr.EquivalentPitchCircularSpaceThickness.Wheel = 0.5 * ChordToCircularAngle(coneChordSpace.Wheel, cstr.TransversePitchDiameter.Wheel) * cstr.TransversePitchDiameter.Wheel;

            #region Формулы для расчета активного диаметра, длины и формы линии зуба

            if ((typeModelData.StadardType == Bevel.CalcStandard.Iso23509_2016) && (typeModelData.FormType == BevelToothFormType.Hypoid))
            {
                // ISO hypoid: the active diameter is found per flank, using that flank's base
                // diameter and transverse pressure angle, and stored in HypoidParam.
                cstr.HypoidParam.ActiveDiameterDrive.Pinion = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, cstr.TransversePitchDiameter.Pinion,
                    cstr.HypoidParam.TransversetBasicDiameterDrive.Pinion, cstr.TransverseDf.Pinion, cstr.EquivalentPitchCircularSpaceThickness.Pinion,
                    cstr.HypoidParam.TransversePressureAngleDrive.Pinion, cstr.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion);

                cstr.HypoidParam.ActiveDiameterDrive.Wheel = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, cstr.TransversePitchDiameter.Wheel,
                    cstr.HypoidParam.TransversetBasicDiameterDrive.Wheel, cstr.TransverseDf.Wheel, cstr.EquivalentPitchCircularSpaceThickness.Wheel,
                    cstr.HypoidParam.TransversePressureAngleDrive.Wheel, cstr.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel);

                cstr.HypoidParam.ActiveDiameterCoast.Pinion = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, cstr.TransversePitchDiameter.Pinion,
                    cstr.HypoidParam.TransversetBasicDiameterCoast.Pinion, cstr.TransverseDf.Pinion, cstr.EquivalentPitchCircularSpaceThickness.Pinion,
                    cstr.HypoidParam.TransversePressureAngleCoast.Pinion, cstr.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion);

                cstr.HypoidParam.ActiveDiameterCoast.Wheel = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, cstr.TransversePitchDiameter.Wheel,
                    cstr.HypoidParam.TransversetBasicDiameterCoast.Wheel, cstr.TransverseDf.Wheel, cstr.EquivalentPitchCircularSpaceThickness.Wheel,
                    cstr.HypoidParam.TransversePressureAngleCoast.Wheel, cstr.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel);
            }
            else
            {
                // All other cases pass the symmetric base diameter and pressure angle. The fillet
                // radius coefficient comes from GostBasicRack under every standard.
                cstr.ActiveDiameter.Pinion = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, cstr.TransversePitchDiameter.Pinion,
                    cstr.TransversetBasicDiameter.Pinion, cstr.TransverseDf.Pinion, cstr.EquivalentPitchCircularSpaceThickness.Pinion, cstr.TransversePressureAngle.Pinion,
                    cstr.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion);

                cstr.ActiveDiameter.Wheel = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, cstr.TransversePitchDiameter.Wheel,
                    cstr.TransversetBasicDiameter.Wheel, cstr.TransverseDf.Wheel, cstr.EquivalentPitchCircularSpaceThickness.Wheel, cstr.TransversePressureAngle.Wheel,
                    cstr.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel);
            }
            #endregion

            // Отношение эквивалентных зубчатых колес

            cstr.Ratio = cstr.TeethNumber.Wheel / cstr.TeethNumber.Pinion;

            // Смещение исходного контура, изменяющее расстояние  от вершины конуса до вершин и впадин зубьев

            cstr.CorrectionAlongEquivalentToothVertical.Pinion = 0.5 * cstr.TransversePitchDiameter.Pinion;

            // Half the equivalent pitch diameter, that is, the pitch radius of the equivalent
            // gear.
            cstr.CorrectionAlongEquivalentToothVertical.Wheel = 0.5 * cstr.TransversePitchDiameter.Wheel;

            // Угловой шаг зацепления

            cstr.PitchTicknessAngle.Pinion = ChordToCircularAngle(coneChordTooth.Pinion, cstr.TransversePitchDiameter.Pinion);

            // Central angle of the tooth chord, 2·asin(chord/d): a 5 mm chord on a 57.7 mm
            // diameter gives about 0.174 rad.
            cstr.PitchTicknessAngle.Wheel = ChordToCircularAngle(coneChordTooth.Wheel, cstr.TransversePitchDiameter.Wheel);

            // Окружная толщина зуба по дуге делительной окружности эквивалентного цилиндрического зубчатого колеса

            halfToothThikness.Pinion = 0.5 * cstr.PitchTicknessAngle.Pinion * cstr.TransversePitchDiameter.Pinion;

            // 0.5·angle·d is angle times radius, the arc subtended by the whole tooth chord; the 5
            // mm chord above gives about 5.01 mm.
            halfToothThikness.Wheel = 0.5 * cstr.PitchTicknessAngle.Wheel * cstr.TransversePitchDiameter.Wheel;

            // Same space angle as in the earlier space-arc step, kept in locals because the
            // rotation angles below need the angle itself.
            double gammaDPinionSpace = ChordToCircularAngle(coneChordSpace.Pinion, cstr.TransversePitchDiameter.Pinion);

            double gammaDWheelSpace = ChordToCircularAngle(coneChordSpace.Wheel, cstr.TransversePitchDiameter.Wheel);

            halfToothSpace.Pinion = 0.5 * gammaDPinionSpace * cstr.TransversePitchDiameter.Pinion;

            halfToothSpace.Wheel = 0.5 * gammaDWheelSpace * cstr.TransversePitchDiameter.Wheel;

            // Угловая толщина зуба по основной окружности эквивалентного цилиндрического зубчатого колеса

            cstr.BasicTicknessAngle.Pinion = BasicThicknessAngleCalculation(cstr.PitchTicknessAngle.Pinion, cstr.TransversePressureAngle.Pinion);

            // Yields pitch angular thickness plus 2·Inv.CalculateInv of the transverse pressure
            // angle, moving the tooth angle from the pitch circle to the base circle.
            cstr.BasicTicknessAngle.Wheel = BasicThicknessAngleCalculation(cstr.PitchTicknessAngle.Wheel, cstr.TransversePressureAngle.Wheel);

            #region Угол поворота зуба эквивалентного цилиндрического колеса с правой стороны до вхождения в зацепление

            if ((typeModelData.StadardType == Bevel.CalcStandard.Iso23509_2016) && (typeModelData.FormType == BevelToothFormType.Hypoid))
            {
                // All four start at zero and stay zero if the side type is neither value tested
                // below, which leaves both rotation angles at zero.
                double halfTeethSpaceDrivePinion = 0;

                double halfTeethSpaceDriveWheel = 0;

                double halfTeethSpaceCoastPinion = 0;

                double halfTeethSpaceCoastWheel = 0;

                // Each value is half the pitch space angle less Inv.CalculateInv of one flank's
                // transverse pressure angle; with the drive side on the left, the Drive variables
                // use the drive angle.
                if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsLeft)
                {
                    halfTeethSpaceDrivePinion = 0.5 * gammaDPinionSpace - Inv.CalculateInv(cstr.HypoidParam.TransversePressureAngleDrive.Pinion);

                    halfTeethSpaceDriveWheel = 0.5 * gammaDWheelSpace - Inv.CalculateInv(cstr.HypoidParam.TransversePressureAngleDrive.Wheel);

                    halfTeethSpaceCoastPinion = 0.5 * gammaDPinionSpace - Inv.CalculateInv(cstr.HypoidParam.TransversePressureAngleCoast.Pinion);

                    halfTeethSpaceCoastWheel = 0.5 * gammaDWheelSpace - Inv.CalculateInv(cstr.HypoidParam.TransversePressureAngleCoast.Wheel);
                }

                // With the drive side on the right the angles swap, so the Drive variables always
                // describe the left flank and the Coast ones the right flank.
                if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsRight)
                {
                    halfTeethSpaceDrivePinion = 0.5 * gammaDPinionSpace - Inv.CalculateInv(cstr.HypoidParam.TransversePressureAngleCoast.Pinion);

                    halfTeethSpaceDriveWheel = 0.5 * gammaDWheelSpace - Inv.CalculateInv(cstr.HypoidParam.TransversePressureAngleCoast.Wheel);

                    halfTeethSpaceCoastPinion = 0.5 * gammaDPinionSpace - Inv.CalculateInv(cstr.HypoidParam.TransversePressureAngleDrive.Pinion);

                    halfTeethSpaceCoastWheel = 0.5 * gammaDWheelSpace - Inv.CalculateInv(cstr.HypoidParam.TransversePressureAngleDrive.Wheel);
                }

                // Right rotation takes the right-flank value and left rotation the negated
                // left-flank value, giving the two opposite signs.
                cstr.RotationAngleToothToSpaceRight.Pinion = halfTeethSpaceCoastPinion;

                cstr.RotationAngleToothToSpaceRight.Wheel = halfTeethSpaceCoastWheel;

                cstr.RotationAngleToothToSpaceLeft.Pinion = -halfTeethSpaceDrivePinion;

                cstr.RotationAngleToothToSpaceLeft.Wheel = -halfTeethSpaceDriveWheel;
            }
            else
            {
                // Symmetric case: the pitch space angle less two Inv.CalculateInv terms gives the
                // space angle at the base circle. For example, 0.174 rad with an Inv.CalculateInv
                // result of 0.015 gives 0.144, so each side turns 0.072 rad.
                double teethSpacePinion = gammaDPinionSpace - 2 * Inv.CalculateInv(cstr.TransversePressureAngle.Pinion);

                double teethSpaceWheel = gammaDWheelSpace - 2 * Inv.CalculateInv(cstr.TransversePressureAngle.Wheel);

                cstr.RotationAngleToothToSpaceRight.Pinion = 0.5 * teethSpacePinion;

                cstr.RotationAngleToothToSpaceRight.Wheel = 0.5 * teethSpaceWheel;

                // Угол поворота зуба эквивалентного цилиндрического колеса с левой стороны до вхождения в зацепление

                cstr.RotationAngleToothToSpaceLeft.Pinion = -cstr.RotationAngleToothToSpaceRight.Pinion;

                // The left angle mirrors the right one, since both flanks share one pressure
                // angle.
                cstr.RotationAngleToothToSpaceLeft.Wheel = -cstr.RotationAngleToothToSpaceRight.Wheel;
            }
            #endregion

            #region Формулы для расчета эквивалентной толщины зуба и эквивалентной ширины впадины по дуге делительной окружности

            // The result stores the full arc lengths computed above; the space value overwrites
            // the earlier assignment with an identical number.
            cstr.EquivalentPitchCircularToothThickness.Pinion = halfToothThikness.Pinion;

            cstr.EquivalentPitchCircularToothThickness.Wheel = halfToothThikness.Wheel;

            cstr.EquivalentPitchCircularSpaceThickness.Pinion = halfToothSpace.Pinion;

            cstr.EquivalentPitchCircularSpaceThickness.Wheel = halfToothSpace.Wheel;
            #endregion

            #region Коэффициент смещения при нарезании торцевого профиля эквивалентного цилиндрического зубчатого колеса

            // Profile shift per standard. Each if tests a different StadardType value, so at most
            // one block runs.
            if (typeModelData.StadardType == Bevel.CalcStandard.Iso23509_2016)
            {
                cstr.Offset.Pinion = geomParam.Thickness.ProfileShiftCoefficient.Pinion;

                cstr.Offset.Wheel = geomParam.Thickness.ProfileShiftCoefficient.Wheel;
            }
            if (typeModelData.StadardType == Bevel.CalcStandard.Gost19624_74_19326_73)
            {
                cstr.Offset.Pinion = geomParam.SpecialGeneralParamGost.OffsetCoef.Pinion;

                cstr.Offset.Wheel = geomParam.SpecialGeneralParamGost.OffsetCoef.Wheel;
            }
            if (typeModelData.StadardType == Bevel.CalcStandard.Din3971)
            {
                // DIN assigns the whole pair in one step instead of member by member.
                cstr.Offset = geomParam.Thickness.ProfileShiftCoefficient;
            }

            #endregion

            #endregion  
            // A new object is built on every call, and the caller receives it.
            return cstr;
        }

        /// <summary>
        /// Back-cone diameter 2·R·tan δ: R = 50 and δ = 30° give about 57.7. Pitch angles near 90°
        /// make tan, and the diameter, grow without bound.
        /// </summary>
        public static double EquivalentPitchDiameterCalculation(double coneDistance, double pitchAngle)
        {
            return 2 * coneDistance * Math.Tan(pitchAngle);
        }

        /// <summary>
        /// Height of an isosceles triangle with legs triangleSide and base triangleBase, √(a² −
        /// b²/4): a = 5 and b = 6 give 4. The result is NaN when the base exceeds twice the side.
        /// </summary>
        public static double EquivalentPitchDiameterCalculationByChord(double triangleSide, double triangleBase)
        {
            return Math.Sqrt(triangleSide * triangleSide - 0.5 * (triangleBase * (0.5 * triangleBase)));
        }

        /// <summary>
        /// αt = atan(tan α / cos β): 20° with β = 35° gives 0.364 / 0.819 = 0.444, about 23.96°.
        /// With β = 0 the angle is returned unchanged.
        /// </summary>
        public static double TransversePressureAngle(double pressureAngle, double equivToothLineanAngle)
        {
            return Math.Atan(Math.Tan(pressureAngle) / Math.Cos(equivToothLineanAngle));
        }

        /// <summary>
        /// Base diameter d·cos αt; a pitch diameter of 57.7 with 20° gives about 54.2.
        /// </summary>
        public static double EquivalentBaseDiameterCalculation(double equivalentPitchDiameter, double transversePressureAngle)
        {
            return equivalentPitchDiameter * Math.Cos(transversePressureAngle);
        }

        /// <summary>
        /// Takes the normal module at this section from the wheel data and converts it to a
        /// transverse module by dividing by the cosine of the linear tooth angle.
        /// </summary>
        public static double EquivalentTransverseModule(double currentConeDistanceWheel, double pitchAngleWheel, double currentSpiraleAngleWheel, double conicTeethNumberWheel, double equivToothLineanAngle)
        {
            return BevelCircularConeChordParametersCalc.CurrentNormalModuleCalculationISO(currentConeDistanceWheel, pitchAngleWheel, currentSpiraleAngleWheel,
                conicTeethNumberWheel) / Math.Cos(equivToothLineanAngle);
        }

        /// <summary>
        /// Plain quotient with no rounding; a zero module yields infinity.
        /// </summary>
        public static double EquivalentTeethNumber(double pitchDiameter, double transverseModule)
        {
            return pitchDiameter / transverseModule;
        }

        /// <summary>
        /// Returns pitchThicknessAngle + 2·Inv.CalculateInv(tanPresseAngle); the caller in this
        /// class passes the transverse pressure angle itself.
        /// </summary>
        public static double BasicThicknessAngleCalculation(double pitchThicknessAngle, double tanPresseAngle)
        {
            return 2 * (0.5 * pitchThicknessAngle + Inv.CalculateInv(tanPresseAngle));
        }

        /// <summary>
        /// Base diameter times [(π − 4·x·tan α)/(2z) minus the difference between Inv.CalculateInv
        /// of the transverse pressure angle and of the angle that
        /// BevelOutParameters.CurrentPressureAngle returns for the base diameter].
        /// </summary>
        public static double EquivalentBasicSpaceThickness(double pressureAngle, double transversePressureAngle, double basicDiameter, double teethNumber, double offset)
        {
            double currPressureAngleBasicDiameter = BevelOutParameters.CurrentPressureAngle(basicDiameter, basicDiameter);

            return basicDiameter * ((Math.PI - 4 * offset * Math.Tan(pressureAngle)) / (2 * teethNumber) - (Inv.CalculateInv(transversePressureAngle) - Inv.CalculateInv(currPressureAngleBasicDiameter)));
        }

        /// <summary>
        /// Same leading term without the Inv.CalculateInv correction: db = 50, z = 20, x = 0 give
        /// 50·π/40 ≈ 3.93, and x = 0.3 at 20° lowers it to about 3.38.
        /// </summary>
        public static double EquivalentPitchTransverseSpaceThickness(double pressureAngle, double basicDiameter, double teethNumber, double offset)
        {
            return basicDiameter * ((Math.PI - 4 * offset * Math.Tan(pressureAngle)) / (2 * teethNumber));
        }

        /// <summary>
        /// Central angle of a chord on a circle with this diameter, 2·asin(c/d); the result is NaN
        /// once |c| exceeds d.
        /// </summary>
        public static double ChordToCircularAngle(double chord, double equivalentDiameter)
        {
            return 2 * Math.Asin(chord / equivalentDiameter);
        }

        /// <summary>
        /// Расстояние по нормали от текущего диаметра до среднего сечения
        /// </summary>
        public static double CurrentDepthDistanceFormMeanPoint(double meanConeDistance, double currentConeDistance)
        {
            // Positive beyond the mean section away from the cone apex, negative toward the apex,
            // zero at the mean section.
            return currentConeDistance - meanConeDistance;
        }

        /// <summary>
        /// Текущая высота головки зуба
        /// </summary>
        public static double CurrentAddendum(double meanAddendum, double addendumAngle, double meanConeDistance, double currentConeDistance)
        {
            // Addendum varies linearly with cone distance: mean addendum 3, angle 2°, mean
            // distance 60 and current distance 70 give 3 + 10·0.0349 ≈ 3.35, while 50 gives about
            // 2.65.
            double currDepth = CurrentDepthDistanceFormMeanPoint(meanConeDistance, currentConeDistance);

            return meanAddendum + currDepth * Math.Tan(addendumAngle);
        }

        /// <summary>
        /// Текущая высота ножки зуба
        /// </summary>
        public static double CurrentDedendum(double meanDedendum, double dedendumAngle, double meanConeDistance, double currentConeDistance)
        {
            // Same linear rule with the dedendum angle; at the mean section the mean dedendum is
            // returned unchanged.
            double currDepth = CurrentDepthDistanceFormMeanPoint(meanConeDistance, currentConeDistance);

            return meanDedendum + currDepth * Math.Tan(dedendumAngle);
        }
    }
}
