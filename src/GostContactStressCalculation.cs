using System;
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Расчёт напряжений по ГОСТ
    /// </summary>
    internal class GostContactStressCalculation
    {
        /// <summary>
        /// Расчёт напряжения Sigma_h0
        /// </summary>
        /// <param name="coefficientZE">Упругий коэффициент</param>
        /// <param name="coefficientZH">Коэффициент формы сопряжения поверхностей зубьев</param>
        /// <param name="coefficientZepsilon">Коэффициент суммарной длины контактных линий</param>
        /// <param name="coefficientZbeta">Коэффициент, учитывающий наклон зубьев</param>
        /// <param name="workDepth">Ширина зубческого венца</param>
        /// <param name="pitchDiameterPinion">Диаметр делительной окружности шестерни</param>
        /// <param name="ratio">Передаточное отношение</param>
        /// <param name="trasverseForce">Удельная окружная сила</param>
        /// <returns>номинальное контактное напряжение Sigma_h0</returns>
        public static double CalculateSigmaH0(double coefficientZE, double coefficientZH, 
            double coefficientZepsilon, double CoefficientZbeta, double workDepth, 
            double pitchDiameterPinion, double ratio, double trasverseForce)
        {
            // Computes ZE·ZH·Zε·Zβ·sqrt(Ft/(b·d1)·(u+1)/u). With the Z product at 190, Ft=4000,
            // b=40, d1=50 and u=2, this is 190·sqrt(3), about 329. A ratio or width of 0 gives
            // Infinity or NaN, not an exception.
            return (coefficientZE * coefficientZH * coefficientZepsilon * CoefficientZbeta
                * Math.Sqrt(trasverseForce / (workDepth * pitchDiameterPinion) * (ratio + 1) / ratio));
        }

        /// <summary>
        /// Расчёт коэффициента KH
        /// </summary>
        /// <param name="coefficientKA">Коэффициент внешней динамической нагрузки</param>
        /// <param name="coefficientKHupsilon">Коээфициент динамической нагрузки</param>
        /// <param name="coefficientKHbeta">Коэффициент, учитывающий распределение нагрузки</param>
        /// <param name="coefficientKHalfa">Коэффициент, учитывающий распределение 
        /// нагрузки между зубьями</param>
        /// <returns>Внутренний динамический коэффициент KH</returns>
        public static double CalculateCoefficientKH(double coefficientKA, 
            double coefficientKHupsilon, double coefficientKHbeta, double coefficientKHalfa)
        {
            // Plain product of the four factors. KA=1, KHυ=1.1, KHβ=1.05 and KHα=1 give 1.155.
            return (coefficientKA * coefficientKHupsilon * coefficientKHbeta * coefficientKHalfa);
        }

        /// <summary>
        /// Расчёт контактного напряжения Sigma_h
        /// </summary>
        /// <param name="sigmaH0">Номинальное контактное напряжение</param>
        /// <param name="coefficientKH">Внутренний динамический коэффициент KH</param>
        /// <returns>Контактное напряжение Sigma_h</returns>
        public static double CalculateSigmaH(double sigmaH0, double coefficientKH)
        {
            // Stress scales with the square root of the load factor. SigmaH0=500 with KH=1.21
            // gives 550.
            return (sigmaH0 * Math.Sqrt(coefficientKH));
        }

        /// <summary>
        /// Расчёт допускаемого контактного напряжения Sigma_h_p
        /// </summary>
        /// <param name="sigmaHlim">Предел контактной выносливости</param>
        /// <param name="sHmin">Минимальный коэффициент запаса прочности</param>
        /// <param name="coefficientZN">Коэффициент долговечности</param>
        /// <param name="coefficientZL">Коэффициент, учитывающий влияние вязкости масла</param>
        /// <param name="coefficientZR">Коэффициент, учитывающий шероховатость сопряжённых поверхностей</param>
        /// <param name="coefficientZupsilon">Коэффициент, учитывающий окружную скорость зубчатых колёс</param>
        /// <param name="coefficientZomega">Коэффициент, учитывающий упрочнение рабочих
        /// поверхностей зубьев при обработке</param>
        /// <param name="coefficientZX">Коэффициент, учитывающий размер зубчатого колеса</param>
        /// <returns>Допускаемое контактное напряжение Sigma_h_p</returns>
        public static double CalculateSigmaHP(double sigmaHlim, double sHmin, double coefficientZN,
            double coefficientZL, double coefficientZR, double coefficientZupsilon, 
            double coefficientZomega, double coefficientZX)
        {
            // The limit times the life and condition factors, divided by the minimum safety
            // factor. A limit of 600 with all factors 1 and SHmin 1.2 gives 500. SHmin of 0 gives
            // Infinity.
            return (sigmaHlim * coefficientZN * coefficientZL * coefficientZR *
                coefficientZupsilon * coefficientZomega * coefficientZX
                / sHmin);
        }

        /// <summary>
        /// Расчёт действительного коэффициента запаса прочности
        /// </summary>
        /// <param name="sigmaHlim">Предел контактной выносливости</param>
        /// <param name="sigmaH">Контактное напряжение Sigma_h</param>
        /// <param name="coefficientZN">Коэффициент долговечности</param>
        /// <param name="coefficientZL">Коэффициент, учитывающий влияние вязкости масла</param>
        /// <param name="coefficientZR">Коэффициент, учитывающий шероховатость сопряжённых поверхностей</param>
        /// <param name="coefficientZupsilon">Коэффициент, учитывающий окружную скорость зубчатых колёс</param>
        /// <param name="coefficientZomega">Коэффициент, учитывающий упрочнение рабочих
        /// поверхностей зубьев при обработке</param>
        /// <param name="coefficientZX">Коэффициент, учитывающий размер зубчатого колеса</param>
        /// <returns>Действительный коэффициент запаса безопасности</returns>
        public static double CalculateSH(double sigmaHlim, double sigmaH, double coefficientZN,
            double coefficientZL, double coefficientZR, double coefficientZupsilon, 
            double coefficientZomega, double coefficientZX)
        {
            // Same numerator as SigmaHP, but divided by the actual stress, so the result is the
            // achieved safety factor. 600 over 500 gives 1.2.
            return (sigmaHlim * coefficientZN * coefficientZL * coefficientZR *
                coefficientZupsilon * coefficientZomega * coefficientZX / sigmaH);
        }

        /// <summary>
        /// Расчёт коэффициента запаса SHSt
        /// </summary>
        /// <param name="sigmaHSt">Контактное пиковое напряжение при перегрузке</param>
        /// <param name="sigmaHmax">Максимально допустимое контактное напряжение</param>
        /// <returns>SHst</returns>
        public static double CalculateSHSt(double sigmaHSt, double sigmaHmax)
        {
            // Ratio of the two inputs in the order given. A zero divisor gives Infinity or NaN.
            return (sigmaHSt / sigmaHmax);
        }

        /// <summary>
        /// Расчёт упругого коэффициента
        /// </summary>
        /// <param name="youngModulePinion">Модуль упругости материала шестерни</param>
        /// <param name="youngModuleGear">Модуль упругости материала колеса</param>
        /// <param name="poissonRatioPinion">Коэффициент Пуансона материала шестерни</param>
        /// <param name="poissonRatioGear">Коэффициент Пуансона материала колеса</param>
        /// <returns>Упругий коэффициент</returns>
        public static double CalculateCoefficientZE(double youngModulePinion, double youngModuleGear,
            double poissonRatioPinion, double poissonRatioGear)
        {
            // Steel on steel, with E=2.1e5 and Poisson 0.3 for both wheels, gives
            // sqrt(1/(π·8.667e-6)), about 191.6.
            return Math.Sqrt(1 / (Math.PI * ((1 - Math.Pow(poissonRatioPinion, 2)) / youngModulePinion 
                + (1 - Math.Pow(poissonRatioGear, 2)) / youngModuleGear)));
        }

        /// <summary>
        /// Расчёта коэффициента формы сопряжения поверхностей зубьев
        /// </summary>
        /// <param name="tanPressureAngle">Тангенс угла зацепления</param>
        /// <param name="betaB">Угол наклона делительной окружности зуба</param>
        /// <param name="gearingAngle">Угол зацепления</param>
        /// <returns>Коэффициент формы сопружения поверхностей зубьев</returns>
        public static double CalculateCoefficientZH(double tanPressureAngle, double betaB, double gearingAngle)
        {
            // Math.Cos and Math.Tan take radians, so the angles must be in radians.
            return 1 / Math.Cos(tanPressureAngle) * Math.Sqrt(2 * Math.Cos(betaB) / Math.Tan(gearingAngle));
        }

        /// <summary>
        /// Коэффициент суммарной длины контактных линий
        /// </summary>
        /// <param name="overlapCoefficientAlfa">Коэффициент торцевого перекрытия</param>
        /// <param name="overlapCoefficientBeta">Коэффициент осевого перекрытия</param>
        /// <returns>Коэффициент суммарной длины контактных линий</returns>
        public static double CalculateCoefficientZepsilon(double overlapCoefficientAlfa, double overlapCoefficientBeta)
        {
            // The result stays 0 only when neither branch matches, which happens when the axial
            // overlap is NaN.
            double coefficientZepsilonGost = 0;
            if (overlapCoefficientBeta < 1)
            {
                // Partial axial overlap. εα=1.6 and εβ=0.5 give
                // sqrt(2.4·0.5/3+0.5/1.6)=sqrt(0.7125), about 0.844.
                coefficientZepsilonGost = Math.Sqrt((4 - overlapCoefficientAlfa) * (1 - overlapCoefficientBeta) / 3 +
                                                    overlapCoefficientBeta / overlapCoefficientAlfa);
            }
            else if (overlapCoefficientBeta >= 1)
            {
                // With full axial overlap only the transverse overlap counts. εα=1.6 gives
                // sqrt(0.625), about 0.791.
                coefficientZepsilonGost = Math.Sqrt(1 / overlapCoefficientAlfa);
            }

            return coefficientZepsilonGost;
        }

        /// <summary>
        /// Расчёт коэффициента, учитывающий наклон зубьев
        /// </summary>
        /// <param name="overlapCoefficientBeta">Коэффициент осевого перекрытия</param>
        /// <param name="beta">Угол наклона делительной окружности зуба</param>
        /// <returns>Коэффициент, учитывающий наклон зуба</returns>
        public static double CalculateCoefficientZbeta(double overlapCoefficientBeta, double beta)
        {
            // εβ=2 with an angle of 15 gives 1-30/120=0.75.
            double coefficientZbetaGost = 1 - overlapCoefficientBeta * beta / 120;
            // Lower bound of 0.7. εβ=3 with an angle of 20 would give 0.5, so it is raised to 0.7.
            if (coefficientZbetaGost < 0.7)
            {
                coefficientZbetaGost = 0.7;
            }
            return coefficientZbetaGost;
        }

        /// <summary>
        /// Расчёт удельной окружной силы
        /// </summary>
        /// <param name="rotationMomentPinion">Вращающий момент на шестерне</param>
        /// <param name="pitchDiameterPinion">Диаметр делительной окружности</param>
        /// <returns>Удельная окружная сила</returns>
        public static double CalculateTransverseForce(double rotationMomentPinion, double pitchDiameterPinion)
        {
            // Computes 2000·T/d1. A torque of 100 on a diameter of 50 gives 4000. A zero diameter
            // gives Infinity.
            return (2000 * rotationMomentPinion / pitchDiameterPinion);
        }

        /// <summary>
        /// Расчет коэффициента KA
        /// </summary>
        /// <returns>Коэффициент KA</returns>
        public static double CalculateCoefficientKA()
        {
            //Принимаем равным 1
            return 1;
        }

        /// <summary>
        /// Расчет kHupsilon
        /// </summary>
        /// <param name="estimatedParameters">Расчётные величины венца шестерни</param>
        /// <param name="typeModelData">Входные данные типоразмера - КБЕ, КБА, Передаточное отношение, Межосевое расстояние</param>
        /// <param name="diameters">Набор диаметров зубчатого венца</param>
        /// <param name="powerCharacteristics">Крутящий момент шестерни, угловая скорость</param>
        /// <param name="gearingBorders">Границы зацепления</param> 
        /// <param name="transverseForce">Удельная окружная сила</param>
        /// <param name="coefficientKA">Коэффициент КА</param>
        /// <param name="workingDepth">Рабочая ширина</param>
        /// <param name="hardnessPinion">Твердость шестерни</param>
        /// <param name="hardnessGear">Твердость колеса</param>
        /// <param name="surfaceHardnessUnitPinion">Единица измерения твердости шестерни</param>
        /// <param name="surfaceHardnessUnitGear">Единица измерения твердости колеса</param>
        /// <param name="accuracyGostParameter">Степень точности по ГОСТ</param>
        /// <param name="standardValuesLoader">Загрузчик стандартных значений</param>
        /// <returns>Коэффициент динамической нагрузки</returns>
        public static double CalculateCoefficientKHupsilon(
            EstimatedParameters estimatedParameters,
            TypeModelData typeModelData,
            Diameters diameters, 
            PowerCharacteristics powerCharacteristics,
            GearingBorders gearingBorders,
            double transverseForce,
            double coefficientKA,
            double workingDepth,
            double hardnessPinion,
            double hardnessGear,
            TypeHardnessUnit surfaceHardnessUnitPinion,
            TypeHardnessUnit surfaceHardnessUnitGear,
            int accuracyGostParameter,
            StandardValuesLoader standardValuesLoader)
        {
            // Hardness is converted to HB first because DeltaH compares each wheel against 350 HB.
            double coefficientKHupsilon = 0;

            double hardnessHBPinion = HardnessConversion.Calculate(hardnessPinion, surfaceHardnessUnitPinion, TypeHardnessUnit.HB, 
                standardValuesLoader);
            double hardnessHBGear = HardnessConversion.Calculate(hardnessGear, surfaceHardnessUnitGear, TypeHardnessUnit.HB, 
                standardValuesLoader);

            // The speed threshold is 1.4 for helical teeth and 1 when the lean angle is exactly 0.
            double radToothLeaningAngleMax = 1.4;

            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                radToothLeaningAngleMax = 1;
            }

            // Compares v·z1/1000 with the threshold. v=7.854 with z1=20 gives 0.157.
            if (CalculateUpsilon(diameters.PinionPitchDiameter, powerCharacteristics.Revolution) * typeModelData.PinionTeethNumber / 1000 < radToothLeaningAngleMax)
            {
                // The result is 1 + OmegaH·b/(Ft·KA). Ft or KA of 0 gives Infinity.
                coefficientKHupsilon =
                    1 + CalculateOmegaHupsilon(estimatedParameters, diameters.PinionPitchDiameter,
                        powerCharacteristics.Revolution,
                        gearingBorders.CentralDistance, typeModelData.Ratio, hardnessHBPinion, hardnessHBGear, 
                        accuracyGostParameter, standardValuesLoader) * 
                    workingDepth / (transverseForce * coefficientKA);
            }
            else
            {
                coefficientKHupsilon =
                    1 + CalculateOmegaHupsilon(estimatedParameters, diameters.PinionPitchDiameter,
                        powerCharacteristics.Revolution, 
                        gearingBorders.CentralDistance, typeModelData.Ratio, hardnessHBPinion, hardnessHBGear,
                        accuracyGostParameter, standardValuesLoader) * 
                    workingDepth / (transverseForce * coefficientKA);
            }

            return coefficientKHupsilon;
        }

        /// <summary>
        /// Расчет Upsilon
        /// </summary>
        /// <param name="pitchDiameterPinion">Диаметр делительной окружности шестерни</param>
        /// <param name="revolutionPinion">Скорость вращения шестерни</param>
        /// <returns>Upsilon</returns>
        public static double CalculateUpsilon(double pitchDiameterPinion, double revolutionPinion)
        {
            // Computes π·d·n/60000. d1=100 and n=1500 give about 7.85. This speed feeds KHupsilon,
            // KHomega, YAlfa and Zupsilon.
            return (Math.PI * pitchDiameterPinion * revolutionPinion / 60000);
        }

        /// <summary>
        /// Расчет omegaH
        /// </summary>
        /// <param name="estimatedParameters">Расчётные величины шестерни</param>
        /// <param name="pitchDiameterPinion">Диаметр делительной окружности шестерни</param>
        /// <param name="revolutionPinion">Скорость вращения шестерни</param>
        /// <param name="centralDistance">Межосевое расстояние</param>
        /// <param name="ratio">Передаточное отношение</param>
        /// <param name="hardnessHBPinion">Твердость шестерни</param>
        /// <param name="hardnessHBGear">Твердость колеса</param>
        /// <param name="accuracyGostParameter">Степень точности по ГОСТ</param>
        /// <param name="standardValuesLoader">Загрузчик стандартных значений</param>
        /// <returns>omegaH</returns>
        public static double CalculateOmegaHupsilon(EstimatedParameters estimatedParameters, double pitchDiameterPinion, double revolutionPinion,
            double centralDistance, double ratio, double hardnessHBPinion, double hardnessHBGear,
            int accuracyGostParameter, StandardValuesLoader standardValuesLoader)
        {
            // OmegaH = deltaH·g0·v·sqrt(aw/u) before the table cap. A ratio of 0 gives Infinity,
            // which the cap then replaces.
            double omegaHgost = CalculateDeltaH(estimatedParameters, hardnessHBPinion, hardnessHBGear) * CalculateG0(estimatedParameters.Module, 
                accuracyGostParameter, standardValuesLoader) * CalculateUpsilon(pitchDiameterPinion, revolutionPinion) * Math.Sqrt(centralDistance / ratio);

            int moduleStep;
            // Module bands: up to 3.5 is row 0, above 3.5 up to 10 is row 1, above 10 is row 2.
            // CalculateG0 uses the same bands, so the two must change together.
            if (estimatedParameters.Module <= 3.5)
            {
                moduleStep = 0;
            }
            else if (estimatedParameters.Module > 3.5 && estimatedParameters.Module <= 10)
            {
                moduleStep = 1;
            }
            else
            {
                moduleStep = 2;
            }

            int arrayAccuracyValue;
            // Accuracy grades are clamped to 5..10 and mapped to columns 0..5. Grade 8 is column 3
            // and grade 12 is column 5. The tables therefore need at least 3 rows and 6 columns.
            if (accuracyGostParameter < 5)
            {
                arrayAccuracyValue = 0;
            }
            else if (accuracyGostParameter > 10)
            {
                arrayAccuracyValue = 5;
            }
            else
            {
                arrayAccuracyValue = accuracyGostParameter - 5;
            }

            // Table 7 is an upper limit: OmegaH never exceeds the cell for this module band and
            // grade.
            double table7value = standardValuesLoader.Gost21354Table7[moduleStep, arrayAccuracyValue];
            if (omegaHgost > table7value)
            {
                omegaHgost = table7value;
            }

            return omegaHgost;
        }

        /// <summary>
        /// Расчет deltaH
        /// </summary>
        /// <param name="estimatedParameters">Расчётные величины шестерни</param>
        /// <param name="hardnessHBPinion">Твердость шестерни</param>
        /// <param name="hardnessHBGear">Твердость колеса</param>
        /// <returns>deltaH</returns>
        public static double CalculateDeltaH(EstimatedParameters estimatedParameters, double hardnessHBPinion, double hardnessHBGear)
        {
            double deltaH;
            // The soft values apply when either wheel is at or below 350 HB; both need not be.
            if (hardnessHBPinion <= 350 || hardnessHBGear <= 350)
            {
                // A lean angle of exactly 0 gets the larger factor in each hardness group: 0.06
                // against 0.02 when soft, 0.14 against 0.04 when hard.
                if (estimatedParameters.RadToothLeaningAngle == 0)
                {
                    deltaH = 0.06;
                }
                else
                {
                    deltaH = 0.02;
                }
            }
            else
            {
                if (estimatedParameters.RadToothLeaningAngle == 0)
                {
                    deltaH = 0.14;
                }
                else
                {
                    deltaH = 0.04;
                }
            }
            return deltaH;
        }

        /// <summary>
        /// Расчет G0
        /// </summary>
        /// <param name="module">Модуль зубчатого венца</param>
        /// <param name="accuracyGostParameter">Степень точности по ГОСТ</param>
        /// <param name="standardValuesLoader">Загрузчик стандартных величин</param>
        /// <returns>G0</returns>
        public static double CalculateG0(double module, int accuracyGostParameter, StandardValuesLoader standardValuesLoader)
        {
            // Same band and column mapping as in CalculateOmegaHupsilon, here indexing table 9.
            int moduleStep;
            if (module <= 3.5)
            {
                moduleStep = 0;
            }
            else if (module > 3.5 && module <= 10)
            {
                moduleStep = 1;
            }
            else
            {
                moduleStep = 2;
            }

            int arrayAccuracyValue;
            if (accuracyGostParameter < 5)
            {
                arrayAccuracyValue = 0;
            }
            else if (accuracyGostParameter > 10)
            {
                arrayAccuracyValue = 5;
            }
            else
            {
                arrayAccuracyValue = accuracyGostParameter - 5;
            }

            return standardValuesLoader.Gost21354Table9[moduleStep, arrayAccuracyValue];
        }

        /// <summary>
        /// Расчет kHbeta
        /// </summary>
        /// <param name="estimatedParameters">Расчётные величины шестерни</param>
        /// <param name="typeModelData">Входные данные типоразмера - КБЕ, КБА, передаточное отношение, межосевое расстояние</param>
        /// <param name="transverseForce">Удельная окружная сила</param>
        /// <param name="coefficientKA">Коэффициент KA</param>
        /// <param name="coefficientKHupsilon">Коэффициент kHupsilon</param>
        /// <param name="coefficientZepsilon">Коэффициент ZEpsilon</param>
        /// <param name="parameterFkE">Погрешность направлени зуба шестерни</param>
        /// <param name="parameterFbeta">Направление зубьев шестерни в осевом сечении</param>
        /// <param name="hardnessPinion">Твердость шестерни</param>
        /// <param name="hardnessGear">Твердость колеса</param>
        /// <param name="surfaceHardnessUnitPinion">Единица измерения твердости шестерни</param>
        /// <param name="surfaceHardnessUnitGear">Единица измерения твердости колеса</param>
        /// <param name="standardValuesLoader">Загрузчик стандартных значений</param>
        /// <param name="hardeningPinion">Характеристки материала шестерни</param>
        /// <param name="hardeningGear">Характеристики материала колеса</param>
        /// <param name="pitchDiameterPinion">Диаметр делительной окружности шестерни</param>
        /// <param name="workDiameterPinion">Рабочий диаметр шестерни</param>
        /// <param name="workDepth">Рабочая ширина</param>
        /// <param name="revolutionPinion">Скорость вращения шестерни</param>
        /// <param name="typeGostStressCalculation">Тип расчета напряжений</param>
        /// <returns></returns>
        public static double CalculateCoefficientKHbeta(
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
            TypeGostStressCalculation typeGostStressCalculation)
        {
            // Hardness is converted to HB so that KHbeta0 and KHomega can apply their HB
            // thresholds and formulas.
            double hardnessHBPinion = HardnessConversion.Calculate(hardnessPinion,
                surfaceHardnessUnitPinion, TypeHardnessUnit.HB, standardValuesLoader);
            double hardnessHBGear = HardnessConversion.Calculate(hardnessGear,
                surfaceHardnessUnitGear, TypeHardnessUnit.HB, standardValuesLoader);

            double coefficientKHbeta0 = CalculateCoefficientKHbeta0(estimatedParameters, typeModelData,
                transverseForce, coefficientKA, coefficientKHupsilon, coefficientZepsilon,
                parameterFkE, parameterFbeta, hardnessHBPinion, hardnessHBGear, hardeningPinion,
                hardeningGear, pitchDiameterPinion, workDiameterPinion, workDepth, typeGostStressCalculation);
            double coefficientKhomega = CalculateCoefficientKHomega(hardnessHBPinion,
                hardnessHBGear, pitchDiameterPinion, revolutionPinion);

            // Only the excess over 1 is scaled. KHbeta0=1.2 with KHomega=0.5 gives 1.1. A KHomega
            // of 0 gives 1, and a KHomega of 1 gives KHbeta0.
            return (1 + (coefficientKHbeta0 - 1) * coefficientKhomega);
        }

        /// <summary>
        /// Расчет kHbeta0
        /// </summary>
        /// <param name="estimatedParameters">Расчётные величины шестерни</param>
        /// <param name="typeModelData">Входные данные типоразмера - КБЕ, КБА, передаточное отношение, межосевое расстояние</param>
        /// <param name="transverseForce">Удельная окружная сила</param>
        /// <param name="coefficientKA">Коэффициент KA</param>
        /// <param name="coefficientKHupsilon">Коэффициент kHupsilon</param>
        /// <param name="coefficientZepsilon">Коэффициент ZEpsilon</param>
        /// <param name="parameterFkE">Погрешность направлени зуба шестерни</param>
        /// <param name="parameterFbeta">Направление зубьев шестерни в осевом сечении</param>
        /// <param name="hardnessHBPinion">Твердость шестерни</param>
        /// <param name="hardnessHBGear">Твердость колеса</param>
        /// <param name="hardeningPinion">Характеристки материала шестерни</param>
        /// <param name="hardeningGear">Характеристики материала колеса</param>
        /// <param name="pitchDiameterPinion">Диаметр делительной окружности шестерни</param>
        /// <param name="workDiameterPinion">Рабочий диаметр шестерни</param>
        /// <param name="workDepth">Рабочая ширина</param>
        /// <param name="typeGostStressCalculation">Тип расчета напряжений</param>
        /// <returns></returns>
        public static double CalculateCoefficientKHbeta0(
            EstimatedParameters estimatedParameters,
            TypeModelData typeModelData,
            double transverseForce,
            double coefficientKA,
            double coefficientKHupsilon,
            double coefficientZepsilon,
            double parameterFkE,
            double parameterFbeta,
            double hardnessHBPinion,
            double hardnessHBGear,
            SurfaceMaterialСharacteristic hardeningPinion,
            SurfaceMaterialСharacteristic hardeningGear,
            double pitchDiameterPinion,
            double workDiameterPinion,
            double workDepth,
            TypeGostStressCalculation typeGostStressCalculation)
        {
            double coefficientKHbeta0;
            // The ratio of width to working diameter selects the formula: up to 1.3 the load-based
            // term, above it the power law. A zero working diameter gives Infinity or NaN, and
            // both take the second branch.
            double PsiA = workDepth / workDiameterPinion;
            // Расчет KHbeta
            double parameterFky0 = CalculateParameterFky0(hardeningPinion, hardeningGear, parameterFkE, parameterFbeta,
                hardnessHBPinion, hardnessHBGear);
            double coefficientCShtrich = CalculateCoefficientCshtrich(estimatedParameters, typeModelData);

            double parameterFkBetaGamma = 0;

            // A is 0.4 for contact and 0.6 for bending. Any other calculation type keeps 0.4.
            double parameterAKoef = 0.4; // Коэффициент А в формуле
            if (typeGostStressCalculation == TypeGostStressCalculation.Bending)
            {
                parameterAKoef = 0.6;
            }

            if (PsiA <= 1.3)
            {
                // The load term divides by Ft·KA·KHυ·Zε², so a Zε of 0 gives Infinity.
                coefficientKHbeta0 = 1 + parameterAKoef * workDepth * parameterFky0 * 
                                     coefficientCShtrich * Math.Cos(estimatedParameters.TanPressureAngle) / 
                                     (transverseForce * coefficientKA * coefficientKHupsilon 
                                      * Math.Pow(coefficientZepsilon, 2))
                                     + parameterFkBetaGamma * Math.Pow(workDepth/pitchDiameterPinion, 2);
            }
            else
            {
                double parameterDeltaYbeta0 = 0;
                // With PsiA=1.5 and the deviation term at 0, this is 1+0.12·1.5^2.56, about 1.34.
                coefficientKHbeta0 = 1 + 0.12 * Math.Pow(PsiA + parameterAKoef * parameterDeltaYbeta0 /
                    workDiameterPinion, 2.56);
            }

            return coefficientKHbeta0;
        }

        /// <summary>
        /// Расчет KHomega
        /// </summary>
        /// <param name="hardnessHBPinion">Твердость шестерни</param>
        /// <param name="hardnessHBGear">Твердость колеса</param>
        /// <param name="pitchDiameterPinion">Диаметр делительной окружности шестерни</param>
        /// <param name="revolutionPinion">Скорость вращения шестерни</param>
        /// <returns></returns>
        public static double CalculateCoefficientKHomega(double hardnessHBPinion, double hardnessHBGear, double pitchDiameterPinion,
            double revolutionPinion)
        {
            double coefficientKhomega;
            // The softer wheel (lower HB) sets the factor. With equal hardness the pinion is used.
            if (hardnessHBPinion <= hardnessHBGear)
            {
                // HB 200 at v=5 gives 1-20/(16·9^0.25)=1-20/27.7, about 0.28. Harder wheels and
                // higher speed push the result toward 1.
                coefficientKhomega = 1 - 20 / ((Math.Pow(0.01 * hardnessHBPinion + 2, 2)) *
                                              Math.Pow(CalculateUpsilon(pitchDiameterPinion, revolutionPinion) + 4,
                                                  0.25));
            }
            else
            {
                coefficientKhomega = 1 - 20 / ((Math.Pow(0.01 * hardnessHBGear + 2, 2)) *
                                              Math.Pow(CalculateUpsilon(pitchDiameterPinion, revolutionPinion) + 4,
                                                  0.25));
            }

            return coefficientKhomega;
        }

        /// <summary>
        /// Расчет FKy0
        /// </summary>
        /// <param name="hardeningPinion">Параметры обработки поверхности шестерни</param>
        /// <param name="hardeningGear">Параметры обработки поверхности зубчатого колеса</param>
        /// <param name="parameterFkE">Погрешность направление зуба шестерни</param>
        /// <param name="parameterFbeta">Окончательное направлени эвуба положения шестерни в осевом сечении</param>
        /// <param name="hardnessHBPinion">Твердость шестерни</param>
        /// <param name="hardnessHBGear">Твердость колеса</param>
        /// <returns></returns>
        public static double CalculateParameterFky0(SurfaceMaterialСharacteristic hardeningPinion, SurfaceMaterialСharacteristic hardeningGear,
            double parameterFkE, double parameterFbeta, double hardnessHBPinion, double hardnessHBGear)
        {
            // A stays 0.5 unless both wheels are unhardened and either one is at or below 350 HB,
            // which lowers it to 0.3.
            double parameterA = 0.5;
            if (hardeningPinion == SurfaceMaterialСharacteristic.Nothing && hardeningGear == SurfaceMaterialСharacteristic.Nothing)
            {
                if (hardnessHBPinion <= 350 || hardnessHBGear <= 350)
                {
                    parameterA = 0.3;
                }
                else
                {
                    parameterA = 0.5; 
                }
            }
            double parameterBFbeta =  parameterA * parameterFbeta;
            // Computes fkE+A·fbeta. fkE=10 and fbeta=20 with A=0.3 give 16.
            return (parameterFkE + parameterBFbeta);
        }

        /// <summary>
        /// Расчет кoэффициента, учитывающий повышение изгибной прочности и контактной прочности зубьев
        /// для корригированных и некорригированных передач
        /// </summary>
        /// <param name="estimatedParameters">Расчётные величины шестерни</param>
        /// <param name="typeModelData">Входные данные типоразмера - КБЕ, КБА, Передаточное отношение, межосевое расстояние</param>
        /// <returns></returns>
        public static double CalculateCoefficientCshtrich(EstimatedParameters estimatedParameters, TypeModelData typeModelData)
        {
            // Equivalent tooth counts are whole numbers. A count of 0 gives non-finite terms in
            // Ky.
            double Exz1 = CalculateEquivalentTeethNumber(estimatedParameters, typeModelData.PinionTeethNumber);
            double Exz2 = CalculateEquivalentTeethNumber(estimatedParameters, typeModelData.GearTeethNumber);

            // Empirical fit in the equivalent counts and the two offsets. Zero offsets with counts
            // of 20 and 60 give Ky of about 0.0616 and C' of about 16.2.
            double Ky = 0.05139 + 0.1425 / Exz1 + 0.186 / Exz2 -
                        0.01 * typeModelData.OffsetFirstObj - 0.1027 * typeModelData.OffsetFirstObj / Exz1 +
                        0.00455 * typeModelData.OffsetSecondObj + 0.3762 * typeModelData.OffsetSecondObj / Exz2 +
                        0.00734 * Math.Pow(typeModelData.OffsetFirstObj, 2) -
                        0.00054 * Math.Pow(typeModelData.OffsetSecondObj, 2);

            double CoefficientCshtrich = 1 / Ky;
            
            return CoefficientCshtrich;
        }

        /// <summary>
        /// Расчет эквивалентного числа зубьев колеса 1(2)
        /// </summary>
        /// <param name="estimatedParameters">Расчётные величины шестерни</param>
        /// <param name="teethNumber">Число зубьев колеса 1(2)</param>
        /// <returns></returns>
        public static double CalculateEquivalentTeethNumber(EstimatedParameters estimatedParameters, double teethNumber)
        {
            // Computes z/cos³β with the angle in radians, rounded half away from zero. 20 teeth at
            // 0.2618 rad give 22.19, then 22.
            return Math.Round(teethNumber / Math.Pow(Math.Cos(estimatedParameters.RadToothLeaningAngle), 3), MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Расчет kHalfa и коэффициента, учитывающего распределение нагрузки между зубьями YFalfa для изгибных напряжений
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="typeModelData">Входные данные типоразмера - КБЕ, КБА, Передаточное отношение, межосевое расстояние</param>
        /// <param name="transverseForce">Удельная окружная сила</param>
        /// <param name="coefficientKA">Коээфициент внешней нагрузки</param>
        /// <param name="coefficientKHupsilon">Коэффициент динаомической нагрузки</param>
        /// <param name="coefficientKHbeta">Коэффициент неравномерности распределения нагрузки</param>
        /// <param name="sigmaHlimPinion">Предел контактной выносливости шестерни</param>
        /// <param name="sigmaHlimGear">Предел контактной выносливости зубчатого колеса</param>
        /// <param name="parameterFpbPinion">Основной шаг зубчатого венца</param>
        /// <param name="parameterFpbGear">Основной шаг зубчатого венца</param>
        /// <param name="hardnessPinion">Твердость шестерни</param>
        /// <param name="hardnessGear">Твердлсть колеса</param>
        /// <param name="surfaceHardnessUnitPinion">Единица измерения твердости шестерни</param>
        /// <param name="surfaceHardnessUnitGear">Единица измерения твердости колеса</param>
        /// <param name="standardValuesLoader">Загрузчик стандартных величин</param>
        /// <param name="hardeningPininon">Параметры обработки поверхности шестерни</param>
        /// <param name="hardeningGear">Параметры обработки поверхности зубчатого колеса</param>
        /// <param name="generalOverlapcoefficient">Суммарный коэфициент торцевого перехвата</param>
        /// <param name="overlapCoefficientAlfa">Коэффициент торцевого перехватаы</param>
        /// <param name="workingDepth">Рабочая ширина зубчатого венца</param>
        /// <param name="pitchDiameterPinion">Делительный диаметр шестерни</param>
        /// <param name="revolutionPinion">Скорость вращения шестерни</param>
        /// <param name="typeGostStressCalculation">Тип расчета напряжений - контактные и изгибные</param>
        /// <param name="inputCoefficientAalfa">Введенное значение коэффициента Аальфа для расчета изгибной и контактной напряженности зупба шестерни</param>
        /// <returns>kHalfa</returns>
        public static double CalculateCoefficientKHalfa(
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
            double revolutionPinion,
            TypeGostStressCalculation typeGostStressCalculation,
            double inputCoefficientAalfa
        )
        {
            double coefficientKHalfa;
            // Hardness is converted to HB for the 350 HB threshold used below.
            double hardnessHBPinion = HardnessConversion.Calculate(hardnessPinion,
                surfaceHardnessUnitPinion, TypeHardnessUnit.HB, standardValuesLoader);
            double hardnessHBGear = HardnessConversion.Calculate(hardnessGear,
                surfaceHardnessUnitGear, TypeHardnessUnit.HB, standardValuesLoader);

            // Расчет параметров
            double coefficientCgamma = CalculateСoefficientCgamma(estimatedParameters, typeModelData, overlapCoefficientAlfa);
            // The default is 0.3 for contact; bending takes the caller's value.
            double parameterAalphaKoef = 0.3;
            if (typeGostStressCalculation == TypeGostStressCalculation.Bending)
            {
                parameterAalphaKoef = inputCoefficientAalfa;
            }

            // This runs after the bending choice, so when both wheels are unhardened it replaces
            // inputCoefficientAalfa. The value is 0.2 if either wheel is at or below 350 HB, else
            // 0.3.
            if (hardeningPininon == SurfaceMaterialСharacteristic.Nothing &&
                hardeningGear == SurfaceMaterialСharacteristic.Nothing)
            {
                if (hardnessHBPinion <= 350 || hardnessHBGear <= 350)
                {
                    parameterAalphaKoef = 0.2;
                }
                else
                {
                    parameterAalphaKoef = 0.3;
                }
            }

            double parameterFpbepsilom = CalculateParameterFpbepsilon(parameterFpbPinion, parameterFpbGear);
            // Average of the run-in allowances of both wheels. Each uses the pinion speed with its
            // own pitch error and limit.
            double YAalfa = (CalculateYAlfa(hardeningPininon, pitchDiameterPinion, revolutionPinion,
                                parameterFpbPinion, sigmaHlimPinion)
                            + CalculateYAlfa(hardeningGear, pitchDiameterPinion, revolutionPinion,
                                parameterFpbGear, sigmaHlimGear)) / 2;
            // Bending ignores run-in, so the allowance is set to 0 even after being computed.
            if (typeGostStressCalculation == TypeGostStressCalculation.Bending)
            {
                YAalfa = 0;
            }

            // A lean angle of exactly 0 always gives 1, whatever the other inputs.
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                coefficientKHalfa = 1;
            }
            else
            {
                if (generalOverlapcoefficient <= 2)
                {
                    // Up to a total overlap of 2 the factor is scaled by εγ/2. A large YAalfa can
                    // make the bracket negative and pull the result below 0.9·εγ/2.
                    coefficientKHalfa = (generalOverlapcoefficient / 2) * (0.9 + 0.4 * (coefficientCgamma *
                                           workingDepth * (parameterAalphaKoef * parameterFpbepsilom -
                                                           YAalfa) / (transverseForce * coefficientKA *
                                                           coefficientKHupsilon * coefficientKHbeta)));
                }
                else
                {
                    // Above a total overlap of 2, εγ=3 gives 0.9+0.4·sqrt(4/3)·X, which is
                    // 0.9+0.462·X, where X is the same load ratio.
                    coefficientKHalfa = 0.9 + 0.4 * Math.Sqrt(2 * (generalOverlapcoefficient - 1) /
                                              generalOverlapcoefficient) * (coefficientCgamma *
                                       workingDepth * (parameterAalphaKoef * parameterFpbepsilom - YAalfa) 
                                       / (transverseForce * coefficientKA * coefficientKHupsilon * coefficientKHbeta));
                }
            }

            return coefficientKHalfa;
        }

        /// <summary>
        /// Расчет параметра FpbEpsilom
        /// </summary>
        /// <param name="parameterFpbPinion">Основной шаг зубчатого венца шестерни</param>
        /// <param name="parameterFpbGear">Основной шаг зубчатого венца колеса</param>
        /// <returns></returns>
        public static double CalculateParameterFpbepsilon(double parameterFpbPinion, double parameterFpbGear)
        {
            // Root of the sum of squares: 3 and 4 give 5.
            return (Math.Sqrt(Math.Pow(parameterFpbPinion,2) + Math.Pow(parameterFpbGear,2)));
        }

        /// <summary>
        /// Расчет CoefficientCgamma
        /// </summary>
        /// <param name="estimatedParameters">Расчётные величины шестерни</param>
        /// <param name="typeModelData">Входные данные типоразмера - КБЕ, КБА, Передаточное отношение, межосевое расстояние</param>
        /// <param name="overlapCoefficientAlfa">Коэффициент торцевого перехваата</param>
        /// <returns></returns>
        public static double CalculateСoefficientCgamma(EstimatedParameters estimatedParameters, TypeModelData typeModelData,
            double overlapCoefficientAlfa)
        {
            // C' scaled by the transverse overlap. εα=1.6 gives C'·1.45.
            return (CalculateCoefficientCshtrich(estimatedParameters, typeModelData) * (0.75 * overlapCoefficientAlfa + 0.25)); 
        }

        /// <summary>
        /// Расчет YAlfa
        /// </summary>
        /// <param name="materialСharacteristic">Параметры обработки поверхности зубчатого колеса</param>
        /// <param name="pitchDiameterPinion">Делительный диаметр шестерни</param>
        /// <param name="revolutionPinion">Скорость вращения шестерни</param>
        /// <param name="parameterFpb">Основной шаг зубчатого венца</param>
        /// <param name="sigmaHlim">Предел контактной выносливости</param>
        /// <returns></returns>
        public static double CalculateYAlfa(SurfaceMaterialСharacteristic materialСharacteristic, double pitchDiameterPinion, 
            double revolutionPinion, double parameterFpb, double sigmaHlim)
        {
            // The result stays 0 for any surface type other than Nothing or SurfaceHardening.
            double YAalfa = 0;
            double Upsilon = CalculateUpsilon(pitchDiameterPinion, revolutionPinion);
            if (materialСharacteristic == SurfaceMaterialСharacteristic.Nothing)
            {
                // Computes 160·fpb/σHlim. fpb=20 with σHlim=600 gives 5.33. Below a speed of 5
                // there is no cap. From 5 to 10 it is capped at 12800/σHlim, and above 10 at
                // 6400/σHlim, which equals capping fpb at 80 or 40.
                YAalfa = 160 * parameterFpb / sigmaHlim;
                if (Upsilon >= 5 && Upsilon <= 10 && YAalfa > 12800 / sigmaHlim)
                {
                    YAalfa = 12800 / sigmaHlim;
                }
                else if (Upsilon > 10 && YAalfa > 6400 / sigmaHlim)
                {
                    YAalfa = 6400 / sigmaHlim;
                }
            }
            else if (materialСharacteristic == SurfaceMaterialСharacteristic.SurfaceHardening)
            {
                // Computes 0.075·fpb, capped at 3, which is reached from fpb 40 upward.
                YAalfa = 0.075 * parameterFpb;
                if (YAalfa > 3)
                {
                    YAalfa = 3;
                }
            }
            return YAalfa;
        }

        /// <summary>
        /// Расчет SigmaHlim
        /// </summary>
        /// <param name="hardening">Параметры обработки поверхности</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной обработки</param>
        /// <param name="hardness">Твердость металла</param>
        /// <param name="userUnit">Единица измерения твердости металла</param>
        /// <param name="standardValuesLoader">Объект, содержащий все необходимые таблицы</param>
        /// <returns></returns>
        public static double CalculateSigmaHlim(SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening, 
            double hardness, TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader)
        {
            // Any hardening or surface type without a branch here leaves 0, and CalculateSigmaHP
            // and CalculateSH then return 0 for it.
            double sigmaHlim = 0;
            double hardnessHB = HardnessConversion.Calculate(hardness, userUnit, TypeHardnessUnit.HB, standardValuesLoader);
            double hardnessHRC = HardnessConversion.Calculate(hardness, userUnit, TypeHardnessUnit.HRC, standardValuesLoader);

            if (hardening == SurfaceMaterialСharacteristic.Nothing)
            {
                // Unhardened wheels use 2·HB+70, so HB 250 gives 570.
                sigmaHlim = 2 * hardnessHB + 70;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening)
            {
                if (typeOfSurfaceHardening == TypeOfSurfaceHardening.Nothing)
                {
                    // HRC 50 gives 1050. Cementation and nitrocementation use 23·HRC, so HRC 60
                    // gives 1380. Nitration is fixed at 1050.
                    sigmaHlim = 17 * hardnessHRC + 200;
                }
                else if (typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation|| 
                    typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
                {
                    sigmaHlim = 23 * hardnessHRC;
                }
                else if (typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
                {
                    sigmaHlim = 1050;
                }
            }
            return sigmaHlim;
        }

        /// <summary>
        /// Расчет SHmin
        /// </summary>
        /// <param name="hardening">Параметры обработки поверхности</param>
        /// <returns></returns>
        public static double CalculateSHmin(SurfaceMaterialСharacteristic hardening)
        {
            // Surface-hardened wheels need 1.2; every other value keeps 1.1.
            double sHmin = 1.1;
            if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening)
            {
                sHmin = 1.2;
            }
            return sHmin;
        }

        /// <summary>
        /// Расчет коэффициента долговечности
        /// </summary>
        /// <param name="NK">Эквивалентное число циклов напряжений</param>
        /// <param name="hardness">Твердость металла</param>
        /// <param name="hardening">Параметры обработки поверхности</param>
        /// <param name="userUnit">Единица измерения твердости металла</param>
        /// <param name="standardValuesLoader">Объект, содержащий все необходимые таблицы</param>
        /// <returns></returns>
        public static double CalculateСoefficientZN(double NK, double hardness, SurfaceMaterialСharacteristic hardening, TypeHardnessUnit userUnit, 
            StandardValuesLoader standardValuesLoader)
        {
            // The base cycle count comes from hardness and is capped at 1.2e8.
            double N_Hlim = CalculateNHlim(hardness, userUnit, standardValuesLoader);
            double CoefficientZN;

            if (NK <= N_Hlim)
            {
                // Below the base the exponent is 1/6. A base of 1e7 with NK of 1e6 gives 10^(1/6),
                // about 1.47. NK of 0 gives Infinity, which the caps turn into 2.6 or 1.8; other
                // hardening values leave it as Infinity.
                CoefficientZN = Math.Pow(N_Hlim / NK, 1.0 / 6);
                if (hardening == SurfaceMaterialСharacteristic.Nothing && CoefficientZN > 2.6)
                {
                    CoefficientZN = 2.6;
                }
                if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && CoefficientZN > 1.8)
                {
                    CoefficientZN = 1.8;
                }
            }
            else
            {
                // Beyond the base the exponent is 0.05, with a floor of 0.75. A base of 1e7 with
                // NK of 1e9 gives 0.01^0.05, about 0.79.
                CoefficientZN = Math.Pow(N_Hlim / NK, 0.05);
                if (CoefficientZN < 0.75)
                {
                    CoefficientZN = 0.75;
                }
            }
            return CoefficientZN;
        }
        
        /// <summary>
        /// Расчет базового числа циклов напряжений
        /// </summary>  
        /// <param name="hardness">Твердость металла</param>
        /// <param name="userUnit">Единица измерения твердости металла</param>
        /// <param name="standardValuesLoader">Объект, содержащий все необходимые таблицы</param>
        /// <returns></returns>
        public static double CalculateNHlim(double hardness, TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader)
        {
            double hardnessHB = HardnessConversion.Calculate(hardness, userUnit, TypeHardnessUnit.HB, standardValuesLoader);
            double N_Hlim;
            // Computes 30·HB^2.4. HB 200 gives about 1.0e7, and the cap is reached from about HB
            // 563 upward.
            N_Hlim = 30 * Math.Pow(hardnessHB, 2.4);

            if (N_Hlim > 120000000)
            {
                N_Hlim = 120000000;
            }
            return N_Hlim;
        }

        /// <summary>
        /// Расчет параметра ZR
        /// </summary>
        /// <param name="roughnessPinion">Шероховатость поверхности зубьев шестерни</param>
        /// <param name="roughnessGear">Шероховатость поверхности зубьев колеса</param>
        /// <returns></returns>
        public static double CalculateСoefficientZR(double roughnessPinion, double roughnessGear)
        {
            double CoefficientZR;
            double roughness;
            // The rougher surface (the larger value) decides. With equal values the pinion is
            // used.
            if (roughnessPinion >= roughnessGear)
            {
                roughness = roughnessPinion;
            }
            else
            {
                roughness = roughnessGear;
            }

            // 0.4 to 0.8 gives 1, above 0.8 up to 1.6 gives 0.95, and anything else, including
            // below 0.4, gives 0.9.
            if (roughness <= 0.8 && roughness >= 0.4)
            {
                CoefficientZR = 1;
            }
            else if (roughness <= 1.6 && roughness > 0.8)
            {
                CoefficientZR = 0.95;
            }
            else
            {
                CoefficientZR = 0.9;
            }
            return CoefficientZR;
        }

        /// <summary>
        /// Расчет коэффициента окружной скорости
        /// </summary>
        /// <param name="hardness">Твердость металла</param>
        /// <param name="userUnit">Единица измерения твердости металла</param>
        /// <param name="standardValuesLoader">Объект, содержащий все необходимые таблицы</param>
        /// <param name="pitchDiameterPinion">Делительный диаметр шестерни</param>
        /// <param name="revolutionPinion">Скорость вращения шестерни</param>
        /// <returns></returns>
        public static double CalculateСoefficientZupsilon(double hardness, TypeHardnessUnit userUnit, 
            StandardValuesLoader standardValuesLoader, double pitchDiameterPinion, double revolutionPinion)
        {
            // The HV conversion and the 350 threshold choose the curve. v=10 gives 0.85·10^0.1,
            // about 1.07, when soft and 0.925·10^0.05, about 1.04, when hard. v=0 gives 0.
            double hardnessHV = HardnessConversion.Calculate(hardness, userUnit, TypeHardnessUnit.HV, standardValuesLoader);
            double Upsilon = CalculateUpsilon(pitchDiameterPinion, revolutionPinion);
            double CoefficientZupsilon;
            if (hardnessHV <= 350)
            {
                CoefficientZupsilon = 0.85 * Math.Pow(Upsilon, 0.1);
            }
            else
            {
                CoefficientZupsilon = 0.925 * Math.Pow(Upsilon, 0.05);
            }
            return CoefficientZupsilon;
        }

        /// <summary>
        /// Расчет размерного коэффициента
        /// </summary>
        /// <param name="pitchDiameter">Делительный диаметр</param>
        /// <returns></returns>
        public static double CalculateСoefficientZX(double pitchDiameter)
        {
            // Below a diameter of 700 the factor is 1; at 1000 it is sqrt(0.97), about 0.985.
            // Above 10700 the root argument is negative and the result is NaN.
            double CoefficientZX = Math.Sqrt(1.07 - 0.0001 * pitchDiameter);
            if (pitchDiameter < 700)
            {
                CoefficientZX = 1;
            }
            return CoefficientZX;
        }

        /// <summary>
        /// Расчет контактного напряжения при кратковременных перегрузках
        /// </summary>
        /// <param name="sigmaH">Контактное напряжение</param>
        /// <param name="TorqueMax">Максимальный крутящий момент при перегрузке</param>
        /// <param name="coefficientKHmax">Максимальный внутренний динамический коэффициент
        /// при максимальной нагрузке</param>
        /// <param name="Torque">Крутящий момент при номинальной нагрузке</param>
        /// <param name="coefficientKH">Расчетный коэффициент нагрузки</param>
        /// <returns></returns>
        public static double CalculateSigmaHmax(double sigmaH, double TorqueMax, double coefficientKHmax,
            double Torque, double coefficientKH)
        {
            // Stress scales with the square root of the load ratio. SigmaH of 500 with double the
            // torque and equal K factors gives about 707.
            return (sigmaH * Math.Sqrt(TorqueMax * coefficientKHmax / (Torque * coefficientKH)));
        }

        /// <summary>
        /// Расчет максимального допустимого контактного напряжения при действии кратковременной перегрузки
        /// </summary>
        /// <param name="hardening">Параметры обработки поверхности</param>
        /// <param name="typeOfSurfaceHardening">Тип поверхностной обработки</param>
        /// <param name="hardness">Твердость металла</param>
        /// <param name="userUnit">Единица измерения твердости металла</param>
        /// <param name="standardValuesLoader">Объект, содержащий все необходимые таблицы</param>
        /// <param name="sigmaT">Предел текучести материала</param>
        /// <returns></returns>
        public static double CalculateSigmaHPmax(SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening, 
            double hardness, TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader, double sigmaT)
        {
            // The result stays 0 for surface types without a branch here.
            double sigmaHPmax = 0;

            double hardnessHRC = HardnessConversion.Calculate(hardness, userUnit, TypeHardnessUnit.HRC, standardValuesLoader);
            double hardnessHV = HardnessConversion.Calculate(hardness, userUnit, TypeHardnessUnit.HV, standardValuesLoader);

            if (hardening == SurfaceMaterialСharacteristic.Nothing)
            {
                // Unhardened wheels use 2.8 times the yield strength.
                sigmaHPmax = 2.8 * sigmaT;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening)
            {
                if (typeOfSurfaceHardening == TypeOfSurfaceHardening.Nothing ||
                    typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation ||
                    typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
                {
                    // No type, cementation and nitrocementation use 44·HRC, so HRC 58 gives 2552.
                    // Nitration uses 3·HV.
                    sigmaHPmax = 44 * hardnessHRC;
                }
                else if (typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
                {
                    sigmaHPmax = 3 * hardnessHV;
                }
            }
            return sigmaHPmax;
        }

        /// <summary>
        /// Уравнение приведенного числа циклов, использующегося для нахождения NL
        /// </summary>
        /// <param name="sigmaH0">Номинальное контактное напряжение</param>
        /// <param name="coefficientKH">Внутренний динамический коэффициент KH</param>
        /// <param name="sigmaHlim">Предел контактной выносливости</param>
        /// <param name="sHmin">Минимальный коэффициент запаса прочности</param>
        /// <param name="coefficientZL">Коэффициент, учитывающий влияние вязкости масла</param>
        /// <param name="coefficientZR">Коэффициент, учитывающий шероховатость сопряжённых поверхностей</param>
        /// <param name="coefficientZupsilon">Коэффициент, учитывающий окружную скорость зубчатых колёс</param>
        /// <param name="coefficientZomega">Коэффициент, учитывающий упрочнение рабочих
        /// поверхностей зубьев при обработке</param>
        /// <param name="coefficientZX">Коэффициент, учитывающий размер зубчатого колеса</param>
        /// <param name="hardness">Твердость металла</param>
        /// <param name="hardening">Параметры обработки поверхности</param>
        /// <param name="userUnit">Единица измерения твердости металла</param>
        /// <param name="standardValuesLoader">Объект, содержащий все необходимые таблицы</param>
        /// <param name="nL">Приведенное число циклов</param>
        /// <returns></returns>
        public static double NLEquation(double sigmaH0, double coefficientKH, double sigmaHlim, double sHmin, double coefficientZL,
            double coefficientZR, double coefficientZupsilon, double coefficientZomega, double coefficientZX, double hardness,
            SurfaceMaterialСharacteristic hardening, TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader, double nL)
        {
            // Residual of the cycle equation. It is zero when the allowable stress at nL equals
            // the working stress. Only ZN depends on nL.
            double coefficientZN = CalculateСoefficientZN(nL, hardness, hardening, userUnit, standardValuesLoader);
            return Math.Abs(CalculateSigmaH(sigmaH0, coefficientKH) - CalculateSigmaHP(sigmaHlim, sHmin, coefficientZN, 
                coefficientZL, coefficientZR, coefficientZupsilon, coefficientZomega, coefficientZX));
        }

        /// <summary>
        /// Решение уравнение приведенного числа циклов, использующегося для нахождения N_L
        /// </summary>
        /// <param name="sigmaH0">Номинальное контактное напряжение</param>
        /// <param name="coefficientKH">Внутренний динамический коэффициент KH</param>
        /// <param name="sigmaHlim">Предел контактной выносливости</param>
        /// <param name="sHmin">Минимальный коэффициент запаса прочности</param>
        /// <param name="coefficientZL">Коэффициент, учитывающий влияние вязкости масла</param>
        /// <param name="coefficientZR">Коэффициент, учитывающий шероховатость сопряжённых поверхностей</param>
        /// <param name="coefficientZupsilon">Коэффициент, учитывающий окружную скорость зубчатых колёс</param>
        /// <param name="coefficientZomega">Коэффициент, учитывающий упрочнение рабочих
        /// поверхностей зубьев при обработке</param>
        /// <param name="coefficientZX">Коэффициент, учитывающий размер зубчатого колеса</param>
        /// <param name="hardness">Твердость металла</param>
        /// <param name="hardening">Параметры обработки поверхности</param>
        /// <param name="userUnit">Единица измерения твердости металла</param>
        /// <param name="standardValuesLoader">Объект, содержащий все необходимые таблицы</param>
        /// <param name="nK">Эквивалентное число циклов</param>
        /// <returns></returns>
        public static double NLEquationSolution(double sigmaH0, double coefficientKH, double sigmaHlim, double sHmin, double coefficientZL,
            double coefficientZR, double coefficientZupsilon, double coefficientZomega, double coefficientZX, double hardness,
            SurfaceMaterialСharacteristic hardening, TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader, double nK)
        {
            // Searches for the nL that minimizes the residual, starting from nK. The move is
            // floor(nK/step) and never less than 1, so nK=1e6 first moves by 1e5.
            List<double> function = new List<double>();
            List<double> arg = new List<double>();
            // Every evaluation is kept in the two lists, so memory grows with the iteration count,
            // up to 999,999.
            double direction = 1;
            double step = 10;
            double CurrentStep;
            // res stays 0 unless the search stops on a move of 1.
            double res = 0;

            arg.Add(nK);

            function.Add(NLEquation(sigmaH0, coefficientKH, sigmaHlim, sHmin, coefficientZL, coefficientZR, coefficientZupsilon,
                coefficientZomega, coefficientZX, hardness, hardening, userUnit, standardValuesLoader, arg[0]));

            for (int i = 1, count = 1000000; i < count; i++)
            {
                CurrentStep = Math.Floor(nK / step);
                if (CurrentStep == 0)
                {
                    CurrentStep = 1;
                }

                arg.Add(arg[i - 1] + direction * CurrentStep);

                function.Add(NLEquation(sigmaH0, coefficientKH, sigmaHlim, sHmin, coefficientZL, coefficientZR, coefficientZupsilon,
                    coefficientZomega, coefficientZX, hardness, hardening, userUnit, standardValuesLoader, arg[i]));

                if (i > 0)
                {
                    // A residual that does not drop, or a negative argument, reverses the
                    // direction.
                    if (function[i] >= function[i - 1] || arg[i] < 0)
                    {
                        // A failed move of size 1 ends the search, and the previous argument is
                        // returned as the best found.
                        if (CurrentStep == 1)
                        {
                            res = arg[i - 1];
                            break;
                        }
                        direction = -direction;
                        // The divisor grows tenfold, shrinking the move, except on the first
                        // reversal or when the argument is not positive. For nK=1e6 the moves go
                        // 1e5, 1e4 and so on down to 1.
                        if (i > 1 && arg[i]> 0)
                        {
                            step *= 10;
                        }
                    }
                }
                if (i == count)
                {
                    res = arg[i];
                }
            }
            return res;
        }
    }
}
