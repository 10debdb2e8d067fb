/*
 * Computes gear contact-stress values: the acting stress sigmaH from a nominal stress and load
 * factors, the permissible stress sigmaHP from a limit stress times life, lubricant, velocity,
 * roughness, hardness and size factors divided by a minimum safety, and the ratio between the two.
 * All methods are static and share no state; they read geometry from EstimatedParameters,
 * Diameters, ExternalInternalDiameters and GearingBorders, and many branch on IsoDinSwitch to pick
 * one of two formula sets. DifferentSigmaHSigmaHP chains CalculateFactorZNT, CalculateSigmaHG,
 * CalculateSigmaHP and CalculateSigmaHPLonglife for one cycle count. ServiceLifeCycles calls it
 * over and over while stepping the cycle count, to find where acting and permissible stress meet.
 */
using System;
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Holds only static formulas, so callers may use the methods in any order; the caller must
    /// pass factors built for the same IsoDinSwitch value.
    /// </summary>
    internal class IsoContactStressCalculation
    {
        /// <summary>
        /// Returns how far the acting stress sigmaH lies from the permissible stress at
        /// loadCyclesNumber; a result of zero means that cycle count is exactly the life at which
        /// sigmaH becomes permissible.
        /// </summary>
        public static double DifferentSigmaHSigmaHP(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, IsoPitsPermissible isoPitsPermissible,
            double sHmin, double sigmaH, double sigmaHlim, double sigmaHGst, double factorZL, double factorZv, double factorZR, double factorZW, double factorZX,
            double loadCyclesNumber)
        {
            // ZNT is always taken for the Reference load type here, because the cycle-dependent
            // branches of CalculateFactorZNT exist only for that type.
            double factorZNT = CalculateFactorZNT(isoDinSwitch, isoMaterialsAbbreviation, isoPitsPermissible, IsoStrengthTypeLoad.Reference, loadCyclesNumber);
            double sigmaHG = CalculateSigmaHG(sigmaHlim, factorZNT, factorZL, factorZv, factorZR, factorZW, factorZX);
            double sigmaHP = CalculateSigmaHP(sHmin, sigmaHG);
            // The static permissible stress comes from the caller's sigmaHGst with the same
            // minimum safety, so both ends of the life curve share one safety level.
            double sigmaHPst = CalculateSigmaHP(sHmin, sigmaHGst);
            // Places the permissible stress on the power-law curve between the reference value and
            // the static value for the given cycle count.
            double sigmaHP1 = CalculateSigmaHPLonglife(isoDinSwitch, isoMaterialsAbbreviation, isoPitsPermissible, sigmaHP, sigmaHPst, loadCyclesNumber);
            // The absolute value makes the result a distance, so ServiceLifeCycles can search for
            // its minimum without knowing on which side sigmaH lies.
            return Math.Abs(sigmaH - sigmaHP1);
        }

        /// <summary>
        /// Finds the cycle count at which the acting stress equals the permissible stress by a
        /// coarse-to-fine walk from inputCyclesNumber that reverses direction and shrinks the step
        /// whenever the distance stops falling. Steps are inputCyclesNumber/10, then /100, /1000
        /// and so on, never less than 1. The search ends when a one-cycle step no longer helps,
        /// returning the last better count, or after the iteration limit, returning the last count
        /// tried.
        /// </summary>
        public static double ServiceLifeCycles(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, IsoPitsPermissible isoPitsPermissible, double sHmin, double sigmaH,
            double sigmaHlim, double sigmaHGst, double factorZL, double factorZv, double factorZR, double factorZW, double factorZX, double inputCyclesNumber)
        {
            // Upper bound on the number of steps; each step calls DifferentSigmaHSigmaHP once and
            // adds one entry to both lists.
            const int iterationValue = 1000000;
            double sign = 1;
            // Divisor of inputCyclesNumber that sets the step size; it grows tenfold on most
            // reversals, so every reversal after the first at a positive count refines the step.
            double signStep = 10;
            double step;
            double serviceLife = 0;
            List<double> differences = new List<double>();
            List<double> cyclesNumber = new List<double>();
            // Entry 0 of both lists is the starting point; from then on cyclesNumber[i] and
            // differences[i] always belong to the same step.
            cyclesNumber.Add(inputCyclesNumber);
            differences.Add(DifferentSigmaHSigmaHP(isoDinSwitch, isoMaterialsAbbreviation, isoPitsPermissible, sHmin, sigmaH, sigmaHlim, sigmaHGst, factorZL,
                factorZv, factorZR, factorZW, factorZX, cyclesNumber[0]));

            for (int i = 1; i <= iterationValue; i++)
            {
                // The step is derived from the starting count, not the current one. Example: input
                // 1000000 gives steps 100000, then 10000, 1000, 100, 10, 1 after each refining
                // reversal.
                step = Math.Floor(inputCyclesNumber / signStep);

                // For inputs below 10 the floor gives 0; a step of 1 keeps the walk moving and
                // lets the stop condition below be reached.
                if (step == 0)
                {
                    step = 1;
                }

                // Every step is taken from the previous point even after a reversal, so the walk
                // first goes back over the point it just left.
                cyclesNumber.Add(cyclesNumber[i - 1] + sign * step);
                differences.Add(DifferentSigmaHSigmaHP(isoDinSwitch, isoMaterialsAbbreviation, isoPitsPermissible, sHmin, sigmaH, sigmaHlim, sigmaHGst, factorZL,
                    factorZv, factorZR, factorZW, factorZX, cyclesNumber[i]));

                if (i > 0)
                {
                    // A distance that does not fall means the step passed the minimum or went the
                    // wrong way; a negative count is also treated as overshoot, since cycle counts
                    // below zero are not searched.
                    if (differences[i] >= differences[i - 1] || cyclesNumber[i] < 0)
                    {
                        // With a step of 1 the previous count cannot be improved on by this
                        // search, so it is returned as the service life.
                        if (step == 1)
                        {
                            serviceLife = cyclesNumber[i - 1];
                            break;
                        }

                        // Reverses the walk so the next step heads back towards the minimum just
                        // passed.
                        sign = -sign;

                        // At i == 1 the first step may simply have gone the wrong way, so the step
                        // is kept at full size for the reverse walk; a negative count also keeps
                        // the step so the walk can climb back above zero.
                        if (i > 1 && cyclesNumber[i] > 0)
                        {
                            signStep *= 10;
                        }
                    }
                }

                // Reached only when no one-cycle stop happened within the limit; the last tried
                // count is returned as the best known value.
                if (i == iterationValue)
                {
                    serviceLife = cyclesNumber[i];
                }
            }

            return serviceLife;
        }

        /// <summary>
        /// Acting contact stress: the nominal stress scaled by the single-pair factor (ZB or ZD)
        /// and the square root of the product of the four load factors. Example: factors KA=1.25,
        /// KV=1.1, KHbeta=1.2, KHAlfa=1.0 give sqrt(1.65)≈1.285 times factorZBorZD times sigmaH0.
        /// </summary>
        public static double CalculateSigmaH(double factorZBorZD, double sigmaH0, double factorKA, double factorKV, double factorKHbeta, double factorKHAlfa)
        {
            return factorZBorZD * sigmaH0 * Math.Sqrt(factorKA * factorKV * factorKHbeta * factorKHAlfa);
        }

        /// <summary>
        /// Limit contact stress for the gear pair: sigmaHlim multiplied by all six influence
        /// factors; a factor below 1 lowers the result, one above 1 raises it.
        /// </summary>
        public static double CalculateSigmaHG(double sigmaHlim, double factorZNT, double factorZL, double factorZv, double factorZR, double factorZW, double factorZX)
        {
            return sigmaHlim * factorZNT * factorZL * factorZv * factorZR * factorZW * factorZX;
        }

        /// <summary>
        /// Permissible stress is the limit stress divided by the minimum safety; sHmin must not be
        /// zero.
        /// </summary>
        public static double CalculateSigmaHP(double sHmin, double sigmaHG)
        {
            return sigmaHG / sHmin;
        }

        /// <summary>
        /// Interpolates the permissible stress on a log-log line that equals sigmaHPref at a
        /// reference cycle count and sigmaHPst at a lower count: result = sigmaHPref *
        /// (Nref/N)^(k*log10(sigmaHPst/sigmaHPref)). Example with k=0.7686 and Nref=2000000: at
        /// N=100000, Nref/N=20 and 0.7686*log10(20)≈1, so the result equals sigmaHPst.
        /// inputCyclesNumber must be positive for the logarithm-based power to be finite.
        /// </summary>
        public static double CalculateSigmaHPLonglife(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, IsoPitsPermissible isoPitsPermissible,
            double sigmaHPref, double sigmaHPst, double inputCyclesNumber)
        {
            // The cast iron and nitrided material group uses a reference count of 2000000 cycles.
            if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr ||
                isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr ||
                isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
            {
                // Only this material under ISO6336 uses the smaller exponent factor; with DIN it
                // falls through to the common value of the group.
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar && isoDinSwitch == IsoDinSwitch.ISO6336)
                {
                    return sigmaHPref * Math.Pow(2000000 / inputCyclesNumber, 0.7098 * Math.Log10(sigmaHPst / sigmaHPref));
                }
                else
                {
                    return sigmaHPref * Math.Pow(2000000 / inputCyclesNumber, 0.7686 * Math.Log10(sigmaHPst / sigmaHPref));
                }

            }
            else
            {
                // The remaining materials use a longer reference life; when some pits are allowed
                // the curve has two segments split at 1e7 cycles.
                if (isoPitsPermissible == IsoPitsPermissible.Some)
                {
                    // Below 1e7 cycles the curve runs to 3e8 with factor 0.3705, so sigmaHPst is
                    // reached at 3e8/500 = 600000 cycles, since 0.3705*log10(500)≈1.
                    if (inputCyclesNumber <= 1e+7)
                    {
                        return sigmaHPref * Math.Pow(3e+8 / inputCyclesNumber, 0.3705 * Math.Log10(sigmaHPst / sigmaHPref));
                    }
                    else
                    {
                        return sigmaHPref * Math.Pow(1e+9 / inputCyclesNumber, 0.2791 * Math.Log10(sigmaHPst / sigmaHPref));
                    }
                }
                else
                {
                    // Without permitted pits the line runs to 5e7 cycles and reaches sigmaHPst at
                    // 5e7/500 = 100000 cycles.
                    return sigmaHPref * Math.Pow(5e+7 / inputCyclesNumber, 0.3705 * Math.Log10(sigmaHPst / sigmaHPref));
                }
            }
        }

        /// <summary>
        /// Nominal contact stress: the product of ZH, ZE, ZEpsilon and ZBeta times
        /// sqrt(Ft*(u+1)/(d1*workingDepth*u)), with ratio as u; for an internal pair the caller
        /// supplies the ratio, as the formula itself never changes sign.
        /// </summary>
        public static double CalculateSigmaH0(double tangentialLoadFt, double workingDepth, double pitchDiameterPinion, double ratio,
            double factorZH, double factorZE, double factorZEpsilon, double factorZBeta)
        {
            return factorZH * factorZE * factorZEpsilon * factorZBeta * Math.Sqrt((tangentialLoadFt * (ratio + 1)) / (pitchDiameterPinion * workingDepth * ratio));
        }

        /// <summary>
        /// Computed safety against pitting: limit stress over acting stress; a value above 1 means
        /// the acting stress is below the limit.
        /// </summary>
        public static double CalculateSH(double sigmaH, double sigmaHG)
        {
            return sigmaHG / sigmaH;
        }

        /// <summary>
        /// Contact-ratio factor chosen by tooth angle: straight teeth use the transverse ratio
        /// only, helical teeth blend in the overlap ratio, and an overlap of 1 or more drops the
        /// straight-tooth term entirely.
        /// </summary>
        public static double CalculateFactorZEpsilon(EstimatedParameters estimatedParameters, TypeModelData typeModelData, GearingBorders gearingBorders)
        {
            double factorZEpsilon;
            double transverceContactRatio = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);
            double overlapRatio = OverlapCoefficientDinIso.OverlapRatio(estimatedParameters, typeModelData);

            // Straight teeth. Example: transverse ratio 1.6 gives sqrt(2.4/3)=sqrt(0.8)≈0.894.
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                factorZEpsilon = Math.Sqrt((4 - transverceContactRatio) / 3);
            }
            else
            {
                // Partial overlap weights the straight-tooth term by (1-overlap) and adds
                // overlap/transverse; at overlap 0 it equals the straight-tooth formula, and at
                // overlap 1 it equals the branch below.
                if (overlapRatio < 1)
                {
                    factorZEpsilon = Math.Sqrt((4 - transverceContactRatio) * (1 - overlapRatio) / 3 + overlapRatio / transverceContactRatio);
                }
                else
                {
                    // Full overlap. Example: transverse ratio 1.6 gives sqrt(0.625)≈0.79.
                    factorZEpsilon = Math.Sqrt(1 / transverceContactRatio);
                }
            }
            return factorZEpsilon;
        }

        /// <summary>
        /// Zone factor from the base helix angle, the working transverse angle computed from the
        /// center distance, and TanPressureAngle:
        /// sqrt(2*cos(betaB)*cos(alphaW)/(cos²(TanPressureAngle)*sin(alphaW))). The working angle
        /// is computed twice with the same inputs, so both calls must stay consistent.
        /// </summary>
        public static double CalculateFactorZH(Type gearingType, EstimatedParameters estimatedParameters, double teethNumberPinion, double teethNumberGear, double centerDistance)
        {
            return Math.Sqrt((2 * Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)) *
                Math.Cos(TangentGearingAngleWithCenterDistanceDinIso.Calculate(gearingType, estimatedParameters, teethNumberPinion, teethNumberGear, centerDistance))) /
                (Math.Pow(Math.Cos(estimatedParameters.TanPressureAngle), 2) *
                Math.Sin(TangentGearingAngleWithCenterDistanceDinIso.Calculate(gearingType, estimatedParameters, teethNumberPinion, teethNumberGear, centerDistance))));
        }

        /// <summary>
        /// Single-pair factor for the pinion: starts from CalculateCoefficientM1 and never returns
        /// less than 1.
        /// </summary>
        public static double CalculateFactorZB(Type gearingType, EstimatedParameters estimatedParameters, TypeModelData typeModelData, Diameters diameters, ExternalInternalDiameters externalInternalDiameters,
            GearingBorders gearingBorders, double teethNumberPinion, double teethNumberGear, double centerDistance)
        {
            double factorZB = CalculateCoefficientM1(gearingType, estimatedParameters, diameters, externalInternalDiameters, gearingBorders, teethNumberPinion, teethNumberGear, centerDistance);
            double overlapRatio = OverlapCoefficientDinIso.OverlapRatio(estimatedParameters, typeModelData);
            double transverceContactRatio = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);
            double factorZBOrZD;


            // A transverse ratio above 2 always yields 1, whatever the tooth angle.
            if (transverceContactRatio <= 2)
            {
                if (estimatedParameters.RadToothLeaningAngle == 0)
                {
                    factorZBOrZD = factorZB;

                    // Straight teeth keep M1 only when it exceeds 1.
                    if (factorZB < 1)
                    {
                        factorZBOrZD = 1;
                    }
                }
                else
                {
                    if (overlapRatio >= 1)
                    {
                        factorZBOrZD = 1;
                    }
                    else
                    {
                        // Helical teeth with partial overlap blend linearly from M1 towards 1.
                        // Example: M1=1.2, overlap 0.5 gives 1.2-0.5*0.2=1.1.
                        factorZBOrZD = factorZB - overlapRatio * (factorZB - 1);
                        if (factorZBOrZD < 1)
                        {
                            factorZBOrZD = 1;
                        }
                    }

                }
            }
            else
            {
                factorZBOrZD = 1;
            }

            return factorZBOrZD;
        }

        /// <summary>
        /// Single-pair factor for the gear: same rules as CalculateFactorZB but from
        /// CalculateCoefficientM2, and fixed at 1 for any pair that is not External.
        /// </summary>
        public static double CalculateFactorZD(Type gearingType, EstimatedParameters estimatedParameters, TypeModelData typeModelData, Diameters diameters, ExternalInternalDiameters externalInternalDiameters,
            GearingBorders gearingBorders, double teethNumberPinion, double teethNumberGear, double centerDistance)
        {
            double factorZD = CalculateCoefficientM2(gearingType, estimatedParameters, diameters, externalInternalDiameters, gearingBorders, teethNumberPinion, teethNumberGear, centerDistance);
            double overlapRatio = OverlapCoefficientDinIso.OverlapRatio(estimatedParameters, typeModelData);
            double transverceContactRatio = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);
            double factorZD1;

            // For internal gearing the factor is always 1, so M2 is computed but not used on that
            // path.
            if (gearingType == Type.External)
            {
                if (transverceContactRatio <= 2)
                {
                    if (estimatedParameters.RadToothLeaningAngle == 0)
                    {
                        factorZD1 = factorZD;

                        if (factorZD < 1)
                        {
                            factorZD1 = 1;
                        }
                    }
                    else
                    {
                        if (overlapRatio >= 1)
                        {
                            factorZD1 = 1;
                        }
                        else
                        {
                            factorZD1 = factorZD - overlapRatio * (factorZD - 1);

                            if (factorZD1 < 1)
                            {
                                factorZD1 = 1;
                            }
                        }
                    }
                }
                else
                {
                    factorZD1 = 1;
                }
            }
            else
            {
                factorZD1 = 1;
            }

            return factorZD1;
        }

        /// <summary>
        /// Ratio from the tangent of the working angle over the square root of a product of two
        /// terms built from tip-to-base diameter ratios of pinion and gear; the pinion term
        /// subtracts one pitch angle 2π/z1, the gear term subtracts (transverse ratio − 1) pitch
        /// angles of the gear. If a bracket becomes negative the square root yields NaN.
        /// </summary>
        public static double CalculateCoefficientM1(Type gearingType, EstimatedParameters estimatedParameters, Diameters diameters, ExternalInternalDiameters externalInternalDiameters, GearingBorders gearingBorders,
            double teethNumberPinion, double teethNumberGear, double centerDistance)
        {
            double transverceContactRatio = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);
            return Math.Tan(TangentGearingAngleWithCenterDistanceDinIso.Calculate(gearingType, estimatedParameters, teethNumberPinion, teethNumberGear, centerDistance)) /
            Math.Sqrt((Math.Sqrt(Math.Pow(externalInternalDiameters.Da1, 2) / Math.Pow(diameters.PinionBasicDiameter, 2) - 1) - 2 * Math.PI / teethNumberPinion) *
            (Math.Sqrt(Math.Pow(externalInternalDiameters.Da2, 2) / Math.Pow(diameters.GearBasicDiameter, 2) - 1) - (transverceContactRatio - 1) * 2 * Math.PI / teethNumberGear));
        }

        /// <summary>
        /// Mirror of CalculateCoefficientM1 with pinion and gear swapped: the gear term subtracts
        /// one gear pitch angle and the pinion term uses the transverse ratio.
        /// </summary>
        public static double CalculateCoefficientM2(Type gearingType, EstimatedParameters estimatedParameters, Diameters diameters, ExternalInternalDiameters externalInternalDiameters, GearingBorders gearingBorders,
            double teethNumberPinion, double teethNumberGear, double centerDistance)
        {
            double transverceContactRatio = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);
            return Math.Tan(TangentGearingAngleWithCenterDistanceDinIso.Calculate(gearingType, estimatedParameters, teethNumberPinion, teethNumberGear, centerDistance)) /
            Math.Sqrt((Math.Sqrt(Math.Pow(externalInternalDiameters.Da2, 2) / Math.Pow(diameters.GearBasicDiameter, 2) - 1) - 2 * Math.PI / teethNumberGear) *
            (Math.Sqrt(Math.Pow(externalInternalDiameters.Da1, 2) / Math.Pow(diameters.PinionBasicDiameter, 2) - 1) - (transverceContactRatio - 1) * 2 * Math.PI / teethNumberPinion));
        }

        /// <summary>
        /// Elasticity factor from the two moduli and Poisson ratios:
        /// sqrt(1/(π*((1-ν1²)/E1+(1-ν2²)/E2))). Its unit follows the unit of the moduli passed in.
        /// </summary>
        public static double CalculateFactorZE(double elasticityModulusPinion, double elasticityModulusGear, double poissonRatioPinion, double poissonRatioGear)
        {
            return Math.Sqrt(1 / (Math.PI * ((1 - Math.Pow(poissonRatioPinion, 2)) / elasticityModulusPinion + (1 - Math.Pow(poissonRatioGear, 2)) / elasticityModulusGear)));
        }

        /// <summary>
        /// Helix factor: ISO6336 uses sqrt(1/cos β), raising the factor above 1 for helical teeth;
        /// the other setting uses sqrt(cos β), lowering it. Both give 1 for straight teeth.
        /// </summary>
        public static double CalculateFactorZBeta(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters)
        {
            double factorZBeta;

            if (isoDinSwitch == IsoDinSwitch.ISO6336)
            {
                factorZBeta = Math.Sqrt(1 / Math.Cos(estimatedParameters.RadToothLeaningAngle));
            }
            else
            {
                factorZBeta = Math.Sqrt(Math.Cos(estimatedParameters.RadToothLeaningAngle));
            }
            return factorZBeta;
        }

        /// <summary>
        /// Life factor against load cycles, chosen by standard, material group, load type and pits
        /// setting. Only the Reference load type depends on cycles: fixed values up to 100000 (DIN:
        /// 600000 for some groups), then values interpolated on log10 of cycles between the end
        /// points passed to HardnessConversion.LinearInterpolation. Any other load type returns the
        /// group's fixed value. Example ISO, other material, no pits: 1.6 at 100000, 1 at 5e7,
        /// heading to 0.925 at 1e10.
        /// </summary>
        public static double CalculateFactorZNT(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, IsoPitsPermissible isoPitsPermissible,
            IsoStrengthTypeLoad isoStrengthTypeLoad, double loadCyclesNumber)
        {
            double factorZNT;

            // ISO6336 branches split the curve into several segments and allow factors below 1 at
            // high cycle counts, limited to 0.85 at the end.
            if (isoDinSwitch == IsoDinSwitch.ISO6336)
            {
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 100000)
                        {
                            factorZNT = 1.1;
                        }
                        else if (loadCyclesNumber > 100000 && loadCyclesNumber < 2000000)
                        {
                            // Between 100000 and 2000000 cycles the factor falls from 1.1 to 1
                            // along log10 of cycles.
                            factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(2000000), 1.1, 1, Math.Log10(loadCyclesNumber));
                        }
                        else
                        {
                            factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(2000000), Math.Log10(1e+10), 1, 0.925, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        factorZNT = 1.1;
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr ||
                    isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr)
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 100000)
                        {
                            factorZNT = 1.3;
                        }
                        else if (loadCyclesNumber > 100000 && loadCyclesNumber < 2000000)
                        {
                            factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(2000000), 1.3, 1, Math.Log10(loadCyclesNumber));
                        }
                        else
                        {
                            factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(2000000), Math.Log10(1e+10), 1, 0.925, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        factorZNT = 1.3;
                    }
                }
                else
                {
                    // Every material not in the two groups above lands here, with a start value of
                    // 1.6.
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (isoPitsPermissible == IsoPitsPermissible.Some)
                        {
                            if (loadCyclesNumber <= 100000)
                            {
                                factorZNT = 1.6;
                            }
                            else if (loadCyclesNumber > 100000 && loadCyclesNumber < 10000000)
                            {
                                factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(10000000), 1.6, 1.3, Math.Log10(loadCyclesNumber));
                            }
                            else if (loadCyclesNumber >= 10000000 && loadCyclesNumber <= 1e+9)
                            {
                                factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(10000000), Math.Log10(1e+9), 1.3, 1, Math.Log10(loadCyclesNumber));
                            }
                            else
                            {
                                // Beyond 1e9 cycles the end points run from 1 at 1e9 to 0.925 at
                                // 1e10.
                                factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(1e+9), Math.Log10(1e+10), 1, 0.925, Math.Log10(loadCyclesNumber));
                            }
                        }
                        else
                        {
                            if (loadCyclesNumber <= 100000)
                            {
                                factorZNT = 1.6;
                            }
                            else if (loadCyclesNumber > 100000 && loadCyclesNumber < 50000000)
                            {
                                factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(50000000), 1.6, 1, Math.Log10(loadCyclesNumber));
                            }
                            else
                            {
                                factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(50000000), Math.Log10(1e+10), 1, 0.925, Math.Log10(loadCyclesNumber));
                            }
                        }
                    }
                    else
                    {
                        factorZNT = 1.6;
                    }
                }

                // Lower bound for the ISO branches; it only matters for counts outside the
                // interpolation end points.
                if (factorZNT < 0.85)
                {
                    factorZNT = 0.85;
                }
            }
            else
            {
                // The DIN branches use one falling segment per group and never let the factor drop
                // below 1, since any lower value is raised at the end.
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 100000)
                        {
                            factorZNT = 1.1;
                        }
                        else
                        {
                            factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(2000000), 1.1, 1, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        factorZNT = 1.1;
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr ||
                    isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr)
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 100000)
                        {
                            factorZNT = 1.3;
                        }
                        else
                        {
                            factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(2000000), 1.3, 1, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        factorZNT = 1.3;
                    }
                }
                else
                {
                    // ERichPearlit and StCast share the 600000 to 1e9 segment regardless of the
                    // pits setting.
                    if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.ERichPearlit || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast)
                    {
                        if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                        {
                            if (loadCyclesNumber <= 600000)
                            {
                                factorZNT = 1.6;
                            }
                            else
                            {
                                factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(600000), Math.Log10(1e+9), 1.6, 1, Math.Log10(loadCyclesNumber));
                            }
                        }
                        else
                        {
                            factorZNT = 1.6;
                        }
                    }
                    else
                    {
                        if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                        {
                            if (isoPitsPermissible == IsoPitsPermissible.Some)
                            {
                                if (loadCyclesNumber <= 600000)
                                {
                                    factorZNT = 1.6;
                                }
                                else
                                {
                                    factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(600000), Math.Log10(1e+9), 1.6, 1, Math.Log10(loadCyclesNumber));
                                }
                            }
                            else
                            {
                                if (loadCyclesNumber <= 100000)
                                {
                                    factorZNT = 1.6;
                                }
                                else
                                {
                                    factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(50000000), 1.6, 1, Math.Log10(loadCyclesNumber));
                                }
                            }
                        }
                        else
                        {
                            factorZNT = 1.6;
                        }
                    }
                }

                // DIN keeps the factor at 1 or above, so above the end of each segment the
                // permissible stress stops falling.
                if (factorZNT < 1)
                {
                    factorZNT = 1;
                }
            }

            return factorZNT;
        }

        /// <summary>
        /// Lubricant factor: CZL + 4*(1-CZL)*viscosityf, where viscosityf comes from the viscosity
        /// class via StandardValuesLoader; a new IsoLubricantViscosityParameters object is built on
        /// each call.
        /// </summary>
        public static double CalculateFactorZL(IsoDinSwitch isoDinSwitch, ISOLubricantViscosityClass iSOLubricantViscosityClass, StandardValuesLoader standardValuesLoader, double sigmaHlim)
        {
            double viscosityf = new IsoLubricantViscosityParameters().Calculate(isoDinSwitch, iSOLubricantViscosityClass, standardValuesLoader).Viscosityf;
            double coefficientCZL = CalculateCoefficientCZL(sigmaHlim);
            return coefficientCZL + 4 * (1 - coefficientCZL) * viscosityf;
        }

        /// <summary>
        /// Exponent coefficient depending on the limit stress: 0.83 below 850, 0.91 above 1200, and
        /// linear in between.
        /// </summary>
        public static double CalculateCoefficientCZL(double sigmaHlim)
        {
            double coefficientCZL;

            if (sigmaHlim < 850)
            {
                coefficientCZL = 0.83;
            }
            else if (sigmaHlim >= 850 && sigmaHlim <= 1200)
            {
                // The line joins the two constant ends: 850/4375+0.6357=0.83 and
                // 1200/4375+0.6357≈0.91, so the coefficient has no jump at either boundary.
                coefficientCZL = sigmaHlim / 4375 + 0.6357;
            }
            else
            {
                coefficientCZL = 0.91;
            }
            return coefficientCZL;
        }

        /// <summary>
        /// Velocity factor built from the same CZL coefficient plus 0.02 and the tangential
        /// velocity derived from revolution and the pinion pitch diameter.
        /// </summary>
        public static double CalculateFactorZv(double revolution, double pitchDiameterPinion, double sigmaHlim)
        {
            double coefficientCZL = CalculateCoefficientCZL(sigmaHlim);
            double velocityTangential = IsoDynamicParametersCalculation.CalculateTangentialVelocity(revolution, pitchDiameterPinion);
            double coefficientCZv = coefficientCZL + 0.02;
            // As velocity grows, 32/v shrinks and the factor rises towards
            // CZv+2*(1-CZv)/sqrt(0.8); a velocity of zero makes 32/v infinite and the factor equal
            // to CZv.
            return coefficientCZv + 2 * (1 - coefficientCZv) / Math.Sqrt(0.8 + 32 / velocityTangential);
        }

        /// <summary>
        /// Roughness factor: the mean Rz of both flanks, rescaled to a reference curvature, then
        /// (3/Rz)^CZR. Rougher flanks than 3 lower the factor below 1.
        /// </summary>
        public static double CalculateFactorZR(IsoDinSwitch isoDinSwitch, Type gearingType, Diameters diameters,
            GearingBorders gearingBorders, double roughnessRzPinion, double roughnessRzGear, double sigmaHlim)
        {
            double roughnessRz10 = (roughnessRzPinion + roughnessRzGear) / 2;
            double relativeCurvatureRadiusRho = CalculateRelativeCurvatureRadius(gearingType, diameters, gearingBorders);
            double parameterA = CalculateParameterA(diameters, gearingBorders);
            double roughnessRz;

            if (isoDinSwitch == IsoDinSwitch.ISO6336)
            {
                // ISO6336 scales by the relative curvature radius; a radius of 10 leaves the mean
                // unchanged.
                roughnessRz = roughnessRz10 * Math.Pow(10.0 / relativeCurvatureRadiusRho, 1.0 / 3.0);
            }
            else
            {
                // The other setting scales by the sum of the two curvature radii; a sum of 100
                // leaves the mean unchanged.
                roughnessRz = roughnessRz10 * Math.Pow(100 / parameterA, 1.0 / 3.0);
            }

            double coefficientCZR = CalculateCoefficientCZR(sigmaHlim);

            return Math.Pow(3.0 / roughnessRz, coefficientCZR);
        }

        /// <summary>
        /// Relative curvature radius at the working angle: rho1*rho2/(rho1+rho2), with the gear
        /// radius taken negative for non-External pairs. Example: rho1=10 and rho2=30 give 7.5 for
        /// external and 10*(-30)/(10-30)=15 for internal gearing.
        /// </summary>
        public static double CalculateRelativeCurvatureRadius(Type gearingType, Diameters diameters, GearingBorders gearingBorders)
        {
            double rho1 = 0.5 * diameters.PinionBasicDiameter * Math.Tan(gearingBorders.GearingAngle);
            double symmetry;

            if (gearingType == Type.External)
            {
                symmetry = 1;
            }
            else
            {
                // The negative gear radius turns the combined radius into a larger positive value,
                // since concave and convex flanks fit more closely.
                symmetry = -1;
            }

            double rho2 = 0.5 * symmetry * diameters.GearBasicDiameter * Math.Tan(gearingBorders.GearingAngle);
            return rho1 * rho2 / (rho1 + rho2);
        }

        /// <summary>
        /// Sum of the pinion and gear curvature radii at the working angle, without a sign change
        /// for internal gearing; used only by the DIN branch of CalculateFactorZR.
        /// </summary>
        public static double CalculateParameterA(Diameters diameters, GearingBorders gearingBorders)
        {
            double rho1 = 0.5 * diameters.PinionBasicDiameter * Math.Tan(gearingBorders.GearingAngle);
            double rho2 = 0.5 * diameters.GearBasicDiameter * Math.Tan(gearingBorders.GearingAngle);
            return rho1 + rho2;
        }

        /// <summary>
        /// Roughness exponent: 0.15 below 850, 0.08 above 1200, and linear in between.
        /// </summary>
        public static double CalculateCoefficientCZR(double sigmaHlim)
        {
            double coefficientCZR;

            if (sigmaHlim < 850)
            {
                coefficientCZR = 0.15;
            }
            else if (sigmaHlim >= 850 && sigmaHlim <= 1200)
            {
                // At 850 this gives 0.32-0.17=0.15 and at 1200 it gives 0.32-0.24=0.08, matching
                // both constant ends.
                coefficientCZR = 0.32 - 0.0002 * sigmaHlim;
            }
            else
            {
                coefficientCZR = 0.08;
            }

            return coefficientCZR;
        }

        /// <summary>
        /// Work-hardening factor from the softer of the two flanks, with hardness converted to HB:
        /// either the user's hardness in its own unit or the nominal hardness of the material table
        /// row. Under ISO6336 the Reference case also includes equivalent roughness, and the result
        /// is never below 1; the DIN branch uses hardness only.
        /// </summary>
        public static double CalculateFactorZW(IsoDinSwitch isoDinSwitch, IsoSigmaLimTableParameters isoSigmaLimTableParametersPinion, IsoSigmaLimTableParameters isoSigmaLimTableParametersGear,
            IsoStrengthTypeLoad isoStrengthTypeLoad, ISOLubricantViscosityClass iSOLubricantViscosityClass, bool userInputHardnessPinion, TypeHardnessUnit typeHardnessUnitPinion, double toothFlanksHardnessPinion,
            bool userInputHardnessGear, TypeHardnessUnit typeHardnessUnitGear, double toothFlanksHardnessGear, StandardValuesLoader standardValuesLoader, Type gearingType, Diameters diameters,
            GearingBorders gearingBorders, double roughnessRzPinion, double roughnessRzGear, double revolution, double pitchDiameterPinion)
        {
            double hardnessPinionHB;
            double hardnessGearHB;

            if (userInputHardnessPinion)
            {
                hardnessPinionHB = HardnessConversion.Calculate(toothFlanksHardnessPinion, typeHardnessUnitPinion, TypeHardnessUnit.HB, standardValuesLoader);
            }
            else
            {
                hardnessPinionHB = HardnessConversion.Calculate(isoSigmaLimTableParametersPinion.NominalHardness,
                     isoSigmaLimTableParametersPinion.TypeHardnessUnit, TypeHardnessUnit.HB, standardValuesLoader);
            }

            if (userInputHardnessGear)
            {
                hardnessGearHB = HardnessConversion.Calculate(toothFlanksHardnessGear, typeHardnessUnitGear, TypeHardnessUnit.HB, standardValuesLoader);
            }
            else
            {
                hardnessGearHB = HardnessConversion.Calculate(isoSigmaLimTableParametersGear.NominalHardness,
                     isoSigmaLimTableParametersGear.TypeHardnessUnit, TypeHardnessUnit.HB, standardValuesLoader);
            }

            // The smaller HB value decides the factor; equal values keep the pinion value.
            double hardnessMinHB = hardnessPinionHB;

            if (hardnessPinionHB > hardnessGearHB)
            {
                hardnessMinHB = hardnessGearHB;
            }

            double factorZW;

            // Only the ISO6336 branch needs roughness, so the lubricant and velocity inputs affect
            // the result only there.
            if (isoDinSwitch == IsoDinSwitch.ISO6336)
            {
                double roughnessRzH = CalculateEquivalentRoughnessRZH(isoDinSwitch, iSOLubricantViscosityClass, standardValuesLoader, gearingType, diameters,
                    gearingBorders, roughnessRzPinion, roughnessRzGear, revolution, pitchDiameterPinion);

                if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                {
                    if (hardnessMinHB < 130)
                    {
                        factorZW = 1.2 * Math.Pow(3.0 / roughnessRzH, 0.15);
                    }
                    else if (hardnessMinHB >= 130 && hardnessMinHB <= 470)
                    {
                        // Example: 300 HB gives 1.2-170/1700=1.1, then multiplied by (3/RzH)^0.15,
                        // which is at most 1 because RzH is limited to 3 or more.
                        factorZW = (1.2 - (hardnessMinHB - 130) / 1700.0) * Math.Pow(3.0 / roughnessRzH, 0.15);
                    }
                    else
                    {
                        factorZW = Math.Pow(3.0 / roughnessRzH, 0.15);
                    }
                }
                else
                {
                    // Non-Reference load uses a hardness-only line from 1.05 at 130 HB downwards;
                    // the limit below keeps the result at 1 once the line falls under it.
                    if (hardnessMinHB < 130)
                    {
                        factorZW = 1.05;
                    }
                    else if (hardnessMinHB >= 130 && hardnessMinHB <= 470)
                    {
                        factorZW = 1.05 - (hardnessMinHB - 130) / 680.0;
                    }
                    else
                    {
                        factorZW = 1;
                    }
                }

                // Any ISO result under 1 is raised to 1, so softer-flank gains never turn into a
                // penalty.
                if (factorZW < 1)
                {
                    factorZW = 1;
                }
            }
            else
            {
                // DIN uses the same 1.2 to 1 hardness line without roughness; at 470 HB it gives
                // 1.2-340/1700=1.0, matching the value above 470.
                if (hardnessMinHB < 130)
                {
                    factorZW = 1.2;
                }
                else if (hardnessMinHB > 470)
                {
                    factorZW = 1;
                }
                else
                {
                    factorZW = 1.2 - (hardnessMinHB - 130) / 1700.0;
                }
            }

            return factorZW;
        }

        /// <summary>
        /// Equivalent roughness from the pinion Rz, the relative curvature radius, the
        /// pinion-to-gear roughness ratio, and the product of viscosity at 40 degrees and
        /// tangential velocity. The result is limited to the range 3 to 16, which keeps
        /// (3/RzH)^0.15 in CalculateFactorZW between about 0.78 and 1.
        /// </summary>
        public static double CalculateEquivalentRoughnessRZH(IsoDinSwitch isoDinSwitch, ISOLubricantViscosityClass iSOLubricantViscosityClass, StandardValuesLoader standardValuesLoader,
            Type gearingType, Diameters diameters, GearingBorders gearingBorders, double roughnessRzPinion, double roughnessRzGear, double revolution, double pitchDiameterPinion)
        {
            double viscosity40 = new IsoLubricantViscosityParameters().Calculate(isoDinSwitch, iSOLubricantViscosityClass, standardValuesLoader).Viscosity40;
            double velocityTangential = IsoDynamicParametersCalculation.CalculateTangentialVelocity(revolution, pitchDiameterPinion);
            double relativeCurvatureRadiusRho = CalculateRelativeCurvatureRadius(gearingType, diameters, gearingBorders);
            double roughnessRZH = roughnessRzPinion * Math.Pow(10.0 / relativeCurvatureRadiusRho, 0.33) * Math.Pow(roughnessRzPinion / roughnessRzGear, 0.66) /
                Math.Pow(viscosity40 * velocityTangential / 1500.0, 0.33);

            // Upper limit: very rough or thinly lubricated flanks are counted as 16.
            if (roughnessRZH > 16)
            {
                roughnessRZH = 16;
            }

            if (roughnessRZH < 3)
            {
                roughnessRZH = 3;
            }

            return roughnessRZH;
        }

        /// <summary>
        /// Size factor: 1 under ISO6336 and for non-Reference load; under DIN with Reference load
        /// it falls with the module for nitrided and Eh/IF materials and stays 1 for the rest.
        /// </summary>
        public static double CalculateFactorZX(IsoDinSwitch isoDinSwitch, IsoStrengthTypeLoad isoStrengthTypeLoad, IsoMaterialsAbbreviation isoMaterialsAbbreviation, EstimatedParameters estimatedParameters)
        {
            double factorZX;

            if (isoDinSwitch == IsoDinSwitch.ISO6336)
            {
                factorZX = 1;
            }
            else
            {
                if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                {
                    if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr ||
                        isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr)
                    {
                        // For the nitrided group the factor is 1 up to module 10 and 0.9 from
                        // module 30.
                        if (estimatedParameters.Module <= 10)
                        {
                            factorZX = 1;
                        }
                        else if (estimatedParameters.Module > 10 && estimatedParameters.Module < 30)
                        {
                            // Joins both ends: module 10 gives 1.0 and module 30 gives 0.9.
                            factorZX = 1.05 - 0.005 * estimatedParameters.Module;
                        }
                        else
                        {
                            factorZX = 0.9;
                        }
                    }
                    else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF)
                    {
                        if (estimatedParameters.Module <= 7.5)
                        {
                            factorZX = 1;
                        }
                        else if (estimatedParameters.Module > 7.5 && estimatedParameters.Module < 30)
                        {
                            // Module 7.5 gives 0.9975 and module 30 gives 0.75, so this line meets
                            // the constant value at 30 but starts slightly below 1 at 7.5.
                            factorZX = 1.08 - 0.011 * estimatedParameters.Module;
                        }
                        else
                        {
                            factorZX = 0.75;
                        }
                    }
                    else
                    {
                        factorZX = 1;
                    }
                }
                else
                {
                    factorZX = 1;
                }
            }

            return factorZX;
        }
    }
}
