/*
 * Computes, for one section of a bevel or hypoid gear pair at a given cone distance and spiral
 * angle, the circular thickness of the tooth and of the space for pinion and wheel, and turns each
 * into chord data. ConeToothAndSpaceChord picks the thickness deviation for the tolerance mode and
 * gets the transverse tooth and space thickness by the ISO, GOST or DIN route. It then passes both
 * through ThicknessParametersCalc, which turns an arc thickness into a chord angle, chord length,
 * sagitta and corrected cone distance. The ISO route rests on the small static helpers below,
 * chained as offset angle, limit pressure angle, normal pressure angle, normal module and
 * thickness modification. All methods are static and keep no state between calls.
 */
using System;
using static SelroLia.Gears.Plugin.Bevel;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс расчёта параметров зуба по круговой толщине.
    /// </summary>
    class BevelCircularConeChordParametersCalc
    {
        /// <summary>
        /// Метод вычисляет параметры конической хорды зуба и впадины.
        /// </summary>
        /// <param name="iTypeModelData">Структура хранит калсс исходнгых данных передачи.</param>
        /// <param name="iGeomParam">Структура хранит рассчитанные геометрические параметры зубчатой передачи.</param>
        /// <param name="iCurrentSourseSpiraleAngle">Структура хранит текущий угол наклона линии зуба от края до края колеса по делительому конусу(колеса и шестерни).</param>
        /// <param name="iCurrentSourseConeDistance">Струтура хранит текущий заданный радиус.</param>
        /// <param name="iCurrentSourseTransverseThicknessScale">Структура хранит текущий коэффициент масштабирования круговой толщины(у основания зуба).</param>
        /// <param name="iThicknessNormalDeviations">Структура хранит рассчитанные параметры отклонения круговой толщины по ГОСТ.</param>
        /// <returns>Структура хранит расчитанные параметры зуба и впадины зубчатого венца.</returns>
        public static BevelToothAndSpaceChordParameters ConeToothAndSpaceChord(
            BevelTypeModelData iTypeModelData,
            BevelStandardGeometricalParameters iGeomParam,
            BevelDoublePair iCurrentSourseSpiraleAngle,
            BevelDoublePair iCurrentSourseConeDistance,
            BevelDoublePair iCurrentSourseTransverseThicknessScale,
            BevelMeanNormalCircularToothThicknessDeviations iThicknessNormalDeviations
            )
        {
            // Filled at the end with the Tooth and Space results; both come from
            // ThicknessParametersCalc with the same section inputs and differ only in the
            // thickness pair they are given.
            BevelToothAndSpaceChordParameters toothAndSpaceChordParameters = new BevelToothAndSpaceChordParameters();

            // True for every tolerance mode other than None; only the DIN helpers take this flag,
            // while the ISO and GOST routes use the deviation value itself.
            bool isDeviationCalculation = false;
            if (iTypeModelData.DeviationCalculationType != ToleranceCalcType.None)
            {
                isDeviationCalculation = true;
            }

            // Normal thickness deviation per gear member, chosen by the tolerance mode: zero for
            // None, or the upper, middle or lower deviation from the supplied deviation set. A
            // mode not listed in the switch leaves the pair as just created.
            BevelDoublePair thicknessDeviation = new BevelDoublePair();
            switch (iTypeModelData.DeviationCalculationType)
            {
                case ToleranceCalcType.None:
                    thicknessDeviation.Pinion = 0;
                    thicknessDeviation.Wheel = 0;
                    break;
                case ToleranceCalcType.Upper:
                    thicknessDeviation.Pinion = iThicknessNormalDeviations.UpperDeviation.Pinion;
                    thicknessDeviation.Wheel = iThicknessNormalDeviations.UpperDeviation.Wheel;
                    break;
                case ToleranceCalcType.Middle:
                    thicknessDeviation.Pinion = iThicknessNormalDeviations.MiddleDeviation.Pinion;
                    thicknessDeviation.Wheel = iThicknessNormalDeviations.MiddleDeviation.Wheel;
                    break;
                case ToleranceCalcType.Lower:
                    thicknessDeviation.Pinion = iThicknessNormalDeviations.LowerDeviation.Pinion;
                    thicknessDeviation.Wheel = iThicknessNormalDeviations.LowerDeviation.Wheel;
                    break;                
                default:
                    break;
            }

            // Working pairs: transverse tooth thickness, normal tooth thickness (used only on the
            // ISO and GOST routes) and transverse space thickness at the current cone distance. If
            // the calculation variant or standard is not handled below, these stay as created and
            // are still passed to ThicknessParametersCalc.
            BevelDoublePair coneTransverseCircularThickness = new BevelDoublePair();
            BevelDoublePair meanNormalCircularThickness = new BevelDoublePair();
            BevelDoublePair currentConeTransverseCircularSpaceThickness = new BevelDoublePair();

            // Only the size of the spiral angle is used from here on, so the hand of the spiral
            // does not change the thickness; ThicknessParametersCalc also receives these absolute
            // values.
            iCurrentSourseSpiraleAngle.Pinion = Math.Abs(iCurrentSourseSpiraleAngle.Pinion);
            iCurrentSourseSpiraleAngle.Wheel = Math.Abs(iCurrentSourseSpiraleAngle.Wheel);

            // Thickness is recalculated per section only for the InEachSection variant; every
            // other variant goes straight to the chord step with the working pairs untouched.
            switch (iTypeModelData.ToothSpaceCalcType)
            {
                case BevelThicknessAngleToothCalcVariants.InEachSection:
                    {
                        switch (iTypeModelData.StadardType)
                        {
                            // ISO and GOST share one block: each fills the transverse tooth
                            // thickness its own way, then both derive the space thickness from the
                            // same pitch-minus-tooth formula.
                            case CalcStandard.Gost19624_74_19326_73:
                            case CalcStandard.Iso:
                                {
                                    if (iTypeModelData.StadardType == CalcStandard.Iso)
                                    {
                                        // ISO normal pressure angle at this section: the mean of
                                        // the drive-side and coast-side generated angles, which
                                        // depend on the limit pressure angle at the current cone
                                        // distances and spiral angles.
                                        double currnetNormalPressureAngle = CurrnetNormalPressureAngle(
                                               iGeomParam,
                                               iCurrentSourseConeDistance,
                                               iCurrentSourseSpiraleAngle
                                               );

                                        // ISO normal tooth thickness at this section plus the
                                        // thickness deviation, which the helper recalculates from
                                        // the mean cone distance and mean spiral angle to the
                                        // current ones. The tooth type sets the sign of the
                                        // profile shift and thickness modification terms, so the
                                        // same coefficients thicken one member and thin the other.
                                        meanNormalCircularThickness.Pinion = CurrentNormalCircularToothThicknessCalculationISO(BevelToothType.Pinion,
                                                                                                                               iGeomParam.Thickness.ProfileShiftCoefficient.Pinion,
                                                                                                                               iGeomParam.Thickness.ThicknessModificationCoefficientTheoretical,
                                                                                                                               currnetNormalPressureAngle,
                                                                                                                               iCurrentSourseConeDistance.Wheel,
                                                                                                                               iGeomParam.Angles.PitchAngle.Wheel,
                                                                                                                               iCurrentSourseSpiraleAngle.Wheel,
                                                                                                                               iGeomParam.TeethNumber.Wheel,
                                                                                                                               iGeomParam.Thickness.Backlash.MeanTransverseBacklash,
                                                                                                                               iCurrentSourseTransverseThicknessScale.Pinion
                                                                                                                               )
                                                                                             + BevelIsoAccuracyThicknessCalc.ByCurrentConeAndAngleRecalculationNormalParam(iGeomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                                                                                                                                                                        iGeomParam.Angles.MeanSpiralAngle.Pinion,
                                                                                                                                                                        iCurrentSourseConeDistance.Pinion,
                                                                                                                                                                        iCurrentSourseSpiraleAngle.Pinion,
                                                                                                                                                                        thicknessDeviation.Pinion);

                                        // Wheel value from the same helper with the wheel tooth
                                        // type, which flips the sign of the profile shift and
                                        // theoretical modification terms; the deviation is
                                        // recalculated with the wheel's mean cone distance and
                                        // mean spiral angle.
                                        meanNormalCircularThickness.Wheel = CurrentNormalCircularToothThicknessCalculationISO(BevelToothType.Wheel,
                                                                                                                              iGeomParam.Thickness.ProfileShiftCoefficient.Pinion,
                                                                                                                              iGeomParam.Thickness.ThicknessModificationCoefficientTheoretical,
                                                                                                                              currnetNormalPressureAngle,
                                                                                                                              iCurrentSourseConeDistance.Wheel,
                                                                                                                              iGeomParam.Angles.PitchAngle.Wheel,
                                                                                                                              iCurrentSourseSpiraleAngle.Wheel,
                                                                                                                              iGeomParam.TeethNumber.Wheel,
                                                                                                                              iGeomParam.Thickness.Backlash.MeanTransverseBacklash,
                                                                                                                              iCurrentSourseTransverseThicknessScale.Wheel
                                                                                                                              )
                                                                                            + BevelIsoAccuracyThicknessCalc.ByCurrentConeAndAngleRecalculationNormalParam(iGeomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                                                                                                                                                                       iGeomParam.Angles.MeanSpiralAngle.Wheel,
                                                                                                                                                                       iCurrentSourseConeDistance.Wheel,
                                                                                                                                                                       iCurrentSourseSpiraleAngle.Wheel,
                                                                                                                                                                       thicknessDeviation.Wheel);


                                        // Normal to transverse: divide by the cosine of the spiral
                                        // angle. Example: normal 5.0 at 35 degrees (cos about
                                        // 0.8192) gives about 6.104.
                                        coneTransverseCircularThickness.Pinion = meanNormalCircularThickness.Pinion / Math.Cos(iCurrentSourseSpiraleAngle.Pinion);
                                        coneTransverseCircularThickness.Wheel = meanNormalCircularThickness.Wheel / Math.Cos(iCurrentSourseSpiraleAngle.Wheel);
                                    }
                                    else if (iTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73)
                                    {
                                        // The GOST route starts from the adjusted transverse
                                        // thickness given by the wheel cutter type and cutter
                                        // point width, evaluated at the current spiral angle and
                                        // cone distance; the helper returns a pair for both
                                        // members.
                                        coneTransverseCircularThickness = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedTransverseToothThickness(iTypeModelData.WheelCutterTypeGost,
                                            iGeomParam.Thickness.MeanNormalCircularToothThickness,
                                            iGeomParam.ToolGost.GostWheelCutterWParameter,
                                            iGeomParam.Angles.MeanNormalPressureAngle,
                                            iGeomParam.Module.MeanNormalModule,
                                            iGeomParam.Angles.MeanSpiralAngle.Wheel,
                                            iGeomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                                            iGeomParam.ConeDistance.OuterPitchConeDistance.Wheel,
                                            iGeomParam.Depth.OuterDedendum.Wheel,
                                            iGeomParam.Angles.DedendumAngle.Wheel,
                                            Math.Abs(iCurrentSourseSpiraleAngle.Wheel),
                                            iCurrentSourseConeDistance.Wheel
                                            );

                                        // The deviation is a normal value, so the transverse
                                        // thickness is first turned to normal by multiplying by
                                        // the cosine of the spiral angle and the recalculated
                                        // deviation is added; it is turned back to transverse
                                        // below. Net effect: transverse plus deviation divided by
                                        // the cosine. Example: 6.0 at 35 degrees with a
                                        // recalculated deviation of -0.05 gives 6.0 - 0.05 /
                                        // 0.8192, about 5.939.
                                        meanNormalCircularThickness.Pinion = coneTransverseCircularThickness.Pinion * Math.Cos(iCurrentSourseSpiraleAngle.Pinion)
                                                                           + BevelIsoAccuracyThicknessCalc.ByCurrentConeAndAngleRecalculationNormalParam(iGeomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                                                                                                                                                    iGeomParam.Angles.MeanSpiralAngle.Pinion,
                                                                                                                                                    iCurrentSourseConeDistance.Pinion,
                                                                                                                                                    iCurrentSourseSpiraleAngle.Pinion,
                                                                                                                                                    thicknessDeviation.Pinion
                                                                                                                                                    );

                                        meanNormalCircularThickness.Wheel = coneTransverseCircularThickness.Wheel * Math.Cos(iCurrentSourseSpiraleAngle.Wheel)
                                                                           + BevelIsoAccuracyThicknessCalc.ByCurrentConeAndAngleRecalculationNormalParam(iGeomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                                                                                                                                                    iGeomParam.Angles.MeanSpiralAngle.Wheel,
                                                                                                                                                    iCurrentSourseConeDistance.Wheel,
                                                                                                                                                    iCurrentSourseSpiraleAngle.Wheel,
                                                                                                                                                    thicknessDeviation.Wheel
                                                                                                                                                    );

                                        // Back to transverse with the same cosine; because the
                                        // thickness is multiplied and divided by the same factor,
                                        // only the deviation term changes its value.
                                        coneTransverseCircularThickness.Pinion = meanNormalCircularThickness.Pinion / Math.Cos(iCurrentSourseSpiraleAngle.Pinion);
                                        coneTransverseCircularThickness.Wheel = meanNormalCircularThickness.Wheel / Math.Cos(iCurrentSourseSpiraleAngle.Wheel);
                                    }


                                    // Space follows from the pitch circle at this section as pitch
                                    // minus tooth, so any deviation added to the tooth narrows the
                                    // space by the same transverse amount and tooth plus space
                                    // stays one circular pitch.
                                    currentConeTransverseCircularSpaceThickness.Pinion = MeanTransverseCircularSpaceThickness(iGeomParam.Angles.PitchAngle.Pinion,
                                    iGeomParam.TeethNumber.Pinion,
                                    iCurrentSourseConeDistance.Pinion,
                                    coneTransverseCircularThickness.Pinion);

                                    currentConeTransverseCircularSpaceThickness.Wheel = MeanTransverseCircularSpaceThickness(iGeomParam.Angles.PitchAngle.Wheel,
                                            iGeomParam.TeethNumber.Wheel,
                                            iCurrentSourseConeDistance.Wheel,
                                            coneTransverseCircularThickness.Wheel);

                                }
                                break;
                            // DIN route: tooth and space thickness each come from their own DIN
                            // adjusted-thickness helper instead of pitch minus tooth, and each
                            // receives the deviation settings and the deviation flag.
                            case (CalcStandard.Din3971):
                                {
                                    // Deviation settings handed to the DIN helpers: the selected
                                    // deviation for the member plus a mean cone distance and mean
                                    // spiral angle used to carry it to the current section.
                                    BevelThicknessCalculationByDeviationParamDin devparamPinion = new BevelThicknessCalculationByDeviationParamDin();
                                    BevelThicknessCalculationByDeviationParamDin devparamWheel = new BevelThicknessCalculationByDeviationParamDin();

                                    devparamPinion.Deviation = thicknessDeviation.Pinion;
                                    devparamPinion.MeanConeDistance = iGeomParam.ConeDistance.MeanPitchConeDistance.Wheel;
                                    devparamPinion.MeanSpiraleAngle = iGeomParam.Angles.MeanSpiralAngle.Wheel;

                                    devparamWheel.Deviation = thicknessDeviation.Wheel;
                                    devparamWheel.MeanConeDistance = iGeomParam.ConeDistance.MeanPitchConeDistance.Wheel;
                                    devparamWheel.MeanSpiraleAngle = iGeomParam.Angles.MeanSpiralAngle.Wheel;

                                    // Transverse tooth thickness by DIN from the mean normal
                                    // pressure angle, profile shift, DIN thickness correction
                                    // coefficient, the crown gear teeth number, and the current
                                    // spiral angle and cone distance.
                                    coneTransverseCircularThickness.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothTransverseThickness(iGeomParam.Angles.MeanNormalPressureAngle,
                                        iGeomParam.Thickness.ProfileShiftCoefficient.Pinion,
                                        iGeomParam.Thickness.ThicknessCorrectionCoefDin.Pinion,
                                        iGeomParam.SpecialGeneralParamDin.GeneralConePlanardTeethNumber,
                                        iCurrentSourseSpiraleAngle.Pinion,
                                        iCurrentSourseConeDistance.Wheel,
                                        isDeviationCalculation,
                                        devparamPinion);

                                    coneTransverseCircularThickness.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothTransverseThickness(iGeomParam.Angles.MeanNormalPressureAngle,
                                        iGeomParam.Thickness.ProfileShiftCoefficient.Wheel,
                                        iGeomParam.Thickness.ThicknessCorrectionCoefDin.Wheel,
                                        iGeomParam.SpecialGeneralParamDin.GeneralConePlanardTeethNumber,
                                        iCurrentSourseSpiraleAngle.Wheel,
                                        iCurrentSourseConeDistance.Wheel,
                                        isDeviationCalculation,
                                        devparamWheel);

                                    // Transverse space thickness by DIN, produced by its own
                                    // helper rather than from the tooth result above.
                                    currentConeTransverseCircularSpaceThickness.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedSpaceTransverseThickness(iGeomParam.Angles.MeanNormalPressureAngle,
                                        iGeomParam.TeethNumber.Wheel,
                                        iGeomParam.Angles.PitchAngle.Wheel,
                                        iGeomParam.Thickness.ProfileShiftCoefficient.Pinion,
                                        iGeomParam.Thickness.ThicknessCorrectionCoefDin.Pinion,
                                         iGeomParam.SpecialGeneralParamDin.GeneralConePlanardTeethNumber,
                                         iCurrentSourseSpiraleAngle.Pinion,
                                         iCurrentSourseConeDistance.Wheel,
                                         isDeviationCalculation,
                                         devparamPinion);

                                    currentConeTransverseCircularSpaceThickness.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedSpaceTransverseThickness(iGeomParam.Angles.MeanNormalPressureAngle,
                                        iGeomParam.TeethNumber.Wheel,
                                        iGeomParam.Angles.PitchAngle.Wheel,
                                        iGeomParam.Thickness.ProfileShiftCoefficient.Wheel,
                                        iGeomParam.Thickness.ThicknessCorrectionCoefDin.Wheel,
                                         iGeomParam.SpecialGeneralParamDin.GeneralConePlanardTeethNumber,
                                         iCurrentSourseSpiraleAngle.Wheel,
                                         iCurrentSourseConeDistance.Wheel,
                                         isDeviationCalculation,
                                         devparamWheel);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }

            // Tooth and space go through the same chord conversion, so both use the section's cone
            // distance and spiral angle; for an ISO hypoid gear with a common linear angle option
            // both are also rescaled there to the equivalent spiral angle.
            toothAndSpaceChordParameters.Tooth = ThicknessParametersCalc(iTypeModelData,
                                                                          iGeomParam,
                                                                          iCurrentSourseConeDistance,
                                                                          coneTransverseCircularThickness,
                                                                          iCurrentSourseSpiraleAngle
                                                                         );

            toothAndSpaceChordParameters.Space = ThicknessParametersCalc(iTypeModelData,
                                                                          iGeomParam,
                                                                          iCurrentSourseConeDistance,
                                                                          currentConeTransverseCircularSpaceThickness,
                                                                          iCurrentSourseSpiraleAngle
                                                                        );

            return toothAndSpaceChordParameters;
        }

        /// <summary>
        /// Метод расчитывает параметры круговой толщины зуба и впадины.
        /// </summary>
        /// <param name="iTypeModelData">Структура хранит калсс исходнгых данных передачи.</param>
        /// <param name="iGeomParam">Структура хранит рассчитанные геометрические параметры зубчатой передачи.</param>
        /// <param name="iCurrentSourseConeDistance">Струтура хранит текущий заданный радиус.</param>
        /// <param name="iConeTransverseCircularThickness">Структура хранит круговую толщину зуба или впадины.</param>
        /// <param name="iCurrentSourseSpiraleAngle">Структура хранит текущий угол наклона линии зуба от края до края колеса по делительому конусу(колеса и шестерни).</param>
        /// <returns>Класс хранит выходные параметры расчёта.</returns>
        public static BevelCircularThicknessParameters ThicknessParametersCalc(
            BevelTypeModelData iTypeModelData,
            BevelStandardGeometricalParameters iGeomParam,
            BevelDoublePair iCurrentSourseConeDistance,
            BevelDoublePair iConeTransverseCircularThickness,
            BevelDoublePair iCurrentSourseSpiraleAngle
            )
        {
            // Result for one thickness, tooth or space. On this path the Z correction and the
            // distance between pitch diameter and chord diameter are set to zero, and the three
            // cone distance corrections all carry the same value.
            BevelCircularThicknessParameters circularThicknessParameters = new BevelCircularThicknessParameters();

            BevelDoublePair coneTransverseCircularThickness = new BevelDoublePair();
            // Rescaling applies only to ISO hypoid gears whose equivalent calculation type is
            // CommonLinearAngle or CommonLinearAngleByWheel; every other case keeps the transverse
            // thickness as given.
            if (iTypeModelData.StadardType == CalcStandard.Iso && iTypeModelData.FormType == BevelToothFormType.Hypoid)
            {
                if (iTypeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngle
                  || iTypeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngleByWheel)
                {
                    // Equivalent spiral angle pair for this section, built from the hypoid offset
                    // dimensions, the mean cone distances, the offset angle in the pitch plane,
                    // the shaft angle departure, the pitch angles and the current spiral angles.
                    BevelDoublePair equivalentSpiraleAngle = BevelOutParameters.HypoidVirtualSpiralAngle(iTypeModelData.HypodCalcParam.EquivalentHypoidClaculationType,
                                                                                                               iTypeModelData.HypodCalcParam.HypoidSpiraleAngleCalcType,
                                                                                                               iCurrentSourseSpiraleAngle,
                                                                                                               iGeomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                                                                                                               iGeomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                                                                                                               iGeomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                                                                                                               iGeomParam.Angles.ShaftAngleDeparture,
                                                                                                               iGeomParam.Angles.PitchAngle,
                                                                                                               iGeomParam.Hypoid.HypoidOffset.DimensionV,
                                                                                                               iGeomParam.Hypoid.HypoidOffset.DimensionH,
                                                                                                               iGeomParam.SpecialGeneralParamIso.OffsetInPitchPlane,
                                                                                                               iCurrentSourseConeDistance.Pinion
                                                                                                               );

                    // Converts transverse to normal with the current spiral angle and back to
                    // transverse with the equivalent one, so the normal thickness is kept.
                    // Example: 7.0 at 35 degrees (cos 0.8192) with an equivalent 40 degrees (cos
                    // 0.7660) gives 7.0 * 0.8192 / 0.7660, about 7.486.
                    coneTransverseCircularThickness.Pinion = iConeTransverseCircularThickness.Pinion * Math.Cos(Math.Abs(iCurrentSourseSpiraleAngle.Pinion)) / Math.Cos(Math.Abs(equivalentSpiraleAngle.Pinion));
                    coneTransverseCircularThickness.Wheel = iConeTransverseCircularThickness.Wheel * Math.Cos(Math.Abs(iCurrentSourseSpiraleAngle.Wheel)) / Math.Cos(Math.Abs(equivalentSpiraleAngle.Wheel));
                }
                else
                {
                    coneTransverseCircularThickness.Pinion = iConeTransverseCircularThickness.Pinion;
                    coneTransverseCircularThickness.Wheel = iConeTransverseCircularThickness.Wheel;
                }
            }
            else
            {
                coneTransverseCircularThickness.Pinion = iConeTransverseCircularThickness.Pinion;
                coneTransverseCircularThickness.Wheel = iConeTransverseCircularThickness.Wheel;
            }

            // Copy of the section cone distances; the chord is measured on a circle whose radius
            // is this cone distance.
            BevelDoublePair currentConeDistance = new BevelDoublePair();
            currentConeDistance.Pinion = iCurrentSourseConeDistance.Pinion;
            currentConeDistance.Wheel = iCurrentSourseConeDistance.Wheel;

            // Central angle of the arc thickness on a circle whose radius is the current cone
            // distance. Example: thickness 6.28 at cone distance 100 gives 0.0628 rad. A zero cone
            // distance yields an infinite or NaN angle that carries into every value below.
            BevelDoublePair chordAngle = new BevelDoublePair()
            {
                Pinion = ChordAngle(coneTransverseCircularThickness.Pinion, currentConeDistance.Pinion),
                Wheel = ChordAngle(coneTransverseCircularThickness.Wheel, currentConeDistance.Wheel)
            };

            // Sagitta of that arc, the gap between the arc midpoint and the chord. Example: 100 *
            // (1 - cos 0.0314), about 0.0493.
            BevelDoublePair heightCorrectdConeCircularThickness = new BevelDoublePair()
            {
                Pinion = currentConeDistance.Pinion * (1 - Math.Cos(chordAngle.Pinion / 2)),
                Wheel = currentConeDistance.Wheel * (1 - Math.Cos(chordAngle.Wheel / 2))
            };

            BevelDoublePair correctionCoefLineOfHeightCircularThickness = new BevelDoublePair()
            {
                Pinion = heightCorrectdConeCircularThickness.Pinion,
                Wheel = heightCorrectdConeCircularThickness.Wheel
            };

            // Stores the thickness after any hypoid rescaling, so callers see the value the chord
            // was built from.
            circularThicknessParameters.TransverseConeCircularThickness.Pinion = coneTransverseCircularThickness.Pinion;
            circularThicknessParameters.TransverseConeCircularThickness.Wheel = coneTransverseCircularThickness.Wheel;

            circularThicknessParameters.HeightChord.Pinion = heightCorrectdConeCircularThickness.Pinion;
            circularThicknessParameters.HeightChord.Wheel = heightCorrectdConeCircularThickness.Wheel;

            // Fixed at zero on this path, since the chord is taken on the circle of radius equal
            // to the cone distance, with no offset between the pitch diameter and the chord
            // diameter and no shift along Z.
            circularThicknessParameters.DistanceBetweenPithDiameterAndConeChordDiameter.Pinion = 0;
            circularThicknessParameters.DistanceBetweenPithDiameterAndConeChordDiameter.Wheel = 0;

            // Cone distance to the middle of the chord: radius minus sagitta, for the example 100
            // - 0.0493 = 99.9507.
            circularThicknessParameters.CorrectionConeDistance.Pinion = currentConeDistance.Pinion - correctionCoefLineOfHeightCircularThickness.Pinion;
            circularThicknessParameters.CorrectionConeDistance.Wheel = currentConeDistance.Wheel - correctionCoefLineOfHeightCircularThickness.Wheel;

            // Chord length 2R sin(angle / 2), slightly shorter than the arc: 2 * 100 * sin 0.0314
            // is about 6.279 against an arc of 6.28.
            circularThicknessParameters.ConeChordBySourseConeDistance.Pinion = 2 * currentConeDistance.Pinion * Math.Sin(chordAngle.Pinion / 2);
            circularThicknessParameters.ConeChordBySourseConeDistance.Wheel = 2 * currentConeDistance.Wheel * Math.Sin(chordAngle.Wheel / 2);

            // The scale and curve variants receive the same corrected cone distance as
            // CorrectionConeDistance on this path.
            circularThicknessParameters.CorrectionConeDistanceForScale.Pinion = circularThicknessParameters.CorrectionConeDistance.Pinion;
            circularThicknessParameters.CorrectionConeDistanceForScale.Wheel = circularThicknessParameters.CorrectionConeDistance.Wheel;

            circularThicknessParameters.CorrectionConeDistanceForCurve.Pinion = circularThicknessParameters.CorrectionConeDistance.Pinion;
            circularThicknessParameters.CorrectionConeDistanceForCurve.Wheel = circularThicknessParameters.CorrectionConeDistance.Wheel;

            circularThicknessParameters.CorrectionCoordinateZ.Pinion = 0;
            circularThicknessParameters.CorrectionCoordinateZ.Wheel = 0;

            return circularThicknessParameters;
        }

        /// <summary>
        /// Метод расчитывает радиус из длинны образующей и полего конуса.
        /// </summary>
        /// <param name="iConeDistance">Длинна образующей конуса.</param>
        /// <param name="iPitchAngle">Угол делительного конуса.</param>
        /// <returns>Возвращает расчитанный радиус.</returns>
        public static double ConeDistanceToRadius(double iConeDistance, double iPitchAngle)
        {
            double transversePithDiameter;

            // Radius of the pitch circle at a point of the cone: cone distance times the sine of
            // the pitch angle. Example: 100 at 30 degrees gives 50; callers double it to get a
            // diameter.
            transversePithDiameter = iConeDistance * Math.Sin(iPitchAngle);

            return transversePithDiameter;
        }

        /// <summary>
        /// Метод расчитывает хорду угла окружности.
        /// </summary>
        /// <param name="iCircularThickness">Значение круговой толщины.</param>
        /// <param name="iRadius">Значение радиуса.</param>
        /// <returns>Возвращает расчитанное значение угла хорды.</returns>
        public static double ChordAngle(double iCircularThickness, double iRadius)
        {
            double chordAngle;

            // Arc length over radius gives the angle in radians; the radius must be non-zero and
            // in the same units as the thickness.
            chordAngle = iCircularThickness / iRadius;

            return chordAngle;
        }

        /// <summary>
        /// Метод расчитывает круговую толщину зуба по нормали.
        /// </summary>
        /// <param name="iToothType">Ссылка на тип рассчитываемого зуба.</param>
        /// <param name="iProfileShiftCoefficient">Знаечние коэффициента смещения инструмента.</param>
        /// <param name="iThicknessModificationCoefficientTheoretical">Значение модификации коэффициента толщины по ГОСТ.</param>
        /// <param name="iСurrnetNormalPressureAngle">Значение текущего нормального угла зацепления.</param>
        /// <param name="iCurrentConeDistanceWheel">Текущеq значение радиуса колеса(шестерни).</param>
        /// <param name="iPitchAngleWheel">Значение угла делительного конуса колеса(шестерни).</param>
        /// <param name="iCurrentSpiraleAngleWheel">Текущее значение угла наклона линии зуба по делительному конусу колеса(шестерни).</param>
        /// <param name="iConicTeethNumberWheel">Значение количества зубьев колеса(шестерни).</param>
        /// <param name="iMeantransverseBacklash">Значение среднего бокового зазора.</param>
        /// <param name="iThicknessTransverseScale">Значение масштабирования круговой толщины(у основания зуба).</param>
        /// <returns>Возвращает расчитанное значение круговой толщины по нормали.</returns>
        public static double CurrentNormalCircularToothThicknessCalculationISO(BevelToothType iToothType,
                                                                               double iProfileShiftCoefficient,
                                                                               double iThicknessModificationCoefficientTheoretical,
                                                                               double iСurrnetNormalPressureAngle,
                                                                               double iCurrentConeDistanceWheel,
                                                                               double iPitchAngleWheel,
                                                                               double iCurrentSpiraleAngleWheel,
                                                                               double iConicTeethNumberWheel,
                                                                               double iMeantransverseBacklash,
                                                                               double iThicknessTransverseScale)
        {
            // Sign of the profile shift term: +1 for the pinion and -1 for the wheel, so a
            // positive shift thickens the pinion and thins the wheel.
            double direction = +1.0;
            if (iToothType == BevelToothType.Wheel)
            {
                direction = -1.0;
            }

            // Normal module at this section, so the thickness scales with the distance from the
            // cone apex.
            double currentNormalModule = CurrentNormalModuleCalculationISO(iCurrentConeDistanceWheel,
                                                                            iPitchAngleWheel,
                                                                            iCurrentSpiraleAngleWheel,
                                                                            iConicTeethNumberWheel);

            // Thickness modification coefficient including the backlash share, scaled by the
            // thickness scale factor.
            double thicknessModificationCoefficient = ThicknessModificationCoefficientCalculationISO(iToothType,
                                                                                                      iMeantransverseBacklash,
                                                                                                      iThicknessModificationCoefficientTheoretical,
                                                                                                      currentNormalModule,
                                                                                                      iCurrentSpiraleAngleWheel,
                                                                                                      iThicknessTransverseScale);

            // Half the normal pitch plus twice the module times the sum of the thickness
            // modification and the signed profile shift times the tangent of the pressure angle.
            // Example: module 4, modification 0, shift 0.2, pressure angle 20 degrees (tan 0.364):
            // pinion 6.283 + 0.582 = 6.866, wheel 6.283 - 0.582 = 5.701.
            double circularThicknessNormal = 0.5 * currentNormalModule * Math.PI + 2 * currentNormalModule * (thicknessModificationCoefficient + direction * iProfileShiftCoefficient * Math.Tan(iСurrnetNormalPressureAngle));

            return circularThicknessNormal;
        }

        /// <summary>
        /// Метод расчитывает текущий нормальных угол исходного контура.
        /// </summary>
        /// <param name="iGeomParam">Структура хранит рассчитанные геометрические параметры зубчатой передачи.</param>
        /// <param name="iCurrentConeDistance">Струтура хранит текущий заданный радиус.</param>
        /// <param name="iCurrentSpiralAngle">Структура хранит текущий угол наклона линии зуба от края до края колеса по делительому конусу(колеса и шестерни).</param>
        /// <returns>Возвращает расчитанное значение угла.</returns>
        public static double CurrnetNormalPressureAngle(BevelStandardGeometricalParameters iGeomParam,
                                                          BevelDoublePair iCurrentConeDistance,
                                                          BevelDoublePair iCurrentSpiralAngle)
        {
            // Limit pressure angle from the shaft angle, the hypoid offset, the current cone
            // distances and spiral angles, and the pitch angles.
            double currentLimitPressureAngle = CurrentLimitPressureAngle(iGeomParam.Angles.ShaftAngle,
                                                                         iGeomParam.Hypoid.InitionalOffset_a,
                                                                         iCurrentConeDistance,
                                                                         iCurrentSpiralAngle,
                                                                         iGeomParam.Angles.PitchAngle
                                                                         );

            // Drive-side and coast-side generated angles come from the same nominal design angles,
            // limit pressure angle and influence factor and differ only in the side flag.
            double generatedDriveSideNormalPressureAngle = BevelBasicData.GeneratedNormalPressureAngleCalculationISO(BevelSideType.DriveSide,
                                                                                                                      iGeomParam.Angles.NominalDesignPressureAngle.DriveSide,
                                                                                                                      iGeomParam.Angles.NominalDesignPressureAngle.CoastSide,
                                                                                                                      currentLimitPressureAngle,
                                                                                                                      iGeomParam.Hypoid.InfluenceFactorOfLimitPressureAngle);

            double generatedCoastSideNormalPressureAngle = BevelBasicData.GeneratedNormalPressureAngleCalculationISO(BevelSideType.CoastSide,
                                                                                                                      iGeomParam.Angles.NominalDesignPressureAngle.DriveSide,
                                                                                                                      iGeomParam.Angles.NominalDesignPressureAngle.CoastSide,
                                                                                                                      currentLimitPressureAngle,
                                                                                                                      iGeomParam.Hypoid.InfluenceFactorOfLimitPressureAngle);

            // Average of both flanks. Example: drive 22 and coast 18 degrees give 20 degrees.
            double cNormalPressureAngle = (generatedDriveSideNormalPressureAngle + generatedCoastSideNormalPressureAngle) / 2;

            return cNormalPressureAngle;
        }

        /// <summary>
        /// Метод расчитывает текущий предельный угол профиля зуба.
        /// </summary>
        /// <param name="iShaftAngle">Значение межосевого угла.</param>
        /// <param name="iHypoidOffset">Значение смещения осей.</param>
        /// <param name="iCurrentConeDistance">Струтура хранит текущий заданный радиус.</param>
        /// <param name="iCurrentSpiralAngle">Структура хранит текущий угол наклона линии зуба от края до края колеса по делительому конусу(колеса и шестерни).</param>
        /// <param name="iHypoidstePitchAngle">Структура хранит углы делительного конуса.</param>
        /// <returns>Возвращает расчитанное зачение угол.</returns>
        public static double CurrentLimitPressureAngle(double iShaftAngle, double iHypoidOffset, BevelDoublePair iCurrentConeDistance, BevelDoublePair iCurrentSpiralAngle, BevelDoublePair iHypoidstePitchAngle)
        {
            // Chain: offset angle in the axial plane, then offset angle in the pitch plane, then
            // the limit pressure angle from both.
            double pinionOffsetAngleInAxialPlane = PinionOffsetAngleInAxialPlane(iHypoidOffset,
                                                                                  iCurrentConeDistance,
                                                                                  iHypoidstePitchAngle);

            // Turns the axial-plane offset angle into the pitch-plane angle, which enters the
            // limit pressure formula through its cosine.
            double currentOffsetAngleInPitchPlane = CurrentOffsetAngleInPitchPlane(iShaftAngle,
                                                                                    pinionOffsetAngleInAxialPlane,
                                                                                    iHypoidstePitchAngle.Pinion);

            // Limit pressure angle: minus atan of tan(pinion pitch angle) * tan(wheel pitch angle)
            // / cos(pitch-plane offset angle) times (R1 sin beta1 - R2 sin beta2) / (R1 tan delta1
            // + R2 tan delta2). It is zero whenever R1 sin beta1 equals R2 sin beta2, for example
            // with equal cone distances and equal spiral angles, and its sign is opposite to that
            // difference.
            double currentLimitPressureaAngle = -Math.Atan(Math.Tan(iHypoidstePitchAngle.Pinion) * Math.Tan(iHypoidstePitchAngle.Wheel) / Math.Cos(currentOffsetAngleInPitchPlane) *
                                                           ((iCurrentConeDistance.Pinion * Math.Sin(iCurrentSpiralAngle.Pinion)
                                                                                 - iCurrentConeDistance.Wheel * Math.Sin(iCurrentSpiralAngle.Wheel))
                                                            /
                                                            (iCurrentConeDistance.Pinion * Math.Tan(iHypoidstePitchAngle.Pinion)
                                                                                 + iCurrentConeDistance.Wheel * Math.Tan(iHypoidstePitchAngle.Wheel))));

            return currentLimitPressureaAngle;
        }

        /// <summary>
        /// Метод расчитывает для шестерни угол смещения в осевой плоскости.
        /// </summary>
        /// <param name="iHypoidOffset">Значение смещения осей(H).</param>
        /// <param name="iCurrentConeDistance">Струтура хранит текущий заданный радиус.</param>
        /// <param name="iHypoidstePitchAngle">Структура хранит углы делительного конуса.</param>
        /// <returns>Возвращает расчитанный угол.</returns>
        public static double PinionOffsetAngleInAxialPlane(double iHypoidOffset, BevelDoublePair iCurrentConeDistance, BevelDoublePair iHypoidstePitchAngle)
        {
            // Pitch diameters at the current section: twice the cone distance times the sine of
            // the pitch angle.
            double pinionCurrentPitchDiameter = 2 * ConeDistanceToRadius(iCurrentConeDistance.Pinion, iHypoidstePitchAngle.Pinion);

            double wheelCurrentPitchDiameter = 2 * ConeDistanceToRadius(iCurrentConeDistance.Wheel, iHypoidstePitchAngle.Wheel);

            // asin of twice the offset over the wheel diameter plus the pinion diameter times
            // cos(wheel pitch angle) / cos(pinion pitch angle). Zero offset gives zero. Example:
            // offset 10, wheel diameter 200, pinion term 50 gives asin(20 / 250) = asin 0.08,
            // about 0.0801 rad. A ratio outside [-1, 1] makes Math.Asin return NaN, which carries
            // through every angle built on it.
            double pinionOffsetAngleInAxialPlane = Math.Asin(2 * iHypoidOffset / (wheelCurrentPitchDiameter + pinionCurrentPitchDiameter * Math.Cos(iHypoidstePitchAngle.Wheel) / Math.Cos(iHypoidstePitchAngle.Pinion)));

            return pinionOffsetAngleInAxialPlane;
        }

        /// <summary>
        /// Метод расчитывает текущий угол смещения в плоскости делительного конуса.
        /// </summary>
        /// <param name="iShaftAngle">Значение межосевого угла.</param>
        /// <param name="iPinionOffsetAngleInAxialPlane">Значение угла смещения осей в осевой плоскости.</param>
        /// <param name="iHypoidstePitchAnglePinion">Значение угла делительного конуса шестерни.</param>
        /// <returns>Возвращает расчитанное значение угла.</returns>
        public static double CurrentOffsetAngleInPitchPlane(double iShaftAngle, double iPinionOffsetAngleInAxialPlane, double iHypoidstePitchAnglePinion)
        {
            // Offset angle in the pitch plane: asin of sin(axial offset angle) * sin(shaft angle)
            // / cos(pinion pitch angle). With a 90 degree shaft angle and a pinion pitch angle of
            // 0 it equals the axial angle; larger pinion pitch angles enlarge it, and an argument
            // above 1 yields NaN.
            double currentOffsetAngleInPitchPlane = Math.Asin(Math.Sin(iPinionOffsetAngleInAxialPlane) * Math.Sin(iShaftAngle) / Math.Cos(iHypoidstePitchAnglePinion));

            return currentOffsetAngleInPitchPlane;
        }

        /// <summary>
        /// Метод расчитывает нормальный модуль колеса(шестерни).
        /// </summary>
        /// <param name="iCurrentConeDistance">Значение текущего заданного конусного расстояния.</param>
        /// <param name="iPitchAngle">Знаечние угла делительного конуса.</param>
        /// <param name="iCurrentSpiraleAngle">Значение текущего угла наклона линии зуба по делительному конусу.</param>
        /// <param name="iConicTeethNumber">Знаечение количества зубьев.</param>
        /// <returns>Возвращает расчитанное значение нормального модуля.</returns>
        public static double CurrentNormalModuleCalculationISO(double iCurrentConeDistance, double iPitchAngle, double iCurrentSpiraleAngle, double iConicTeethNumber)
        {
            // Normal module as the pitch diameter at this cone distance divided by the teeth
            // number, times the cosine of the spiral angle. Example: cone distance 100, pitch
            // angle 30 degrees, spiral 0, 25 teeth gives 2 * 100 * 0.5 / 25 = 4; at a 35 degree
            // spiral it is about 3.277. Zero teeth means division by zero.
            double currentNormalModule = 2 * iCurrentConeDistance * Math.Sin(iPitchAngle) * Math.Cos(iCurrentSpiraleAngle) / iConicTeethNumber;

            return currentNormalModule;
        }

        /// <summary>
        /// Метод расчитывает модификацию коэффициента на толщину зубы по нормали.
        /// </summary>
        /// <param name="iToothType">Ссылка на тип обрабатываемого зуба.</param>
        /// <param name="iMeantransverseBacklash">Значение среднего бокового зазора.</param>
        /// <param name="iThicknessModificationCoefficientTheoretical">Значение теоретического коэффициента модификации толщины.</param>
        /// <param name="iCurrentNormalModule">Значение текущего нормального модуля зацепления.</param>
        /// <param name="iCurrenSpiraleAngleWheel">Значение текущего наклона линии зуба данного колеса(шестерни).</param>
        /// <param name="iThicknessTransverseScale">Значение масштабирования коэффициента вершин зубьев.</param>
        /// <returns>Возвращает расчитанное значение модификации.</returns>
        public static double ThicknessModificationCoefficientCalculationISO(BevelToothType iToothType, double iMeantransverseBacklash, double iThicknessModificationCoefficientTheoretical, double iCurrentNormalModule, double iCurrenSpiraleAngleWheel, double iThicknessTransverseScale)
        {
            // The theoretical coefficient takes +1 for the pinion and -1 for the wheel, so the
            // same value thickens one member and thins the other.
            double direction = +1.0;
            if (iToothType == BevelToothType.Wheel)
            {
                direction = -1.0;
            }

            // The backlash share is subtracted from both members alike: backlash * scale *
            // cos(spiral angle) / (4 * module). Example: backlash 0.1, scale 1, spiral 0, module 4
            // removes 0.00625. A scale of zero drops the backlash term.
            double thicknessModificationCoefficient = direction * iThicknessModificationCoefficientTheoretical - (iMeantransverseBacklash * iThicknessTransverseScale * Math.Cos(iCurrenSpiraleAngleWheel) / (4 * iCurrentNormalModule));

            return thicknessModificationCoefficient;
        }

        /// <summary>
        /// Метод расчитывает среднюю круговую толщину впадины колеса(шестерни).
        /// </summary>
        /// <param name="iPitchAngle">Значение угла производящего конуса колеса(шестерни).</param>
        /// <param name="iConicTeethNumber">Значение количества зубьев колеса(шестерни).</param>
        /// <param name="iCurrentConeDistance">Струтура хранит текущий заданный радиус.</param>
        /// <param name="iMaenTransverseCircularToothThickness">Значение средней круговой толщины зуба</param>
        /// <returns>Возвращаетрасчитанное значение средней круговой толщины впадины.</returns>
        public static double MeanTransverseCircularSpaceThickness(double iPitchAngle, double iConicTeethNumber, double iCurrentConeDistance, double iMaenTransverseCircularToothThickness)
        {
            // Pitch diameter at this cone distance, 2R sin(pitch angle).
            double transversePitchDiameter = 2 * iCurrentConeDistance * Math.Sin(iPitchAngle);

            // Circular pitch minus tooth: pi * d / z - s. Example: d = 100, 25 teeth, tooth 6.283
            // gives 12.566 - 6.283 = 6.283. A tooth thicker than the pitch gives a negative space.
            double meanTransverseCircularSpaceThickness = (Math.PI * transversePitchDiameter - iConicTeethNumber * iMaenTransverseCircularToothThickness) / iConicTeethNumber;

            return meanTransverseCircularSpaceThickness;
        }
    }

    /// <summary>
    /// Класс хранит параметры зуба и впадины.
    /// </summary>
    class BevelToothAndSpaceChordParameters
    {
        /// <summary>
        /// Класс хранит параметры зуба по круговой толщине.
        /// </summary>
        public BevelCircularThicknessParameters Tooth { get; set; } = new BevelCircularThicknessParameters();

        /// <summary>
        /// Класс хранит параметры впадины по круговой толщине.
        /// </summary>
        public BevelCircularThicknessParameters Space { get; set; } = new BevelCircularThicknessParameters();
    }

    /// <summary>
    /// Класс хранит параметры зуба по круговой толщине.
    /// </summary>
    class BevelCircularThicknessParameters
    {
        /// <summary>
        /// Структура хранит расчитанное значение величины хорды конического зуба.
        /// </summary>
        public BevelDoublePair ConeChordBySourseConeDistance { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит расчитанное значение корректировки конического расстояния.
        /// </summary>
        public BevelDoublePair CorrectionConeDistance { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит расчитанное значение корректировки конического расстояния для отображения значений на сечениях.
        /// </summary>
        public BevelDoublePair CorrectionConeDistanceForScale { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит расчитанное значение корректировки конического расстояния для отображения значений на сечениях.
        /// </summary>
        public BevelDoublePair CorrectionConeDistanceForCurve { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит расчитанное значение корректировки координаты Z.
        /// </summary>
        public BevelDoublePair CorrectionCoordinateZ { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит расчитанное значение высоты хорды круговой толщины.
        /// </summary>
        public BevelDoublePair HeightChord { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит расчитанное значение расстояния между начальным коническим диаметром и диаметром конуса конической хорды.
        /// </summary>
        public BevelDoublePair DistanceBetweenPithDiameterAndConeChordDiameter { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит расчитанное значение круговой толщины по делительному коническому расстоянию.
        /// </summary>
        public BevelDoublePair TransverseConeCircularThickness { get; set; } = new BevelDoublePair();
    }
}
