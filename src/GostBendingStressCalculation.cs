/*
 * Computes the tooth-root bending strength check for a gear pair: the working bending stress, the
 * allowed stress, the peak-overload variants of both, and the correction coefficients that feed
 * them. Every method is static and the class has no fields, so each result depends only on its
 * arguments and the loader passed in. Callers first compute the factors: KFupsilon, KFbeta and
 * KFalfa go into CalculateCoefficientKF, and the Y-factors go into CalculateSigmaFlimb and
 * CalculateSigmaFP. They then pass these into the stress formulas. Several factors reuse
 * GostContactStressCalculation in its Bending mode, and hardness inputs are converted through
 * HardnessConversion. NLEquationSolution steps the cycle count NL through NLEquation until the
 * working stress and the allowed stress meet.
 */
using System;
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Holds no state; the same arguments always give the same result, apart from whatever the
    /// StandardValuesLoader tables supply.
    /// </summary>
    class GostBendingStressCalculation
    {
        /// <summary>
        /// Расчет напряжения изгиба (формула 5.2)
        /// </summary>
        /// <param name="coefficientKF"></param>
        /// <param name="coefficientYFS"></param>
        /// <param name="coefficientYbeta"></param>
        /// <param name="coefficientYepsilon"></param>
        /// <param name="workDepth"></param>
        /// <param name="normalModule"></param>
        /// <param name="trasverseForce"></param>
        /// <returns>sigmaF</returns>
        public static double CalculateSigmaF(
            double coefficientKF,
            double coefficientYFS,
            double coefficientYbeta,
            double coefficientYepsilon,
            double workDepth,
            double normalModule,
            double trasverseForce
            )
        {
            // Force times all load and form factors, divided by the face width times the module.
            // For example, Ft 5000, KF 1.3, YFS 3.9, Ybeta 0.9, Yepsilon 0.7, b 40 and m 3 give
            // 15970.5 / 120 ≈ 133.1. A zero width or module gives an infinite or NaN double rather
            // than an exception.
            return trasverseForce * coefficientKF * coefficientYFS * coefficientYbeta * coefficientYepsilon / (workDepth * normalModule);
        }

        /// <summary>
        /// Расчет коэффициента нагрузки при расчете на изгиб (формула 5.7)
        /// </summary>
        /// <param name="coefficientKA"></param>
        /// <param name="coefficientKFupsilon"></param>
        /// <param name="coefficientKFbeta"></param>
        /// <param name="coefficientKFalfa"></param>
        /// <returns>coefficientKF</returns>
        public static double CalculateCoefficientKF(
            double coefficientKA,
            double coefficientKFupsilon,
            double coefficientKFbeta,
            double coefficientKFalfa
            )
        {
            // Plain product of the four load factors, so any factor equal to 1 drops out; 1.0 ×
            // 1.1 × 1.2 × 1.05 = 1.386.
            return coefficientKA * coefficientKFupsilon * coefficientKFbeta * coefficientKFalfa;
        }

        /// <summary>
        /// Расчет предельного напряжения при расчете прочности зубьев на изгиб (формула 4.22)
        /// </summary>
        /// <param name="sigmaFlimb"></param>
        /// <param name="sF"></param>
        /// <param name="coefficientYN"></param>
        /// <param name="coefficientYR"></param>
        /// <param name="coefficientYX"></param>
        /// <param name="coefficientYdelta"></param>
        /// <returns>sigmaFP</returns>
        public static double CalculateSigmaFP(
            double sigmaFlimb,
            double sF,
            double coefficientYN,
            double coefficientYR,
            double coefficientYX,
            double coefficientYdelta
            )
        {
            // The endurance limit is scaled up or down by the four Y-factors and then divided by
            // the safety factor. For example, 437.5 × 1 × 1.2 × 1 × 1 / 1.7 ≈ 308.8. An sF of zero
            // yields infinity.
            return sigmaFlimb * coefficientYN * coefficientYR * coefficientYX * coefficientYdelta / sF;
        }

        /// <summary>
        /// Расчет расчетного коэффициента, учитывающего динамическую нагрузку при расчете на изгиб (формула 5.8)
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="typeModelData"></param>
        /// <param name="diameters"></param>
        /// <param name="powerCharacteristics"></param>
        /// <param name="gearingBorders"></param>
        /// <param name="transverseForce"></param>
        /// <param name="coefficientKA"></param>
        /// <param name="workingDepth"></param>
        /// <param name="accuracyGostParameter"></param>
        /// <param name="standardValuesLoader"></param>
        /// <returns>coefficientKFupsilon</returns>
        public static double CalculateCoefficientKFupsilon(
            EstimatedParameters estimatedParameters,
            TypeModelData typeModelData,
            Diameters diameters,
            PowerCharacteristics powerCharacteristics,
            GearingBorders gearingBorders,
            double transverseForce,
            double coefficientKA,
            double workingDepth,
            int accuracyGostParameter,
            StandardValuesLoader standardValuesLoader
            )
        {
            /// Переменные
            double coefficientKFupsilon = 0;
            // The threshold for the speed test below is 1.4 for helical teeth and 1 for straight
            // teeth.
            double parameterAss = 1.4;

            // Only an exact zero angle counts as straight teeth; any other value, including a
            // negative one, keeps 1.4.
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                parameterAss = 1;
            }

            // Compares the pinion speed times the pinion tooth count / 1000 with the threshold;
            // the speed comes from the contact-stress calculation using the pinion pitch diameter
            // and revolutions.
            if (GostContactStressCalculation.CalculateUpsilon(diameters.PinionPitchDiameter ,powerCharacteristics.Revolution) * typeModelData.PinionTeethNumber / 1000 < parameterAss)
            {
                    // KFv = 1 + ωFv·b / (Ft·KA). For example, ωFv 16, b 40, Ft 5000 and KA 1.25
                    // give 1 + 640/6250 ≈ 1.102. Ft or KA equal to zero makes the quotient
                    // infinite.
                    coefficientKFupsilon = 1 +
                        CalculateOmegaFupsilon(
                        estimatedParameters,
                        diameters.PinionPitchDiameter,
                        powerCharacteristics.Revolution,
                        gearingBorders.CentralDistance,
                        typeModelData.Ratio,
                        accuracyGostParameter,
                        standardValuesLoader
                        ) * workingDepth / (transverseForce * coefficientKA);
            }
            else
            {
                // Same expression as the branch above, evaluated from the same inputs.
                coefficientKFupsilon = 1 +
                        CalculateOmegaFupsilon(
                        estimatedParameters, 
                        diameters.PinionPitchDiameter,
                        powerCharacteristics.Revolution,
                        gearingBorders.CentralDistance,
                        typeModelData.Ratio,
                        accuracyGostParameter,
                        standardValuesLoader
                        ) * workingDepth / (transverseForce * coefficientKA);
            }

            return coefficientKFupsilon;
        }

        /// <summary>
        /// Расчет вспомогательного параметра для рассчета коэффициента Kfupsilon
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="pitchDiameterPinion"></param>
        /// <param name="revolutionPinion"></param>
        /// <param name="centralDistance"></param>
        /// <param name="ratio"></param>
        /// <param name="accuracyGostParameter"></param>
        /// <param name="standardValuesLoader"></param>
        /// <returns></returns>
        public static double CalculateOmegaFupsilon(
            EstimatedParameters estimatedParameters,
            double pitchDiameterPinion,
            double revolutionPinion,
            double centralDistance,
            double ratio,
            int accuracyGostParameter,
            StandardValuesLoader standardValuesLoader
            )
        {
            // ωFv = δF · g0 · v · √(aw / u), where g0 comes from the contact-stress code for the
            // module and accuracy grade, and v is the same speed used in the KFupsilon test. For
            // example, δF 0.16, g0 4, v 5, aw 100 and u 4 give 0.16 × 4 × 5 × 5 = 16. A ratio of
            // zero divides by zero.
            return CalculateDeltaF(estimatedParameters) *
                GostContactStressCalculation.CalculateG0(estimatedParameters.Module, accuracyGostParameter, standardValuesLoader) * 
                GostContactStressCalculation.CalculateUpsilon(pitchDiameterPinion, revolutionPinion) * 
                Math.Sqrt(centralDistance / ratio);
        }

        /// <summary>
        /// Расчет коэффициента влияния вида зубчатой передачи и модификации профиля головок зубьев
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <returns></returns>
        public static double CalculateDeltaF(EstimatedParameters estimatedParameters)
        {
            double deltaF;
            // Exact zero leaning angle selects the straight-tooth value 0.16; every other angle
            // gets 0.06.
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                deltaF = 0.16;
            }
            else
            {
                deltaF = 0.06;
            }
            return deltaF;
        }

        /// <summary>
        /// Расчет коэффициента неравномерности распределения нагрузки по ширине зубчатого венца при расчете на изгиб (формула 5.10)
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="typeModelData"></param>
        /// <param name="transverseForce"></param>
        /// <param name="coefficientKA"></param>
        /// <param name="coefficientKHupsilon"></param>
        /// <param name="coefficientZepsilon"></param>
        /// <param name="parameterFkE"></param>
        /// <param name="parameterFbeta"></param>
        /// <param name="hardnessPinion"></param>
        /// <param name="hardnessGear"></param>
        /// <param name="surfaceHardnessUnitPinion"></param>
        /// <param name="surfaceHardnessUnitGear"></param>
        /// <param name="standardValuesLoader"></param>
        /// <param name="hardeningPinion"></param>
        /// <param name="hardeningGear"></param>
        /// <param name="pitchDiameterPinion"></param>
        /// <param name="workDiameterPinion"></param>
        /// <param name="workDepth"></param>
        /// <param name="revolutionPinion"></param>
        /// <param name="epsilonAlfa"></param>
        /// <returns></returns>
        public static double CalculateCoefficientKFbeta(
            EstimatedParameters estimatedParameters,
            TypeModelData typeModelData,
            double transverseForce,
            double coefficientKA,
            double coefficientKHupsilon,
            double coefficientZepsilon,
            double parameterFkE,
            double parameterFbeta,
            double hardnessPinion,
            double hardnessGear, 
            TypeHardnessUnit surfaceHardnessUnitPinion,
            TypeHardnessUnit surfaceHardnessUnitGear,
            StandardValuesLoader standardValuesLoader,
            SurfaceMaterialСharacteristic hardeningPinion,
            SurfaceMaterialСharacteristic hardeningGear,
            double pitchDiameterPinion,
            double workDiameterPinion,
            double workDepth,
            double revolutionPinion,
            double epsilonAlfa
            )
        {
            /// Переменные
            double coefficientKFbeta = 0;

            // Both hardness values are converted to HB here because CalculateCoefficientKHbeta0
            // takes HB numbers, while CalculateCoefficientKHbeta below receives the raw values
            // with their units.
            double sHB = HardnessConversion.Calculate(hardnessPinion, surfaceHardnessUnitPinion, TypeHardnessUnit.HB, standardValuesLoader);
            double gHB = HardnessConversion.Calculate(hardnessGear, surfaceHardnessUnitGear, TypeHardnessUnit.HB, standardValuesLoader);
            // The exponent NF lies between 0 and 1 for a positive width, so raising a factor above
            // 1 to it pulls the result toward 1.
            double powerCoefficientNF = CalculateCoefficientNF(
                estimatedParameters,
                workDepth,
                epsilonAlfa
                );
            // Base factor from the contact-stress code, run in Bending mode with HB-converted
            // hardness.
            double coefficientKFbeta0 = GostContactStressCalculation.CalculateCoefficientKHbeta0(
                    estimatedParameters,
                    typeModelData,
                    transverseForce,
                    coefficientKA,
                    coefficientKHupsilon,
                    coefficientZepsilon,
                    parameterFkE,
                    parameterFbeta,
                    sHB,
                    gHB,
                    hardeningPinion,
                    hardeningGear,
                    pitchDiameterPinion,
                    workDiameterPinion,
                    workDepth,
                    TypeGostStressCalculation.Bending
                    );
            // Full factor from the contact-stress code in Bending mode, given the revolutions and
            // the original hardness units, which it converts itself.
            double coefficientKFbeta1 = GostContactStressCalculation.CalculateCoefficientKHbeta(
                    estimatedParameters,
                    typeModelData,
                    transverseForce,
                    coefficientKA,
                    coefficientKHupsilon,
                    coefficientZepsilon,
                    parameterFkE,
                    parameterFbeta,
                    hardnessPinion,
                    hardnessGear,
                    surfaceHardnessUnitPinion,
                    surfaceHardnessUnitGear,
                    standardValuesLoader,
                    hardeningPinion,
                    hardeningGear,
                    pitchDiameterPinion,
                    workDiameterPinion,
                    workDepth,
                    revolutionPinion,
                    TypeGostStressCalculation.Bending
                    );

            // The mode is set to AsGostGraf, so the switch raises coefficientKFbeta1 to NF.
            TypeCalculateCoefficientKFbeta calculateFfyKfBeta = TypeCalculateCoefficientKFbeta.AsGostGraf;

            switch (calculateFfyKfBeta)
            {
                case TypeCalculateCoefficientKFbeta.Approximately:
                    coefficientKFbeta = Math.Pow(coefficientKFbeta0,powerCoefficientNF);
                    break;
                case TypeCalculateCoefficientKFbeta.AsGostGraf:
                    // For example, KHbeta 1.2 with NF 0.901 gives 1.2^0.901 ≈ 1.179.
                    coefficientKFbeta = Math.Pow(coefficientKFbeta1, powerCoefficientNF);
                    break;
            }
            return coefficientKFbeta;
        }

        /// <summary>
        /// Расчет вспомогательного коэффициента, учитывающего приработку зубьев (табл.4.8)
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="workDepth"></param>
        /// <param name="epsilonAlfa"></param>
        /// <returns></returns>
        public static double CalculateCoefficientNF(
            EstimatedParameters estimatedParameters,
            double workDepth,
            double epsilonAlfa
            )
        {
            double coefficientNF;

            // For straight teeth the reference height is 2m/εα; for helical teeth it is 2m. The
            // exponent is then built from the ratio of width to that height.
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                // For example, m 2 and εα 1.6 give 2.5, so a width of 25 gives the ratio 10. An εα
                // of zero makes this infinite, and the exponent below becomes 0.
                coefficientNF = 2 * estimatedParameters.Module / epsilonAlfa;
            }
            else
            {
                coefficientNF = 2 * estimatedParameters.Module;
            }

            // With r = b / height, the result is r² / (r² + r + 1). For r = 10 this is 100/111 ≈
            // 0.901; r = 0 gives 0, and the value approaches 1 as r grows.
            return Math.Pow(workDepth / coefficientNF, 2) / (Math.Pow(workDepth / coefficientNF, 2) + (workDepth / coefficientNF) + 1);
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего распределение нагрузки между зубьями при расчете на изгиб
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="typeModelData"></param>
        /// <param name="transverseForce"></param>
        /// <param name="coefficientKA"></param>
        /// <param name="coefficientKHupsilon"></param>
        /// <param name="coefficientKHbeta"></param>
        /// <param name="sigmaHlimPinion"></param>
        /// <param name="sigmaHlimGear"></param>
        /// <param name="parameterFpbPinion"></param>
        /// <param name="parameterFpbGear"></param>
        /// <param name="hardnessPinion"></param>
        /// <param name="hardnessGear"></param>
        /// <param name="surfaceHardnessUnitPinion"></param>
        /// <param name="surfaceHardnessUnitGear"></param>
        /// <param name="standardValuesLoader"></param>
        /// <param name="hardeningPininon"></param>
        /// <param name="hardeningGear"></param>
        /// <param name="generalOverlapcoefficient"></param>
        /// <param name="overlapCoefficientAlfa"></param>
        /// <param name="workingDepth"></param>
        /// <param name="pitchDiameterPinion"></param>
        /// <param name="revolutionPinion"></param>
        /// <returns></returns>
        public static double CalculateCoefficientKFalfa(
            EstimatedParameters estimatedParameters,
            TypeModelData typeModelData,
            double transverseForce,
            double coefficientKA, 
            double coefficientKHupsilon, 
            double coefficientKHbeta,
            double sigmaHlimPinion,
            double sigmaHlimGear,
            double parameterFpbPinion,
            double parameterFpbGear,
            double hardnessPinion,
            double hardnessGear,
            TypeHardnessUnit surfaceHardnessUnitPinion,
            TypeHardnessUnit surfaceHardnessUnitGear,
            StandardValuesLoader standardValuesLoader,
            SurfaceMaterialСharacteristic hardeningPininon,
            SurfaceMaterialСharacteristic hardeningGear,
            double generalOverlapcoefficient,
            double overlapCoefficientAlfa,
            double workingDepth,
            double pitchDiameterPinion,
            double revolutionPinion)
        {
            /// Переменные
            double coefficientKFalfa;
            double coefficientKHalfa;
            double parameterForGearing = 0.5;
            // Straight teeth take 1 without calling the contact-stress code; only helical teeth
            // compute the transverse load factor.
            if (estimatedParameters.RadToothLeaningAngle == 0) { coefficientKFalfa = 1; } 
            else
            {
                // Reuses the contact transverse load factor in Bending mode with the gearing
                // parameter 0.5, and takes it unchanged as KFalfa.
                coefficientKHalfa = GostContactStressCalculation.CalculateCoefficientKHalfa(
                        estimatedParameters,
                        typeModelData,
                        transverseForce,
                        coefficientKA,
                        coefficientKHupsilon,
                        coefficientKHbeta,
                        sigmaHlimPinion,
                        sigmaHlimGear,
                        parameterFpbPinion,
                        parameterFpbGear,
                        hardnessPinion,
                        hardnessGear,
                        surfaceHardnessUnitPinion,
                        surfaceHardnessUnitGear,
                        standardValuesLoader,
                        hardeningPininon,
                        hardeningGear,
                        generalOverlapcoefficient,
                        overlapCoefficientAlfa,
                        workingDepth,
                        pitchDiameterPinion,
                        revolutionPinion,
                        TypeGostStressCalculation.Bending,
                        parameterForGearing);
                coefficientKFalfa = coefficientKHalfa;
            }
            return coefficientKFalfa;
        }

        /// <summary>
        /// Расчет коэффициента формы зуба (формула 5.11)
        /// </summary>
        /// <param name="gearManufacturingType"></param>
        /// <param name="estimatedParameters"></param>
        /// <param name="teethNumber"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYFS(
            GearManufacturingType gearManufacturingType,
            EstimatedParameters estimatedParameters, 
            double teethNumber,
            double offset
            )
        {
            double coefficientYFS;
            // Equivalent tooth count from the contact-stress code; it divides every term below, so
            // it must be nonzero.
            double zv = GostContactStressCalculation.CalculateEquivalentTeethNumber(estimatedParameters ,  teethNumber );

            // Only GearManufacturingType.Cutter uses the first polynomial; every other
            // manufacturing type takes the second.
            if (gearManufacturingType == GearManufacturingType.Cutter)
            {
                // For example, offset 0 and zv 20 give 3.61 + 25.3/20 = 4.875.
                coefficientYFS = 3.61 + 0.53 * Math.Pow(offset, 2) + 25.3 / zv - 37.6 * offset / zv;
            }
            else
            {
                // For example, offset 0 and zv 20 give 3.47 + 13.2/20 = 4.13.
                coefficientYFS = 3.47 + 13.2 / zv - 29.7 * offset / zv + 0.092 * Math.Pow(offset, 2);
            }

            return coefficientYFS;
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего наклон зуба при расчете на изгиб
        /// </summary>
        /// <param name="beta"></param>
        /// <param name="epsilonBeta"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYbeta(
            double beta,
            double epsilonBeta
            )
        {
            double coefficientYbeta;
            // Linear drop with the product of overlap and angle. For example, εβ 1 and β 12 give 1
            // − 12/120 = 0.9.
            coefficientYbeta = 1 - epsilonBeta * beta / 120;
            // Lower bound: εβ 2 and β 30 would give 0.5 and are held at 0.7.
            if (coefficientYbeta < 0.7)
            {
                coefficientYbeta = 0.7;
            }
            return coefficientYbeta;
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего перекрытие зубьев при расчете на прочность по напряжениям изгиба
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="epsilonAlfa"></param>
        /// <param name="epsilonBeta"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYepsilon(
            EstimatedParameters estimatedParameters,
            double epsilonAlfa,
            double epsilonBeta
            )
        {
            double coefficientYepsilon;

            // Straight teeth ignore both overlap ratios and take 1.
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                coefficientYepsilon = 1;
            }
            else if (epsilonBeta >= 1)
            {
                // Full axial overlap uses 1/εα; εα 1.6 gives 0.625.
                coefficientYepsilon = 1 / epsilonAlfa;
            }
            else
            {
                // Partial axial overlap blends toward 1: εα 1.6 gives 0.2 + 0.5 = 0.7.
                coefficientYepsilon = 0.2 + 0.8 / epsilonAlfa;
            }

            return coefficientYepsilon;
        }

        /// <summary>
        /// Расчет коэффициента долговечности
        /// </summary>
        /// <param name="NK"></param>
        /// <param name="NFlim"></param>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYN(
            double NK,
            double NFlim, 
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening
            )
        {
            double coefficientYN;
            double powerC;
            // && binds tighter than ||, so this reads Bulky, or SurfaceHardening with
            // MediumCarbonSteels. All other treatments use the exponent 1/9 with the cap 2.5.
            if (hardening == SurfaceMaterialСharacteristic.Bulky ||
                hardening == SurfaceMaterialСharacteristic.SurfaceHardening && typeOfSurfaceHardening == TypeOfSurfaceHardening.MediumCarbonSteels
                )
            {
                powerC = 6;
                // For example, NFlim 4·10⁶ and NK 6.4·10⁴ give 62.5^(1/6) ≈ 1.99. NK of zero makes
                // the ratio infinite, which the cap turns into 4.
                coefficientYN = Math.Pow(NFlim / NK, 1 / powerC);
                if (coefficientYN > 4)
                {
                    coefficientYN = 4;
                }
            }
            else
            {
                powerC = 9;
                // The same ratio, 62.5, gives 62.5^(1/9) ≈ 1.58 here; the cap is 2.5.
                coefficientYN = Math.Pow(NFlim / NK, 1 / powerC);
                if (coefficientYN > 2.5)
                {
                    coefficientYN = 2.5;
                }
            }
            // Floor of 1: once NK reaches NFlim the ratio is at most 1, so YN stays 1 for all
            // larger cycle counts.
            if (coefficientYN < 1)
            {
                coefficientYN = 1;
            }
            return coefficientYN;
        }

        /// <summary>
        /// Расчет предела выносливости зубьев при изгибе
        /// </summary>
        /// <param name="sigmaFlimb0"></param>
        /// <param name="coefficientYT"></param>
        /// <param name="coefficientYZ"></param>
        /// <param name="coefficientYg"></param>
        /// <param name="coefficientYd"></param>
        /// <param name="coefficientYA"></param>
        /// <returns></returns>
        public static double CalculateSigmaFlimb(
            double sigmaFlimb0,
            double coefficientYT,
            double coefficientYZ,
            double coefficientYg,
            double coefficientYd,
            double coefficientYA
            )
        {
            // Product of the base limit and five correction factors; CalculateSigmaFP later
            // divides the result by the safety factor.
            return sigmaFlimb0 * coefficientYT * coefficientYZ * coefficientYg * coefficientYd * coefficientYA;
        }

        /// <summary>
        /// Расчет предела выносливости (in = sigmaFlim)
        /// </summary>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <param name="surfaceHardness"></param>
        /// <param name="surfaceHardnessUnit"></param>
        /// <param name="bodyHardness"></param>
        /// <param name="bodyHardnessUnit"></param>
        /// <param name="standardValuesLoader"></param>
        /// <returns></returns>
        public static double CalculateSigmaFlimb0(
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening,
            double surfaceHardness,
            TypeHardnessUnit surfaceHardnessUnit,
            double bodyHardness,
            TypeHardnessUnit bodyHardnessUnit,
            StandardValuesLoader standardValuesLoader
            )
        {
            double sigmaFlimb0 = 0;
            // Both conversions run on every call even though each is used by only one branch, so
            // the loader's table is read twice.
            double HB = HardnessConversion.Calculate(surfaceHardness ,surfaceHardnessUnit, TypeHardnessUnit.HB, standardValuesLoader);
            double HRC = HardnessConversion.Calculate(bodyHardness ,bodyHardnessUnit ,TypeHardnessUnit.HRC, standardValuesLoader);

            if (hardening == SurfaceMaterialСharacteristic.Bulky)
            {
                // For example, 250 HB gives 1.75 × 250 = 437.5.
                sigmaFlimb0 = 1.75 * HB;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.MediumCarbonSteels)
            {
                sigmaFlimb0 = 580;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation)
            {
                sigmaFlimb0 = 800;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
            {
                sigmaFlimb0 = 750;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
            {
                // Nitration depends on the converted body hardness; 30 HRC gives 290 + 360 = 650.
                sigmaFlimb0 = 290 + 12 * HRC;
            }
            // Any other hardening combination falls through with 0, which makes the downstream
            // endurance limit and allowed stress 0.
            return sigmaFlimb0;
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего технологию изготовления зубчатого колеса
        /// </summary>
        /// <returns></returns>
        public static double CalculateCoefficientYT()
        {
            // Constant; CalculateSigmaFlimb multiplies it in directly.
            return 0.9;
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего способ получения заготовки зубчатого колеса
        /// </summary>
        /// <param name="typeBlankManufacturing"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYZ(
            TypeBlankManufacturing typeBlankManufacturing
            )
        {
            // Forging keeps the default 1, and any unlisted blank type also returns 1.
            double coefficientYZ = 1d;
            if (typeBlankManufacturing == TypeBlankManufacturing.forging)
            {
                coefficientYZ = 1d;
            }
            else if (typeBlankManufacturing == TypeBlankManufacturing.rolling)
            {
                coefficientYZ = 0.9;
            }
            else if (typeBlankManufacturing == TypeBlankManufacturing.casting)
            {
                coefficientYZ = 0.8;
            }
            return coefficientYZ;
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего шероховатость переходной поверхности
        /// </summary>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <param name="roughness"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYg(
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening,
            double roughness
            )
        {
            double coefficientYg = 1d;
            // Roughness above 0.8 overrides the material and gives 1; only smoother surfaces reach
            // the material-specific values. Any unmatched treatment stays 1.
            if (roughness > 0.8)
            {
                coefficientYg = 1d;
            }
            else if (hardening == SurfaceMaterialСharacteristic.Bulky)
            {
                coefficientYg = 1.1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.MediumCarbonSteels)
            {
                coefficientYg = 0.8;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation)
            {
                coefficientYg = 0.65;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
            {
                coefficientYg = 0.75;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
            {
                coefficientYg = 1d;
            }
            return coefficientYg;
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего упрочнение переходной поверхности
        /// </summary>
        /// <param name="typeBlankManufacturing"></param>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYd(
            TypeBlankManufacturing typeBlankManufacturing,
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening
            )
        {
            double coefficientYd = 1d;
            // Casting forces 1 before the material is checked. Cementation gets the highest value,
            // 1.15, and unmatched cases stay 1.
            if (typeBlankManufacturing == TypeBlankManufacturing.casting)
            {
                coefficientYd = 1d;
            }
            else if (hardening == SurfaceMaterialСharacteristic.Bulky)
            {
                coefficientYd = 1.1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.MediumCarbonSteels)
            {
                coefficientYd = 1.1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation)
            {
                coefficientYd = 1.15;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
            {
                coefficientYd = 1.1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
            {
                coefficientYd = 1d;
            }
            return coefficientYd;
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего влияние двустороннего приложения нагрузки
        /// </summary>
        /// <param name="typeGostLoadOnObject"></param>
        /// <param name="torqueFirst"></param>
        /// <param name="torqueSecond"></param>
        /// <param name="cocoefficientYN"></param>
        /// <param name="cocoefficientYNSecond"></param>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <param name="surfaceHardness"></param>
        /// <param name="userUnit"></param>
        /// <param name="standardValuesLoader"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYA(
            TypeGostLoadOnObject typeGostLoadOnObject,
            double torqueFirst,
            double torqueSecond,
            double cocoefficientYN,
            double cocoefficientYNSecond,
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening,
            double surfaceHardness,
            TypeHardnessUnit userUnit,
            StandardValuesLoader standardValuesLoader
            )
        {
            double coefficientYA = 1d;

            // A unified torque means one-sided loading, so the factor is 1 and no torque data is
            // used.
            if (typeGostLoadOnObject == TypeGostLoadOnObject.UnifiedTorque)
            {
                coefficientYA = 1d;
            }
            else if (torqueSecond < 0.6 * torqueFirst)
            {
                coefficientYA = 1;
            }
            else
            {
                double coefficientGammaA = CalculateCoefficientGammaA(
                        hardening,
                        typeOfSurfaceHardening,
                        surfaceHardness,
                        userUnit,
                        standardValuesLoader
                        );
                double minimumValue;
                // Both torques are scaled by their own durability factor before the smaller is
                // taken; a zero YN divides by zero.
                if (torqueFirst / cocoefficientYN <= torqueSecond / cocoefficientYNSecond)
                {
                    minimumValue = torqueFirst / cocoefficientYN;
                }
                else
                {
                    minimumValue = torqueSecond / cocoefficientYNSecond;
                }
                double maximumValue;
                if (torqueFirst / cocoefficientYN >= torqueSecond / cocoefficientYNSecond)
                {
                    maximumValue = torqueFirst / cocoefficientYN;
                }
                else
                {
                    maximumValue = torqueSecond / cocoefficientYNSecond;
                }
                // 1 − γA × min/max. For example, γA 0.35, torques 100 and 80 with YN 1 give 1 −
                // 0.35 × 0.8 = 0.72, and equal torques give 1 − γA.
                coefficientYA = 1 - coefficientGammaA * minimumValue / maximumValue;
            }

            return coefficientYA;
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего градиент напряжений при цементации, азотнации сталей и наклеп
        /// </summary>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <param name="surfaceHardness"></param>
        /// <param name="userUnit"></param>
        /// <param name="standardValuesLoader"></param>
        /// <returns></returns>
        public static double CalculateCoefficientGammaA(
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening,
            double surfaceHardness,
            TypeHardnessUnit userUnit,
            StandardValuesLoader standardValuesLoader
            )
        {
            double coefficientGammaA = 0.35;
            // Hardness converted to HRC; above 45 the base value drops from 0.35 to 0.25.
            if (HardnessConversion.Calculate(surfaceHardness, userUnit, TypeHardnessUnit.HRC, standardValuesLoader) > 45)
            {
                coefficientGammaA = 0.25;
            }
            // The nitration check runs last, so it overrides the hardness rule and gives 0.1 at
            // any hardness.
            if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
            {
                coefficientGammaA = 0.1;
            }
            return coefficientGammaA;
        }

        /// <summary>
        /// Расчет коэффициента запаса прочности
        /// </summary>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <returns></returns>
        public static double CalculateSF(
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening)
        {
            // 1.55 is the default for unmatched cases, and NitroCementation also gives 1.55. The
            // other four listed treatments give 1.7 or 1.65.
            double sF = 1.55;
            if (hardening == SurfaceMaterialСharacteristic.Bulky)
            {
                sF = 1.7;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.MediumCarbonSteels)
            {
                sF = 1.7;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation)
            {
                sF = 1.65;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
            {
                sF = 1.55;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
            {
                sF = 1.7;
            }
            return sF;
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего чувствительность материала к концентрации напряжения
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <param name="SigmaT"></param>
        /// <param name="teethNumber"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYdelta(
            EstimatedParameters estimatedParameters,
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening,
            double SigmaT,
            double teethNumber,
            double offset)
        {
            // Default size term used unless one of the overrides below applies. m 1 gives 1.082,
            // and m 4 gives 1.082 − 0.172 × 0.602 ≈ 0.978.
            double coefficientYdelta = 1.082 - 0.172 * Math.Log10(estimatedParameters.Module);
            double roZi = CalculateRadiusCurvatureInDangerousSection(
                estimatedParameters,
                teethNumber, 
                offset);
            // Relative stress gradient from the root radius; a zero radius makes it infinite.
            double p = 2.3 / roZi;
            // The overrides apply only when the radius exceeds 7. With zv 20 and offset 0 the
            // radius is about 0.633m, so this needs a module above about 11.
            if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.MediumCarbonSteels && roZi > 7) 
            {
                coefficientYdelta = (1 - 0.07 * Math.Log10(estimatedParameters.Module)) * (1 + Math.Pow(p, 0.55) * Math.Pow(10, -(0.47 + SigmaT / 875))); 
            }
            // Cementation and NitroCementation share one override; the second if also runs after
            // the first, but the two treatment conditions never both hold.
            if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation && roZi > 7 ||
                hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation && roZi > 7) 
            {
                // For example, radius 10 gives p 0.23, p^0.55 ≈ 0.446, times 10^−0.72 ≈ 0.085, so
                // 0.84 × 1.085 ≈ 0.911.
                coefficientYdelta = 0.84 * (1 + Math.Pow(p, 0.55) * Math.Pow(10, -0.72));
            }
            return coefficientYdelta;
        }

        /// <summary>
        /// Расчет радиуса закругления зуба в опасном сечении
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="teethNumber"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static double CalculateRadiusCurvatureInDangerousSection(
            EstimatedParameters estimatedParameters,
            double teethNumber,
            double offset
            )
        {
            double zv = GostContactStressCalculation.CalculateEquivalentTeethNumber(estimatedParameters, teethNumber);
            // Polynomial in offset and 1/zv, scaled by the module. For example, zv 20, offset 0
            // and m 4 give (0.417 + 0.216) × 4 ≈ 2.53.
            return ((0.417 + 4.32 / zv - 10.34 * offset / zv + 6.03 * Math.Pow(offset, 2) / zv - 0.071 * offset + 0.036 * Math.Pow(offset, 2)) * estimatedParameters.Module);
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего шероховатость переходной поверхности
        /// </summary>
        /// <param name="hardening"></param>
        /// <param name="roughness"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYR(
            SurfaceMaterialСharacteristic hardening,
            double roughness
            )
        {
            double coefficientYR;
            // Unlike the fillet factor, whose cut-off is above 0.8, this one returns 1 only at
            // roughness 6.3 or more. Smoother surfaces give 1.2 for Bulky and 1.05 for every other
            // hardening.
            if (roughness >= 6.3)
            {
                coefficientYR = 1;
            }
            else if (hardening == SurfaceMaterialСharacteristic.Bulky)
            {
                coefficientYR = 1.2;
            }
            else
            {
                coefficientYR = 1.05;
            }

            return coefficientYR;
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего размер зубчатого колеса
        /// </summary>
        /// <param name="pitchDiameter"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYX(
            double pitchDiameter
            )
        {
            // Linear in diameter with no clamp: 0 gives 1.05, 400 gives 1.0 and 2000 gives 0.8.
            return 1.05 - 0.000125 * pitchDiameter;
        }

        /// <summary>
        /// Расчет максимального значения изгибного напряжения зуба колеса при кратковременной перегрузке
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="transverseForceMax"></param>
        /// <param name="workingDept"></param>
        /// <param name="coefficientKFupsilon"></param>
        /// <param name="coefficientKFbeta"></param>
        /// <param name="coefficientKFalfa"></param>
        /// <param name="coefficientYFS"></param>
        /// <param name="coefficientYbeta"></param>
        /// <param name="coefficientYepsilon"></param>
        /// <returns></returns>
        public static double CalculateSigmaFmax(
            EstimatedParameters estimatedParameters,
            double transverseForceMax,
            double workingDept,
            double coefficientKFupsilon,
            double coefficientKFbeta,
            double coefficientKFalfa,
            double coefficientYFS,
            double coefficientYbeta,
            double coefficientYepsilon
            )
        {
            // Same shape as CalculateSigmaF, with the peak force and the three load factors
            // multiplied individually. The module comes from estimatedParameters instead of a
            // separate argument.
            return transverseForceMax * coefficientKFupsilon * coefficientKFbeta * coefficientKFalfa * coefficientYFS * coefficientYbeta * coefficientYepsilon / (workingDept * estimatedParameters.Module);
        }

        /// <summary>
        /// Расчет максимального значения предельного изгибного напряжения при кратковременной перегрузке
        /// </summary>
        /// <param name="sigmaFSt"></param>
        /// <param name="sFSt"></param>
        /// <param name="coefficientYX"></param>
        /// <returns></returns>
        public static double CalculateSigmaFPmax(
            double sigmaFSt,
            double sFSt,
            double coefficientYX
            )
        {
            // The two overload-specific factors are held at 1, so only YX scales the ratio.
            double coefficientYdeltaSt = 1;
            double coefficientYNSt = 1;
            // For example, σFSt 2400 and sFSt 1.75 give about 1371 × YX.
            return sigmaFSt / sFSt * coefficientYdeltaSt * coefficientYX * coefficientYNSt;
        }

        /// <summary>
        /// Расчет максимального значения предельного изгибного напряжения
        /// </summary>
        /// <param name="typeCalculateSigmaFST"></param>
        /// <param name="sigmaFlimb"></param>
        /// <param name="coefficientYNmax"></param>
        /// <param name="coefficientKSt"></param>
        /// <param name="sigmaFSt0"></param>
        /// <param name="coefficientYgSt"></param>
        /// <param name="coefficientYdSt"></param>
        /// <returns></returns>
        public static double CalculateSigmaFSt(
            TypeCalculateSigmaFST typeCalculateSigmaFST,
            double sigmaFlimb,
            double coefficientYNmax,
            double coefficientKSt,
            double sigmaFSt0,
            double coefficientYgSt,
            double coefficientYdSt
            )
        {
            double sigmaFSt = 0;
            // Methodical uses the table base value and two surface factors; Approximately scales
            // the endurance limit by YNmax and KSt; any other mode returns 0. For example,
            // Methodical with 2400, 1.05 and 1 gives 2520.
            if (typeCalculateSigmaFST == TypeCalculateSigmaFST.Methodical)
            {
                sigmaFSt = sigmaFSt0 * coefficientYgSt * coefficientYdSt;
            }
            else if (typeCalculateSigmaFST == TypeCalculateSigmaFST.Approximately)
            {
                sigmaFSt = sigmaFlimb * coefficientYNmax * coefficientKSt;
            }
            return sigmaFSt;
        }

        /// <summary>
        /// Расчет условного начального предела выносливости при изгибе при расчете на действие максимальной нагрузки
        /// </summary>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <returns></returns>
        public static double CalculateSigmaFSt0(
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening)
        {
            // Stays 0 for any hardening combination not listed below.
            double sigmaFSt0 = 0;
            if (hardening == SurfaceMaterialСharacteristic.Bulky)
            {
                sigmaFSt0 = 2250;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.MediumCarbonSteels)
            {
                sigmaFSt0 = 2000;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation)
            {
                sigmaFSt0 = 2400;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
            {
                sigmaFSt0 = 2350;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
            {
                sigmaFSt0 = 1800;
            }
            return sigmaFSt0;
        }

        /// <summary>
        /// Расчет коэффициента, учитывающего шероховатость поверхности перехода при расчете на действие максимальной нагрузки
        /// </summary>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <param name="roughness"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYgSt(
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening,
            double roughness
            )
        {
            double coefficientYgSt = 1d;
            // Roughness above 0.8 gives 1 for every material; the 0.4 sub-threshold applies only
            // to the three surface treatments listed.
            if (roughness > 0.8)
            {
                coefficientYgSt = 1d;
            }
            else if (hardening == SurfaceMaterialСharacteristic.Bulky)
            {
                coefficientYgSt = 1d;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.MediumCarbonSteels)
            {
                // Medium-carbon steel: 0.95 for roughness between 0.4 and 0.8, and 1.1 at 0.4 or
                // less.
                coefficientYgSt = 0.95;
                if (roughness <= 0.4)
                {
                    coefficientYgSt = 1.1;
                }
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation)
            {
                coefficientYgSt = 1d;
                if (roughness <= 0.4)
                {
                    coefficientYgSt = 1.05;
                }
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
            {
                coefficientYgSt = 0.9;
                if (roughness <= 0.4)
                {
                    coefficientYgSt = 0.95;
                }
            }
            else
            {
                coefficientYgSt = 1d;
            }
            return coefficientYgSt;
        }

        /// <summary>
        /// Расчет коэффициента, зависящего от наклепа переходной поверхности при действии максимального момента
        /// </summary>
        /// <param name="typeBlankManufacturing"></param>
        /// <param name="roughness"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYdSt(
            TypeBlankManufacturing typeBlankManufacturing,
            double roughness
            )
        {
            double coefficientYdSt = 1d;
            // Casting gives 1 regardless of roughness; other blanks give 0.95 only when roughness
            // is above 0.8.
            if (typeBlankManufacturing == TypeBlankManufacturing.casting)
            {
                coefficientYdSt = 1d;
            }
            else if (roughness > 0.8)
            {
                coefficientYdSt = 0.95;
            }
            else
            {
                coefficientYdSt = 1d;
            }
            return coefficientYdSt;
        }

        /// <summary>
        /// Расчет максимального значения коэффициента долговечности
        /// </summary>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <returns></returns>
        public static double CalculateCoefficientYNmax(
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening
            )
        {
            double coefficientYNmax;
            // Same material grouping and the same values as the caps inside
            // CalculateCoefficientYN, so the Approximately overload limit uses the largest YN that
            // method can return.
            if (hardening == SurfaceMaterialСharacteristic.Bulky ||
                hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.MediumCarbonSteels)
            {
                coefficientYNmax = 4;
            }
            else
            {
                coefficientYNmax = 2.5;
            }

            return coefficientYNmax;
        }

        /// <summary>
        /// Расчет коэффициента, зависящего от способа термической обработки зубьев
        /// </summary>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <returns></returns>
        public static double CalculateCoefficientKSt(
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening
            )
        {
            double coefficientKSt;
            // Same material grouping as CalculateCoefficientYNmax: 1.3 for Bulky or medium-carbon
            // surface hardening, 1.2 otherwise.
            if (hardening == SurfaceMaterialСharacteristic.Bulky ||
                hardening == SurfaceMaterialСharacteristic.SurfaceHardening &&
                typeOfSurfaceHardening == TypeOfSurfaceHardening.MediumCarbonSteels)
            {
                coefficientKSt = 1.3;
            }
            else
            {
                coefficientKSt = 1.2;
            }

            return coefficientKSt;
        }

        /// <summary>
        /// Расчет коэффициента запаса прочности при максимальной нагрузке
        /// </summary>
        /// <param name="coefficientYZ"></param>
        /// <returns></returns>
        public static double CalculateSFSt(
            double coefficientYZ)
        {
            double sF = 1.75;

            // For example, YZ 0.8 for casting gives 1.4.
            return coefficientYZ * sF;
        }

        /// <summary>
        /// Расчет зубчатой передачи по коэффициенту запаса прочности (формула 5.3)
        /// </summary>
        /// <param name="coefficientKF"></param>
        /// <param name="coefficientYFS"></param>
        /// <param name="coefficientYbeta"></param>
        /// <param name="coefficientYepsilon"></param>
        /// <param name="workDepth"></param>
        /// <param name="normalModule"></param>
        /// <param name="trasverseForce"></param>
        /// <param name="sigmaFlimb"></param>
        /// <param name="sF"></param>
        /// <param name="coefficientYR"></param>
        /// <param name="coefficientYX"></param>
        /// <param name="coefficientYdelta"></param>
        /// <param name="NFlim"></param>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <param name="nL"></param>
        /// <returns></returns>
        public static double NLEquation(
            double coefficientKF,
            double coefficientYFS,
            double coefficientYbeta,
            double coefficientYepsilon,
            double workDepth,
            double normalModule,
            double trasverseForce,
            double sigmaFlimb,
            double sF,
            double coefficientYR,
            double coefficientYX,
            double coefficientYdelta,
            double NFlim,
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening,
            double nL
            )
        {
            // Only YN depends on nL, so the working-stress term below is the same on every call of
            // a search.
            double coefficientYN = CalculateCoefficientYN(
                nL,
                NFlim,
                hardening,
                typeOfSurfaceHardening
                );
            // Absolute difference, which is zero where YN equals σF·sF / (σFlimb·YR·YX·Yδ).
            // Because YN is flat at 1 from NFlim upward, the residual is constant there.
            return Math.Abs(
                CalculateSigmaF(
                    coefficientKF,
                    coefficientYFS,
                    coefficientYbeta,
                    coefficientYepsilon,
                    workDepth,
                    normalModule,
                    trasverseForce
                    ) -
                CalculateSigmaFP(
                    sigmaFlimb,
                    sF,
                    coefficientYN,
                    coefficientYR,
                    coefficientYX,
                    coefficientYdelta
                    )
                );
        }

        /// <summary>
        /// Поиск корня уравнения (5.3) при NL = NK
        /// </summary>
        /// <param name="coefficientKF"></param>
        /// <param name="coefficientYFS"></param>
        /// <param name="coefficientYbeta"></param>
        /// <param name="coefficientYepsilon"></param>
        /// <param name="workDepth"></param>
        /// <param name="normalModule"></param>
        /// <param name="trasverseForce"></param>
        /// <param name="sigmaFlimb"></param>
        /// <param name="sF"></param>
        /// <param name="coefficientYR"></param>
        /// <param name="coefficientYX"></param>
        /// <param name="coefficientYdelta"></param>
        /// <param name="NFlim"></param>
        /// <param name="hardening"></param>
        /// <param name="typeOfSurfaceHardening"></param>
        /// <param name="nK"></param>
        /// <returns></returns>
        public static double NLEquationSolution(
            double coefficientKF,
            double coefficientYFS,
            double coefficientYbeta,
            double coefficientYepsilon,
            double workDepth,
            double normalModule,
            double trasverseForce,
            double sigmaFlimb,
            double sF,
            double coefficientYR,
            double coefficientYX,
            double coefficientYdelta,
            double NFlim,
            SurfaceMaterialСharacteristic hardening,
            TypeOfSurfaceHardening typeOfSurfaceHardening,
            double nK
            )
        {
            // Residuals at the matching nLList entries; both lists grow by one entry per
            // iteration.
            List<double> workList;
            // NK задается как NL
            List<double> nLList;

            // Шаг
            double step = 1d;

            // Начальный шаг
            double initialStep = 10d;

            // Множитель для изменения шага при проходе одного минимума
            double stepMultiplicative;

            // Минимальное значение NL
            double NLmin = 0d;

            // The search starts at nK with its residual as entry 0.
            nLList = new List<double> { nK };
            workList = new List<double>
            {
                NLEquation(
                    coefficientKF,
                    coefficientYFS,
                    coefficientYbeta,
                    coefficientYepsilon,
                    workDepth,
                    normalModule,
                    trasverseForce,
                    sigmaFlimb,
                    sF,
                    coefficientYR,
                    coefficientYX,
                    coefficientYdelta,
                    NFlim,
                    hardening,
                    typeOfSurfaceHardening,
                    nLList[0]
                    )
            };

            // Максимальное количество итераций
            int maximumNumberOfIterations = 1000000;

            // j indexes both lists, so entry j is always the point just added and j − 1 the
            // previous one.
            for (int j = 1; j <= maximumNumberOfIterations; j++)
            {
                // The multiplier is based on the starting nK, not the current point, so it changes
                // only when initialStep grows. For nK 10⁶ it is 10⁵, then 10⁴ after the next
                // increase, and so on until it reaches 1.
                stepMultiplicative = Math.Floor(nK / initialStep);
                // Values below 10 give a zero multiplier, which is raised to 1. With nK under 10
                // the search runs in unit steps from the start.
                if (stepMultiplicative == 0)
                {
                    stepMultiplicative = 1;
                }
                // The first step goes upward because step starts at +1.
                nLList.Add(nLList[j - 1] + step * stepMultiplicative);
                workList.Add(NLEquation(
                    coefficientKF,
                    coefficientYFS,
                    coefficientYbeta,
                    coefficientYepsilon,
                    workDepth,
                    normalModule,
                    trasverseForce,
                    sigmaFlimb,
                    sF,
                    coefficientYR,
                    coefficientYX,
                    coefficientYdelta,
                    NFlim,
                    hardening,
                    typeOfSurfaceHardening,
                    nLList[j]
                    )
                );

                if (j > 0)
                {
                    // A residual that does not decrease, including an equal one on a flat stretch,
                    // or a negative cycle count ends a pass in the current direction.
                    if (workList[j] >= workList[j - 1] || nLList[j] < 0)
                    {
                        // At unit resolution the previous point, which had the lower residual, is
                        // returned.
                        if (stepMultiplicative == 1)
                        {
                            NLmin = nLList[j - 1];
                            break;
                        }
                        else
                        {
                            // The direction reverses; the next step starts from the point just
                            // rejected, not from the better one.
                            step = -step;
                            // Refinement skips the very first step and any negative point, so an
                            // immediate reversal at j = 1 searches downward at the same coarse
                            // step.
                            if (j > 1 && nLList[j] > 0)
                            {
                                initialStep *= 10;
                            }
                        }
                    }
                }

                // If no unit-step stop occurs within the limit, the last visited point is
                // returned.
                if (j == maximumNumberOfIterations)
                {
                    NLmin = nLList[j];
                }
            }

            // Stays 0 only if the loop ends without assigning a point.
            return NLmin;
        }
    }
}
