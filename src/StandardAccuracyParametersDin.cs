/*
 * Computes DIN 3962 accuracy values for a pinion and gear and returns them as
 * DinStandardizedAccuracyAnalysisData. CalculateParam fills a fresh instance. It takes f_H_Beta
 * from the DIN table for the dialog's grade and again for grade 5, using each side's work depth.
 * It then looks up f_pe in Din3962_1 by grade, module and pitch diameter.
 * MapToDinStandardizedAccuracyAnalysisData passes the three pairs on to the output object
 * unchanged.
 */
namespace SelroLia.Gears.Plugin
{
    class StandardAccuracyParametersDin
    {
        #region Выходные стандартизированные параметры ДИН3962

        /// <summary>
        /// Коэффициента неравномерности распределения нагрузки по ширине со стороны шестерни
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterFHBeta { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Коэффициента неравномерности распределения нагрузки  по ширине для 5-ой степени точности 
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterFHBeta5 { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Погрешность шага зацепления по зубу, измеренная в плоскости вращения
        /// Стандартизированный параметр
        /// </summary>
        public AccuracyDataPair ParameterFpe { get; set; } = new AccuracyDataPair();
        #endregion Выходные стандартизированные параметры ДИН3962

        /// <summary>
        /// Вычисление стандартизированных параметров
        /// </summary>
        public static DinStandardizedAccuracyAnalysisData CalculateParam(DialogData data, EstimatedParameters estimatedParameters,
            Diameters diameters, TypeModelData typeModelData)
        {
            var accuracyParameters = new StandardAccuracyParametersDin();
            var loader = StandardValuesLoader.Instance;

            // One DIN grade from the dialog drives every lookup below except the grade-5 pair.
            int dinAccuracyGrade = data.AccuracyAnalysisParameters.DinAccuracyGrade;

            accuracyParameters.ParameterFHBeta.Pinion.Value = StrengthCalculationAccuracyParamDIN.ParameterFHBeta(dinAccuracyGrade, typeModelData.WorkPinionDepth, loader);
            accuracyParameters.ParameterFHBeta.Gear.Value = StrengthCalculationAccuracyParamDIN.ParameterFHBeta(dinAccuracyGrade, typeModelData.WorkGearDepth, loader);
            // The grade-5 pair uses the same work depths; only the grade is fixed, so it differs
            // from the line above only through the table index.
            accuracyParameters.ParameterFHBeta5.Pinion.Value = StrengthCalculationAccuracyParamDIN.ParameterFHBeta(5, typeModelData.WorkPinionDepth, loader);
            accuracyParameters.ParameterFHBeta5.Gear.Value = StrengthCalculationAccuracyParamDIN.ParameterFHBeta(5, typeModelData.WorkGearDepth, loader);

            // One out variable serves both lookups. When a TryGetValue call fails,
            // SetStandardValue is not called for that side and its Fpe keeps the value from its
            // initializer.
            double parameterFpeGear;

            // The pinion and gear lookups share grade and module and differ only by pitch
            // diameter.
            if (loader.Din3962_1.TryGetValue(dinAccuracyGrade, estimatedParameters.Module, "f_pe", diameters.PinionPitchDiameter, out parameterFpeGear))
            {
                accuracyParameters.ParameterFpe.Pinion.SetStandardValue(parameterFpeGear);
            }

            if (loader.Din3962_1.TryGetValue(dinAccuracyGrade, estimatedParameters.Module, "f_pe", diameters.GearPitchDiameter, out parameterFpeGear))
            {
                accuracyParameters.ParameterFpe.Gear.SetStandardValue(parameterFpeGear);
            }

            return MapToDinStandardizedAccuracyAnalysisData(accuracyParameters);
        }

        /// <summary>
        /// Перенос на выходные параметры как уже вычисленных стандартизированных параметров
        /// </summary>
        public static DinStandardizedAccuracyAnalysisData MapToDinStandardizedAccuracyAnalysisData(StandardAccuracyParametersDin standardAccuracyParametersDin)
        {
            // The three pairs are taken as computed, with no further calculation or rounding.
            return new DinStandardizedAccuracyAnalysisData()
            {
                ParameterFHBeta = standardAccuracyParametersDin.ParameterFHBeta,
                ParameterFHBeta5 = standardAccuracyParametersDin.ParameterFHBeta5,
                ParameterFpe = standardAccuracyParametersDin.ParameterFpe
            };
        }
    }
}
