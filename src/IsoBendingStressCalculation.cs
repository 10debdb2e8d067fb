/*
 * Computes tooth-root bending stress, its permissible value and the factors behind both, for
 * external and internal cylindrical gears, with methods branching on IsoDinSwitch, the gear Type
 * and the material group. The class has no fields and every method is static, so data moves only
 * through arguments; helpers such as CalculateParameterG, CalculateParameterRofPv and the
 * virtual-diameter chain dn → dbn/dan → den are recomputed inside each caller. The root geometry
 * depends on angleTeta, which the caller gets from CalculateAngleTeta with the same switch, type
 * and cutter data. It then passes that angle on to sFn, hFe, roF and the YF, YS and YDelta factors
 * built on them. Working stress is SigmaF0 times load factors; permissible stress is SigmaFlim
 * times the Y factors divided by SFmin, and ServiceLifeCycles searches for the cycle count where
 * the two meet.
 */
namespace SelroLia.Gears.Plugin
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Класс с методами для расчетов и изменений, относящихся к изгибной прочности зубьев цилиндрических внешнего и внутреннего зацеплений по ISO DIN
    /// </summary>
    internal class IsoBendingStressCalculation
    {
        /// <summary>
        /// Метод расчета разницы изгибного напряжения SigmaF и допускаемого напряжения изгиба SigmaFP в зубьях на долгий срок по ISO DIN
        /// </summary>
        public static double DifferentSigmaFSigmaFP(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sFmin, double sigmaF, double sigmaFlim, double sigmaFGst, double factorYST, double factorYDeltaRelT, double factorYRRelT, double factorYX, double loadCyclesNumber)
        {
            // Only YNT changes with the cycle count here, and it is always taken for the Reference
            // load type; sigmaFGst arrives ready-made and is only divided by sFmin, so sigmaFPst
            // stays fixed while sigmaFP follows the cycle count.
            double factorYNT = CalculateFactorYNT(isoDinSwitch, isoMaterialsAbbreviation, IsoStrengthTypeLoad.Reference, loadCyclesNumber);
            double sigmaFG = CalculateSigmaFG(sigmaFlim, factorYST, factorYNT, factorYDeltaRelT, factorYRRelT, factorYX);
            double sigmaFP = CalculateSigmaFP(sFmin, sigmaFG);
            double sigmaFPst = CalculateSigmaFP(sFmin, sigmaFGst);
            double sigmaFPLongLife = CalculateSigmaFPLongLife(isoMaterialsAbbreviation, sigmaFP, sigmaFPst, loadCyclesNumber);
            // The absolute value makes the result zero where SigmaF equals the long-life
            // permissible stress and positive on either side, so ServiceLifeCycles can treat it as
            // a function to minimise.
            double diff = Math.Abs(sigmaF - sigmaFPLongLife);
            return diff;
        }

        /// <summary>
        /// Метод расчета эквивалентного количества циклов нагрузки (Эквивалентный срок службы передачи в циклах)
        /// </summary>
        public static double ServiceLifeCycles(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sFmin, double sigmaF, double sigmaFlim, double sigmaFGst, double factorYST, double factorYDeltaRelT, double factorYRRelT, double factorYX, double inputCyclesNumber)
        {
            // vectorN holds every visited cycle count and vectorDiff the matching |SigmaF −
            // SigmaFP| values, index for index. h is the direction (+1 or −1), and n is the
            // divisor that sets the step size as floor(inputCyclesNumber / n); n starts at 10, so
            // the first steps are a tenth of the input.
            List<double> vectorDiff = new List<double>();
            List<double> vectorN = new List<double>();
            double h = 1;
            double n = 10;
            double minH;
            double N = 0;

            vectorN.Add(inputCyclesNumber);
            // The starting point is the caller's cycle count, giving the baseline difference that
            // the first step is compared against.
            vectorDiff.Add(DifferentSigmaFSigmaFP(isoDinSwitch, isoMaterialsAbbreviation, sFmin, sigmaF, sigmaFlim, sigmaFGst, factorYST, factorYDeltaRelT, factorYRRelT, factorYX, vectorN[0]));

            // For the maximal number of iterations
            int numberOfIterations = 1000000;
            for (int i = 1; i <= numberOfIterations; i++)
            {
                // The step always comes from the fixed input value, not the current position, so
                // it only shrinks when n grows. Example: input 1,000,000 gives steps of 100000,
                // then 10000, 1000 and so on. Once n exceeds the input, floor gives 0 and the step
                // is raised to 1 cycle, the finest resolution.
                minH = Math.Floor(inputCyclesNumber / n);
                if (minH == 0)
                {
                    minH = 1;
                }
                // Each new point is the previous one plus a signed step, so after a reversal the
                // walk continues from the point that was just rejected.
                vectorN.Add(vectorN[i - 1] + h * minH);
                vectorDiff.Add(DifferentSigmaFSigmaFP(isoDinSwitch, isoMaterialsAbbreviation, sFmin, sigmaF, sigmaFlim, sigmaFGst, factorYST, factorYDeltaRelT, factorYRRelT, factorYX, vectorN[i]));

                if (i > 0)
                {
                    // A step that does not lower the difference, or that lands on a negative cycle
                    // count, means the minimum was passed or the walk left the valid range.
                    if (vectorDiff[i] >= vectorDiff[i - 1] || vectorN[i] < 0)
                    {
                        // At a one-cycle step no finer search is possible, so the previous point
                        // is the best one found and the search ends there.
                        if (minH == 1)
                        {
                            N = vectorN[i - 1];
                            break;
                        }
                        else
                        {
                            // Reversing the direction alone keeps the step. The tenfold refinement
                            // is skipped on the very first iteration and when the new point is not
                            // positive. Trace for input 1e6: 1.1e6 is worse, so the walk turns
                            // back at the same 1e5 step to 1.0e6, and later reversals cut the step
                            // to 1e4, 1e3 and so on.
                            h = -h;
                            if (i > 1 && vectorN[i] > 0)
                            {
                                n *= 10;
                            }
                        }
                    }
                }

                // If the loop reaches its iteration cap without meeting a one-cycle reversal, the
                // last visited point is returned.
                if (i == numberOfIterations)
                {
                    N = vectorN[i];
                }
            }

            // N stays 0 only if the loop never assigns it; both exits above assign a visited cycle
            // count.
            return N;
        }

        /// <summary>
        /// Метод расчета изгибного напряжения у корня зубца колеса SigmaF0
        /// </summary>
        public static double CalculateSigmaF(double sigmaF0, double factorKA, double factorKV, double factorKFbeta, double factorKFAlfa)
        {
            // Nominal stress times the application, dynamic, face and transverse load factors;
            // e.g. 100 × 1.25 × 1.1 × 1.2 × 1.0 = 165.
            double sigmaF = sigmaF0 * factorKA * factorKV * factorKFbeta * factorKFAlfa;
            return sigmaF;
        }

        /// <summary>
        /// Метод расчета изгибного напряжения у корня зубца колеса для ДОЛГОГО срока службы SigmaFG
        /// </summary>
        public static double CalculateSigmaFG(double sigmaFlim, double factorYST, double factorYNT, double factorYDeltaRelT, double factorYRRelT, double factorYX)
        {
            // Plain product of the endurance limit and five Y factors; with YST = 2 and the rest
            // 1, SigmaFG is twice SigmaFlim.
            double sigmaFG = sigmaFlim * factorYST * factorYNT * factorYDeltaRelT * factorYRRelT * factorYX;
            return sigmaFG;
        }

        /// <summary>
        /// Метод расчета допускаемого напряжения изгиба SigmaFP
        /// </summary>
        public static double CalculateSigmaFP(double sFmin, double sigmaFG)
        {
            // sFmin divides the stress, so sFmin = 2 halves SigmaFG; sFmin = 0 gives infinity
            // under double arithmetic.
            double sigmaFP = sigmaFG / sFmin;
            return sigmaFP;
        }

        /// <summary>
        /// Метод расчета допускаемого напряжения изгиба для уточнения теоретической долговечности (Для дальнейшего сравнения с SigmaF)
        /// </summary>
        public static double CalculateSigmaFPLongLife(IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sigmaFPref, double sigmaFPst, double inputCyclesNumber)
        {
            // The result is sigmaFPref·(3e6/N)^(k·log10(sigmaFPst/sigmaFPref)). At N = 3e6 the
            // base is 1 and the result equals sigmaFPref. The exponent k is chosen per material
            // group: 0.2876 = 1/log10(3000), so the first group reaches sigmaFPst exactly at N =
            // 1000; 0.4037 = 1/log10(300), so the other materials reach it at N = 10000.
            double sigmaFPLongLife;
            if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG)
            {
                // Example with sigmaFPst/sigmaFPref = 2 and N = 30000: exponent 0.2876 × 0.301 ≈
                // 0.0866, and 100^0.0866 ≈ 1.49, so the result is about 1.49·sigmaFPref.
                sigmaFPLongLife = Math.Pow(3000000 / inputCyclesNumber, 0.2876 * Math.Log10(sigmaFPst / sigmaFPref)) * sigmaFPref;
            }
            else
            {
                // Same ratio and N with k = 0.4037: exponent ≈ 0.1215, and 100^0.1215 ≈ 1.75, so
                // the result is about 1.75·sigmaFPref, since these materials drop more steeply
                // between 1e4 and 3e6 cycles.
                sigmaFPLongLife = Math.Pow(3000000 / inputCyclesNumber, 0.4037 * Math.Log10(sigmaFPst / sigmaFPref)) * sigmaFPref;
            }

            return sigmaFPLongLife;
        }

        /// <summary>
        /// Метод расчета напряжения изгиба в зубе колеса в кромке формующего зубца колеса SigmaF0 по DIN и по ISO
        /// </summary>
        public static double CalculateSigmaF0(IsoDinSwitch isoDinSwitch, double module, double tangentialLoadFt, double workingDepth, double factorYF, double factorYS, double factorYBeta, double factorYB, double factorYDT)
        {
            double sigmaF0;

            // Для ISO
            if (isoDinSwitch == IsoDinSwitch.Iso)
            {
                // The ISO variant also multiplies by the rim factor YB and the YDT factor; both
                // variants divide the load by workingDepth × module.
                sigmaF0 = tangentialLoadFt * factorYF * factorYS * factorYBeta * factorYB * factorYDT / (workingDepth * module);
            }

            // Для DIN
            else
            {
                // The DIN variant ignores factorYB and factorYDT even though the caller passes
                // them.
                sigmaF0 = tangentialLoadFt * factorYF * factorYS * factorYBeta / (workingDepth * module);
            }

            return sigmaF0;
        }

        /// <summary>
        /// Метод расчета Цикличного коэффициента запаса прочности SigmaF
        /// </summary>
        public static double CalculateSF(double sigmaF, double sigmaFG)
        {
            // Ratio of strength to stress; e.g. sigmaFG 500 and sigmaF 250 give 2. The argument
            // order is the reverse of CalculateSigmaFP, where the stress is divided by the factor.
            double sF = sigmaFG / sigmaF;
            return sF;
        }

        /// <summary>
        /// Метод расчета Коэффициента формы зуба YF
        /// </summary>
        public static double CalculateFactorYF(IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double pitchDiameter, double diameterDa, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
        {
            // Each of the three helpers recomputes G, roFPv and the virtual teeth number on its
            // own, so YF needs the same angleTeta, switch and type that CalculateAngleTeta was run
            // with.
            double sFn = CalculateDimensionSFn(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
            double hFe = CalculateDimensionHFe(isoDinSwitch, type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
            double alphaFen = CalculateAngleAlfaFen(type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber, offset);
            // YF = 6·hFe·cos(alphaFen) / (m·(sFn/m)²·cos α). Example: m = 2, hFe = 2, sFn = 4 and
            // alphaFen equal to α give 6·2 / (2·4) = 1.5. A thicker root section lowers YF
            // quadratically.
            double factorYF = 6.0 * hFe * Math.Cos(alphaFen) / (estimatedParameters.Module * Math.Pow(sFn / estimatedParameters.Module, 2) * Math.Cos(estimatedParameters.RadPressureAngle));
            return factorYF;
        }

        /// <summary>
        /// Метод расчета Высоты зуба sFn
        /// </summary>
        public static double CalculateDimensionSFn(IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
        {
            // Иванов 2.149
            double paramG = CalculateParameterG(isoDinSwitch, type, estimatedParameters, offset, gearCutterTeethNumber, gearCutterOffset);
            // With the ISO internal combination roFPv includes a cutter-dependent term; otherwise
            // it equals FilletRadiusParameter.
            double paramRoFPv = CalculateParameterRofPv(isoDinSwitch, type, estimatedParameters, gearCutterTeethNumber, gearCutterOffset);
            double zetaV = IsoDynamicParametersCalculation.CalculateVirtualSpurGearsTeethNumber(estimatedParameters, teethNumber);
            double sFn;
            // Three forms exist: ISO internal uses the 30° tangent (π/6) with a unit factor, DIN
            // internal uses a closed form without angleTeta, and all external cases use the 60°
            // tangent (π/3) with √3 in front of the G term.
            if (type == Type.Internal && isoDinSwitch == IsoDinSwitch.Iso)
            {
                // sFn = m·(zv·sin(π/6 − θ) + G/cos θ − roFPv/m), so the result depends on θ solved
                // with the matching π/6 branch of CalculateParameterH.
                sFn = (zetaV * Math.Sin(Math.PI / 6.0 - angleTeta) + (paramG / Math.Cos(angleTeta) - paramRoFPv / estimatedParameters.Module)) * estimatedParameters.Module;
            }
            else if (type == Type.Internal && isoDinSwitch == IsoDinSwitch.Din)
            {
                double roF = CalculateRadiusRoF(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
                double hfP = estimatedParameters.HfParameter;
                // s is fixed at 0, so the (roF − s) term reduces to roF/(m·cos α).
                double s = 0;
                // This DIN internal form uses only α, hfP, roF and m; angleTeta reaches it only
                // through roF, which ignores it in this case, so the result does not depend on the
                // solved angle.
                sFn = 2 * (Math.PI / 4.0 + Math.Tan(estimatedParameters.RadPressureAngle) * (hfP - roF) / estimatedParameters.Module + (roF - s) / (estimatedParameters.Module * Math.Cos(estimatedParameters.RadPressureAngle)) - roF * Math.Cos(Math.PI / 6.0) / estimatedParameters.Module) * estimatedParameters.Module;
            }
            else
            {
                // sFn = m·(zv·sin(π/3 − θ) + √3·(G/cos θ − roFPv/m)); G is usually negative, which
                // narrows the section computed from the first term.
                sFn = (zetaV * Math.Sin(Math.PI / 3.0 - angleTeta) + Math.Sqrt(3) * (paramG / Math.Cos(angleTeta) - paramRoFPv / estimatedParameters.Module)) * estimatedParameters.Module;
            }

            return sFn;
        }

        /// <summary>
        /// Метод расчета Величины сопряженного усечения зубца гипсоидного колеса (радиуса впадины у зуба) roF
        /// </summary>
        public static double CalculateRadiusRoF(IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
        {
            double paramG = CalculateParameterG(isoDinSwitch, type, estimatedParameters, offset, gearCutterTeethNumber, gearCutterOffset);
            double paramRoFPv = CalculateParameterRofPv(isoDinSwitch, type, estimatedParameters, gearCutterTeethNumber, gearCutterOffset);
            double zetaV = IsoDynamicParametersCalculation.CalculateVirtualSpurGearsTeethNumber(estimatedParameters, teethNumber);
            double roF;

            if (type == Type.Internal && isoDinSwitch == IsoDinSwitch.Din)
            {
                // DIN internal fillet radius from the clearance coefficient alone: c·m/(1 − sin
                // α). Example: c = 0.25, m = 2 and α = 20° give 0.5/0.658 ≈ 0.76.
                roF = estimatedParameters.RadialGapCoefficient * estimatedParameters.Module / (1 - Math.Sin(estimatedParameters.RadPressureAngle));
            }
            else
            {
                // roF = m·(roFPv/m + 2G² / (cos θ·(zv·cos²θ − 2G))). The denominator is zero when
                // zv·cos²θ equals 2G, and the result grows without bound near that point.
                roF = (paramRoFPv / estimatedParameters.Module + 2 * paramG * paramG / (Math.Cos(angleTeta) * (zetaV * Math.Cos(angleTeta) * Math.Cos(angleTeta) - 2 * paramG))) * estimatedParameters.Module;
            }

            return roF;
        }

        /// <summary>
        /// Метод расчета высоты зуба hFe
        /// </summary>
        public static double CalculateDimensionHFe(IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double pitchDiameter, double diameterDa, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
        {
            // Иванов 2.150
            double paramG = CalculateParameterG(isoDinSwitch, type, estimatedParameters, offset, gearCutterTeethNumber, gearCutterOffset);
            double paramRoFPv = CalculateParameterRofPv(isoDinSwitch, type, estimatedParameters, gearCutterTeethNumber, gearCutterOffset);
            double zetaV = IsoDynamicParametersCalculation.CalculateVirtualSpurGearsTeethNumber(estimatedParameters, teethNumber);
            double gammaE = CalculateAngleGammaE(type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber, offset);
            double aplhaFen = CalculateAngleAlfaFen(type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber, offset);
            // dEn comes back negated for internal gears, and the sign is kept in every formula
            // below.
            double dEn = CalculateDiameterDen(type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber);
            double hFe;

            if (type == Type.Internal && isoDinSwitch == IsoDinSwitch.Din)
            {
                double dAn = CalculateDiameterDan(estimatedParameters, pitchDiameter, diameterDa);
                double roF = CalculateRadiusRoF(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
                // The DIN internal height uses the virtual diameters and roF but not gammaE,
                // alphaFen or angleTeta, although these are still computed above.
                hFe = ((dEn - dAn) / (2 * estimatedParameters.Module) - (Math.PI / 4.0 + (dEn - dAn) / (2 * estimatedParameters.Module) * Math.Tan(estimatedParameters.RadPressureAngle)) * Math.Tan(estimatedParameters.RadPressureAngle) - roF * (1 - Math.Sin(Math.PI / 6.0)) / estimatedParameters.Module) * estimatedParameters.Module;
            }
            else
            {
                double factorTypeIso;
                double valueAngleIso;

                // Для ISO и internal
                if (type == Type.Internal && isoDinSwitch == IsoDinSwitch.Iso)
                {
                    // The ISO internal height pairs √3 with the π/6 angle, whereas
                    // CalculateDimensionSFn pairs √3 with the external π/3 case; both pairings are
                    // fixed by this code and must stay matched to CalculateParameterH.
                    factorTypeIso = Math.Sqrt(3);
                    valueAngleIso = Math.PI / 6.0;
                }

                // Для external
                else
                {
                    factorTypeIso = 1;
                    valueAngleIso = Math.PI / 3.0;
                }

                // hFe = m/2·((cos γe − sin γe·tan αFen)·dEn/m − zv·cos(angle − θ) − factor·(G/cos
                // θ − roFPv/m)), i.e. half the radial distance between the load point on the
                // virtual circle and the critical root section.
                hFe = 0.5 * estimatedParameters.Module * ((Math.Cos(gammaE) - Math.Sin(gammaE) * Math.Tan(aplhaFen)) * dEn / estimatedParameters.Module - zetaV * Math.Cos(valueAngleIso - angleTeta) - factorTypeIso * (paramG / Math.Cos(angleTeta) - paramRoFPv / estimatedParameters.Module));
            }

            return hFe;
        }

        /// <summary>
        /// Метод расчета Угла наклона касательной в точке, в которой начинается коррекция боковой поверхности зуба  alphaFen
        /// </summary>
        public static double CalculateAngleAlfaFen(Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double pitchDiameter, double diameterDa, double teethNumber, double offset)
        {
            double alfaEn = CalculateAngleAlfaEn(type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber);
            double gammaE = CalculateAngleGammaE(type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber, offset);
            // The load direction angle is the pressure angle at the virtual load diameter minus
            // the angular half-thickness gammaE at that diameter.
            double alfaFen = alfaEn - gammaE;
            return alfaFen;
        }

        /// <summary>
        /// Метод расчета Угла gammaE
        /// </summary>
        public static double CalculateAngleGammaE(Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double pitchDiameter, double diameterDa, double teethNumber, double offset)
        {
            double zetaV = IsoDynamicParametersCalculation.CalculateVirtualSpurGearsTeethNumber(estimatedParameters, teethNumber);
            double alfaEn = CalculateAngleAlfaEn(type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber);
            // gammaE = (π/2 + 2·tan α·x)/zv + Inv(α) − Inv(alfaEn), combining the tooth thickness
            // on the reference circle, widened by the profile shift x, with the Inv values at the
            // two angles.
            double gammaE = (Math.PI / 2.0 + 2 * Math.Tan(estimatedParameters.RadPressureAngle) * offset) / zetaV + Inv.CalculateInv(estimatedParameters.RadPressureAngle) - Inv.CalculateInv(alfaEn);
            return gammaE;
        }

        /// <summary>
        /// Метод расчета Угла alfaEn
        /// </summary>
        public static double CalculateAngleAlfaEn(Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double pitchDiameter, double diameterDa, double teethNumber)
        {
            double dBn = CalculateDiameterDbn(estimatedParameters, pitchDiameter);
            double dEn = CalculateDiameterDen(type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber);
            // Math.Acos returns NaN if |dBn/dEn| exceeds 1. For internal gears dEn is negative, so
            // the cosine is negative and alfaEn comes out above π/2.
            double alfaEn = Math.Acos(dBn / dEn);

            return alfaEn;
        }

        /// <summary>
        /// Метод расчета Диаметра DEn
        /// </summary>
        public static double CalculateDiameterDen(Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double pitchDiameter, double diameterDa, double teethNumber)
        {
            double dBn = CalculateDiameterDbn(estimatedParameters, pitchDiameter);
            double dAn = CalculateDiameterDan(estimatedParameters, pitchDiameter, diameterDa);
            double betaB = SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters);
            // The transverse contact ratio is divided by cos²βb to give the virtual spur gear's
            // ratio used in the shift below.
            double zeta = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) / (Math.Cos(betaB) * Math.Cos(betaB));
            // dEn = 2·sqrt((sqrt((dAn/2)² − (dBn/2)²) − π·d·cos β·cos α·(ε − 1)/z)² + (dBn/2)²).
            // With ε = 1 the shift vanishes and dEn equals dAn (for positive dAn); dAn below dBn
            // makes the inner root NaN. The shift uses the real pitch diameter, not dn.
            double dEn = 2 * Math.Sqrt(Math.Pow(Math.Sqrt(Math.Pow(dAn / 2, 2) - Math.Pow(dBn / 2, 2)) - Math.PI * pitchDiameter * Math.Cos(estimatedParameters.RadToothLeaningAngle) * Math.Cos(estimatedParameters.RadPressureAngle) * (zeta - 1) / teethNumber, 2) + Math.Pow(dBn / 2, 2));
            if (type == Type.Internal)
            {
                // The sign flip marks internal teeth; it carries into alfaEn, gammaE, alphaFen and
                // hFe instead of separate internal formulas there.
                dEn = dEn * -1;
            }

            return dEn;
        }

        /// <summary>
        /// Метод расчета Диаметра DAn
        /// </summary>
        public static double CalculateDiameterDan(EstimatedParameters estimatedParameters, double pitchDiameter, double diameterDa)
        {
            double dN = CalculateDiameterDn(estimatedParameters, pitchDiameter);
            // The tip diameter keeps its real addendum offset on the virtual gear. Example: d =
            // 100, da = 104 and cos²βb = 0.9 give dN ≈ 111.1 and dAn ≈ 115.1.
            double dAn = dN + diameterDa - pitchDiameter;
            return dAn;
        }

        /// <summary>
        /// Метод расчета Диаметра DBn
        /// </summary>
        public static double CalculateDiameterDbn(EstimatedParameters estimatedParameters, double pitchDiameter)
        {
            double dN = CalculateDiameterDn(estimatedParameters, pitchDiameter);
            // Virtual base diameter from the virtual reference diameter and the normal pressure
            // angle RadPressureAngle.
            double dBn = dN * Math.Cos(estimatedParameters.RadPressureAngle);
            return dBn;
        }

        /// <summary>
        /// Метод расчета Diametr dn
        /// </summary>
        public static double CalculateDiameterDn(EstimatedParameters estimatedParameters, double pitchDiameter)
        {
            double betaBParameter = SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters);
            // dn = d/cos²βb; for a spur gear βb = 0 and dn equals d.
            double dN = pitchDiameter / (Math.Cos(betaBParameter) * Math.Cos(betaBParameter));
            return dN;
        }

        /// <summary>
        /// Метод расчета Угла Teta
        /// </summary>
        public static double CalculateAngleTeta(IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset)
        {
            int I = 1000;
            double limitResultTetaArgument = 0.0000000001;
            double paramAngleTeta;

            // Вычисление вспомогательных параметров
            if (type == Type.Internal)
            {
                paramAngleTeta = Math.PI / 3.0;
            }
            else
            {
                // Задание начального значения угла наклона
                paramAngleTeta = Math.PI / 6.0;
            }

            // Задание угла для вычисления производной
            double angleArgDelthaHhelp = paramAngleTeta / 1000.0;

            // Предварительная оценка значения производной
            double argTetaDerivativeFunction = (CalculateDifferentTeta(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, paramAngleTeta) - CalculateDifferentTeta(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, paramAngleTeta + angleArgDelthaHhelp)) / angleArgDelthaHhelp;

            // Index 0 holds the start and index 1 a Newton-like step whose slope is a finite
            // difference over θ0/1000; from index 2 on each value uses the two before it.
            double[] bTetaCalc = new double[I];

            // Задание начального значения искомого аргумента - это значение угла наклона
            bTetaCalc[0] = paramAngleTeta;

            // Вычисление первого приближения
            bTetaCalc[1] = bTetaCalc[0] - CalculateDifferentTeta(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, bTetaCalc[0]) / argTetaDerivativeFunction;

            // Параметры метода секущих
            double eps = 1;
            // count tracks how many non-positive iterates were replaced, which decides the
            // replacement value below.
            int count = 1;

            // При условии выхода идет подстановка угла на основе процента погрешности
            // Итерационный цикл изменения угла
            int k;
            // eps starts at 1, so at least one secant step runs; the loop ends when |f(θ)| ≤ 1e-10
            // or after index I − 2 = 998, which keeps writes inside the 1000-element array.
            for (k = 2; eps > limitResultTetaArgument && k <= I - 2; k++)
            {
                // Метод секущих
                bTetaCalc[k] = bTetaCalc[k - 1] - CalculateDifferentTeta(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, bTetaCalc[k - 1]) * (bTetaCalc[k - 1] - bTetaCalc[k - 2]) / (CalculateDifferentTeta(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, bTetaCalc[k - 1]) - CalculateDifferentTeta(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, bTetaCalc[k - 2]));

                // Вычисление относительной погрешности
                eps = Math.Abs(CalculateDifferentTeta(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, bTetaCalc[k]));

                // Оценка полученного результата
                if (bTetaCalc[k] <= 0)
                {
                    // Подстановка возможного значения угла наклона на основе процента погрешности
                    if (count <= 20)
                    {
                        // First 20 replacements move below the start: θ0 − θ0·count/30. For θ0 =
                        // π/6 ≈ 0.5236, the first gives about 0.506 and the 20th gives θ0/3.
                        bTetaCalc[k] = paramAngleTeta - paramAngleTeta / 30.0 * count;
                        count++;
                    }
                    else if (count > 20 && count <= 40)
                    {
                        // Replacements 21 to 40 move above the start: θ0 + θ0·(count − 20)/30,
                        // ending at 5θ0/3.
                        bTetaCalc[k] = paramAngleTeta + paramAngleTeta / 30.0 * (count - 20);
                        count++;
                    }

                    // Если после всего цикла угол отрицательный, то возвращается первоначальное значение угла
                    else
                    {
                        // The start value is written where the final read expects the last
                        // iterate, so a persistently non-positive search returns θ0.
                        bTetaCalc[k - 1] = paramAngleTeta;
                        // break skips the loop's k++, so the read below takes index k − 1, just
                        // set to θ0.
                        break;
                    }
                }
            }

            // Присвоение конечного значения угла Теты
            double angleTeta = bTetaCalc[k - 1];
            return angleTeta;
        }

        /// <summary>
        /// Метод расчета достаточно малого отклонения угла наклона
        /// </summary>
        public static double CalculateDifferentTeta(IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
        {
            double paramG = CalculateParameterG(isoDinSwitch, type, estimatedParameters, offset, gearCutterTeethNumber, gearCutterOffset);
            double paramH = CalculateParameterH(isoDinSwitch, type, estimatedParameters, teethNumber);
            double zetaV = IsoDynamicParametersCalculation.CalculateVirtualSpurGearsTeethNumber(estimatedParameters, teethNumber);
            // f(θ) = θ − (2G·tanθ/zv − H); G and H are recomputed on every call even though they
            // do not depend on θ.
            double differentTeta = angleTeta - (2 * paramG * Math.Tan(angleTeta) / zetaV - paramH);

            return differentTeta;
        }

        /// <summary>
        /// Метод расчета Параметра e
        /// </summary>
        public static double CalculateParameterE(EstimatedParameters estimatedParameters)
        {
            double s = 0;
            // e = π·m/4 − hfP·tan α + s/cos α − (1 − sin α)·ρfP/cos α, with s = 0. Example: m = 2,
            // hfP = 2.5, α = 20° and ρfP = 0.76 give 1.571 − 0.910 − 0.532 ≈ 0.129.
            double paramE = Math.PI * estimatedParameters.Module / 4 - estimatedParameters.HfParameter * Math.Tan(estimatedParameters.RadPressureAngle) + s / Math.Cos(estimatedParameters.RadPressureAngle) - (1 - Math.Sin(estimatedParameters.RadPressureAngle)) * estimatedParameters.FilletRadiusParameter / Math.Cos(estimatedParameters.RadPressureAngle);
            return paramE;
        }

        /// <summary>
        /// Метод расчета обобщенного параметра roFpv
        /// </summary>
        public static double CalculateParameterRofPv(IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double gearCutterTeethNumber, double gearCutterOffset)
        {
            double paramRoFPv;

            // Иванов 2.153
            if (type == Type.Internal && isoDinSwitch == IsoDinSwitch.Iso)
            {
                // roFPv = ρfP + m·(x0 + hfP/m − ρfP/m)^1.95 / (3.156·1.036^z0). The base must not
                // be negative, or Math.Pow gives NaN. Example: base 1 and z0 = 20 give 1.036^20 ≈
                // 2.03, so about 0.156·m is added; more cutter teeth shrink the added term.
                paramRoFPv = estimatedParameters.FilletRadiusParameter + estimatedParameters.Module * Math.Pow(gearCutterOffset + estimatedParameters.HfParameter / estimatedParameters.Module - estimatedParameters.FilletRadiusParameter / estimatedParameters.Module, 1.95) / (3.156 * Math.Pow(1.036, gearCutterTeethNumber));
            }
            else
            {
                // For DIN, and for ISO external gears, the generalised radius is the fillet radius
                // itself.
                paramRoFPv = estimatedParameters.FilletRadiusParameter;
            }

            return paramRoFPv;
        }

        /// <summary>
        /// Метод расчета Параметра G
        /// </summary>
        public static double CalculateParameterG(IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double gearCutterTeethNumber, double gearCutterOffset)
        {
            double paramRoFPv = CalculateParameterRofPv(isoDinSwitch, type, estimatedParameters, gearCutterTeethNumber, gearCutterOffset);
            // G = roFPv/m − hfP/m + x. Example: ρfP = 0.76, hfP = 2.5, m = 2 and x = 0 give 0.38 −
            // 1.25 = −0.87; a positive shift raises G.
            double g = paramRoFPv / estimatedParameters.Module - estimatedParameters.HfParameter / estimatedParameters.Module + offset;
            return g;
        }

        /// <summary>
        /// Метод расчета Параметра H
        /// </summary>
        public static double CalculateParameterH(IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double teethNumber)
        {
            double paramE = CalculateParameterE(estimatedParameters);
            double zetaV = IsoDynamicParametersCalculation.CalculateVirtualSpurGearsTeethNumber(estimatedParameters, teethNumber);
            double paramH;

            // Иванов 2.152
            if (isoDinSwitch == IsoDinSwitch.Iso)
            {
                double sValue;

                // Для internal
                if (type == Type.Internal)
                {
                    sValue = Math.PI / 6.0;
                }

                // Для external
                else
                {
                    sValue = Math.PI / 3.0;
                }

                // H = 2/zv·(π/2 − e/m) − angle, with π/6 for ISO internal and π/3 for ISO
                // external; this angle must match the one used in sFn and hFe.
                paramH = 2.0 / zetaV * (Math.PI / 2.0 - paramE / estimatedParameters.Module) - sValue;
            }

            // Иванов 2.151
            else
            {
                // The DIN form always subtracts π/3, for internal gears too.
                paramH = 2.0 / zetaV * (Math.PI / 2.0 - paramE / estimatedParameters.Module) - Math.PI / 3.0;
            }

            return paramH;
        }

        /// <summary>
        /// Метод расчета Коэффициента концентрации нагрузки у корня зубца колеса YEpsilon
        /// </summary>
        public static double CalculateFactorYEpsilon(EstimatedParameters estimatedParameters, GearingBorders gearingBorders)
        {
            // YEpsilon = 0.25 + 0.75/εαn, where εαn = εα/cos²βb. Example: εα = 1.6 and βb = 0 give
            // 0.25 + 0.469 ≈ 0.72.
            double zeta = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) / Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2);
            double factorYEpsilon = 0.25 + 0.75 / zeta;
            return factorYEpsilon;
        }

        /// <summary>
        /// Метод расчета Коэффициента напряжения изгиба, который переводит номинальное напряжение в местное в опасном сечении зуба колеса YS
        /// </summary>
        public static double CalculateFactorYS(IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double pitchDiameter, double diameterDa, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
        {
            double sFn = CalculateDimensionSFn(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
            double hFe = CalculateDimensionHFe(isoDinSwitch, type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
            double coefSh = sFn / hFe;
            // With L = sFn/hFe, YS = (1.2 + 0.13L)·qs^(1/(1.21 + 2.3/L)). Example: L = 2 and qs =
            // 2 give 1.46 × 2^0.424 ≈ 1.46 × 1.341 ≈ 1.96. hFe = 0 makes L infinite.
            double parQs = CalculateParamaterQS(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);

            // Иванов 2.145
            double factorYS = (1.2 + 0.13 * coefSh) * Math.Pow(parQs, 1 / (1.21 + 2.3 / coefSh));

            return factorYS;
        }

        /// <summary>
        /// Метод расчета Вспомогательного параметра QS
        /// </summary>
        public static double CalculateParamaterQS(IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
        {
            double sFn = CalculateDimensionSFn(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
            double roF = CalculateRadiusRoF(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
            // qs = sFn/(2·roF): a section twice as wide as the fillet diameter gives qs = 1, and a
            // small fillet radius raises qs.
            double paramQs = sFn / (2.0 * roF);

            return paramQs;
        }

        /// <summary>
        /// Метод расчета Коэффициента напряжений, YST по ISO 6336
        /// </summary>
        public static double CalculateFactorYST()
        {
            // Returns a constant 2.0 and takes no inputs.
            double yST = 2.0;
            return yST;
        }

        /// <summary>
        /// Метод расчета Коэффициента угла наклона зуба YBeta
        /// </summary>
        public static double CalculateFactorYBeta(EstimatedParameters estimatedParameters, TypeModelData typeModelData)
        {
            double deg = 180 / Math.PI;
            // The helix angle is converted to degrees and capped at 30, so helices above 30° count
            // as 30°.
            double beta = estimatedParameters.RadToothLeaningAngle * deg;
            if (beta > 30)
            {
                beta = 30;
            }

            double eps = OverlapCoefficientDinIso.OverlapRatio(estimatedParameters, typeModelData);
            if (eps > 1)
            {
                // The overlap ratio is capped at 1, so the lowest possible YBeta is 1 − 30/120 =
                // 0.75.
                eps = 1;
            }

            // Example: β = 15° and εβ = 0.8 give 1 − 0.8·15/120 = 0.9.
            double factorYBeta = 1.0 - eps * beta / 120;
            return factorYBeta;
        }

        /// <summary>
        /// Метод расчета Коэффициента толщины обода YB
        /// </summary>
        public static double CalculateFactorYB(Type type, EstimatedParameters estimatedParameters, double diameterDa, double diameterDf, double thicknessSR)
        {
            double factorYB;

            // Для external
            if (type == Type.External)
            {
                // For external gears h is the full tooth height from tip and root diameters, and
                // YB rises only when the rim is thinner than 1.2·h.
                double h = (diameterDa - diameterDf) / 2.0;
                if (thicknessSR / h < 1.2)
                {
                    // Иванов 2.147
                    factorYB = 1.6 * Math.Log(2.242 * h / thicknessSR);
                }
                else
                {
                    // At sR/h = 1.2 the log formula gives 1.6·ln(1.868) ≈ 1.0, so the two branches
                    // meet at the switch point.
                    factorYB = 1;
                }
            }

            // Для внутреннего зацепления
            else
            {
                // Internal gears compare the rim with the module instead; at sR/m = 3.5 the
                // formula gives 1.15·ln(2.378) ≈ 0.996, close to the constant 1 above it.
                if (thicknessSR / estimatedParameters.Module < 3.5)
                {
                    // Иванов 2.148
                    factorYB = 1.15 * Math.Log(8.324 * estimatedParameters.Module / thicknessSR);
                }
                else
                {
                    factorYB = 1;
                }
            }

            return factorYB;
        }

        /// <summary>
        /// Метод расчета Коэффициента влияния диаметра зубчатого колеса YDT
        /// </summary>
        public static double CalculateFactorYDT(EstimatedParameters estimatedParameters, GearingBorders gearingBorders, int accuracyIsoParameter)
        {
            // Uses the same virtual contact ratio εα/cos²βb as YEpsilon.
            double zeta = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) / Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2);
            double factorYDT = 1;
            // YDT departs from 1 only for high virtual contact ratios (above 2.05) together with
            // accuracy grade 4 or finer.
            if (zeta <= 2.05)
            {
                factorYDT = 1;
            }
            else if (zeta > 2.05)
            {
                if (accuracyIsoParameter > 4)
                {
                    factorYDT = 1;
                }
                else if (accuracyIsoParameter <= 4)
                {
                    if (zeta <= 2.5)
                    {
                        // The line runs from about 1.0 at ε = 2.05 (−1.365 + 2.366) to about 0.70
                        // at ε = 2.5, meeting the constants on both sides.
                        factorYDT = -0.666 * zeta + 2.366;
                    }
                    else if (zeta > 2.5)
                    {
                        factorYDT = 0.7;
                    }
                }
            }

            return factorYDT;
        }

        /// <summary>
        /// Метод расчета Коэффициента долговечности YNT
        /// </summary>
        public static double CalculateFactorYNT(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, IsoStrengthTypeLoad isoStrengthTypeLoad, double loadCyclesNumber)
        {
            // The static value (non-Reference load, or Reference below the knee) is 1.1 for
            // nitrocarburised, 1.6 for GG, GGGferr and nitrided, and 2.5 otherwise. The knee is
            // 1000 cycles for the named groups and 10000 for the rest. For Reference loads above
            // the knee, log10 of the cycle count is passed with end points running from the static
            // value at the knee to 1 at 3e6 cycles.
            double bSF;

            // Для ISO
            if (isoDinSwitch == IsoDinSwitch.Iso)
            {
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 1000)
                        {
                            bSF = 1.1;
                        }
                        else if (loadCyclesNumber > 1000 && loadCyclesNumber <= 3000000)
                        {
                            bSF = HardnessConversion.LinearInterpolation(Math.Log10(1000), Math.Log10(3000000), 1.1, 1, Math.Log10(loadCyclesNumber));
                        }
                        else
                        {
                            // ISO only: beyond 3e6 cycles a second segment is used, from 1 at
                            // log10 3e6 to 0.925 at log10 1e10.
                            bSF = HardnessConversion.LinearInterpolation(Math.Log10(3000000), Math.Log10(10000000000), 1, 0.925, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        bSF = 1.1;
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr)
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 1000)
                        {
                            bSF = 1.6;
                        }
                        else if (loadCyclesNumber > 1000 && loadCyclesNumber <= 3000000)
                        {
                            bSF = HardnessConversion.LinearInterpolation(Math.Log10(1000), Math.Log10(3000000), 1.6, 1, Math.Log10(loadCyclesNumber));
                        }
                        else
                        {
                            bSF = HardnessConversion.LinearInterpolation(Math.Log10(3000000), Math.Log10(10000000000), 1, 0.925, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        bSF = 1.6;
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF)
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 1000)
                        {
                            bSF = 2.5;
                        }
                        else if (loadCyclesNumber > 1000 && loadCyclesNumber <= 3000000)
                        {
                            bSF = HardnessConversion.LinearInterpolation(Math.Log10(1000), Math.Log10(3000000), 2.5, 1, Math.Log10(loadCyclesNumber));
                        }
                        else
                        {
                            bSF = HardnessConversion.LinearInterpolation(Math.Log10(3000000), Math.Log10(10000000000), 1, 0.925, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        bSF = 2.5;
                    }
                }
                else
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 10000)
                        {
                            bSF = 2.5;
                        }
                        else if (loadCyclesNumber > 10000 && loadCyclesNumber <= 3000000)
                        {
                            bSF = HardnessConversion.LinearInterpolation(Math.Log10(10000), Math.Log10(3000000), 2.5, 1, Math.Log10(loadCyclesNumber));
                        }
                        else
                        {
                            bSF = HardnessConversion.LinearInterpolation(Math.Log10(3000000), Math.Log10(10000000000), 1, 0.925, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        bSF = 2.5;
                    }
                }

                // ISO results are never below 0.85.
                if (bSF < 0.85)
                {
                    bSF = 0.85;
                }
            }

            // Для DIN
            else
            {
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 1000)
                        {
                            bSF = 1.1;
                        }
                        else
                        {
                            // DIN has no separate segment past 3e6 cycles; every count above the
                            // knee uses the knee-to-3e6 end points, and the floor below catches
                            // values under 1.
                            bSF = HardnessConversion.LinearInterpolation(Math.Log10(1000), Math.Log10(3000000), 1.1, 1, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        bSF = 1.1;
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr)
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 1000)
                        {
                            bSF = 1.6;
                        }
                        else
                        {
                            bSF = HardnessConversion.LinearInterpolation(Math.Log10(1000), Math.Log10(3000000), 1.6, 1, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        bSF = 1.6;
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF)
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 1000)
                        {
                            bSF = 2.5;
                        }
                        else
                        {
                            bSF = HardnessConversion.LinearInterpolation(Math.Log10(1000), Math.Log10(3000000), 2.5, 1, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        bSF = 2.5;
                    }
                }
                else
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 10000)
                        {
                            bSF = 2.5;
                        }
                        else
                        {
                            bSF = HardnessConversion.LinearInterpolation(Math.Log10(10000), Math.Log10(3000000), 2.5, 1, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        bSF = 2.5;
                    }
                }

                // DIN results are never below 1, so DIN gives no credit for lives beyond 3e6
                // cycles.
                if (bSF < 1)
                {
                    bSF = 1;
                }
            }

            return bSF;
        }

        /// <summary>
        /// Метод расчета коэффициента, учитывающего градиент напряжений, YDelta
        /// </summary>
        public static double CalculateFactorYDelta(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sigmaBSigmaS, Type type, EstimatedParameters estimatedParameters, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
        {
            double x = CalculateRelativeStressGradient(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
            double q = CalculateSlipLayerThickness(isoDinSwitch, isoMaterialsAbbreviation, sigmaBSigmaS);
            // YDelta = 1 + sqrt(q·χ). Example: qs = 2 gives χ = 0.2·(1 + 4) = 1, and q = 0.003
            // gives 1 + 0.055 ≈ 1.055. A negative q·χ yields NaN.
            double factorYDelta = 1 + Math.Sqrt(q * x);
            return factorYDelta;
        }

        /// <summary>
        /// Метод расчета Толщины слоя скольжения qs чугунных зубчатых колес, ковкого чугуна
        /// </summary>
        public static double CalculateSlipLayerThickness(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sigmaBSigmaS)
        {
            double gstValue;

            // Серый чугун и ковкий чугун
            if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr)
            {
                // For GG and GGGferr the strength is passed with end points (150, 0.3124) and
                // (300, 0.3095).
                gstValue = HardnessConversion.LinearInterpolation(150, 300, 0.3124, 0.3095, sigmaBSigmaS);
            }

            // Азотированные или нитроцементированные зубчатые колеса
            else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
            {
                gstValue = 0.1005;
            }

            // Сталь StQE и литая углеродистая сталь
            else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StQE || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast)
            {
                // StQE and StCast use end points (300, 0.0833) and (400, 0.0445).
                gstValue = HardnessConversion.LinearInterpolation(300, 400, 0.0833, 0.0445, sigmaBSigmaS);
            }

            // Цементированные или закаленные зубчатые колеса
            else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF)
            {
                gstValue = 0.003;
            }
            else
            {
                // The remaining materials use three pieces, 500–600, 600–800 and 800–1000, whose
                // end values match at 600 (0.0194) and 800 (0.0064), so neighbouring pieces meet.
                if (sigmaBSigmaS <= 600)
                {
                    gstValue = HardnessConversion.LinearInterpolation(500, 600, 0.0281, 0.0194, sigmaBSigmaS);
                }
                else if (sigmaBSigmaS > 600 && sigmaBSigmaS <= 800)
                {
                    gstValue = HardnessConversion.LinearInterpolation(600, 800, 0.0194, 0.0064, sigmaBSigmaS);
                }
                else
                {
                    gstValue = HardnessConversion.LinearInterpolation(800, 1000, 0.0064, 0.0014, sigmaBSigmaS);
                }
            }

            // In DIN mode GTSperl at strength 400 or less takes the 300–400 piece rather than the
            // 500–600 piece it would get from the branch above.
            if (isoDinSwitch == IsoDinSwitch.Din)
            {
                // Ковкий перлитный чугун с шаровидным графитом GTSperl
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GTSperl || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast)
                {
                    if (sigmaBSigmaS <= 400)
                    {
                        gstValue = HardnessConversion.LinearInterpolation(300, 400, 0.0833, 0.0445, sigmaBSigmaS);
                    }
                }
            }

            return gstValue;
        }

        /// <summary>
        /// Метод расчета Коэффициента влияния технологии изготовления YDeltaT
        /// </summary>
        public static double CalculateFactorYDeltaT(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sigmaBSigmaS)
        {
            double factorYDeltaT;
            double qsT;

            // Относительный градиент напряжений эталонного зубчатого колеса (qs = 2.5)
            qsT = 0.2 * (1 + 2 * 2.5);

            // Получаем qs по свойствам материала
            double gstValue = CalculateSlipLayerThickness(isoDinSwitch, isoMaterialsAbbreviation, sigmaBSigmaS);

            // Задаем YDeltaT
            factorYDeltaT = 1 + Math.Sqrt(gstValue * qsT);

            return factorYDeltaT;
        }

        /// <summary>
        /// Метод расчета Коэффициента, учитывающего градиент напряжений и относительную точность, YDeltaRelT
        /// </summary>
        public static double CalculateFactorYDeltaRelT(IsoDinSwitch isoDinSwitch, IsoStrengthTypeLoad isoStrengthTypeLoad, IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sigmaBSigmaS, double factorYDelta, double factorYDeltaT, double factorYS)
        {
            double factorYDeltaRelT;

            // Если тип нагрузки эталонный
            if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
            {
                // For Reference loads the factor is the actual gradient factor over the reference
                // one, so a gear whose χ equals 1.2 gets exactly 1.
                factorYDeltaRelT = factorYDelta / factorYDeltaT;
            }

            // Если тип нагрузки полное разрушение усталостью
            else
            {
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StQE)
                {
                    // Each static-load branch gives exactly 1 at YS = 2: here (1 + 0.93·1·r)/(1 +
                    // 0.93·r) with r = (200/σ)^0.25 reduces to 1 for any σ. The same holds for
                    // 0.44·2 + 0.12, 0.2·2 + 0.6 and the DIN 0.07·2 + 0.86. σ = 0 makes the ratio
                    // infinite.
                    factorYDeltaRelT = (1 + 0.93 * (factorYS - 1) * Math.Pow(200 / sigmaBSigmaS, 0.25)) / (1 + 0.93 * Math.Pow(200 / sigmaBSigmaS, 0.25));
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VAlloySteels || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCarbonSteels || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGperl || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGbai)
                {
                    factorYDeltaRelT = (1 + 0.82 * (factorYS - 1) * Math.Pow(300 / sigmaBSigmaS, 0.25)) / (1 + 0.82 * Math.Pow(300 / sigmaBSigmaS, 0.25));
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF)
                {
                    factorYDeltaRelT = 0.44 * factorYS + 0.12;
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    factorYDeltaRelT = 0.2 * factorYS + 0.6;
                }
                else
                {
                    // Materials not listed get no correction for static load.
                    factorYDeltaRelT = 1;
                }

                // Для DIN
                if (isoDinSwitch == IsoDinSwitch.Din)
                {
                    // Ковкий перлитный чугун с шаровидным графитом GTSperl
                    if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GTSperl || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast)
                    {
                        // This DIN override replaces whatever the branches above gave for GTSperl
                        // and StCast.
                        factorYDeltaRelT = 0.07 * factorYS + 0.86;
                    }
                }
            }

            return factorYDeltaRelT;
        }

        /// <summary>
        /// Метод расчета Параметра относительного градиента напряжений X
        /// </summary>
        public static double CalculateRelativeStressGradient(IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
        {
            double qS = CalculateParamaterQS(isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
            // Same form as the reference gradient in CalculateFactorYDeltaT, where qs = 2.5 gives
            // 1.2; here qs = 2 gives χ = 1.
            double x = 0.2 * (1 + 2 * qS);
            return x;
        }

        /// <summary>
        /// Метод расчета Фактора, учитывающего влияние шероховатости кромки зубца колеса, и относительное состояние поверхностного упрочнения YR-Rel T
        /// </summary>
        public static double CalculateFactorYRRelT(IsoDinSwitch isoDinSwitch, IsoStrengthTypeLoad isoStrengthTypeLoad, IsoMaterialsAbbreviation isoMaterialsAbbreviation, double roughnessRz)
        {
            double factorYRRelT;

            if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
            {
                // Below Rz = 1 the factor is constant per group. The formulas above that point
                // meet these constants: for StQE, Rz = 1 gives 5.306 − 4.203·2^0.01 ≈ 1.07.
                if (roughnessRz < 1)
                {
                    if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StQE || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast)
                    {
                        factorYRRelT = 1.07;
                    }
                    else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                    {
                        factorYRRelT = 1.025;
                    }
                    else
                    {
                        factorYRRelT = 1.12;
                    }
                }
                else
                {
                    if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StQE || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast)
                    {
                        // For StQE and StCast the factor falls with roughness; e.g. Rz = 10 gives
                        // 5.306 − 4.203·11^0.01 ≈ 1.00.
                        factorYRRelT = 5.306 - 4.203 * Math.Pow(roughnessRz + 1, 0.01);
                    }
                    else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                    {
                        if (isoDinSwitch == IsoDinSwitch.Iso)
                        {
                            // ISO and DIN differ only in the exponent, 0.0058 against 0.005; at Rz
                            // = 1 the ISO form gives about 1.027.
                            factorYRRelT = 4.299 - 3.259 * Math.Pow(roughnessRz + 1, 0.0058);
                        }
                        else
                        {
                            factorYRRelT = 4.299 - 3.259 * Math.Pow(roughnessRz + 1, 0.005);
                        }
                    }
                    else
                    {
                        factorYRRelT = 1.674 - 0.529 * Math.Pow(roughnessRz + 1, 0.1);
                    }
                }
            }
            else
            {
                // For static-load calculations roughness has no effect.
                factorYRRelT = 1;
            }

            return factorYRRelT;
        }

        /// <summary>
        /// Метод расчета Коэффициента размеров YX
        /// </summary>
        public static double CalculateFactorYX(IsoStrengthTypeLoad isoStrengthTypeLoad, IsoMaterialsAbbreviation isoMaterialsAbbreviation, EstimatedParameters estimatedParameters)
        {
            double factorYX;
            // Module at or below 5 always gives 1. Each sloped line starts at 1 at module 5 and
            // ends at the constant after it: 1.075 − 0.015·25 = 0.7, 1.05 − 0.01·25 = 0.8, and
            // 1.03 − 0.006·30 = 0.85.
            if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
            {
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr)
                {
                    if (estimatedParameters.Module <= 5)
                    {
                        factorYX = 1;
                    }
                    else if (estimatedParameters.Module > 5 && estimatedParameters.Module < 25)
                    {
                        factorYX = 1.075 - 0.015 * estimatedParameters.Module;
                    }
                    else
                    {
                        factorYX = 0.7;
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    if (estimatedParameters.Module <= 5)
                    {
                        factorYX = 1;
                    }
                    else if (estimatedParameters.Module > 5 && estimatedParameters.Module < 25)
                    {
                        factorYX = 1.05 - 0.01 * estimatedParameters.Module;
                    }
                    else
                    {
                        factorYX = 0.8;
                    }
                }
                else
                {
                    if (estimatedParameters.Module <= 5)
                    {
                        factorYX = 1;
                    }
                    else if (estimatedParameters.Module > 5 && estimatedParameters.Module < 30)
                    {
                        // Other materials decline more slowly and over a wider range; e.g. module
                        // 10 gives 1.03 − 0.06 = 0.97.
                        factorYX = 1.03 - 0.006 * estimatedParameters.Module;
                    }
                    else
                    {
                        factorYX = 0.85;
                    }
                }
            }

            // Если тип нагрузки полное разрушение усталостью
            else
            {
                // The size factor applies only to the Reference load type; static loads always use
                // 1.
                factorYX = 1;
            }

            return factorYX;
        }
    }
}
