/*
 * Computes measurement values for a worm and its wheel under two standards. GOST values come from
 * closed-form formulas applied to the first data set. DIN values are copied from results already
 * stored in each data set's output, plus dimension-over-rolls figures derived from the stored roll
 * centre diameters; the static DIN solvers produce those stored results. Most DIN solvers share
 * one search: step a variable from a start value, and whenever the error stops falling, reverse
 * the direction and halve the step. Tangent angles come from central differences on profile points
 * shifted by 0.00001. A solution that fails a check has its outputs zeroed and its flag cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Gears.Plugin.Worm;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Result holder with a GOST part and a DIN part; CalculateParam creates and fills it, and only
    /// the part matching the selected standard receives values.
    /// </summary>
    class WormStandardParameters
    {
        /// <summary>
        /// Worm values from closed formulas; the three static methods take plain numbers and have
        /// no shared state, and CalculateParam stores their results in these properties.
        /// </summary>
        internal class GostParameters
        {
            public double ChordWorm { get; set; }
            public double HeightChordWorm { get; set; }
            public double DimensionByRollWorm { get; set; }
            public double RollDiameterWorm { get; set; }

            /// <summary>
            /// Returns ha*·m plus half the chord times tan(asin(s·sin²γ/d1)/2). Example: ha* = 1, m
            /// = 4, s = 6, sin γ = 0.1, d1 = 40 gives 6·0.01/40 = 0.0015; half its arcsine is about
            /// 0.00075, and 3·0.00075 = 0.00225, so the result is about 4.00225. If s·sin²γ/d1
            /// leaves [-1, 1], Math.Asin returns NaN and so does the result.
            /// </summary>
            public static double HeightChordCalc(double axialModule_m, double referenceLeadAngle_gamma, double addendumCoefficient_star_ha1, double chordThickness_sa1, double wormReferenceDiameter_d1)
            {
                return addendumCoefficient_star_ha1 * axialModule_m + 
                       0.5 * chordThickness_sa1 * Math.Tan(0.5 * Math.Asin(chordThickness_sa1 * Math.Pow(Math.Sin(referenceLeadAngle_gamma), 2) / wormReferenceDiameter_d1));
            }

            /// <summary>
            /// Returns s·m·cos γ, where the caller passes a coefficient already multiplied by π.
            /// Example: 0.5π·4·cos γ with cos γ = 0.995 gives about 6.25.
            /// </summary>
            public static double ChordCalc(double axialModule_m, double referenceLeadAngle_gamma, double thicknessCoeff_star_s)
            {
                return thicknessCoeff_star_s * axialModule_m * Math.Cos(referenceLeadAngle_gamma);
            }

            /// <summary>
            /// Returns d1 − (p1 − s·m)·cos γ / tan αn + D·(1/sin αn + 1). Example: d1 = 40, p1 =
            /// 4π, s·m = 2π, cos γ = 0.995, αn = 20°, D = 3.5. The middle term is 6.2516/0.364 ≈
            /// 17.18 and the roll term is 3.5·3.924 ≈ 13.73, giving about 36.56. An αn of zero
            /// divides by zero.
            /// </summary>
            public static double DimensionByRollCalc(double axialModule_m, double referenceLeadAngle_gamma, double pressureAngleNormal_alfan, double wormReferenceDiameter_d1,
                                                     double axialPitch_p1, double thicknessCoeff_star_s, double rollDiameter_D)
            {
                return wormReferenceDiameter_d1 - (axialPitch_p1 - thicknessCoeff_star_s * axialModule_m) * Math.Cos(referenceLeadAngle_gamma) / Math.Tan(pressureAngleNormal_alfan) +
                       rollDiameter_D * (1 / Math.Sin(pressureAngleNormal_alfan) + 1);
            }
        }

        
        /// <summary>
        /// DIN results for worm and wheel, their correctness flags, and the static solvers that
        /// find roll positions, chords and the wheel's general normal from profile geometry.
        /// </summary>
        internal class DinParameters
        {
            /// <summary>
            /// Each pair is created up front, so CalculateParam can assign its Worm and Wheel
            /// members directly.
            /// </summary>
            public WormDoublePair Chord { get; set; } = new WormDoublePair();
            public WormDoublePair ChordMax { get; set; } = new WormDoublePair();
            public WormDoublePair ChordMin { get; set; } = new WormDoublePair();
            public WormDoublePair MeasureDiameterByRoll { get; set; } = new WormDoublePair();
            public WormDoublePair DimensionByRoll { get; set; } = new WormDoublePair();
            public WormDoublePair DimensionByRollMax { get; set; } = new WormDoublePair();
            public WormDoublePair DimensionByRollMin { get; set; } = new WormDoublePair();
            public WormDoublePair RollDiameter { get; set; } = new WormDoublePair();

            /// <summary>
            /// The Max and Min values here and in the pairs above are only set when CalculateParam
            /// receives three data sets; otherwise they stay zero.
            /// </summary>
            public double MeasureDiameterGeneralNormalWheel { get; set; }
            public double GeneralNormalWheel { get; set; }
            public double GeneralNormalWheelMax { get; set; }
            public double GeneralNormalWheelMin { get; set; }
            /// <summary>
            /// CalculateParam copies these flags from the first data set. It later clears the roll
            /// and general-normal flags when any of the three sets fails, but leaves the chord
            /// flags as copied.
            /// </summary>
            public bool WormChordIsCorrect { get; set; }
            public bool WheelChordIsCorrect { get; set; }
            public bool WormRusultRollIsCorrect { get; set; }
            public bool WheelRusultRollIsCorrect { get; set; }
            public bool WheelGeneralNormalIsCorrect { get; set; }

            
            /// <summary>
            /// Outcome of one roll trial at one radius: the centre diameter, the roll used, the
            /// contact residual that the search drives toward zero, and the measuring diameter.
            /// </summary>
            internal class RollSolutionObject
            {
                public double RollCenterDiameter { get; set; }
                public double RollDiameter { get; set; }
                public bool SolutionFound { get; set; }
                public double SolutionCriteriaDelta { get; set; }
                public double MeusureDiameter { get; set; }
            }

            
            /// <summary>
            /// Final outcome of the roll search; when RusultIsCorrect is false, the centre and
            /// measuring diameters are zero.
            /// </summary>
            internal class RollCenetrDiameterSolutionObject
            {
                public double RollCenetrDiameter { get; set; }
                public double DimensionD { get; set; }
                public double MeusureDiameter { get; set; }
                public bool RusultIsCorrect { get; set; }
            }
            /// <summary>
            /// Searches the profile radius at which a roll of the given diameter touches the flank,
            /// starting from approxRadius and moving toward smaller radii first. The first step is
            /// a twentieth of the worm tooth depth. Whenever the residual's magnitude does not
            /// shrink, the direction reverses and the step halves. The search accepts when the
            /// residual is within 1e-12 or after more than 30 reversals, then applies range checks
            /// for the worm or the wheel. If 9999 trials pass without acceptance, the flag stays
            /// false.
            /// </summary>
            public static RollCenetrDiameterSolutionObject RollCenetrDiameterCalc(WormToothType type, WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, 
                                                                           WormWheelOffsetParam offsetParamWithOffset, WormWheelBodyContourParam bodyContourParam, double relativeRadiusWheel, double rollDiameter, double approxRadius)
            {
                RollCenetrDiameterSolutionObject result = new RollCenetrDiameterSolutionObject();
                // Worm tooth depth, (da − df)/2; the wheel search uses it as well. Example: da =
                // 48 and df = 30.4 give 8.8, so the first step is 0.44, then 0.22 after one
                // reversal.
                double deltaRadius = 0.5 * (geomParam.DiameterAndRadius.TipDiameter_da.Worm - geomParam.DiameterAndRadius.RootDiameter_df.Worm);
                int count = 10000;
                double solutionCriteriaValue = 0.000000000001;
                double[] findRadius = new double[count];
                findRadius[0] = approxRadius;
                double[] solutionCriteriaDelta = new double[count];
                // The residual at the start radius is the reference that the first trial is
                // compared with.
                solutionCriteriaDelta[0] = RollCenetrDiameterSolutionCalculation(type, typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rollDiameter, findRadius[0]).SolutionCriteriaDelta;

                double findRadiusStepTDiv = 20.0;
                int i_dec = 0;
                double step;
                double sign = -1.0;
                for (int i = 1; i < count; i++)
                {
                    step = deltaRadius / findRadiusStepTDiv;
                    findRadius[i] = findRadius[i - 1] + sign * step;
                    RollSolutionObject calc = RollCenetrDiameterSolutionCalculation(type, typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rollDiameter, findRadius[i]);
                    solutionCriteriaDelta[i] = calc.SolutionCriteriaDelta;
                    // Outputs are overwritten on every trial, so after a break they hold the trial
                    // at which the residual stopped falling, not the one before it.
                    result.RollCenetrDiameter = calc.RollCenterDiameter;
                    result.MeusureDiameter = calc.MeusureDiameter;
                    // Roll diameter times sin of the lead angle. Example: D = 3.5 and sin γ = 0.1
                    // give 0.35.
                    result.DimensionD = calc.RollDiameter * Math.Sin(geomParam.Angle.ReferenceLeadAngle_gammam1);
                    // A residual that no longer shrinks means the last step passed the zero, or
                    // moved away from it.
                    if (Math.Abs(solutionCriteriaDelta[i]) >= Math.Abs(solutionCriteriaDelta[i - 1]))
                    {
                        // Either the residual is within tolerance, or 31 reversals have shrunk the
                        // step to depth/(20·2^31); in both cases the result is marked correct.
                        if ((Math.Abs(solutionCriteriaDelta[i]) <= solutionCriteriaValue) || (i_dec > 30))
                        {
                            result.RusultIsCorrect = true;
                            break;
                        }

                        sign = -sign;
                        findRadiusStepTDiv *= 2.0;
                        i_dec++;
                    }
                }

                if (result.RusultIsCorrect)
                {
                    // A roll centre that cannot touch the flank makes the square root in
                    // RollSolutionCalculation negative, and the resulting NaN is rejected here.
                    if (Double.IsNaN(result.RollCenetrDiameter) || Double.IsInfinity(result.RollCenetrDiameter))
                    {
                        result.RusultIsCorrect = false;
                    }
                }

                //  Проверим допустимость решения
                if (type == WormToothType.Worm)
                {
                    //   Проверим границы измерительных диаметров радиуса витка червяка
                    if (result.RusultIsCorrect)
                    {
                        // The worm's measuring diameter must lie strictly between the root and tip
                        // diameters.
                        if (result.MeusureDiameter >= geomParam.DiameterAndRadius.TipDiameter_da.Worm || result.MeusureDiameter <= geomParam.DiameterAndRadius.RootDiameter_df.Worm)
                        {
                            result.RusultIsCorrect = false;
                        }
                    }

                    //   Проверим границы больших и малых D роликов на витке червяка
                    if (result.RusultIsCorrect)
                    {
                        // The roll's outer diameter, centre + D, must exceed the tip diameter by
                        // more than 5% of D. Example: da = 48 and D = 3.5 require centre + D >
                        // 48.175.
                        if (geomParam.DiameterAndRadius.TipDiameter_da.Worm + 0.05 * rollDiameter >= result.RollCenetrDiameter + rollDiameter)
                        {
                            result.RusultIsCorrect = false;
                        }
                    }
                    if (result.RusultIsCorrect)
                    {
                        // The roll's inner diameter, centre − D, must stay above the worm root
                        // diameter.
                        if (geomParam.DiameterAndRadius.RootDiameter_df.Worm >= result.RollCenetrDiameter - rollDiameter)
                        {
                            result.RusultIsCorrect = false;
                        }
                    }
                }
                if (type == WormToothType.Wheel)
                {
                    if (result.RusultIsCorrect)
                    {
                        // The wheel measuring diameter must fit the body contour at section D; the
                        // rules are in ChekMeasuredDiameter.
                        if (!ChekMeasuredDiameter(bodyContourParam, result.MeusureDiameter, result.DimensionD))
                        {
                            result.RusultIsCorrect = false;
                        }
                    }
                    if (result.RusultIsCorrect)
                    {
                        // Outer roll radius must exceed the top section's bottom point radius by
                        // more than 2.5% of D.
                        if (Math.Abs(bodyContourParam.TopSectionLine.RadiusBottomPoint.Z) + 0.025*rollDiameter >= 0.5 * (result.RollCenetrDiameter + rollDiameter))
                        {
                            result.RusultIsCorrect = false;
                        }
                    }
                    if (result.RusultIsCorrect)
                    {
                        // Inner roll radius must exceed the bottom section's bottom point radius.
                        if (Math.Abs(bodyContourParam.BottomSectionLine.RadiusBottomPoint.Z) >= 0.5 * (result.RollCenetrDiameter - rollDiameter))
                        {
                            result.RusultIsCorrect = false;
                        }
                    }
                }

                if (!result.RusultIsCorrect)
                {//   если решение неверное
                    // Only the two diameters are zeroed; DimensionD keeps its last value.
                    result.MeusureDiameter = 0.0;
                    result.RollCenetrDiameter = 0.0;
                }

                return result;
            }


            /// <summary>
            /// Routes one trial to the worm or wheel calculation; any other type returns a new
            /// object with every value zero and SolutionFound false.
            /// </summary>
            public static RollSolutionObject RollCenetrDiameterSolutionCalculation(WormToothType type, WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, 
                                                                                     WormWheelOffsetParam offsetParamWithOffset, double relativeRadiusWheel, double rollDiameter, double radius)
            {
                RollSolutionObject result = new RollSolutionObject();
                if (type == WormToothType.Worm)
                {
                    // A D value of 0.0 evaluates the worm in its axial section.
                    result = WormRollSolutionCalculation(typeModelData, geomParam, offsetParamWithOffset, rollDiameter, radius, 0.0);
                }

                if (type == WormToothType.Wheel)
                {
                    result = WormWheelRollSolutionCalculation(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rollDiameter, radius);
                }

                return result;
            }

            /// <summary>
            /// Evaluates the worm's axial profile at the radius, adjusted by profile type, and at
            /// points 0.001% of the radius either side. The flank slope is atan(|ΔY| / (|ΔX|·cos
            /// θ)), where θ is the section angle from WormAngleTangentByX. The point, θ and the
            /// slope then go to RollSolutionCalculation.
            /// </summary>
            public static RollSolutionObject WormRollSolutionCalculation(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam,
                                                                           WormWheelOffsetParam offsetParamWithOffsetWorm, double rollDiameter, double radius, double valueD)
            {
                double wormRadius = WormRadiusByWormType(typeModelData, geomParam, offsetParamWithOffsetWorm, radius);
                WormAxialProfilesCalculationParam axialProfileCalcParam = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm, WormSideType.Left, typeModelData, geomParam,
                                                                                                                            offsetParamWithOffsetWorm, wormRadius);
                // Offsets are relative: a radius of 20 is probed at ±0.0002.
                WormAxialProfilesCalculationParam axialProfileCalcParamPos = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm, WormSideType.Left, typeModelData, geomParam, 
                                                                                                                               offsetParamWithOffsetWorm, wormRadius + 0.00001 * wormRadius);
                WormAxialProfilesCalculationParam axialProfileCalcParamNeg = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm, WormSideType.Left, typeModelData, geomParam,
                                                                                                                               offsetParamWithOffsetWorm, wormRadius - 0.00001 * wormRadius);
                double angleTangent_forX = WormAngleTangentByX(WormDinStandardParametersDimensionType.Roll, typeModelData, geomParam, 
                                                               offsetParamWithOffsetWorm, wormRadius, valueD).Angle;
                double angle = Math.Atan(Math.Abs(axialProfileCalcParamPos.XYAxialProfileCoordinateWorm.Y - axialProfileCalcParamNeg.XYAxialProfileCoordinateWorm.Y) /
                                         (Math.Abs(axialProfileCalcParamPos.XYAxialProfileCoordinateWorm.X - axialProfileCalcParamNeg.XYAxialProfileCoordinateWorm.X) * Math.Cos(angleTangent_forX)));

                // X is passed as a magnitude, so the left flank's sign does not affect the roll
                // geometry.
                return RollSolutionCalculation(WormToothType.Worm, 0.0, rollDiameter, angleTangent_forX, Math.Abs(axialProfileCalcParam.XYAxialProfileCoordinateWorm.X),axialProfileCalcParam.XYAxialProfileCoordinateWorm.Y, angle);
            }
            /// <summary>
            /// Finds the flank point at a worm radius in the section offset by D and the angle of
            /// that section's profile line. The flank side follows the lead tilt: Left for left
            /// tilt, otherwise Right. The point is projected at D and at D ± 0.00001, and the angle
            /// is π/2 − atan(2δ/|ΔX|). Example: if X changes by as much as D, atan(1) = π/4 and the
            /// angle is π/4; if X barely changes, the angle tends to 0. WheelCoordinate_Z stays 0.
            /// </summary>
            public static DValueObject WormAngleTangentByX(WormDinStandardParametersDimensionType dimensionType, WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam,
                                                             WormWheelOffsetParam offsetParamWithOffsetWorm, double radius, double valueD)
            {
                DValueObject result = new DValueObject();
                WormSideType side = WormSideType.Right;
                if (typeModelData.WormLeadAngleType == WormLeadAngleTilt.Left)
                {
                    side = WormSideType.Left;
                }
                //  Найдем точку на мз червяка
                WormAxialProfilesCalculationParam axialProfileCalcParam = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm, side, typeModelData, geomParam, offsetParamWithOffsetWorm, radius);
                double dValueIncrementDelta = 0.00001;
                //  Мз червяка, найдет эквадистанту и вернет проекцию 
                WormProfileCoordinateParam xyCoordinateParam = WormWheelTransverseProfilesParam.XYDAxialProfileCoordinate_xyDCalc( typeModelData, geomParam.Pitch.UnitLead_pzu1,
                                                                                                                                     axialProfileCalcParam.XYAxialProfileCoordinateWorm, valueD);
                //  Мз червяка, найдет эквадистанту и вернет проекцию 
                WormProfileCoordinateParam xyCoordinateParamPos = WormWheelTransverseProfilesParam.XYDAxialProfileCoordinate_xyDCalc(typeModelData, geomParam.Pitch.UnitLead_pzu1,
                                                                                                                                    axialProfileCalcParam.XYAxialProfileCoordinateWorm, valueD + dValueIncrementDelta);
                WormProfileCoordinateParam xyCoordinateParamNeg = WormWheelTransverseProfilesParam.XYDAxialProfileCoordinate_xyDCalc( typeModelData, geomParam.Pitch.UnitLead_pzu1,
                                                                                                                                     axialProfileCalcParam.XYAxialProfileCoordinateWorm, valueD - dValueIncrementDelta);
                if (dimensionType == WormDinStandardParametersDimensionType.Chord)
                {
                    // In chord mode, X is measured from half the axial pitch. Example: px = 12.566
                    // and X = −8 give |8 − 6.283| = 1.717.
                    xyCoordinateParam.X = Math.Abs(Math.Abs(xyCoordinateParam.X) - 0.5 * geomParam.Pitch.AxialPitch_px1);
                    xyCoordinateParamPos.X = Math.Abs(Math.Abs(xyCoordinateParamPos.X) - 0.5 * geomParam.Pitch.AxialPitch_px1);
                    xyCoordinateParamNeg.X = Math.Abs(Math.Abs(xyCoordinateParamNeg.X) - 0.5 * geomParam.Pitch.AxialPitch_px1);
                }
                

                // An unchanged X makes the ratio +Infinity; atan then gives π/2 and the returned
                // angle is 0.
                double angle = Math.Atan(2 * dValueIncrementDelta /
                                         Math.Abs(xyCoordinateParamPos.X - xyCoordinateParamNeg.X));
                result.Coordinate_X = xyCoordinateParam.X;
                result.Angle = 0.5 * Math.PI - angle;
                result.Dvalue = valueD;

                return result;
            }
  
            /// <summary>
            /// Wheel counterpart of WormRollSolutionCalculation. The left flank is taken in the D =
            /// 0 section. Points are taken at radius ± 0.00001 (an absolute offset here, unlike the
            /// worm's relative one) and at D ± 0.00001 to obtain the section angle and the flank
            /// slope.
            /// </summary>
            public static RollSolutionObject WormWheelRollSolutionCalculation(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam,
                                                                                WormWheelOffsetParam offsetParamWithOffsetWheel, double relativeRadiusWheel, double rollDiameter, double radius)
            {
                Drawing.Point xyCoordinate = WormWheelTransverseProfilesParam.
                                             WormWheelProfilesCalcParam(WormSideType.Left, WormCurveTypeCalculation.Evol, typeModelData, geomParam,
                                                                        offsetParamWithOffsetWheel, 0.0, radius, 0.0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                double circleRadiusIncrDelta = 0.00001;
                Drawing.Point xyCoordinatePos = WormWheelTransverseProfilesParam.
                                                WormWheelProfilesCalcParam(WormSideType.Left, WormCurveTypeCalculation.Evol, typeModelData, geomParam,
                                                                           offsetParamWithOffsetWheel, 0.0, radius + circleRadiusIncrDelta, 0.0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                Drawing.Point xyCoordinateNeg = WormWheelTransverseProfilesParam.
                                                WormWheelProfilesCalcParam(WormSideType.Left, WormCurveTypeCalculation.Evol, typeModelData, geomParam,
                                                                           offsetParamWithOffsetWheel, 0.0, radius - circleRadiusIncrDelta, 0.0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;

                double dValueIncrementDelta = 0.00001;
                Drawing.Point xyCoordinatePosD = WormWheelTransverseProfilesParam.
                                                 WormWheelProfilesCalcParam(WormSideType.Left, WormCurveTypeCalculation.Evol, typeModelData, geomParam,
                                                                            offsetParamWithOffsetWheel, 0.0 + dValueIncrementDelta, radius, 0.0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                Drawing.Point xyCoordinateNegD = WormWheelTransverseProfilesParam.
                                                 WormWheelProfilesCalcParam(WormSideType.Left, WormCurveTypeCalculation.Evol, typeModelData, geomParam,
                                                                            offsetParamWithOffsetWheel, 0.0 - dValueIncrementDelta, radius, 0.0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                
                // Slope of X with respect to D; its complement below is the section angle used for
                // the worm as well.
                double angleD = Math.Atan(2 * dValueIncrementDelta / Math.Abs(xyCoordinatePosD.X - xyCoordinateNegD.X));
                //угол кругового сечения с осью Х, точка D наклонений
                double angleTangent_forX = 0.5 * Math.PI - angleD;

                // Flank slope across the radius, projected by the cosine of the section angle, in
                // the same form as the worm calculation.
                double angle = Math.Atan(Math.Abs(xyCoordinatePos.Y - xyCoordinateNeg.Y) / 
                                         (Math.Abs(xyCoordinatePos.X - xyCoordinateNeg.X) * Math.Cos(angleTangent_forX)));

                return RollSolutionCalculation(WormToothType.Wheel, relativeRadiusWheel, rollDiameter, angleTangent_forX, Math.Abs(xyCoordinate.X), xyCoordinate.Y, angle);
            }

            /// <summary>
            /// Places a roll on the flank point: sign +1 for the worm, −1 for the wheel. The
            /// residual is x·cos θ − (D/2)·sin(angle). The centre diameter is |2·(sign·√((D/2)² −
            /// (x·cos θ)²) + y − r)|, with r = relativeRadiusWheel. Example: D = 4, x·cos θ = 1, y
            /// = 20, r = 0 gives a worm centre of 2·(1.732 + 20) = 43.46 and a wheel centre of
            /// 2·(20 − 1.732) = 36.54; the residual is zero when the angle is 30°.
            /// </summary>
            public static RollSolutionObject RollSolutionCalculation(WormToothType type, double relativeRadiusWheel, double rollDiameter,
                                                                       double angleTangent_forX, double xCoordinate, double yCoordinate, double angle)
            {
                RollSolutionObject result = new RollSolutionObject();
                double sign = 1;
                if(type == WormToothType.Wheel)
                {
                    sign = -1.0;
                }

                result.RollDiameter = rollDiameter;
                result.SolutionCriteriaDelta = RollSolutionCriteria(result.RollDiameter, xCoordinate * Math.Cos(angleTangent_forX), angle);
                // When x·cos θ exceeds D/2, the square root is NaN, which RollCenetrDiameterCalc
                // rejects.
                result.RollCenterDiameter = sign * Math.Sqrt(Math.Pow(0.5 * result.RollDiameter, 2) - Math.Pow(xCoordinate * Math.Cos(angleTangent_forX), 2)) + yCoordinate - relativeRadiusWheel;
                result.RollCenterDiameter = Math.Abs(2 * result.RollCenterDiameter);
                //  Вычислим дополнительный коэффициент влияния профиля в контрольном сечении D
                double profileCrossSectionKValue = 1.0;
                if (type == WormToothType.Worm)
                {
                    profileCrossSectionKValue = Math.Sin(angleTangent_forX) * Math.Cos(angleTangent_forX);
                }
                // Measuring diameter is twice the distance from the point, with X scaled, to the
                // centre at height relativeRadiusWheel.
                result.MeusureDiameter = 2 * Math.Sqrt(Math.Pow(xCoordinate * profileCrossSectionKValue, 2) + Math.Pow(yCoordinate - relativeRadiusWheel, 2));

                return result;
            }

            /// <summary>
            /// Since cos(π/2 − a) = sin a, the result is x − (D/2)·sin a; it is zero when the
            /// roll's half diameter, projected by the slope, reaches x.
            /// </summary>
            public static double RollSolutionCriteria(double rollDiameter, double xCoordinate, double angle)
            {
                return xCoordinate - 0.5 * rollDiameter * Math.Cos(0.5 * Math.PI - angle);
            }


            /// <summary>
            /// The worm result is centre diameter + D. A wheel with an even tooth count uses the
            /// same sum; an odd count uses centre·cos(π/(2z)) + D. Example: z = 41 and a centre of
            /// 160 give 160·0.99927 + D ≈ 159.88 + D. The even test is the floating remainder z % 2
            /// ≤ 0.0001. Any other type returns 0.
            /// </summary>
            public static double DimensionByRollCalc(WormToothType type, double rollDiameter, double rollCenterDiameter, double teethNumberWheel)
            {
                double result = 0.0;
                if (type == WormToothType.Worm)
                {
                    result = rollCenterDiameter + rollDiameter;
                }

                if (type == WormToothType.Wheel)
                {
                    if (teethNumberWheel % 2 <= 0.0001)
                    {
                        result = rollCenterDiameter + rollDiameter;
                    }
                    else
                    {
                        result = rollCenterDiameter * Math.Cos(0.5 * Math.PI / teethNumberWheel) + rollDiameter;
                    }
                }

                return result;
            }

            /// <summary>
            /// The largest |X| found along the rotated wheel profile, its |Z|, and the worm radius
            /// where it occurs.
            /// </summary>
            internal class MaxSizeBySplineSolutionObject
            {
                public double MaxSizeBySpline_X { get; set; }
                public double MaxSizeBySpline_Z { get; set; }
                public double CurrentWormRadius { get; set; }
            }
            /// <summary>
            /// Maps a wheel profile point into rotated 3D space. With right lead tilt it uses the
            /// left flank and negates the angle; otherwise it uses the right flank and the angle as
            /// given. The profile point at (dParamValue, radius) is shifted down by
            /// relativeRadiusWheel and placed as (X, D, Y), then rotated about the Y axis.
            /// </summary>
            public static Point3D ToothSplineTransformation(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam,
                                                              WormWheelOffsetParam offsetParamWithOffsetWheel, double relativeRadiusWheel, double rotationAngle, double dParamValue, double radius)
            {
                WormSideType side = WormSideType.Right;
                double angle = rotationAngle;
                if (typeModelData.WormLeadAngleType == WormLeadAngleTilt.Right)
                {
                    side = WormSideType.Left;
                    angle = -1.0 * rotationAngle;
                }

                //   Точка на профиле сечения зуба из вида на червяк
                Drawing.Point xyDCoordinate = WormWheelTransverseProfilesParam.
                                              WormWheelProfilesCalcParam(side, WormCurveTypeCalculation.Evol, typeModelData, geomParam, offsetParamWithOffsetWheel, dParamValue, radius, 0.0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                xyDCoordinate.Y -= relativeRadiusWheel;
                return WormWheelTransverseProfilesParam.RotationAroundY(new Point3D(xyDCoordinate.X, dParamValue, xyDCoordinate.Y), angle);
            }

            //   Этот прием обеспечивает расчет эвольвенты червяка, мы знаем координату Х точки на которой линия нормали едет
            //   Мы можем пустить горизонтальную линию от точки мерительного сечения ее пересечения с мерительным сечением => гиперболу червяка, поэтому
            //   ищем максимальную по Х, а также координату Z ее пересечения со сплайном при повороте на уголн  rotationAngle
            //  
            public static MaxSizeBySplineSolutionObject MaxSizeBySplineForWDimension(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, WormWheelOffsetParam offsetParamWithOffset,
                                                                                       double relativeRadiusWheel, double rotationAngle, double dParamValue, double approxRadius)
            {
                // Searches the worm radius that maximises |X| of the rotated point at fixed D,
                // using the same reverse-and-halve stepping as the roll search, with a first step
                // of a twentieth of the worm tooth depth. It stops when X falls by no more than
                // 1e-12 or after more than 30 reversals, then returns the previous, larger point.
                // After 9999 trials without stopping, it returns the last trial instead.
                MaxSizeBySplineSolutionObject result = new MaxSizeBySplineSolutionObject();
                double deltaRadiusDiv = 0.5 * (geomParam.DiameterAndRadius.TipDiameter_da.Worm - geomParam.DiameterAndRadius.RootDiameter_df.Worm);
                int count = 10000;
                double solutionCriteriaValue = 0.000000000001;
                double[] findRadius = new double[count];
                findRadius[0] = approxRadius;
                double[] findX = new double[count];
                double[] findZ = new double[count];
                Point3D coordinateOnSpline = ToothSplineTransformation(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, dParamValue, findRadius[0]);
                findX[0] = Math.Abs(coordinateOnSpline.X);
                findZ[0] = Math.Abs(coordinateOnSpline.Z);

                double findRadiusStepTDiv = 20.0;
                int i_dec = 0;
                double step;
                double sign = -1.0;
                for (int i = 1; i < count; i++)
                {
                    step = deltaRadiusDiv / findRadiusStepTDiv;
                    findRadius[i] = findRadius[i - 1] + sign * step;
                    coordinateOnSpline = ToothSplineTransformation( typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, dParamValue, findRadius[i]);
                    findX[i] = Math.Abs(coordinateOnSpline.X);
                    findZ[i] = Math.Abs(coordinateOnSpline.Z);
                    // A smaller X means the maximum was just stepped over, so the step reverses.
                    if (findX[i] < findX[i - 1])
                    {
                        if ((Math.Abs(findX[i] - findX[i - 1]) <= solutionCriteriaValue) || (i_dec > 30))
                        {
                            result.MaxSizeBySpline_X = findX[i - 1];
                            result.MaxSizeBySpline_Z = findZ[i - 1];
                            result.CurrentWormRadius = findRadius[i - 1];
                            break;
                        }

                        sign = -sign;
                        findRadiusStepTDiv *= 2;
                        i_dec++;
                    }

                    if (i == count - 1)
                    {
                        result.MaxSizeBySpline_X = findX[i];
                        result.MaxSizeBySpline_Z = findZ[i];
                        result.CurrentWormRadius = findRadius[i];
                    }
                }

                return result;
            }

            /// <summary>
            /// A section point: |X|, the wheel's |Z|, the section offset D, and the profile-line
            /// angle for that section.
            /// </summary>
            internal class DValueObject
            {
                public double Coordinate_X { get; set; }
                public double WheelCoordinate_Z { get; set; }
                public double Dvalue { get; set; }
                public double Angle { get; set; }
            }

            /// <summary>
            /// Adds the residual D − tan(angle)·|X| that the D searches drive toward zero.
            /// </summary>
            internal class DValueDifferentObject : DValueObject
            {
                public double Different { get; set; }
            }

            /// <summary>
            /// Searches the section offset D at which the residual from
            /// NormalCenterLineByDValueDifferent vanishes, for a fixed worm radius and rotation.
            /// The first step is 5% of the wheel rim width over 20: a rim of 40 gives 0.1, then
            /// 0.05 after a reversal. Every exit assigns the last evaluated object, so the result
            /// always carries the last trial's values even without convergence.
            /// </summary>
            public static DValueObject NormalCenterLineByDValue( WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, WormWheelOffsetParam offsetParamWithOffset,
                                                                   double relativeRadiusWheel, double rotationAngle, double findRadius, double firstDvalue)
            {
                DValueObject result = new DValueObject();
                DValueDifferentObject calcDValueDifferent = new DValueDifferentObject();
                int count = 10000;
                double solutionCriteriaValue = 0.000000000001;
                double[] dValue = new double[count];
                dValue[0] = firstDvalue;
                double[] deltaDValue = new double[count];
                deltaDValue[0] = NormalCenterLineByDValueDifferent(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, findRadius, dValue[0]).Different;

                double findRadiusStepTDiv = 20.0;
                int i_dec = 0;
                double step;
                double sign = -1.0;
                for (int i = 1; i < count; i++)
                {
                    step = 0.05*geomParam.FaceWidth.WheelRimWidth_b2R.Value / findRadiusStepTDiv;
                    dValue[i] = dValue[i - 1] + sign * step;
                    calcDValueDifferent = NormalCenterLineByDValueDifferent(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, findRadius, dValue[i]);
                    deltaDValue[i] = calcDValueDifferent.Different;
                    if (Math.Abs(deltaDValue[i]) >= Math.Abs(deltaDValue[i - 1]))
                    {
                        if ((Math.Abs(deltaDValue[i]) <= solutionCriteriaValue) || (i_dec > 30))
                        {
                            result = calcDValueDifferent;
                            break;
                        }

                        sign = -sign;
                        findRadiusStepTDiv *= 2;
                        i_dec++;
                    }

                    if (i == count - 1)
                    {
                        result = calcDValueDifferent;
                    }
                }

                return result;
            }

            /// <summary>
            /// Evaluates the rotated point at D and D ± 0.00001 at a fixed radius. Because tan(π/2
            /// − atan a) = 1/a, tan(Angle) equals |ΔX|/(2δ), so Different = D − (dX/dD)·|X|.
            /// Example: dX/dD = 0.5 and |X| = 3 give Different = D − 1.5, which is zero at D = 1.5.
            /// </summary>
            public static DValueDifferentObject NormalCenterLineByDValueDifferent(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, WormWheelOffsetParam offsetParamWithOffset,
                                                                                    double relativeRadiusWheel, double rotationAngle, double findRadius, double currentDvalue)
            {
                DValueDifferentObject result = new DValueDifferentObject();
                double dIncrem = 0.00001;
                Point3D initialCoordinate = ToothSplineTransformation(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, currentDvalue, findRadius);
                Point3D coordinateODplusD;
                Point3D coordinateODminusD;

                coordinateODplusD = ToothSplineTransformation(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, currentDvalue + dIncrem, findRadius);
                coordinateODminusD = ToothSplineTransformation(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, currentDvalue - dIncrem, findRadius);
                double dValueCoordinate_X = Math.Abs(coordinateODplusD.X - coordinateODminusD.X);
                double tangentAngle = Math.Atan(2 * dIncrem / dValueCoordinate_X);

                result.Angle = 0.5 * Math.PI - tangentAngle;
                result.Coordinate_X = Math.Abs(initialCoordinate.X);
                result.WheelCoordinate_Z = Math.Abs(initialCoordinate.Z);
                result.Dvalue = currentDvalue;
                result.Different = result.Dvalue - Math.Tan(result.Angle) * Math.Abs(result.Coordinate_X);

                return result;
            }

            /// <summary>
            /// Simplifies to k·π/z. Example: z = 40 and k = 5 give 5π/40 ≈ 0.393 rad (22.5°); k = 1
            /// gives half a tooth pitch.
            /// </summary>
            public static double WheelRotationAngleByMeasureTeethNumber(double wheelTeethNumber, double wheelMeasureTeethNumber_k)
            {
                return ((0.5 * (wheelMeasureTeethNumber_k - 1) + 0.5) * 2 * Math.PI) / wheelTeethNumber;
            }

            /// <summary>
            /// General-normal result with its section offset, the maximal X, the worm radius
            /// reached, and the measuring diameter; when invalid, GeneralNormal and the measuring
            /// diameter are zero.
            /// </summary>
            internal class GeneralNormalSolutionObject
            {
                public double GeneralNormal { get; set; }
                public double DimensionD { get; set; }
                public double MaxSizeBySpline { get; set; }
                public double WormRadius { get; set; }
                public double GeneralNormalMeusureDiameter { get; set; }
                public bool RusultIsCorrect { get; set; }
            }
            /// <summary>
            /// Alternates two searches up to 499 rounds, starting at D = 0: the worm radius with
            /// the largest X at the current D, then the D that fits that radius. It stops when D
            /// changes by at most 1e-6. The span is 2·√(Xmax² + D²), checked for finiteness, rim
            /// width and body contour. If no round converges, the flag stays false.
            /// </summary>
            public static GeneralNormalSolutionObject GeneralNormalCalculation(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, WormWheelOffsetParam offsetParamWithOffset,
                                                                                 WormWheelBodyContourParam bodyContourParam, double relativeRadiusWheel, double wheelMeasureTeethNumber_k, double approxRadius)
            {
                GeneralNormalSolutionObject result = new GeneralNormalSolutionObject();
                // Rotation of k·π/z about the Y axis puts the point on the kth tooth span.
                double rotationAngle = WheelRotationAngleByMeasureTeethNumber(geomParam.TeethNumber_z.Wheel, wheelMeasureTeethNumber_k);

                double solutionCriteriaValue = 0.000001;
                int count = 500;
                double[] sourceWormRadius = new double[count];
                
                double[] dValue = new double[count];
                sourceWormRadius[0] = approxRadius;
                dValue[0] = 0.0;
                for(int i = 1; i < count; i++)
                {
                    MaxSizeBySplineSolutionObject maxSize = MaxSizeBySplineForWDimension(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel,
                                                                                         rotationAngle, dValue[i - 1], sourceWormRadius[i - 1]);
                    sourceWormRadius[i] = maxSize.CurrentWormRadius;
                    result.WormRadius = maxSize.CurrentWormRadius;
                    result.MaxSizeBySpline = maxSize.MaxSizeBySpline_X;
                    // Uses the maximal point's X and Z; this diameter is what the body contour
                    // check receives.
                    result.GeneralNormalMeusureDiameter = 2 * Math.Sqrt(Math.Pow(maxSize.MaxSizeBySpline_X, 2) + Math.Pow(maxSize.MaxSizeBySpline_Z, 2));
                    dValue[i] = NormalCenterLineByDValue(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, sourceWormRadius[i], dValue[i - 1]).Dvalue;
                    // D is kept non-negative, so the convergence test compares magnitudes.
                    dValue[i] = Math.Abs(dValue[i]);
                    result.DimensionD = dValue[i];
                    if(Math.Abs(Math.Abs(dValue[i]) - dValue[i - 1]) <= solutionCriteriaValue)
                    {
                        result.RusultIsCorrect = true;
                        break;
                    }
                }

                
                // Example: Xmax = 30 and D = 4 give 2·√916 ≈ 60.53.
                result.GeneralNormal = 2 * Math.Sqrt(Math.Pow(result.MaxSizeBySpline, 2) + Math.Pow(result.DimensionD, 2));

                //  Проверим допустимость
                if (result.RusultIsCorrect)
                {
                    if (Double.IsNaN(result.GeneralNormal) || Double.IsInfinity(result.GeneralNormal))
                    {
                        result.RusultIsCorrect = false;
                    }
                }
                if (result.RusultIsCorrect)
                {
                    // The measured band 2D must fit within 95% of the rim width; a rim of 40
                    // allows D up to 19.
                    if (2 * result.DimensionD > 0.95 * geomParam.FaceWidth.WheelRimWidth_b2R.Value)
                    {
                        result.RusultIsCorrect = false;
                    }
                }
                if (result.RusultIsCorrect)
                {
                    if (!ChekMeasuredDiameter(bodyContourParam, result.GeneralNormalMeusureDiameter, result.DimensionD))
                    {
                        result.RusultIsCorrect = false;
                    }
                }
                

                if (!result.RusultIsCorrect)
                {//   если решение неверное
                    result.GeneralNormal = 0.0;
                    result.GeneralNormalMeusureDiameter = 0.0;
                }

                return result;
            }

            /// <summary>
            /// Checks a measured diameter at section D against the wheel body. Below the top
            /// section's intersection Y, the radius must stay under that arc; below the middle
            /// section's intersection Y, it must stay above its arc. At or beyond those Y values,
            /// the fixed Z limits are used instead. Each check runs only while the earlier ones
            /// pass, so the first violation decides.
            /// </summary>
            public static bool ChekMeasuredDiameter(WormWheelBodyContourParam bodyContourParam, double measuredDiameter, double valueD)
            {
                bool result = true;
                if (result)
                {
                    if ((valueD < bodyContourParam.TopSectionLine.RadiusItersectionPositive.Y) && (0.5 * measuredDiameter >= WormWheelBodyContourParam.ArcBoundary(bodyContourParam.TopSectionLine, valueD)))
                    {
                        result = false;
                    }
                }
                if (result)
                {
                    if ((valueD < bodyContourParam.MiddleSectionLine.RadiusItersectionPositive.Y) && (0.5 * measuredDiameter <= WormWheelBodyContourParam.ArcBoundary(bodyContourParam.MiddleSectionLine, valueD)))
                    {
                        result = false;
                    }
                }
                if (result)
                {
                    if ((valueD >= bodyContourParam.TopSectionLine.RadiusItersectionPositive.Y) && (0.5 * measuredDiameter >= bodyContourParam.TopSectionLine.RadiusItersectionPositive.Z))
                    {
                        result = false;
                    }
                }
                if (result)
                {
                    if ((valueD >= bodyContourParam.MiddleSectionLine.RadiusItersectionPositive.Y) && (0.5 * measuredDiameter <= bodyContourParam.MiddleSectionLine.RadiusBottomPoint.Z))
                    {
                        result = false;
                    }
                }

                return result;
            }

            /// <summary>
            /// Uses da' = dw + 2·x2·mn and angle = acos(dw·cos αn / da'), then truncates z·angle/π
            /// + 1, with a minimum of 2. Example: x2 = 0 makes the angle equal αn = 0.349 rad; with
            /// z = 40 this gives 4.44 + 1, truncated to 5.
            /// </summary>
            public static int GeneralNormalTeethNumberCalc(WormStandardGeometricalParameters geomParam)
            {
                double da = geomParam.DiameterAndRadius.PitchDiameter_dw.Wheel + 2.0 * geomParam.Thickness.ProfileShiftCoefficientWheel_x2 * geomParam.Module.NormalModule_mn;
                double teethPartOfNormal = Math.Acos(geomParam.DiameterAndRadius.PitchDiameter_dw.Wheel * Math.Cos(geomParam.Angle.NormalPressureAngle_alfan) / da);
                int result = (int)(geomParam.TeethNumber_z.Wheel * teethPartOfNormal / Math.PI + 1.0);//   N реальное количество зубьев по талонам колеса
                if (result < 2)
                {
                    result = 2;
                }
                return result;
            }


            /// <summary>
            /// Chord result: section offset D, chordal thickness and flag;
            /// HeightChordSolutionObject adds the height.
            /// </summary>
            internal class ChordSolutionObject
            {
                public double DimensionD { get; set; }
                public double ToothThickness { get; set; }
                public bool RusultIsCorrect { get; set; }
            }

            internal class HeightChordSolutionObject : ChordSolutionObject
            {
                public double HeightChord { get; set; }
            }

            /// <summary>
            /// Searches an input height whose computed chordal height equals the requested one. The
            /// first step is heightChord/20, and the residual is target minus computed, with the
            /// shared reverse-and-halve rule. It returns the matching HeightChordSolutionObject,
            /// whose flag comes from WheelHeightChordCalc; the last trial is used if nothing
            /// converges.
            /// </summary>
            public static ChordSolutionObject WheelChordCalc(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, WormWheelOffsetParam offsetParamWithOffset, double relativeRadiusWheel, double heightChord)
            {
                ChordSolutionObject result = new ChordSolutionObject();
                HeightChordSolutionObject heightChordCalc = new HeightChordSolutionObject();
                int count = 10000;
                double solutionCriteriaValue = 0.000001;
                double[] deltaHeightChord = new double[count];
                double[] heightChordValue = new double[count];
                heightChordValue[0] = heightChord;
                heightChordCalc = WheelHeightChordCalc(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, heightChordValue[0]);
                deltaHeightChord[0] = heightChord - heightChordCalc.HeightChord;

                double heightChordIncStep = 20;
                int i_dec = 0;
                double step;
                double sign = -1.0;
                for (int i = 1; i < count; i++)
                {
                    step = heightChord / heightChordIncStep;
                    heightChordValue[i] = heightChordValue[i - 1] + sign * step;
                    heightChordCalc = WheelHeightChordCalc(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, heightChordValue[i]);
                    deltaHeightChord[i] = heightChord - heightChordCalc.HeightChord;
                    if (Math.Abs(deltaHeightChord[i]) >= Math.Abs(deltaHeightChord[i - 1]))
                    {
                        if ((Math.Abs(deltaHeightChord[i]) <= solutionCriteriaValue) || (i_dec > 30))
                        {
                            result = heightChordCalc;
                            break;
                        }

                        sign = -sign;
                        heightChordIncStep *= 2;
                        i_dec++;
                    }

                    if (i == count - 1)
                    {
                        result = heightChordCalc;
                    }
                }

                if (!result.RusultIsCorrect)
                {//   если решение неверное
                    result.ToothThickness = 0.0;
                    result.DimensionD = 0.0;
                }
                
                return result;
            }


            /// <summary>
            /// Computes wheel chordal thickness and height for a given height. It rotates by π/z,
            /// builds the body contour at that depth, and starts from D = em2·sin γ. It then
            /// alternates between finding the worm and wheel radii for the current D and finding D
            /// for that worm radius, stopping when the thickness changes by at most 1e-8 or after
            /// 499 rounds.
            /// </summary>
            public static HeightChordSolutionObject WheelHeightChordCalc(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam,
                                                                           WormWheelOffsetParam offsetParamWithOffset, double relativeRadiusWheel, double sourseHeightChord)
            {
                HeightChordSolutionObject result = new HeightChordSolutionObject();
                DValueObject currentDValue = new DValueObject();
                //   Угол поворота между метками на расстоянии до соседней в 1 зуб
                double rotationAngle = WheelRotationAngleByMeasureTeethNumber(geomParam.TeethNumber_z.Wheel, 1.0);
                double solutionCriteriaValue = 0.00000001;
                int count = 500;
                double[] radius = new double[count];
                double[] sourceRadius = new double[count];
                double[] dValue = new double[count];
                double[] wheelToothThicknessMeasure = new double[count];
                //   Контроур колеса при вычислениях по высоте зуба не будет меняться только габаритный расчет
                WormWheelBodyContourParam bodyContourParam = WormWheelBodyContourParam.WormWheelBodyContourCalc(geomParam, 0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Wheel - sourseHeightChord - 0.5 * geomParam.DiameterAndRadius.RootDiameter_df.Wheel);
                // The middle line gets a very large radius, and its positive intersection is moved
                // to its bottom point at Y = 0.
                bodyContourParam.MiddleSectionLine.Radius = 10000000000.0;
                bodyContourParam.MiddleSectionLine.RadiusItersectionPositive.Z = bodyContourParam.MiddleSectionLine.RadiusBottomPoint.Z;
                bodyContourParam.MiddleSectionLine.RadiusItersectionPositive.Y = 0.0;

                // Starting worm radius from the centre distance, the top section's bottom point
                // and the height, passed through the profile-type conversion.
                double someJj = geomParam.CentreDistance_a - bodyContourParam.TopSectionLine.RadiusBottomPoint.Z + sourseHeightChord;
                someJj = WormRadiusByWormType(typeModelData, geomParam, offsetParamWithOffset, someJj);
                double valueD_1 = geomParam.Thickness.ReferenceTransverseSpaceWidth_em2 * Math.Sin(geomParam.Angle.ReferenceLeadAngle_gammam1);
                WormWheelBodyContourParam.WormEvolBoudaryResult calcEvolPoints = WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Left, typeModelData, geomParam, offsetParamWithOffset,
                                                                                                                                                   bodyContourParam.MiddleSectionLine, someJj, valueD_1);
                radius[0] = calcEvolPoints.FindWormRadius;
                sourceRadius[0] = calcEvolPoints.FindWheelRadius;
                currentDValue = NormalCenterLineByDValue(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, radius[0], valueD_1);
                dValue[0] = currentDValue.Dvalue;
                result.DimensionD = currentDValue.Dvalue;
                // Thickness is twice the distance from the section centre to (X, D).
                result.ToothThickness = 2 * Math.Sqrt(Math.Pow(currentDValue.Coordinate_X, 2) + Math.Pow(currentDValue.Dvalue, 2));
                // Height from the tip radius down to the chord's depth. Example: da2 = 164, wheel
                // radius 80 and X = 3 give 82 − √6391 ≈ 2.056.
                result.HeightChord = 0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Wheel - Math.Sqrt(Math.Pow(sourceRadius[0], 2) - Math.Pow(currentDValue.Coordinate_X, 2));
                wheelToothThicknessMeasure[0] = result.ToothThickness;
                for (int i = 1; i < count; i++)
                {
                    calcEvolPoints = WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Left, typeModelData, geomParam, offsetParamWithOffset,
                                                                                                      bodyContourParam.MiddleSectionLine, radius[i - 1], dValue[i - 1]);
                    radius[i] = calcEvolPoints.FindWormRadius;
                    sourceRadius[i] = calcEvolPoints.FindWheelRadius;
                    currentDValue = NormalCenterLineByDValue(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, radius[i], dValue[i - 1]);
                    dValue[i] = currentDValue.Dvalue;
                    result.DimensionD = currentDValue.Dvalue;
                    result.ToothThickness = 2 * Math.Sqrt(Math.Pow(currentDValue.Coordinate_X, 2) + Math.Pow(currentDValue.Dvalue, 2));
                    result.HeightChord = 0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Wheel - Math.Sqrt(Math.Pow(sourceRadius[i], 2) - Math.Pow(currentDValue.Coordinate_X, 2));
                    wheelToothThicknessMeasure[i] = result.ToothThickness;
                    if (Math.Abs(wheelToothThicknessMeasure[i] - wheelToothThicknessMeasure[i - 1]) <= solutionCriteriaValue)
                    {
                        result.RusultIsCorrect = true;
                        break;
                    }
                }

                // The flag is reset from finiteness alone, so a finite result is marked correct
                // whether or not the loop met its tolerance.
                if (!Double.IsNaN(result.ToothThickness) && !Double.IsInfinity(result.ToothThickness) &&
                    !Double.IsNaN(result.HeightChord) && !Double.IsInfinity(result.HeightChord))
                {
                    result.RusultIsCorrect = true;
                }
                else
                {
                    result.RusultIsCorrect = false;
                }
                if (!result.RusultIsCorrect)
                {//   если решение неверное
                    result.ToothThickness = 0.0;
                    result.DimensionD = 0.0;
                    result.HeightChord = 0.0;
                }

                return result;
            }

            /// <summary>
            /// Worm chordal thickness at tip radius minus height. Example: da = 48 and h = 4 give a
            /// radius of 20; the D search there yields thickness 2·√(D² + X²). Only a non-finite
            /// thickness clears the flag.
            /// </summary>
            public static ChordSolutionObject WormCohrdCalc(WormTypeModelData typeModelData,WormStandardGeometricalParameters geomParam, WormWheelOffsetParam offsetParamWithOffsetWorm,
                                                              double heightChord)
            {
                ChordSolutionObject result = new ChordSolutionObject();

                double tipRadius = 0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm - heightChord;
                DValueObject wormChordCalc = WormChordDValueCalc(typeModelData, geomParam, offsetParamWithOffsetWorm, tipRadius);                
                result.ToothThickness = 2 * Math.Sqrt(Math.Pow(wormChordCalc.Dvalue, 2) + Math.Pow(wormChordCalc.Coordinate_X, 2));
                result.DimensionD = wormChordCalc.Dvalue;

                if (!Double.IsNaN(result.ToothThickness) && !Double.IsInfinity(result.ToothThickness))
                {
                    result.RusultIsCorrect = true;
                }
                else
                {
                    result.RusultIsCorrect = false;
                }
                if (!result.RusultIsCorrect)
                {//   если решение неверное
                    result.ToothThickness = 0.0;
                    result.DimensionD = 0.0;
                }
                return result;
            }

            /// <summary>
            /// Searches D for the worm chord. The start is |smx1·sin γ/2|, and each trial radius is
            /// √(D² + r²), passed through the profile-type conversion. The residual comes from
            /// WormChordDValueDiff in chord mode. The step is 5% of the wheel rim width over 20,
            /// with the shared reverse-and-halve rule; the last trial is returned if nothing
            /// converges.
            /// </summary>
            public static DValueObject WormChordDValueCalc(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, WormWheelOffsetParam offsetParamWithOffsetWorm,
                                                             double sourceWormRadius)
            {
                DValueObject result = new DValueObject();
                DValueDifferentObject chordDValueDiff = new DValueDifferentObject();
                int count = 10000;
                double solutionCriteriaValue = 0.000000000001;

                double[] wormValueD = new double[count];
                wormValueD[0] = Math.Abs(0.5 * geomParam.Thickness.ReferenceAxialThreadThickness_smx1 * Math.Sin(geomParam.Angle.ReferenceLeadAngle_gammam1));
                double[] wormRadius = new double[count];
                wormRadius[0] = WormRadiusByDvalue(sourceWormRadius, wormValueD[0]);
                wormRadius[0] = WormRadiusByWormType(typeModelData, geomParam, offsetParamWithOffsetWorm, wormRadius[0]);
                double[] chordDValueDifferent = new double[count];
                chordDValueDifferent[0] = WormChordDValueDiff(typeModelData, geomParam, offsetParamWithOffsetWorm, wormRadius[0], wormValueD[0]).Different;

                double findRadiusStepTDiv = 20.0;
                int i_dec = 0;
                double step;
                double sign = -1.0;
                for (int i = 1; i < count; i++)
                {
                    step = 0.05* geomParam.FaceWidth.WheelRimWidth_b2R.Value / findRadiusStepTDiv;
                    wormValueD[i] = wormValueD[i - 1] + sign * step;
                    wormRadius[i] = WormRadiusByDvalue(sourceWormRadius, wormValueD[i]);
                    wormRadius[i] = WormRadiusByWormType(typeModelData, geomParam, offsetParamWithOffsetWorm, wormRadius[i]);
                    chordDValueDiff = WormChordDValueDiff(typeModelData, geomParam, offsetParamWithOffsetWorm, wormRadius[i], wormValueD[i]);
                    chordDValueDifferent[i] = chordDValueDiff.Different;
                    if (Math.Abs(chordDValueDifferent[i]) >= Math.Abs(chordDValueDifferent[i - 1]))
                    {
                        if ((Math.Abs(chordDValueDifferent[i]) <= solutionCriteriaValue) || (i_dec > 30))
                        {
                            result = chordDValueDiff;
                            break;
                        }

                        sign = -sign;
                        findRadiusStepTDiv *= 2;
                        i_dec++;
                    }

                    if (i == count - 1)
                    {
                        result = chordDValueDiff;
                    }
                }

                return result;
            }

            /// <summary>
            /// Chord-mode residual D − tan(angle)·|X|, where X is measured from half the axial
            /// pitch.
            /// </summary>
            public static DValueDifferentObject WormChordDValueDiff(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, WormWheelOffsetParam offsetParamWithOffsetWorm,
                                                                      double wormRadius, double valueD)
            {
                DValueDifferentObject result = new DValueDifferentObject();

                DValueObject wormChordCalc = WormAngleTangentByX(WormDinStandardParametersDimensionType.Chord, typeModelData, geomParam, offsetParamWithOffsetWorm, wormRadius, valueD);
                result.Angle = wormChordCalc.Angle;
                result.Coordinate_X = wormChordCalc.Coordinate_X;
                result.Dvalue = valueD;
                result.Different = result.Dvalue - Math.Tan(result.Angle) * Math.Abs(result.Coordinate_X);              

                return result;
            }

            /// <summary>
            /// Returns (da − d)/2. Example: da = 48 and dm = 40 give 4; the wheel formula also uses
            /// it.
            /// </summary>
            public static double WormHeightChordCalc(double referenceDiameter_dm, double tipDiamater_da)
            {
                return 0.5 * tipDiamater_da - 0.5 * referenceDiameter_dm;
            }

            /// <summary>
            /// Addendum height plus the arc height of the chord over half the reference diameter,
            /// with the chord taken from the circular thickness.
            /// </summary>
            public static double WheelHeightChordSourceCalc(double referenceDiameterWheel_dm, double tipDiamaterWheel_da, double circularThicknessWheel,
                                                              double referenceLeadAngle_gammam1, double throatFormRadius_rg2, double thicknessWorm)
            {
                double jj = WormHeightChordCalc(referenceDiameterWheel_dm, tipDiamaterWheel_da);
                double chordValue = ChordByCircularThickness(referenceDiameterWheel_dm, circularThicknessWheel);
                //   bevel 

                return jj + BevelOutParameters.HeightChordByChordValue(0.5 * referenceDiameterWheel_dm, chordValue);
            }

            /// <summary>
            /// The chord of an arc of length s on diameter d subtends 2s/d, so its length is
            /// d·sin(s/d). Example: d = 160 and s = 6.28 give about 6.278.
            /// </summary>
            public static double ChordByCircularThickness(double diameter, double circularThickness)
            {
                return diameter * Math.Sin(circularThickness / diameter);
            }

            /// <summary>
            /// C and K worm profiles convert the radius through WormRadiusToRGEquation on the left
            /// flank; other profile types return the radius unchanged.
            /// </summary>
            public static double WormRadiusByWormType(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam,
                                                        WormWheelOffsetParam offsetParamWithOffsetWorm, double radius)
            {
                double result = radius;
                if (typeModelData.WormProfilesType == WormProfilesType.C ||
                    typeModelData.WormProfilesType == WormProfilesType.K)
                {
                    result = WormWheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, WormSideType.Left,
                                                                                typeModelData, geomParam, offsetParamWithOffsetWorm, radius);
                }

                return result;
            }


            /// <summary>
            /// Radius of a point at offset D from a section at radius r. Example: r = 20 and D =
            /// 0.3 give about 20.00225.
            /// </summary>
            public static double WormRadiusByDvalue(double sourceWormRadius, double valueD)
            {

                return Math.Sqrt(Math.Pow(valueD, 2) + Math.Pow(sourceWormRadius, 2));
            }

        }

        /// <summary>
        /// Both parts exist from construction, so callers can read either without a null check.
        /// </summary>
        public GostParameters Gost { get; set; } = new GostParameters();
        public DinParameters Din { get; set; } = new DinParameters();

        /// <summary>
        /// Builds the result for the selected standard from calcData: entry 0 is nominal, and with
        /// exactly three entries, entries 1 and 2 are max and min. An empty list, or a standard
        /// that is neither, returns the default object with zeros.
        /// </summary>
        public static WormStandardParameters CalculateParam(Worm.WormGearPair wormGear, List<WormGearData> calcData)
        {
            WormStandardParameters result = new WormStandardParameters();
            if((wormGear.Input.StandardControllInput.Standard == WormStandardParametersType.Gost) && (calcData.Count() != 0))
            {
                WormGearData steepnessCalcData = calcData[0];
                result.Gost.RollDiameterWorm = wormGear.Input.StandardControllInput.Gost.RollDiameter_D.Value;
                // The thread thickness coefficient is multiplied by π before use as s in the chord
                // formula.
                result.Gost.ChordWorm = GostParameters.ChordCalc(steepnessCalcData.WormStandardGeometricalParameters.Module.AxialModule_mx1,
                                                                 steepnessCalcData.WormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1,
                                                                 steepnessCalcData.WormStandardGeometricalParameters.Thickness.ThreadThicknessCoefficientWorm_starSmx1 * Math.PI);
                // Needs the chord computed just above, so the order of these calls matters.
                result.Gost.HeightChordWorm = GostParameters.HeightChordCalc(steepnessCalcData.WormStandardGeometricalParameters.Module.AxialModule_mx1,
                                                                 steepnessCalcData.WormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1,
                                                                 steepnessCalcData.WormTypeModelData.BasicRack.AddendumCoefficient_star_ham.Worm, result.Gost.ChordWorm,
                                                                 steepnessCalcData.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm);
                // Uses the roll diameter stored two steps earlier.
                result.Gost.DimensionByRollWorm = GostParameters.DimensionByRollCalc(steepnessCalcData.WormStandardGeometricalParameters.Module.AxialModule_mx1,
                                                                 steepnessCalcData.WormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1,
                                                                 steepnessCalcData.WormStandardGeometricalParameters.Angle.NormalPressureAngle_alfan,
                                                                 steepnessCalcData.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm,
                                                                 steepnessCalcData.WormStandardGeometricalParameters.Pitch.AxialPitch_px1,
                                                                 steepnessCalcData.WormStandardGeometricalParameters.Thickness.ThreadThicknessCoefficientWorm_starSmx1 * Math.PI, result.Gost.RollDiameterWorm);
            }

            if ((wormGear.Input.StandardControllInput.Standard == WormStandardParametersType.Din) && (calcData.Count() != 0))
            {
                WormGearData steepnessCalcData = calcData[0];
                // Max and min default to the nominal set, so the flag checks below still work with
                // one or two entries.
                WormGearData steepnessCalcDataMax = steepnessCalcData;
                WormGearData steepnessCalcDataMin = steepnessCalcData;
                result.Din.Chord.Worm = steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.Chord.Worm;
                result.Din.Chord.Wheel = steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.Chord.Wheel;
                result.Din.MeasureDiameterByRoll.Worm = steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.MeasureDiameterByRoll.Worm;
                result.Din.MeasureDiameterByRoll.Wheel = steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.MeasureDiameterByRoll.Wheel;
                result.Din.RollDiameter.Worm = wormGear.Input.StandardControllInput.Din.RollDiameter_D;
                result.Din.RollDiameter.Wheel = wormGear.Input.StandardControllInput.Din.RollDiameterWheel_D;

                // Zero teeth is passed because the worm branch ignores the tooth count.
                result.Din.DimensionByRoll.Worm = DinParameters.DimensionByRollCalc(WormToothType.Worm, result.Din.RollDiameter.Worm,
                                                                                    steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Worm, 0);
                result.Din.DimensionByRoll.Wheel = DinParameters.DimensionByRollCalc(WormToothType.Wheel, result.Din.RollDiameter.Wheel,
                                                                                    steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Wheel,
                                                                                    steepnessCalcData.WormStandardGeometricalParameters.TeethNumber_z.Wheel);
                result.Din.MeasureDiameterGeneralNormalWheel = steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.MeasureDiameterGeneralNormalWheel;
                result.Din.GeneralNormalWheel = steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.GeneralNormalWheel;
                if (calcData.Count() == 3)
                {
                    steepnessCalcDataMax = calcData[1];
                    steepnessCalcDataMin = calcData[2];
                    result.Din.ChordMax.Worm = steepnessCalcDataMax.WormOutParameters.AdditionalOutParameters.StandardControllDin.Chord.Worm;
                    result.Din.ChordMax.Wheel = steepnessCalcDataMax.WormOutParameters.AdditionalOutParameters.StandardControllDin.Chord.Wheel;
                    result.Din.ChordMin.Worm = steepnessCalcDataMin.WormOutParameters.AdditionalOutParameters.StandardControllDin.Chord.Worm;
                    result.Din.ChordMin.Wheel = steepnessCalcDataMin.WormOutParameters.AdditionalOutParameters.StandardControllDin.Chord.Wheel;

                    result.Din.DimensionByRollMax.Worm = DinParameters.DimensionByRollCalc(WormToothType.Worm, result.Din.RollDiameter.Worm,
                                                                                        steepnessCalcDataMax.WormOutParameters.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Worm, 0);
                    // Max and min wheel dimensions use the nominal tooth count.
                    result.Din.DimensionByRollMax.Wheel = DinParameters.DimensionByRollCalc(WormToothType.Wheel, result.Din.RollDiameter.Wheel,
                                                                                        steepnessCalcDataMax.WormOutParameters.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Wheel,
                                                                                        steepnessCalcData.WormStandardGeometricalParameters.TeethNumber_z.Wheel);

                    result.Din.DimensionByRollMin.Worm = DinParameters.DimensionByRollCalc(WormToothType.Worm, result.Din.RollDiameter.Worm,
                                                                                        steepnessCalcDataMin.WormOutParameters.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Worm, 0);
                    result.Din.DimensionByRollMin.Wheel = DinParameters.DimensionByRollCalc(WormToothType.Wheel, result.Din.RollDiameter.Wheel,
                                                                                        steepnessCalcDataMin.WormOutParameters.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Wheel,
                                                                                        steepnessCalcData.WormStandardGeometricalParameters.TeethNumber_z.Wheel);
                    result.Din.GeneralNormalWheelMax = steepnessCalcDataMax.WormOutParameters.AdditionalOutParameters.StandardControllDin.GeneralNormalWheel;
                    result.Din.GeneralNormalWheelMin = steepnessCalcDataMin.WormOutParameters.AdditionalOutParameters.StandardControllDin.GeneralNormalWheel;
                }
                result.Din.WormChordIsCorrect = steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormChordIsCorrect;
                result.Din.WheelChordIsCorrect = steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelChordIsCorrect;

                result.Din.WormRusultRollIsCorrect = steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormRusultRollIsCorrect;
                result.Din.WheelRusultRollIsCorrect = steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelRusultRollIsCorrect;

                result.Din.WheelGeneralNormalIsCorrect = steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelGeneralNormalIsCorrect;

                // When any set's worm chord failed, all three worm chords are zeroed; the chord
                // flag keeps its copied value.
                if(!steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormChordIsCorrect
                   || !steepnessCalcDataMax.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormChordIsCorrect
                   || !steepnessCalcDataMin.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormChordIsCorrect)
                {
                    result.Din.Chord.Worm = 0.0;
                    result.Din.ChordMax.Worm = 0.0;
                    result.Din.ChordMin.Worm = 0.0;
                }

                // When any set failed the worm roll check, every worm roll value is zeroed and the
                // flag cleared.
                if (!steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormRusultRollIsCorrect
                   || !steepnessCalcDataMax.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormRusultRollIsCorrect
                   || !steepnessCalcDataMin.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormRusultRollIsCorrect)
                {
                    result.Din.DimensionByRoll.Worm = 0.0;
                    result.Din.DimensionByRollMax.Worm = 0.0;
                    result.Din.DimensionByRollMin.Worm= 0.0;
                    result.Din.MeasureDiameterByRoll.Worm = 0.0;
                    result.Din.WormRusultRollIsCorrect = false;
                }

                if (!steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelRusultRollIsCorrect
                   || !steepnessCalcDataMax.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelRusultRollIsCorrect
                   || !steepnessCalcDataMin.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelRusultRollIsCorrect)
                {
                    result.Din.DimensionByRoll.Wheel = 0.0;
                    result.Din.DimensionByRollMax.Wheel = 0.0;
                    result.Din.DimensionByRollMin.Wheel = 0.0;
                    result.Din.MeasureDiameterByRoll.Wheel = 0.0;
                    result.Din.WheelRusultRollIsCorrect = false;
                }

                // When any set's general normal failed, all general-normal values are zeroed and
                // the flag cleared.
                if (!steepnessCalcData.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelGeneralNormalIsCorrect
                   || !steepnessCalcDataMax.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelGeneralNormalIsCorrect
                   || !steepnessCalcDataMin.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelGeneralNormalIsCorrect)
                {
                    result.Din.GeneralNormalWheel = 0.0;
                    result.Din.GeneralNormalWheelMax = 0.0;
                    result.Din.GeneralNormalWheelMin = 0.0;                    
                    result.Din.MeasureDiameterGeneralNormalWheel = 0.0;
                    result.Din.WheelGeneralNormalIsCorrect = false;
                }
            }
            

            return result;
        }
    }
}
