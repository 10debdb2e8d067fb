using System;
using System.Runtime.InteropServices.ComTypes;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Хранит расчетные и стандартизированные параметры бокового зазора
    /// </summary>
    class StandardAccuracyBacklash
    {
        /// <summary>
        /// Нормальный боковой зазор jnmin
        /// Вычисляется по формуле из пункта 4.5 ГОСТ 1643-81
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataObj Parameter_j_nmin { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Допуск на глану fa
        /// ГОСТ 1643-81 ранее fa вычислялся как радиус кривизны.В текущей версии ГОСТа используется для расчета обхвата колеса
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataObj Parameter_fa { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Верхнее(max) и нижнее(min) граничные отклонения tH и tH' исходного контура
        /// для передачи без заданного бокового зазора(Выбор осуществляется в зависимости от того 
        /// , задан ли стандартизированный параметр jmin)
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterTH { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Контрольный делительный размер W для нулевого зубчатого колеса
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterEWsi { get; set; } = new AccuracyDataPair(); 

        /// <summary>
        /// Контрольный радиальный размер M для нулевого зубчатого колеса
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterEWmsi { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Контрольный радиальный размер M и длинна хорды W с учетом предельных отклонений исходного контура
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterTWm { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Предельные отклонения длин хорд выбираются в зависимости какую точку профиля использовать(среднюю или граничную)
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterTW { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// ГОСТ 1643-81 5.24
        /// Отклонение измеренной длины хорды, соответствующей постоянной хорде
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterEcs { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// ГОСТ 1643-81 5.23 6.4.2
        /// Допуск на уменьшение длины хорды зубчатого колеса
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterTc { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Верхние и нижние граничные отклонения EalphaD" исходного контура в угловой мере
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterEalfaDoubledash_s { get; set; } = new AccuracyDataPair();
        /// <summary>
        /// Lower counterpart of ParameterEalfaDoubledash_s; the summary above describes both
        /// bounds.
        /// </summary>
        public AccuracyDataPair ParameterEalfaDoubledash_i { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Предельные отклонения контрольного межосевого размера Ems
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterEMs { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// ГОСТ 1643-81 4.26
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterTM { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Расчет контрольного межосевого расстояния
        /// Формула в примечании 4 для таблицы 3.1. ГОСТ 1643-81
        /// </summary>
        public static double CalculateParameterEMs(EstimatedParameters estimatedParameters, double angleAlfaD, double parameterEWmsi)
        {
            // BetaB is recomputed from estimatedParameters on each call, so it always matches the
            // parameters passed in. CalculateParameterTM uses the same derivation.
            var parameterBetaB = CurvatureRadiusAtPointsDefiningChord.CalculateBetaB(estimatedParameters);
            // Math.Sin takes radians, so angleAlfaD must be in radians. Example: parameterEWmsi
            // 0.1, angleAlfaD π/6 (sin 0.5), betaB 0 (cos 1) gives 0.1 / 0.5 = 0.2. When
            // angleAlfaD is zero or betaB is π/2, the double division gives infinity or NaN rather
            // than throwing.
            return parameterEWmsi / (Math.Sin(angleAlfaD) * Math.Cos(parameterBetaB));
        }

        /// <summary>
        /// Вычисление допуска предельного отклонения контрольного межосевого размера
        /// Формула в примечани 4 для таблицы 3.1 ГГОСТ 1643-81
        /// </summary>
        public static double CalculateParameterTM(EstimatedParameters estimatedParameters, double angleAlfaD, double parameterTWm)
        {
            // Same denominator as CalculateParameterEMs; if one formula changes, the other must
            // change too or EMs and TM stop matching.
            var betaB = CurvatureRadiusAtPointsDefiningChord.CalculateBetaB(estimatedParameters);
            // Example: parameterTWm 0.05, angleAlfaD π/6, betaB 0 gives 0.05 / 0.5 = 0.1.
            return parameterTWm / (Math.Sin(angleAlfaD) * Math.Cos(betaB));
        }
    }





}
