/*
 * Runs the GOST strength check of a gear pair under working load: first contact stress, then tooth
 * bending stress, each worked out for the pinion and for the gear. CalculateParamGost creates one
 * instance, reads the user's GOST parameters and the gear geometry, and fills the instance's two
 * result holders step by step. Nearly every coefficient follows one rule: if its UseValue flag is
 * set, the user's value is taken as it is; otherwise GostContactStressCalculation or
 * GostBendingStressCalculation computes it, often from tables reached through
 * standardValuesLoader. Later steps read values that earlier steps stored, so the order of the
 * steps matters. MapToGostOperationalAnalysisData then copies the results into the output object
 * and pairs each checked quantity with its limit and its comparison rule.
 */
using System;
using System.Linq;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Holds the intermediate contact and bending results of one run. Instances are created only
    /// inside CalculateParamGost and are then handed to the mapper. The mapper reads only the two
    /// data properties below.
    /// </summary>
    class StandardOperationalСharacteristics
    {
        /// <summary>
        /// Contact results for both members, filled by the first half of CalculateParamGost. The
        /// bending half also reads several values from it: KA, KHυ, KHβ, Zε, both SigmaHlim values,
        /// the cycle counts NK, and SHmin, which is the default for SFmin.
        /// </summary>
        public GostContactStressData GostContactStressData { get; set; } = new GostContactStressData();

        /// <summary>
        /// Bending results for both members. The cycle counts NK here are copied from the contact
        /// data and are not computed again, so both checks share the same loading history.
        /// </summary>
        public GostBendingStressData GostBendingStressData { get; set; } = new GostBendingStressData();

        /// <summary>
        /// Equals π/180, the factor that turns degrees into radians. The tooth leaning angle is
        /// multiplied by it before it is passed to the Zβ and Yβ calculations.
        /// </summary>
        private const double KoefPi = 0.017453292519943295;

        /// <summary>
        /// Each call creates its own instance, so separate calls share no state. Inputs come from
        /// four places: the dialog's GOST parameters, the geometry and power data in gearData, the
        /// end, axial and total overlap coefficients of the standardized analysis, and the table
        /// lookups in standardValuesLoader.
        /// </summary>
        public static GostOperationalAnalysisData CalculateParamGost(
            DialogData data, GearData gearData, GostStanardizedAnalysisData gostStanardizedAnalysisData,
            StandardValuesLoader standardValuesLoader)
        {
            // Every result of this run is written into calc. The class has no static state apart
            // from the constant.
            var calc = new StandardOperationalСharacteristics();

            // Входные исходные данные
            var gostParams = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

            // Here and below, values with index 1 belong to the pinion and values with index 2
            // belong to the gear. Each hardness value travels with its unit type, because the
            // table-based calculations receive both together.
            TypeHardnessUnit surfaceHardType1 = gostParams.Pinion.SurfaceHardnessType;
            TypeHardnessUnit surfaceHardType2 = gostParams.Gear.SurfaceHardnessType;
            // Surface hardness feeds SigmaHlim, ZN, Zυ, KHυ, KHβ, KHα, SigmaHPmax, YA and
            // SigmaFlimb0. Changing its unit type without changing its value changes all of these
            // results.
            double surfaceHard1 = gostParams.Pinion.SurfaceHardness;
            double surfaceHard2 = gostParams.Gear.SurfaceHardness;

            // Body (core) hardness and its unit are used only by SigmaFlimb0, the bending
            // endurance limit. All contact calculations use surface hardness.
            TypeHardnessUnit bodyHardType1 = gostParams.Pinion.BodyHardnessType;
            TypeHardnessUnit bodyHardType2 = gostParams.Gear.BodyHardnessType;
            double bodyHard1 = gostParams.Pinion.BodyHardness;
            double bodyHard2 = gostParams.Gear.BodyHardness;

            // The hardening flag selects the branch in many calculations, among them SigmaHlim,
            // SHmin, ZN, SigmaHPmax, YN, YR, SF, KSt and YNmax, so it affects both checks.
            SurfaceMaterialСharacteristic hardStateSurface1 = gostParams.Pinion.SurfaceHardeningEnabled;
            SurfaceMaterialСharacteristic hardStateSurface2 = gostParams.Gear.SurfaceHardeningEnabled;
            // Every call that reads the hardening type also receives the hardening flag. The type
            // is passed to SigmaHlim, SigmaHPmax, YN, Yδ, Yg, Yd, YA, SigmaFlimb0, SF, KSt, YNmax,
            // YgSt and SigmaFSt0.
            TypeOfSurfaceHardening surfaceHardeningType1 = gostParams.Pinion.SurfaceHardeningType;
            TypeOfSurfaceHardening surfaceHardeningType2 = gostParams.Gear.SurfaceHardeningType;

            // The blank manufacturing type feeds YZ, Yd and YdSt. YZ in turn sets SFSt, so the
            // blank type also reaches the allowed peak bending stress.
            TypeBlankManufacturing blankType1 = gostParams.Pinion.TypeBlankManufacturing;
            TypeBlankManufacturing blankType2 = gostParams.Gear.TypeBlankManufacturing;
            // The load type is read only by YA, together with the torque of the other gearing and
            // the input YN.
            TypeGostLoadOnObject loadType1 = gostParams.Pinion.GostLoadType;
            TypeGostLoadOnObject loadType2 = gostParams.Gear.GostLoadType;
            // d1 is the pinion pitch diameter. It feeds SigmaH0, the pinion's ZX and YX, and both
            // Zυ calls.
            double d1 = gearData.Diameters.PinionPitchDiameter;
            // d2 is derived here, not read: it is d1 × ratio. For example, d1 = 40 and ratio = 2.5
            // give d2 = 100. It is used only for the gear's ZX and YX.
            double d2 = gearData.Diameters.PinionPitchDiameter * gearData.TypeModelData.Ratio;
            // This local copy of the ratio is passed only to SigmaH0. The cycle count and service
            // life steps read the same ratio directly from TypeModelData.
            double ratio = gearData.TypeModelData.Ratio;                                            //Передаточное отношение
            // Roughness feeds ZR, which takes both members' values in one call, and also each
            // member's YR, Yg, YgSt and YdSt.
            double roughness1 = gostParams.Pinion.Roughness;
            double roughness2 = gostParams.Gear.Roughness;

            //Пределы текучести матриала шестерни и колеса
            double sigmaT1 = gostParams.Pinion.YieldStrength;
            // The yield strengths of both members are read only by SigmaHPmax and Yδ.
            double sigmaT2 = gostParams.Gear.YieldStrength;
            // The peak torque is converted to a plain double through two explicit casts. FtMax is
            // derived from it with the same force method as Ft, and SigmaHmax receives it next to
            // the nominal torque.
            double tMax = (double)(DoubleUnitParameter)gostParams.MaxTorqueUnits;                   //Максимальный крутящий момент колеса
            // This is the torque of the other gearing for each member. Only YA reads it.
            double TZ1 = gostParams.Pinion.OtherGearingTorque;
            double TZ2 = gostParams.Gear.OtherGearingTorque;
            // These input YN values go to YA alongside the YN computed from the cycle counts. They
            // do not replace that computed YN, which still sets SigmaFP and the bending service
            // life.
            double YN1 = gostParams.Pinion.CoefficientYn;
            double YN2 = gostParams.Gear.CoefficientYn;
            // Multiplied by 60 and by the speed, then rounded up, this gives the pinion cycle
            // count NK. For example, 10 000 × 60 × 1 450 = 870 000 000. The same value is stored
            // as WorkResourceLK, the lower limit for both computed service lives.
            double lhKOfOperation = gostParams.LoadStepNumber;                                      //Число нагружений за срок службы.
            // The smooth-running accuracy grade from the accuracy analysis is used only by the
            // dynamic factors KHυ, KHυMax and KFυ.
            int accuracyStepSmoothOperation = gearData.AccuracyAnalysisResults.Gost.StandardAccuracyNumbers.AccuracyGradeSmoothOperation;
            // Both of these input values, for KHβ and KFβ, are passed to each of the KHβ, KHβMax
            // and KFβ calculations.
            double kHbetaInputValue = gostParams.LineContactBearingSkew.Value;
            double kFbetaInputValue = gostParams.ToothDirectionOffset.Value;
            // The pitch deviations of both members are passed to KHα, KHαMax and KFα.
            double boundaryDeviation1 = gostParams.Pinion.ParameterFpb.Value;
            double boundaryDeviation2 = gostParams.Gear.ParameterFpb.Value;

            // Both members get the same base, but in separate variables. Each one is passed to
            // that member's YN and to the bending NL solution.
            double NfLim1 = 4000000d;                               // База испытаний на изгибную нагрузку для Шестерни
            double NfLim2 = 4000000d;                               // База испытаний на изгибную нагрузку для Колеса.

            // This group holds the user overrides for SigmaFlimb0, SigmaFSt0, SigmaFSt, SigmaFPmax
            // and SFmin, and the choice of method for SigmaFSt.
            var bendingStresses = gostParams.BendingStresses;
            // The chosen SigmaFSt method matters only when SigmaFSt of that member is not
            // overridden. Otherwise it is never read.
            var sigmaFSTCalcType1 = bendingStresses.PinionSigmaFSTCalculationType;
            var sigmaFSTCalcType2 = bendingStresses.GearSigmaFSTCalculationType;

            // The working widths are stored only on the contact data. Nominal bending stress uses
            // each member's own width, while the other stress formulas use bw.
            calc.GostContactStressData.WorkingDepth.Pinion = gearData.TypeModelData.WorkPinionDepth;
            calc.GostContactStressData.WorkingDepth.Gear = gearData.TypeModelData.WorkGearDepth;
            // bw is the narrower of the two widths; for example, 30 and 32 give 30. It feeds KHυ,
            // KHβ and KHα with their peak versions, SigmaH0, KFυ, KFβ, KFα and SigmaFmax.
            double bw = Math.Min(gearData.TypeModelData.WorkPinionDepth, gearData.TypeModelData.WorkGearDepth);     //Ширина зубчатого венца

            // Расчётная окружная сила на шестерне
            double Ft = GostContactStressCalculation.CalculateTransverseForce(gearData.PowerCharacteristics.Torque,
                gearData.Diameters.PinionPitchDiameter);

            // Предел контактной выносливости
            if (gostParams.ContactStresses.SigmaHlimPair.Pinion.UseValue)
                calc.GostContactStressData.SigmaHlim.Pinion = gostParams.ContactStresses.SigmaHlimPair.Pinion.Value;
            else
                calc.GostContactStressData.SigmaHlim.Pinion = GostContactStressCalculation.CalculateSigmaHlim(
                    hardStateSurface1, surfaceHardeningType1, surfaceHard1, surfaceHardType1, standardValuesLoader);

            // Same rule as for the pinion. A set UseValue flag takes the entered limit unchanged;
            // otherwise the limit is looked up from the surface hardness, its unit and the
            // hardening state. This pattern repeats for nearly every coefficient that follows.
            if (gostParams.ContactStresses.SigmaHlimPair.Gear.UseValue)
                calc.GostContactStressData.SigmaHlim.Gear = gostParams.ContactStresses.SigmaHlimPair.Gear.Value;
            else
                calc.GostContactStressData.SigmaHlim.Gear = GostContactStressCalculation.CalculateSigmaHlim(
                    hardStateSurface2, surfaceHardeningType2, surfaceHard2, surfaceHardType2, standardValuesLoader);

            // Коэффициент безопасности
            if (gostParams.ContactStresses.SHminPair.Pinion.UseValue)
                calc.GostContactStressData.SHmin.Pinion = gostParams.ContactStresses.SHminPair.Pinion.Value;
            else
                calc.GostContactStressData.SHmin.Pinion = GostContactStressCalculation.CalculateSHmin(hardStateSurface1);

            // Each member's SHmin also becomes that member's default SFmin in the bending check,
            // and the mapper uses it as the lower limit for SH.
            if (gostParams.ContactStresses.SHminPair.Gear.UseValue)
                calc.GostContactStressData.SHmin.Gear = gostParams.ContactStresses.SHminPair.Gear.Value;
            else
                calc.GostContactStressData.SHmin.Gear = GostContactStressCalculation.CalculateSHmin(hardStateSurface2);

            // Расчётная максимальная окружная сила на шестерне
            double FtMax = GostContactStressCalculation.CalculateTransverseForce(tMax,
                gearData.Diameters.PinionPitchDiameter);

            // Число циклов перемены напряжений для зубьев шестерни и колеса
            calc.GostContactStressData.СyclesNumberNK.Pinion = Math.Ceiling(lhKOfOperation * 60 *
                                                               gearData.PowerCharacteristics.Revolution);

            // Число циклов перемены напряжений колеса с учётом передаточного отношения.
            calc.GostContactStressData.СyclesNumberNK.Gear = Math.Ceiling(
                calc.GostContactStressData.СyclesNumberNK.Pinion / gearData.TypeModelData.Ratio);

            //--------------- Коэффициенты -------------------

            //Коэффициент ZE
            var contactCoeffs = gostParams.ContactCoefficients;
            // Without an override, ZE is derived from both materials' elastic modulus and Poisson
            // ratio, pinion values first in each pair. The values come from the operating
            // characteristics, not from the GOST block.
            if (contactCoeffs.CoefficientZE.UseValue)
                calc.GostContactStressData.CoefficientZE = contactCoeffs.CoefficientZE.Value;
            else
                calc.GostContactStressData.CoefficientZE = GostContactStressCalculation.CalculateCoefficientZE(
                    data.OperatingCharacteristics.PinionMaterial.ElasticModulus,
                    data.OperatingCharacteristics.GearMaterial.ElasticModulus,
                    data.OperatingCharacteristics.PinionMaterial.PoissonRatio,
                    data.OperatingCharacteristics.GearMaterial.PoissonRatio);

            //Коэффициент ZH
            if (contactCoeffs.CoefficientZH.UseValue)
                calc.GostContactStressData.CoefficientZH = contactCoeffs.CoefficientZH.Value;
            else
                calc.GostContactStressData.CoefficientZH = GostContactStressCalculation.CalculateCoefficientZH(
                    gearData.EstimatedParameters.TanPressureAngle,
                    CurvatureRadiusAtPointsDefiningChord.CalculateBetaB(gearData.EstimatedParameters),
                    gearData.GearingBorders.GearingAngle);

            //Коэффициент Zε
            if (contactCoeffs.CoefficientZepsilon.UseValue)
                calc.GostContactStressData.CoefficientZepsilon = contactCoeffs.CoefficientZepsilon.Value;
            else
                calc.GostContactStressData.CoefficientZepsilon =
                    GostContactStressCalculation.CalculateCoefficientZepsilon(
                gostStanardizedAnalysisData.EndOverlapCoefficient.Value, gostStanardizedAnalysisData.AxialOverlapCoefficient.Value);

            // Коэффициент Zβ
            if (contactCoeffs.CoefficientZbeta.UseValue)
                calc.GostContactStressData.CoefficientZbeta = contactCoeffs.CoefficientZbeta.Value;
            else
                calc.GostContactStressData.CoefficientZbeta = GostContactStressCalculation.CalculateCoefficientZbeta(
                    gostStanardizedAnalysisData.AxialOverlapCoefficient.Value,
                    gearData.EstimatedParameters.RadToothLeaningAngle * KoefPi);

            // Коэффициент долговечности для расчётов на контактную прочность для зубьев шестерни и колеса
            calc.GostContactStressData.CoefficientZN.Pinion
                = GostContactStressCalculation.CalculateСoefficientZN(calc.GostContactStressData.СyclesNumberNK.Pinion,
                    surfaceHard1, hardStateSurface1, surfaceHardType1, standardValuesLoader);

            // The gear's ZN receives the gear's own NK. With ratio > 1 that count is smaller than
            // the pinion's, so the two members of the same material can get different ZN.
            calc.GostContactStressData.CoefficientZN.Gear = GostContactStressCalculation.CalculateСoefficientZN(
                calc.GostContactStressData.СyclesNumberNK.Gear, surfaceHard2, hardStateSurface2, surfaceHardType2, standardValuesLoader);

            // Коэффициент, учитывающий влияние шероховатости поверхностей
            // зубьев шестерни и колеса, учитывающий влияние смазки
            if (contactCoeffs.CoefficientZLPinion.UseValue)
                calc.GostContactStressData.CoefficientZL.Pinion = contactCoeffs.CoefficientZLPinion.Value;
            else
                calc.GostContactStressData.CoefficientZL.Pinion = 1;

            // Without an override, ZL of both members is set to 1 and no calculation is made for
            // it.
            if (contactCoeffs.CoefficientZLGear.UseValue)
                calc.GostContactStressData.CoefficientZL.Gear = contactCoeffs.CoefficientZLGear.Value;
            else
                calc.GostContactStressData.CoefficientZL.Gear = 1;

            //Коэффициент ZR
            if (contactCoeffs.CoefficientZR.UseValue)
                calc.GostContactStressData.CoefficientZR = contactCoeffs.CoefficientZR.Value;
            else
                calc.GostContactStressData.CoefficientZR =
                    GostContactStressCalculation.CalculateСoefficientZR(roughness1, roughness2);

            // Коэффициент, учитывающий влияние окружной скорости зубчатых колёс
            if (contactCoeffs.CoefficientZupsilonPinion.UseValue)
                calc.GostContactStressData.CoefficientZupsilon.Pinion =
                    contactCoeffs.CoefficientZupsilonPinion.Value;
            else
                calc.GostContactStressData.CoefficientZupsilon.Pinion =
                    GostContactStressCalculation.CalculateСoefficientZupsilon(
                        surfaceHard1, surfaceHardType1, standardValuesLoader, d1, gearData.PowerCharacteristics.Revolution);

            // Both Zυ calls pass d1 and the pinion speed. Only the hardness and its unit differ
            // between the pinion call and the gear call.
            if (contactCoeffs.CoefficientZupsilonGear.UseValue)
                calc.GostContactStressData.CoefficientZupsilon.Gear =
                    contactCoeffs.CoefficientZupsilonGear.Value;
            else
                calc.GostContactStressData.CoefficientZupsilon.Gear =
                    GostContactStressCalculation.CalculateСoefficientZupsilon(
                        surfaceHard2, surfaceHardType2, standardValuesLoader, d1, gearData.PowerCharacteristics.Revolution);

            // Коэффициент Zω
            if (contactCoeffs.CoefficientZomegaPinion.UseValue)
                calc.GostContactStressData.CoefficientZomega.Pinion =
                    contactCoeffs.CoefficientZomegaPinion.Value;
            else
                calc.GostContactStressData.CoefficientZomega.Pinion = 1;

            // Like ZL, Zω defaults to 1 for both members when not overridden.
            if (contactCoeffs.CoefficientZomegaGear.UseValue)
                calc.GostContactStressData.CoefficientZomega.Gear = contactCoeffs.CoefficientZomegaGear.Value;
            else
                calc.GostContactStressData.CoefficientZomega.Gear = 1;

            // Коэффициент, учитывающий размер зубчатого колеса
            if (contactCoeffs.CoefficientZXPinion.UseValue)
                calc.GostContactStressData.CoefficientZX.Pinion =
                    contactCoeffs.CoefficientZXPinion.Value;
            else
                calc.GostContactStressData.CoefficientZX.Pinion =
                    GostContactStressCalculation.CalculateСoefficientZX(d1);

            // The gear's ZX uses the derived d2, while the pinion's ZX uses d1.
            if (contactCoeffs.CoefficientZXGear.UseValue)
                calc.GostContactStressData.CoefficientZX.Gear = contactCoeffs.CoefficientZXGear.Value;
            else
                calc.GostContactStressData.CoefficientZX.Gear =
                    GostContactStressCalculation.CalculateСoefficientZX(d2);

            // Коэффициент KA
            if (contactCoeffs.CoefficientKA.UseValue)
                calc.GostContactStressData.CoefficientKA = contactCoeffs.CoefficientKA.Value;
            else
                calc.GostContactStressData.CoefficientKA = GostContactStressCalculation.CalculateCoefficientKA();

            // Коэффициенты KHυ и KHβ
            calc.GostContactStressData.CoefficientKHupsilon = GostContactStressCalculation.CalculateCoefficientKHupsilon(
                gearData.EstimatedParameters, gearData.TypeModelData, gearData.Diameters, gearData.PowerCharacteristics,
                gearData.GearingBorders, Ft, calc.GostContactStressData.CoefficientKA, bw, surfaceHard1, surfaceHard2,
                surfaceHardType1, surfaceHardType2, accuracyStepSmoothOperation, standardValuesLoader);

            // KHβ takes the KA, KHυ and Zε already stored above, so those steps must come first.
            // The last argument selects the contact variant of a calculation that the bending side
            // also has.
            calc.GostContactStressData.CoefficientKHbeta = GostContactStressCalculation.CalculateCoefficientKHbeta(
                gearData.EstimatedParameters, gearData.TypeModelData, Ft, calc.GostContactStressData.CoefficientKA, calc.GostContactStressData.CoefficientKHupsilon,
                calc.GostContactStressData.CoefficientZepsilon, kHbetaInputValue, kFbetaInputValue, surfaceHard1, surfaceHard2, surfaceHardType1,
                surfaceHardType2, standardValuesLoader, hardStateSurface1, hardStateSurface2,
                gearData.Diameters.PinionPitchDiameter, gearData.GearingBorders.PinionWorkingDiameter, bw, gearData.PowerCharacteristics.Revolution, TypeGostStressCalculation.Contact);

            // Коэффициент KHα
            calc.GostContactStressData.CoefficientKHalfa = GostContactStressCalculation.CalculateCoefficientKHalfa(
                gearData.EstimatedParameters, gearData.TypeModelData, Ft, calc.GostContactStressData.CoefficientKA, calc.GostContactStressData.CoefficientKHupsilon,
                calc.GostContactStressData.CoefficientKHbeta, calc.GostContactStressData.SigmaHlim.Pinion, calc.GostContactStressData.SigmaHlim.Gear, boundaryDeviation1, boundaryDeviation2,
                surfaceHard1, surfaceHard2, surfaceHardType1, surfaceHardType2, standardValuesLoader, hardStateSurface1, hardStateSurface2,
                gostStanardizedAnalysisData.GenerallOverlapCoefficient, gostStanardizedAnalysisData.EndOverlapCoefficient.Value, bw, gearData.Diameters.PinionPitchDiameter, gearData.PowerCharacteristics.Revolution, TypeGostStressCalculation.Contact, 1);

            // Коэффициент неравномерности распределения нагрузки при расчете на контактную прочность
            calc.GostContactStressData.CoefficientKH = GostContactStressCalculation.CalculateCoefficientKH(
                calc.GostContactStressData.CoefficientKA, calc.GostContactStressData.CoefficientKHupsilon,
                calc.GostContactStressData.CoefficientKHbeta, calc.GostContactStressData.CoefficientKHalfa);

            // Расчётная максимальная нагрузка
            calc.GostContactStressData.CoefficientKHupsilonMax = GostContactStressCalculation.CalculateCoefficientKHupsilon(
                gearData.EstimatedParameters, gearData.TypeModelData, gearData.Diameters, gearData.PowerCharacteristics,
                gearData.GearingBorders, FtMax, calc.GostContactStressData.CoefficientKA, bw, surfaceHard1,
                surfaceHard2, surfaceHardType1, surfaceHardType2, accuracyStepSmoothOperation, standardValuesLoader);

            // Peak-load counterpart of KHβ. It receives the same arguments as the nominal call,
            // except FtMax in place of Ft.
            calc.GostContactStressData.CoefficientKHbetaMax = GostContactStressCalculation.CalculateCoefficientKHbeta(
                gearData.EstimatedParameters, gearData.TypeModelData, FtMax, calc.GostContactStressData.CoefficientKA, calc.GostContactStressData.CoefficientKHupsilon,
                calc.GostContactStressData.CoefficientZepsilon, kHbetaInputValue, kFbetaInputValue, surfaceHard1,
                surfaceHard2, surfaceHardType1, surfaceHardType2, standardValuesLoader, hardStateSurface1,
                hardStateSurface2, gearData.Diameters.PinionPitchDiameter, gearData.GearingBorders.PinionWorkingDiameter,
                bw, gearData.PowerCharacteristics.Revolution, TypeGostStressCalculation.Contact);

            // Peak-load counterpart of KHα. Its arguments match the nominal call except FtMax in
            // place of Ft, including the same trailing constant.
            calc.GostContactStressData.CoefficientKHalfaMax = GostContactStressCalculation.CalculateCoefficientKHalfa(
                gearData.EstimatedParameters, gearData.TypeModelData, FtMax, calc.GostContactStressData.CoefficientKA, 
          calc.GostContactStressData.CoefficientKHupsilon, calc.GostContactStressData.CoefficientKHbeta, calc.GostContactStressData.SigmaHlim.Pinion, calc.GostContactStressData.SigmaHlim.Gear,
                boundaryDeviation1, boundaryDeviation2,
                surfaceHard1, surfaceHard2, surfaceHardType1, surfaceHardType2, standardValuesLoader, hardStateSurface1,
                hardStateSurface2, gostStanardizedAnalysisData.GenerallOverlapCoefficient, gostStanardizedAnalysisData.EndOverlapCoefficient.Value,
                bw, gearData.Diameters.PinionPitchDiameter, gearData.PowerCharacteristics.Revolution, TypeGostStressCalculation.Contact, 1);

            // KHMax combines the same KA with the three peak-load factors. SigmaHmax then receives
            // it together with the nominal KH.
            calc.GostContactStressData.CoefficientKHMax = GostContactStressCalculation.CalculateCoefficientKH(
                calc.GostContactStressData.CoefficientKA, calc.GostContactStressData.CoefficientKHupsilonMax,
                calc.GostContactStressData.CoefficientKHbetaMax, calc.GostContactStressData.CoefficientKHalfaMax);

            //---------------------------------------------

            // Эффективное контактное напряжение
            calc.GostContactStressData.SigmaH0 = GostContactStressCalculation.CalculateSigmaH0(
                calc.GostContactStressData.CoefficientZE, calc.GostContactStressData.CoefficientZH,
                calc.GostContactStressData.CoefficientZepsilon, calc.GostContactStressData.CoefficientZbeta, bw,
                d1, ratio, Ft);

            // Рассчитанное контактное напряжение
            calc.GostContactStressData.SigmaH = GostContactStressCalculation.CalculateSigmaH(
                calc.GostContactStressData.SigmaH0, calc.GostContactStressData.CoefficientKH);

            // Допускаемое контактное напряжение при расчёте на выносливость
            calc.GostContactStressData.SigmaHP.Pinion = GostContactStressCalculation.CalculateSigmaHP(
                calc.GostContactStressData.SigmaHlim.Pinion, calc.GostContactStressData.SHmin.Pinion, calc.GostContactStressData.CoefficientZN.Pinion,
                calc.GostContactStressData.CoefficientZL.Pinion, calc.GostContactStressData.CoefficientZR, calc.GostContactStressData.CoefficientZupsilon.Pinion,
                calc.GostContactStressData.CoefficientZomega.Pinion, calc.GostContactStressData.CoefficientZX.Pinion);

            // The gear's allowed contact stress uses only gear-side factors, except ZR. ZR is a
            // single value computed from both roughnesses and shared by the pair.
            calc.GostContactStressData.SigmaHP.Gear = GostContactStressCalculation.CalculateSigmaHP(
                calc.GostContactStressData.SigmaHlim.Gear, calc.GostContactStressData.SHmin.Gear, calc.GostContactStressData.CoefficientZN.Gear,
                calc.GostContactStressData.CoefficientZL.Gear, calc.GostContactStressData.CoefficientZR, calc.GostContactStressData.CoefficientZupsilon.Gear,
                calc.GostContactStressData.CoefficientZomega.Gear, calc.GostContactStressData.CoefficientZX.Gear);

            // Допускаемое контактное напряжение при расчёте на прочность при кратковременной пиковой нагрузке
            if (gostParams.ContactStresses.SigmaHPmaxPair.Pinion.UseValue)
                calc.GostContactStressData.SigmaHPmax.Pinion = gostParams.ContactStresses.SigmaHPmaxPair.Pinion.Value;
            else
                calc.GostContactStressData.SigmaHPmax.Pinion = GostContactStressCalculation.CalculateSigmaHPmax(
                    hardStateSurface1, surfaceHardeningType1, surfaceHard1, surfaceHardType1, standardValuesLoader, sigmaT1);

            // The gear's peak contact limit, unless overridden, uses the gear's own hardening data
            // and yield strength.
            if (gostParams.ContactStresses.SigmaHPmaxPair.Gear.UseValue)
                calc.GostContactStressData.SigmaHPmax.Gear = gostParams.ContactStresses.SigmaHPmaxPair.Gear.Value;
            else
                calc.GostContactStressData.SigmaHPmax.Gear = GostContactStressCalculation.CalculateSigmaHPmax(
                    hardStateSurface2, surfaceHardeningType2, surfaceHard2, surfaceHardType2, standardValuesLoader, sigmaT2);

            // Коэффициент безопасности для шестерни и колеса
            calc.GostContactStressData.SH.Pinion = GostContactStressCalculation.CalculateSH(
                calc.GostContactStressData.SigmaHlim.Pinion, calc.GostContactStressData.SigmaH, calc.GostContactStressData.CoefficientZN.Pinion,
                calc.GostContactStressData.CoefficientZL.Pinion, calc.GostContactStressData.CoefficientZR, calc.GostContactStressData.CoefficientZupsilon.Pinion,
                calc.GostContactStressData.CoefficientZomega.Pinion, calc.GostContactStressData.CoefficientZX.Pinion);

            // SH is computed from the single SigmaH of the pair and each member's own limit and
            // factors. SHmin is not an input here; the mapper uses it as SH's lower limit.
            calc.GostContactStressData.SH.Gear = GostContactStressCalculation.CalculateSH(
                calc.GostContactStressData.SigmaHlim.Gear, calc.GostContactStressData.SigmaH, calc.GostContactStressData.CoefficientZN.Gear,
                calc.GostContactStressData.CoefficientZL.Gear, calc.GostContactStressData.CoefficientZR, calc.GostContactStressData.CoefficientZupsilon.Gear,
                calc.GostContactStressData.CoefficientZomega.Gear, calc.GostContactStressData.CoefficientZX.Gear);

            // Контактное напряжение при максимальной нагрузке для шестерни и колеса
            calc.GostContactStressData.SigmaHmax = GostContactStressCalculation.CalculateSigmaHmax(
                calc.GostContactStressData.SigmaH, tMax, calc.GostContactStressData.CoefficientKHMax, gearData.PowerCharacteristics.Torque,
                calc.GostContactStressData.CoefficientKH);

            // Число циклов перемены напряжений для зубьев шестерни и колеса для расчётов на контактную выносливость
            calc.GostContactStressData.СyclesNumberNL.Pinion = GostContactStressCalculation.NLEquationSolution(
                calc.GostContactStressData.SigmaH0, calc.GostContactStressData.CoefficientKH, calc.GostContactStressData.SigmaHlim.Pinion, calc.GostContactStressData.SHmin.Pinion,
                calc.GostContactStressData.CoefficientZL.Pinion, calc.GostContactStressData.CoefficientZR, calc.GostContactStressData.CoefficientZupsilon.Pinion,
                calc.GostContactStressData.CoefficientZomega.Pinion,
                calc.GostContactStressData.CoefficientZX.Pinion, surfaceHard1,
                hardStateSurface1, surfaceHardType1, standardValuesLoader, calc.GostContactStressData.СyclesNumberNK.Pinion);

            // NL is solved from SigmaH0, KH, and the member's allowable-stress inputs and table
            // data, with NK passed in as well. The mapper then requires NL ≥ NK.
            calc.GostContactStressData.СyclesNumberNL.Gear = GostContactStressCalculation.NLEquationSolution(
                calc.GostContactStressData.SigmaH0, calc.GostContactStressData.CoefficientKH, calc.GostContactStressData.SigmaHlim.Gear, calc.GostContactStressData.SHmin.Gear,
                calc.GostContactStressData.CoefficientZL.Gear, calc.GostContactStressData.CoefficientZR, calc.GostContactStressData.CoefficientZupsilon.Gear,
                calc.GostContactStressData.CoefficientZomega.Gear,
                calc.GostContactStressData.CoefficientZX.Gear, surfaceHard2,
                hardStateSurface2, surfaceHardType2, standardValuesLoader, calc.GostContactStressData.СyclesNumberNK.Gear);

            // Контактные нагрузочные параметры
            calc.GostContactStressData.WorkResourceLK = lhKOfOperation;
            // The service life reverses the NK formula: NL divided by 60 × speed, rounded down.
            // For example, NL = 870 000 000 and n = 1 450 give 10 000. With a speed of 0, the
            // double division gives infinity or NaN instead of throwing.
            calc.GostContactStressData.WorkResourceLL.Pinion =
                Math.Floor(calc.GostContactStressData.СyclesNumberNL.Pinion / (60 * gearData.PowerCharacteristics.Revolution));
            // The gear's cycles were divided by the ratio, so here they are multiplied back before
            // dividing. For example, NL = 290 000 000, ratio 3 and n = 1 450 give 10 000.
            calc.GostContactStressData.WorkResourceLL.Gear =
                Math.Floor(calc.GostContactStressData.СyclesNumberNL.Gear * gearData.TypeModelData.Ratio /
                           (60 * gearData.PowerCharacteristics.Revolution));

            //Контактные нагрузочные параметры
            calc.GostBendingStressData.СyclesNumberNK.Pinion = calc.GostContactStressData.СyclesNumberNK.Pinion;
            // Bending reuses the contact cycle counts, so the bending NK follows the same life
            // value, speed and ratio. Ceiling has already been applied.
            calc.GostBendingStressData.СyclesNumberNK.Gear = calc.GostContactStressData.СyclesNumberNK.Gear;

            //---------------- Коэффициенты -------------------

            if (contactCoeffs.CoefficientKA.UseValue)
            {
                // The bending KA uses the same override flag as the contact KA. Without an
                // override it is fixed at 1 here, while the contact KA comes from
                // CalculateCoefficientKA. The mapper outputs it in a separate field.
                calc.GostBendingStressData.CoefficientKA = contactCoeffs.CoefficientKA.Value;

            }
            else
            {
                // Коэффициенты ГОСТ Р 21354-87
                // KA - значения коэффициентов KA в таблицах ГОСТ и страница 163 учебного пособия по дисциплине
                // «Проектирование зубчатых передач в системе САПР».
                // Так как обычно для вычислений данный коэффициент принимает значение равное 1,
                // а также расчёт не определяет характер нагрузки - по умолчанию выставлено значение равное 1.
                calc.GostBendingStressData.CoefficientKA = 1;
            }

            // Коэффициент, учитывающий влияние вида зубчатой передачи
            calc.GostBendingStressData.CoefficientKFupsilon = GostBendingStressCalculation.CalculateCoefficientKFupsilon(
                gearData.EstimatedParameters, gearData.TypeModelData, gearData.Diameters, gearData.PowerCharacteristics,
                gearData.GearingBorders, Ft, calc.GostBendingStressData.CoefficientKA, bw, accuracyStepSmoothOperation,
                standardValuesLoader);

            // Коэффициент KFβ
            calc.GostBendingStressData.CoefficientKFbeta = GostBendingStressCalculation.CalculateCoefficientKFbeta(
                gearData.EstimatedParameters, gearData.TypeModelData, Ft, calc.GostContactStressData.CoefficientKA, calc.GostContactStressData.CoefficientKHupsilon,
                calc.GostContactStressData.CoefficientZepsilon, kHbetaInputValue, kFbetaInputValue, surfaceHard1, surfaceHard2, surfaceHardType1,
                surfaceHardType2, standardValuesLoader, hardStateSurface1, hardStateSurface2,
                gearData.Diameters.PinionPitchDiameter, gearData.GearingBorders.PinionWorkingDiameter, bw,
                gearData.PowerCharacteristics.Revolution, gostStanardizedAnalysisData.EndOverlapCoefficient.Value);

            // Коэффициент KFα
            calc.GostBendingStressData.CoefficientKFalfa = GostBendingStressCalculation.CalculateCoefficientKFalfa(
                gearData.EstimatedParameters, gearData.TypeModelData, Ft, calc.GostContactStressData.CoefficientKA, calc.GostContactStressData.CoefficientKHupsilon,
                calc.GostContactStressData.CoefficientKHbeta, calc.GostContactStressData.SigmaHlim.Pinion, calc.GostContactStressData.SigmaHlim.Gear, boundaryDeviation1, boundaryDeviation2,
                surfaceHard1, surfaceHard2, surfaceHardType1, surfaceHardType2, standardValuesLoader, hardStateSurface1,
                hardStateSurface2, gostStanardizedAnalysisData.GenerallOverlapCoefficient, gostStanardizedAnalysisData.EndOverlapCoefficient.Value,
                bw, gearData.Diameters.PinionPitchDiameter, gearData.PowerCharacteristics.Revolution);

            // Коэффициент KF - Коэффициент неравномерности распределения нагрузки при расчете на изгибную прочность
            calc.GostBendingStressData.CoefficientKF = GostBendingStressCalculation.CalculateCoefficientKF(
                calc.GostBendingStressData.CoefficientKA, calc.GostBendingStressData.CoefficientKFupsilon,
                calc.GostBendingStressData.CoefficientKFbeta, calc.GostBendingStressData.CoefficientKFalfa);    

            //---------------------Фактические коэффициенты-----------------------

            var bendingCoeffs = gostParams.BendingCoeffs;

            //Коэффициент YFS
            if (bendingCoeffs.CoefficientYFS.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYFS.Pinion = bendingCoeffs.CoefficientYFS.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYFS.Pinion =
                    GostBendingStressCalculation.CalculateCoefficientYFS(data.GearManufacturingType,
                        gearData.EstimatedParameters,
                        gearData.TypeModelData.PinionTeethNumber,
                        gearData.TypeModelData.OffsetFirstObj);

            // Each member's YFS uses its own tooth number and profile offset: the gear takes
            // GearTeethNumber and OffsetSecondObj. Both calls share the manufacturing type and the
            // estimated parameters.
            if (bendingCoeffs.CoefficientYFS.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYFS.Gear = bendingCoeffs.CoefficientYFS.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYFS.Gear =
                    GostBendingStressCalculation.CalculateCoefficientYFS(data.GearManufacturingType,
                        gearData.EstimatedParameters,
                        gearData.TypeModelData.GearTeethNumber,
                        gearData.TypeModelData.OffsetSecondObj);

            //Коэффициент Yβ
            if (bendingCoeffs.CoefficientYbeta.UseValue)
                calc.GostBendingStressData.CoefficientYbeta = bendingCoeffs.CoefficientYbeta.Value;
            else
                calc.GostBendingStressData.CoefficientYbeta = GostBendingStressCalculation.CalculateCoefficientYbeta(
                    gearData.EstimatedParameters.RadToothLeaningAngle * KoefPi,
                    gostStanardizedAnalysisData.AxialOverlapCoefficient.Value);

            //Коэффициент Yε
            if (bendingCoeffs.CoefficientYepsilon.UseValue)
                calc.GostBendingStressData.CoefficientYepsilon = bendingCoeffs.CoefficientYepsilon.Value;
            else
                calc.GostBendingStressData.CoefficientYepsilon =
                    GostBendingStressCalculation.CalculateCoefficientYepsilon(gearData.EstimatedParameters,
                        gostStanardizedAnalysisData.EndOverlapCoefficient.Value,
                        gostStanardizedAnalysisData.AxialOverlapCoefficient.Value);

            //Коэффициент YN
            if (bendingCoeffs.CoefficientYN.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYN.Pinion = bendingCoeffs.CoefficientYN.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYN.Pinion = GostBendingStressCalculation.CalculateCoefficientYN(
                    calc.GostBendingStressData.СyclesNumberNK.Pinion, NfLim1, hardStateSurface1, surfaceHardeningType1);

            // YN of each member takes its NK, the 4 000 000 base and the hardening. YA reads this
            // result later, so this step must stay ahead of YA.
            if (bendingCoeffs.CoefficientYN.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYN.Gear = bendingCoeffs.CoefficientYN.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYN.Gear = GostBendingStressCalculation.CalculateCoefficientYN(
                    calc.GostBendingStressData.СyclesNumberNK.Gear, NfLim2, hardStateSurface2, surfaceHardeningType2);

            //Коэффициент YR
            if (bendingCoeffs.CoefficientYR.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYR.Pinion = bendingCoeffs.CoefficientYR.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYR.Pinion =
                    GostBendingStressCalculation.CalculateCoefficientYR(hardStateSurface1, roughness1);

            // The gear's YR depends only on the gear's hardening flag and roughness.
            if (bendingCoeffs.CoefficientYR.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYR.Gear = bendingCoeffs.CoefficientYR.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYR.Gear =
                    GostBendingStressCalculation.CalculateCoefficientYR(hardStateSurface2, roughness2);

            //Коэффициент YX
            if (bendingCoeffs.CoefficientYX.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYX.Pinion = bendingCoeffs.CoefficientYX.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYX.Pinion = GostBendingStressCalculation.CalculateCoefficientYX(d1);

            // The gear's YX uses d2, matching the choice made for the gear's ZX.
            if (bendingCoeffs.CoefficientYX.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYX.Gear = bendingCoeffs.CoefficientYX.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYX.Gear = GostBendingStressCalculation.CalculateCoefficientYX(d2);

            //Коэффициент Yδ
            if (bendingCoeffs.CoefficientYdelta.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYdelta.Pinion = bendingCoeffs.CoefficientYdelta.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYdelta.Pinion =
                    GostBendingStressCalculation.CalculateCoefficientYdelta(gearData.EstimatedParameters,
                        hardStateSurface1,
                        surfaceHardeningType1,
                        sigmaT1,
                        gearData.TypeModelData.PinionTeethNumber,
                        gearData.TypeModelData.OffsetFirstObj);

            // The gear's Yδ uses its hardening, yield strength, tooth number and offset. Yδ then
            // enters SigmaFP and the bending NL solution.
            if (bendingCoeffs.CoefficientYdelta.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYdelta.Gear = bendingCoeffs.CoefficientYdelta.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYdelta.Gear =
                    GostBendingStressCalculation.CalculateCoefficientYdelta(gearData.EstimatedParameters,
                        hardStateSurface2,
                        surfaceHardeningType2,
                        sigmaT2,
                        gearData.TypeModelData.GearTeethNumber,
                        gearData.TypeModelData.OffsetSecondObj);

            //Коэффициент YT
            if (bendingCoeffs.CoefficientYT.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYT.Pinion = bendingCoeffs.CoefficientYT.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYT.Pinion = GostBendingStressCalculation.CalculateCoefficientYT();

            // Without an override, both members receive the result of the same call with no
            // arguments from this code.
            if (bendingCoeffs.CoefficientYT.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYT.Gear = bendingCoeffs.CoefficientYT.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYT.Gear = GostBendingStressCalculation.CalculateCoefficientYT();

            //Коэффициент YZ
            if (bendingCoeffs.CoefficientYZ.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYZ.Pinion = bendingCoeffs.CoefficientYZ.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYZ.Pinion =
                    GostBendingStressCalculation.CalculateCoefficientYZ(blankType1);

            // YZ also sets SFSt further down. An override here therefore changes the allowed peak
            // bending stress as well as SigmaFlimb.
            if (bendingCoeffs.CoefficientYZ.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYZ.Gear = bendingCoeffs.CoefficientYZ.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYZ.Gear =
                    GostBendingStressCalculation.CalculateCoefficientYZ(blankType2);

            //Коэффициент Yg
            if (bendingCoeffs.CoefficientYg.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYg.Pinion = bendingCoeffs.CoefficientYg.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYg.Pinion =
                    GostBendingStressCalculation.CalculateCoefficientYg(hardStateSurface1, surfaceHardeningType1,
                        roughness1);

            // The gear's Yg uses the gear's hardening flag, hardening type and roughness.
            if (bendingCoeffs.CoefficientYg.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYg.Gear = bendingCoeffs.CoefficientYg.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYg.Gear =
                    GostBendingStressCalculation.CalculateCoefficientYg(hardStateSurface2, surfaceHardeningType2,
                        roughness2);

            //Коэффициент Yd
            if (bendingCoeffs.CoefficientYd.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYd.Pinion = bendingCoeffs.CoefficientYd.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYd.Pinion =
                    GostBendingStressCalculation.CalculateCoefficientYd(blankType1, hardStateSurface1,
                        surfaceHardeningType1);

            // The gear's Yd uses the gear's blank type and its hardening flag and type.
            if (bendingCoeffs.CoefficientYd.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYd.Gear = bendingCoeffs.CoefficientYd.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYd.Gear =
                    GostBendingStressCalculation.CalculateCoefficientYd(blankType2, hardStateSurface2,
                        surfaceHardeningType2);

            //Коэффициент YA
            if (bendingCoeffs.CoefficientYA.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYA.Pinion = bendingCoeffs.CoefficientYA.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYA.Pinion = GostBendingStressCalculation.CalculateCoefficientYA(
                    loadType1, gearData.PowerCharacteristics.Torque, TZ1, calc.GostBendingStressData.CoefficientYN.Pinion, YN1,
                    hardStateSurface1, surfaceHardeningType1, surfaceHard1, surfaceHardType1, standardValuesLoader);

            // YA reads the computed YN of the same member, so YN must already be set. Both members
            // receive the same nominal torque but their own TZ and input YN.
            if (bendingCoeffs.CoefficientYA.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYA.Gear = bendingCoeffs.CoefficientYA.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYA.Gear = GostBendingStressCalculation.CalculateCoefficientYA(
                    loadType2, gearData.PowerCharacteristics.Torque, TZ2, calc.GostBendingStressData.CoefficientYN.Gear, YN2, hardStateSurface2,
                    surfaceHardeningType2, surfaceHard2, surfaceHardType2, standardValuesLoader);

            // Расчётное напряжение изгиба в опасном сечении зуба от действия силы, материал шестерни и колеса
            double bwPinion = gearData.TypeModelData.WorkPinionDepth;
            double bwGear = gearData.TypeModelData.WorkGearDepth;
            // The module is shared by both members. Their bending stresses differ only by YFS and
            // by face width.
            double m = gearData.EstimatedParameters.Module;
            // Nominal bending stress comes from KF, YFS, Yβ, Yε, the member's own width, the
            // module and Ft. The mapper checks it against SigmaFP.
            calc.GostBendingStressData.SigmaF.Pinion = GostBendingStressCalculation.CalculateSigmaF(
                calc.GostBendingStressData.CoefficientKF, calc.GostBendingStressData.CoefficientYFS.Pinion, calc.GostBendingStressData.CoefficientYbeta,
                calc.GostBendingStressData.CoefficientYepsilon, bwPinion, m, Ft);

            // Same as the pinion call, except for the gear's YFS and the gear's width.
            calc.GostBendingStressData.SigmaF.Gear = GostBendingStressCalculation.CalculateSigmaF(
                calc.GostBendingStressData.CoefficientKF, calc.GostBendingStressData.CoefficientYFS.Gear, calc.GostBendingStressData.CoefficientYbeta,
                calc.GostBendingStressData.CoefficientYepsilon, bwGear, m, Ft);

            // Предел выносливости при изгибе зубьев, соответствующий числу циклов нагружений, равному 4 000 000.
            if (bendingStresses.SigmaFlimb0.Pinion.UseValue)
                calc.GostBendingStressData.SigmaFlimb0.Pinion = bendingStresses.SigmaFlimb0.Pinion.Value;
            else
                calc.GostBendingStressData.SigmaFlimb0.Pinion =
                    GostBendingStressCalculation.CalculateSigmaFlimb0(hardStateSurface1, surfaceHardeningType1,
                        surfaceHard1, surfaceHardType1, bodyHard1, bodyHardType1, standardValuesLoader);

            // SigmaFlimb0 is the only calculation that reads body hardness and its unit.
            if (bendingStresses.SigmaFlimb0.Gear.UseValue)
                calc.GostBendingStressData.SigmaFlimb0.Gear = bendingStresses.SigmaFlimb0.Gear.Value;
            else
                calc.GostBendingStressData.SigmaFlimb0.Gear =
                    GostBendingStressCalculation.CalculateSigmaFlimb0(hardStateSurface2, surfaceHardeningType2,
                        surfaceHard2, surfaceHardType2, bodyHard2, bodyHardType2, standardValuesLoader);

            // Предел прочности материала при расчете зубьев на изгиб
            calc.GostBendingStressData.SigmaFlimb.Pinion = GostBendingStressCalculation.CalculateSigmaFlimb(
                calc.GostBendingStressData.SigmaFlimb0.Pinion, calc.GostBendingStressData.CoefficientYT.Pinion, calc.GostBendingStressData.CoefficientYZ.Pinion,
                calc.GostBendingStressData.CoefficientYg.Pinion, calc.GostBendingStressData.CoefficientYd.Pinion, calc.GostBendingStressData.CoefficientYA.Pinion);

            // SigmaFlimb combines SigmaFlimb0 with YT, YZ, Yg, Yd and YA. Each of these must be
            // stored before this step.
            calc.GostBendingStressData.SigmaFlimb.Gear = GostBendingStressCalculation.CalculateSigmaFlimb(
                calc.GostBendingStressData.SigmaFlimb0.Gear, calc.GostBendingStressData.CoefficientYT.Gear, calc.GostBendingStressData.CoefficientYZ.Gear,
                calc.GostBendingStressData.CoefficientYg.Gear, calc.GostBendingStressData.CoefficientYd.Gear, calc.GostBendingStressData.CoefficientYA.Gear);

            // Базовый коэффициент запаса для расчёта на выносливость при изгибе зубьев
            calc.GostBendingStressData.SF.Pinion =
                GostBendingStressCalculation.CalculateSF(hardStateSurface1, surfaceHardeningType1);
            // SF depends only on the hardening state and type. The mapper checks it against SFmin,
            // which defaults to SHmin.
            calc.GostBendingStressData.SF.Gear =
                GostBendingStressCalculation.CalculateSF(hardStateSurface2, surfaceHardeningType2);

            // Допускаемое напряжение при расчёте зуба на выносливость при изгибе
            calc.GostBendingStressData.SigmaFP.Pinion = GostBendingStressCalculation.CalculateSigmaFP(
                calc.GostBendingStressData.SigmaFlimb.Pinion, calc.GostBendingStressData.SF.Pinion, calc.GostBendingStressData.CoefficientYN.Pinion, calc.GostBendingStressData.CoefficientYR.Pinion,
                calc.GostBendingStressData.CoefficientYX.Pinion, calc.GostBendingStressData.CoefficientYdelta.Pinion);

            // The gear's allowed bending stress uses only gear-side values: SigmaFlimb, SF, YN,
            // YR, YX and Yδ.
            calc.GostBendingStressData.SigmaFP.Gear = GostBendingStressCalculation.CalculateSigmaFP(
                calc.GostBendingStressData.SigmaFlimb.Gear, calc.GostBendingStressData.SF.Gear, calc.GostBendingStressData.CoefficientYN.Gear, calc.GostBendingStressData.CoefficientYR.Gear,
                calc.GostBendingStressData.CoefficientYX.Gear, calc.GostBendingStressData.CoefficientYdelta.Gear);

            // Максимальное напряжение при расчёте зуба колеса на изгиб
            calc.GostBendingStressData.SigmaFmax.Pinion = GostBendingStressCalculation.CalculateSigmaFmax(
                gearData.EstimatedParameters, FtMax, bw, calc.GostBendingStressData.CoefficientKFupsilon, calc.GostBendingStressData.CoefficientKFbeta,
                calc.GostBendingStressData.CoefficientKFalfa, calc.GostBendingStressData.CoefficientYFS.Pinion, calc.GostBendingStressData.CoefficientYbeta, calc.GostBendingStressData.CoefficientYepsilon);

            // Peak bending stress uses FtMax and the shared bw for both members; only YFS differs
            // between the two calls. KA and KF are not among its arguments, only KFυ, KFβ and KFα.
            calc.GostBendingStressData.SigmaFmax.Gear = GostBendingStressCalculation.CalculateSigmaFmax(
                gearData.EstimatedParameters, FtMax, bw, calc.GostBendingStressData.CoefficientKFupsilon, calc.GostBendingStressData.CoefficientKFbeta,
                calc.GostBendingStressData.CoefficientKFalfa, calc.GostBendingStressData.CoefficientYFS.Gear, calc.GostBendingStressData.CoefficientYbeta, calc.GostBendingStressData.CoefficientYepsilon);

            // Коэффициент концентрации напряжений шестерни и колеса
            if (bendingCoeffs.CoefficientKStPair.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientKSt.Pinion = bendingCoeffs.CoefficientKStPair.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientKSt.Pinion =
                    GostBendingStressCalculation.CalculateCoefficientKSt(hardStateSurface1, surfaceHardeningType1);

            // KSt of each member depends only on its hardening flag and type. It feeds only
            // SigmaFSt.
            if (bendingCoeffs.CoefficientKStPair.Gear.UseValue)
                calc.GostBendingStressData.CoefficientKSt.Gear = bendingCoeffs.CoefficientKStPair.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientKSt.Gear =
                    GostBendingStressCalculation.CalculateCoefficientKSt(hardStateSurface2, surfaceHardeningType2);

            // Коэффициенты применяемые при вычислении максимального напряжения изгиба при действии пиковой нагрузки
            if (bendingCoeffs.CoefficientYNmax.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYNmax.Pinion = bendingCoeffs.CoefficientYNmax.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYNmax.Pinion =
                    GostBendingStressCalculation.CalculateCoefficientYNmax(hardStateSurface1, surfaceHardeningType1);

            // YNmax, like KSt, depends only on hardening and is read only by SigmaFSt.
            if (bendingCoeffs.CoefficientYNmax.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYNmax.Gear = bendingCoeffs.CoefficientYNmax.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYNmax.Gear =
                    GostBendingStressCalculation.CalculateCoefficientYNmax(hardStateSurface2, surfaceHardeningType2);

            // Коэффициент Yg
            if (bendingCoeffs.CoefficientYgSt.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYgSt.Pinion = bendingCoeffs.CoefficientYgSt.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYgSt.Pinion =
                    GostBendingStressCalculation.CalculateCoefficientYgSt(hardStateSurface1, surfaceHardeningType1,
                        roughness1);

            // YgSt is the peak-load counterpart of Yg and takes the same three inputs.
            if (bendingCoeffs.CoefficientYgSt.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYgSt.Gear = bendingCoeffs.CoefficientYgSt.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYgSt.Gear =
                    GostBendingStressCalculation.CalculateCoefficientYgSt(hardStateSurface2, surfaceHardeningType2,
                        roughness2);

            //Коэффициент Yd(st)
            if (bendingCoeffs.CoefficientYdSt.Pinion.UseValue)
                calc.GostBendingStressData.CoefficientYdSt.Pinion = bendingCoeffs.CoefficientYdSt.Pinion.Value;
            else
                calc.GostBendingStressData.CoefficientYdSt.Pinion =
                    GostBendingStressCalculation.CalculateCoefficientYdSt(blankType1, roughness1);

            // YdSt takes the blank type and roughness, unlike Yd, which takes the blank type and
            // hardening.
            if (bendingCoeffs.CoefficientYdSt.Gear.UseValue)
                calc.GostBendingStressData.CoefficientYdSt.Gear = bendingCoeffs.CoefficientYdSt.Gear.Value;
            else
                calc.GostBendingStressData.CoefficientYdSt.Gear =
                    GostBendingStressCalculation.CalculateCoefficientYdSt(blankType2, roughness2);

            // Базовый коэффициент запаса для расчёта на выносливость при изгибе зубьев, учитывающий
            // шероховатость поверхности впадин и радиуса переходной кривой.
            calc.GostBendingStressData.SFSt.Pinion =
                GostBendingStressCalculation.CalculateSFSt(calc.GostBendingStressData.CoefficientYZ.Pinion);
            // SFSt is derived only from the final YZ of the member, whether YZ was computed or
            // overridden.
            calc.GostBendingStressData.SFSt.Gear =
                GostBendingStressCalculation.CalculateSFSt(calc.GostBendingStressData.CoefficientYZ.Gear);

            // Типовой вид графика циклограммы нагружения
            if (bendingStresses.SigmaFSt0.Pinion.UseValue)
                calc.GostBendingStressData.SigmaFSt0.Pinion = bendingStresses.SigmaFSt0.Pinion.Value;
            else
                calc.GostBendingStressData.SigmaFSt0.Pinion =
                    GostBendingStressCalculation.CalculateSigmaFSt0(hardStateSurface1, surfaceHardeningType1);

            // SigmaFSt0 depends only on hardening and is used only when SigmaFSt is computed
            // rather than overridden.
            if (bendingStresses.SigmaFSt0.Gear.UseValue)
                calc.GostBendingStressData.SigmaFSt0.Gear = bendingStresses.SigmaFSt0.Gear.Value;
            else
                calc.GostBendingStressData.SigmaFSt0.Gear =
                    GostBendingStressCalculation.CalculateSigmaFSt0(hardStateSurface2, surfaceHardeningType2);

            // If not overridden, the member's chosen method decides how SigmaFSt is formed from
            // SigmaFlimb, YNmax, KSt, SigmaFSt0, YgSt and YdSt. All of these must be stored before
            // this step.
            if (bendingStresses.SigmaFSt.Pinion.UseValue)
                calc.GostBendingStressData.SigmaFSt.Pinion = bendingStresses.SigmaFSt.Pinion.Value;
            else
                calc.GostBendingStressData.SigmaFSt.Pinion =
                    GostBendingStressCalculation.CalculateSigmaFSt(sigmaFSTCalcType1, calc.GostBendingStressData.SigmaFlimb.Pinion,
                calc.GostBendingStressData.CoefficientYNmax.Pinion, calc.GostBendingStressData.CoefficientKSt.Pinion,
                calc.GostBendingStressData.SigmaFSt0.Pinion, calc.GostBendingStressData.CoefficientYgSt.Pinion,
                calc.GostBendingStressData.CoefficientYdSt.Pinion);

            // The gear uses its own chosen method and its own gear-side inputs.
            if (bendingStresses.SigmaFSt.Gear.UseValue)
                calc.GostBendingStressData.SigmaFSt.Gear = bendingStresses.SigmaFSt.Gear.Value;
            else
                calc.GostBendingStressData.SigmaFSt.Gear =
                    GostBendingStressCalculation.CalculateSigmaFSt(sigmaFSTCalcType2, calc.GostBendingStressData.SigmaFlimb.Gear,
                calc.GostBendingStressData.CoefficientYNmax.Gear, calc.GostBendingStressData.CoefficientKSt.Gear,
                calc.GostBendingStressData.SigmaFSt0.Gear, calc.GostBendingStressData.CoefficientYgSt.Gear,
                calc.GostBendingStressData.CoefficientYdSt.Gear);

            // Допускаемое напряжение для шестерни и колеса
            if (bendingStresses.SigmaFPmax.Pinion.UseValue)
                calc.GostBendingStressData.SigmaFPmax.Pinion = bendingStresses.SigmaFPmax.Pinion.Value;
            else
                calc.GostBendingStressData.SigmaFPmax.Pinion = GostBendingStressCalculation.CalculateSigmaFPmax(
                   calc.GostBendingStressData.SigmaFSt.Pinion, calc.GostBendingStressData.SFSt.Pinion, calc.GostBendingStressData.CoefficientYX.Pinion);

            // The allowed peak bending stress, unless overridden, comes from SigmaFSt, SFSt and
            // YX. An overridden SigmaFSt therefore passes straight into it.
            if (bendingStresses.SigmaFPmax.Gear.UseValue)
                calc.GostBendingStressData.SigmaFPmax.Gear = bendingStresses.SigmaFPmax.Gear.Value;
            else
                calc.GostBendingStressData.SigmaFPmax.Gear = GostBendingStressCalculation.CalculateSigmaFPmax(
                    calc.GostBendingStressData.SigmaFSt.Gear, calc.GostBendingStressData.SFSt.Gear, calc.GostBendingStressData.CoefficientYX.Gear);

            // Without an override, SFmin takes the contact SHmin of the same member, which may
            // itself be a user value.
            if (bendingStresses.SFmin.Pinion.UseValue)
                calc.GostBendingStressData.SFmin.Pinion = bendingStresses.SFmin.Pinion.Value;
            else
                calc.GostBendingStressData.SFmin.Pinion = calc.GostContactStressData.SHmin.Pinion;

            // The same fallback applies for the gear.
            if (bendingStresses.SFmin.Gear.UseValue)
                calc.GostBendingStressData.SFmin.Gear = bendingStresses.SFmin.Gear.Value;
            else
                calc.GostBendingStressData.SFmin.Gear = calc.GostContactStressData.SHmin.Gear;

            // Число циклов перемены напряжений для зубьев шестерни и колеса для расчётов на изгибную выносливость
            calc.GostBendingStressData.СyclesNumberNL.Pinion = GostBendingStressCalculation.NLEquationSolution(
                calc.GostBendingStressData.CoefficientKF, calc.GostBendingStressData.CoefficientYFS.Pinion, calc.GostBendingStressData.CoefficientYbeta,
                calc.GostBendingStressData.CoefficientYepsilon, bwPinion, m, Ft, calc.GostBendingStressData.SigmaFlimb.Pinion, calc.GostBendingStressData.SF.Pinion,
                calc.GostBendingStressData.CoefficientYR.Pinion, calc.GostBendingStressData.CoefficientYX.Pinion, calc.GostBendingStressData.CoefficientYdelta.Pinion,
                NfLim1, hardStateSurface1, surfaceHardeningType1, calc.GostBendingStressData.СyclesNumberNK.Pinion);

            // Solved with the same inputs as SigmaF and SigmaFP, plus the 4 000 000 base, the
            // hardening and NK. The mapper requires the result to be at least NK.
            calc.GostBendingStressData.СyclesNumberNL.Gear = GostBendingStressCalculation.NLEquationSolution(
                calc.GostBendingStressData.CoefficientKF, calc.GostBendingStressData.CoefficientYFS.Gear, calc.GostBendingStressData.CoefficientYbeta,
                calc.GostBendingStressData.CoefficientYepsilon, bwGear, m, Ft, calc.GostBendingStressData.SigmaFlimb.Gear, calc.GostBendingStressData.SF.Gear,
                calc.GostBendingStressData.CoefficientYR.Gear, calc.GostBendingStressData.CoefficientYX.Gear, calc.GostBendingStressData.CoefficientYdelta.Gear,
                NfLim2, hardStateSurface2, surfaceHardeningType2, calc.GostBendingStressData.СyclesNumberNK.Gear);

            //Изгибные нагрузочные параметры
            calc.GostBendingStressData.WorkResourceLK = lhKOfOperation;
            // Same reverse formula as for the contact life, applied to the bending NL and rounded
            // down.
            calc.GostBendingStressData.WorkResourceLL.Pinion =
                Math.Floor(calc.GostBendingStressData.СyclesNumberNL.Pinion / (60 * gearData.PowerCharacteristics.Revolution));
            // The gear's bending cycles are again multiplied by the ratio, because its NK was
            // divided by the ratio.
            calc.GostBendingStressData.WorkResourceLL.Gear =
                Math.Floor(calc.GostBendingStressData.СyclesNumberNL.Gear * gearData.TypeModelData.Ratio /
                           (60 * gearData.PowerCharacteristics.Revolution));

            // Results leave only through the mapper; calc itself is not returned.
            return MapToGostOperationalAnalysisData(calc);
        }

        /// <summary>
        /// Copies the results into GostOperationalAnalysisData. Plain coefficients and per-member
        /// pairs are assigned directly. Each checked quantity becomes a StandardizedParameter that
        /// holds its value, its limit and whether it must stay at or below an upper limit or at or
        /// above a lower one. The method reads only the two result holders.
        /// </summary>
        public static GostOperationalAnalysisData MapToGostOperationalAnalysisData(
            StandardOperationalСharacteristics standardOpСharact)
        {
            // The ContactStressParameter block has no new. Its properties are therefore set on the
            // object that GostOperationalAnalysisData already holds there, and a null property
            // there would throw NullReferenceException. SHmin and SigmaHlim are assigned both
            // inside it and at top level.
            var standardOperationalAnalysisData = new GostOperationalAnalysisData
            {
                CoefficientKA = standardOpСharact.GostContactStressData.CoefficientKA,
                CoefficientKH = standardOpСharact.GostContactStressData.CoefficientKH,
                CoefficientKHalfa = standardOpСharact.GostContactStressData.CoefficientKHalfa,
                CoefficientKHbeta = standardOpСharact.GostContactStressData.CoefficientKHbeta,
                CoefficientKHupsilon = standardOpСharact.GostContactStressData.CoefficientKHupsilon,
                CoefficientZbeta = standardOpСharact.GostContactStressData.CoefficientZbeta,
                CoefficientZE = standardOpСharact.GostContactStressData.CoefficientZE,
                CoefficientZepsilon = standardOpСharact.GostContactStressData.CoefficientZepsilon,
                CoefficientZH = standardOpСharact.GostContactStressData.CoefficientZH,
                CoefficientZL = standardOpСharact.GostContactStressData.CoefficientZL,
                CoefficientZN = standardOpСharact.GostContactStressData.CoefficientZN,
                CoefficientZomega = standardOpСharact.GostContactStressData.CoefficientZomega,
                CoefficientZR = standardOpСharact.GostContactStressData.CoefficientZR,
                CoefficientZupsilon = standardOpСharact.GostContactStressData.CoefficientZupsilon,
                CoefficientZX = standardOpСharact.GostContactStressData.CoefficientZX,

                ContactStressParameter =
                {
                    SigmaHlim = standardOpСharact.GostContactStressData.SigmaHlim,
                    SHmin = standardOpСharact.GostContactStressData.SHmin,
                    SigmaHPmax = standardOpСharact.GostContactStressData.SigmaHPmax,
                },
                SHmin = standardOpСharact.GostContactStressData.SHmin,
                SigmaHlim = standardOpСharact.GostContactStressData.SigmaHlim
            };

            // The pair's single SigmaH is the value for both members; only the upper limit
            // differs, each member's own SigmaHP.
            standardOperationalAnalysisData.ContactStressParameter.SigmaH.Pinion =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostContactStressData.SigmaH,
                    UpperLimit = standardOpСharact.GostContactStressData.SigmaHP.Pinion,
                    LimitCondition = LimitCondition.LessOrEqual,
                };
            // Same SigmaH value, now checked against the gear's allowed stress.
            standardOperationalAnalysisData.ContactStressParameter.SigmaH.Gear =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostContactStressData.SigmaH,
                    UpperLimit = standardOpСharact.GostContactStressData.SigmaHP.Gear,
                    LimitCondition = LimitCondition.LessOrEqual,
                };
            // The single peak contact stress must not exceed the pinion's SigmaHPmax.
            standardOperationalAnalysisData.ContactStressParameter.SigmaHmax.Pinion =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostContactStressData.SigmaHmax,
                    UpperLimit = standardOpСharact.GostContactStressData.SigmaHPmax.Pinion,
                    LimitCondition = LimitCondition.LessOrEqual,
                };
            // The same peak stress is checked against the gear's own peak limit.
            standardOperationalAnalysisData.ContactStressParameter.SigmaHmax.Gear =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostContactStressData.SigmaHmax,
                    UpperLimit = standardOpСharact.GostContactStressData.SigmaHPmax.Gear,
                    LimitCondition = LimitCondition.LessOrEqual,
                };
            // The computed safety factor must reach at least SHmin, so a larger SH passes this
            // check.
            standardOperationalAnalysisData.ContactStressParameter.SH.Pinion =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostContactStressData.SH.Pinion,
                    LowerLimit = standardOpСharact.GostContactStressData.SHmin.Pinion,
                    LimitCondition = LimitCondition.GreaterOrEqual,
                };
            // The gear's SH uses the gear's SHmin as its lower limit.
            standardOperationalAnalysisData.ContactStressParameter.SH.Gear =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostContactStressData.SH.Gear,
                    LowerLimit = standardOpСharact.GostContactStressData.SHmin.Gear,
                    LimitCondition = LimitCondition.GreaterOrEqual,
                };
            // The number of cycles the tooth withstands, NL, must be at least the required count
            // NK.
            standardOperationalAnalysisData.ContactStressParameter.СyclesNumberNL.Pinion =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostContactStressData.СyclesNumberNL.Pinion,
                    LowerLimit = standardOpСharact.GostContactStressData.СyclesNumberNK.Pinion,
                    LimitCondition = LimitCondition.GreaterOrEqual,
                };
            // The gear is checked against its own, ratio-reduced NK.
            standardOperationalAnalysisData.ContactStressParameter.СyclesNumberNL.Gear =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostContactStressData.СyclesNumberNL.Gear,
                    LowerLimit = standardOpСharact.GostContactStressData.СyclesNumberNK.Gear,
                    LimitCondition = LimitCondition.GreaterOrEqual,
                };
            // Both members' contact service lives share one lower limit, the entered life value
            // stored as WorkResourceLK.
            standardOperationalAnalysisData.ContactStressParameter.WorkResourceLL.Pinion =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostContactStressData.WorkResourceLL.Pinion,
                    LowerLimit = standardOpСharact.GostContactStressData.WorkResourceLK,
                    LimitCondition = LimitCondition.GreaterOrEqual,
                };
            // The same shared limit applies to the gear's contact life.
            standardOperationalAnalysisData.ContactStressParameter.WorkResourceLL.Gear =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostContactStressData.WorkResourceLL.Gear,
                    LowerLimit = standardOpСharact.GostContactStressData.WorkResourceLK,
                    LimitCondition = LimitCondition.GreaterOrEqual,
                };

            // The bending coefficients follow; KF is the bending counterpart of KH.
            standardOperationalAnalysisData.CoefficientKF = standardOpСharact.GostBendingStressData.CoefficientKF;
            // The bending KA goes to its own field, so the contact KA set in the initializer is
            // not overwritten.
            standardOperationalAnalysisData.DubbedCoefficientKA = standardOpСharact.GostBendingStressData.CoefficientKA;
            standardOperationalAnalysisData.CoefficientKFalfa = standardOpСharact.GostBendingStressData.CoefficientKFalfa;
            standardOperationalAnalysisData.CoefficientKFbeta = standardOpСharact.GostBendingStressData.CoefficientKFbeta;
            standardOperationalAnalysisData.CoefficientKFupsilon = standardOpСharact.GostBendingStressData.CoefficientKFupsilon;
            standardOperationalAnalysisData.CoefficientKSt = standardOpСharact.GostBendingStressData.CoefficientKSt;
            standardOperationalAnalysisData.CoefficientYA = standardOpСharact.GostBendingStressData.CoefficientYA;
            standardOperationalAnalysisData.CoefficientYbeta = standardOpСharact.GostBendingStressData.CoefficientYbeta;
            standardOperationalAnalysisData.CoefficientYd = standardOpСharact.GostBendingStressData.CoefficientYd;
            standardOperationalAnalysisData.CoefficientYdelta = standardOpСharact.GostBendingStressData.CoefficientYdelta;
            standardOperationalAnalysisData.CoefficientYdSt = standardOpСharact.GostBendingStressData.CoefficientYdSt;
            standardOperationalAnalysisData.CoefficientYepsilon = standardOpСharact.GostBendingStressData.CoefficientYepsilon;
            // Per-member coefficients such as YFS are assigned as whole pairs, without a limit or
            // comparison rule.
            standardOperationalAnalysisData.CoefficientYFS = standardOpСharact.GostBendingStressData.CoefficientYFS;
            standardOperationalAnalysisData.CoefficientYg = standardOpСharact.GostBendingStressData.CoefficientYg;
            standardOperationalAnalysisData.CoefficientYgSt = standardOpСharact.GostBendingStressData.CoefficientYgSt;
            standardOperationalAnalysisData.CoefficientYN = standardOpСharact.GostBendingStressData.CoefficientYN;
            standardOperationalAnalysisData.CoefficientYNmax = standardOpСharact.GostBendingStressData.CoefficientYNmax;
            standardOperationalAnalysisData.CoefficientYR = standardOpСharact.GostBendingStressData.CoefficientYR;
            standardOperationalAnalysisData.CoefficientYT = standardOpСharact.GostBendingStressData.CoefficientYT;
            standardOperationalAnalysisData.CoefficientYX = standardOpСharact.GostBendingStressData.CoefficientYX;
            standardOperationalAnalysisData.CoefficientYZ = standardOpСharact.GostBendingStressData.CoefficientYZ;

            // Limits and base values of the bending check are copied as plain pairs, with no
            // comparison rule.
            standardOperationalAnalysisData.BendingStressParameter.SigmaFlimb0 = standardOpСharact.GostBendingStressData.SigmaFlimb0;
            standardOperationalAnalysisData.BendingStressParameter.SigmaFPmax = standardOpСharact.GostBendingStressData.SigmaFPmax;
            standardOperationalAnalysisData.BendingStressParameter.SigmaFSt = standardOpСharact.GostBendingStressData.SigmaFSt;
            standardOperationalAnalysisData.BendingStressParameter.SigmaFSt0 = standardOpСharact.GostBendingStressData.SigmaFSt0;
            standardOperationalAnalysisData.BendingStressParameter.SFmin = standardOpСharact.GostBendingStressData.SFmin;

            // Nominal bending stress must not exceed SigmaFP; unlike the contact check, each
            // member has its own stress value.
            standardOperationalAnalysisData.BendingStressParameter.SigmaF.Pinion =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostBendingStressData.SigmaF.Pinion,
                    UpperLimit = standardOpСharact.GostBendingStressData.SigmaFP.Pinion,
                    LimitCondition = LimitCondition.LessOrEqual,
                };

            // The gear's stress, from the gear's width and YFS, is checked against the gear's
            // SigmaFP.
            standardOperationalAnalysisData.BendingStressParameter.SigmaF.Gear =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostBendingStressData.SigmaF.Gear,
                    UpperLimit = standardOpСharact.GostBendingStressData.SigmaFP.Gear,
                    LimitCondition = LimitCondition.LessOrEqual,
                };
            // Peak bending stress must not exceed SigmaFPmax, which may be a user value.
            standardOperationalAnalysisData.BendingStressParameter.SigmaFmax.Pinion =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostBendingStressData.SigmaFmax.Pinion,
                    UpperLimit = standardOpСharact.GostBendingStressData.SigmaFPmax.Pinion,
                    LimitCondition = LimitCondition.LessOrEqual,
                };
            // The gear's peak bending stress is checked against the gear's own peak limit.
            standardOperationalAnalysisData.BendingStressParameter.SigmaFmax.Gear =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostBendingStressData.SigmaFmax.Gear,
                    UpperLimit = standardOpСharact.GostBendingStressData.SigmaFPmax.Gear,
                    LimitCondition = LimitCondition.LessOrEqual,
                };
            // SF is checked against SFmin. SFmin defaults to the contact SHmin when not
            // overridden.
            standardOperationalAnalysisData.BendingStressParameter.SF.Pinion =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostBendingStressData.SF.Pinion,
                    LowerLimit = standardOpСharact.GostBendingStressData.SFmin.Pinion,
                    LimitCondition = LimitCondition.GreaterOrEqual,
                };
            // The gear's SF is checked against the gear's SFmin.
            standardOperationalAnalysisData.BendingStressParameter.SF.Gear =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostBendingStressData.SF.Gear,
                    LowerLimit = standardOpСharact.GostBendingStressData.SFmin.Gear,
                    LimitCondition = LimitCondition.GreaterOrEqual,
                };
            // The bending NL must be at least the shared NK taken from the contact data.
            standardOperationalAnalysisData.BendingStressParameter.СyclesNumberNL.Pinion =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostBendingStressData.СyclesNumberNL.Pinion,
                    LowerLimit = standardOpСharact.GostBendingStressData.СyclesNumberNK.Pinion,
                    LimitCondition = LimitCondition.GreaterOrEqual,
                };
            // The gear's bending NL is checked against the gear's NK.
            standardOperationalAnalysisData.BendingStressParameter.СyclesNumberNL.Gear =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostBendingStressData.СyclesNumberNL.Gear,
                    LowerLimit = standardOpСharact.GostBendingStressData.СyclesNumberNK.Gear,
                    LimitCondition = LimitCondition.GreaterOrEqual,
                };
            // Both bending service lives share the same entered limit as the contact lives.
            standardOperationalAnalysisData.BendingStressParameter.WorkResourceLL.Pinion =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostBendingStressData.WorkResourceLL.Pinion,
                    LowerLimit = standardOpСharact.GostBendingStressData.WorkResourceLK,
                    LimitCondition = LimitCondition.GreaterOrEqual,
                };
            // The same lower limit applies to the gear's bending life.
            standardOperationalAnalysisData.BendingStressParameter.WorkResourceLL.Gear =
                new StandardizedParameter
                {
                    Value = standardOpСharact.GostBendingStressData.WorkResourceLL.Gear,
                    LowerLimit = standardOpСharact.GostBendingStressData.WorkResourceLK,
                    LimitCondition = LimitCondition.GreaterOrEqual,
                };

            // The returned object holds every coefficient and each checked quantity paired with
            // its limit.
            return standardOperationalAnalysisData;
        }
    }
}
