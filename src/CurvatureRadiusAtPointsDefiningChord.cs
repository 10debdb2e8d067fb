using System;

namespace SelroLia.Gears.Plugin
{
    internal class CurvatureRadiusAtPointsDefiningChord
    {
        /// <summary>
        /// Радиус кривизны в точках, определяющих длину постоянной хорды
        /// </summary>
        /// <param name="data"></param>
        /// <param name="typeObject"></param>
        /// <param name="estimatedParameters"></param>
        /// <param name="offset"></param>
        /// <param name="basicDiameter"></param>
        /// <returns></returns>
        public static double Calculate(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double offset, double basicDiameter)
        {
            // Only the gear of an internal pair takes direct = -1. The same rule is repeated in
            // CalculateConstantChord and CalculateHeightChord, so keep all three in step.
            int direct;

            if (data.Type == Type.Internal && typeObject == AnalysisType.Gear)
                direct = -1;
            else direct = 1;

            return 0.5 * (basicDiameter * Math.Tan(estimatedParameters.TanPressureAngle) +
                direct * CalculateConstantChord(data, typeObject, estimatedParameters, offset) *
                Math.Cos(CalculateBetaB(estimatedParameters)) / Math.Cos(estimatedParameters.TanPressureAngle));
        }

        /// <summary>
        /// Рассчитывает угол наклона линии зуба на основном цилиндре для ГОСТ
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <returns></returns>
        public static double CalculateBetaB(EstimatedParameters estimatedParameters)
        {
            // The sine-cosine product stays within [-1, 1], so Asin always returns radians in
            // [-π/2, π/2].
            return Math.Asin(Math.Sin(estimatedParameters.RadToothLeaningAngle) * Math.Cos(estimatedParameters.RadPressureAngle));
        }

        /// <summary>
        /// Расчет ширины постоянной хорды
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="typeObject"></param>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static double CalculateConstantChord(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double offset)
        {
            int direct;

            if (data.Type == Type.Internal && typeObject == AnalysisType.Gear)
                direct = -1;
            else direct = 1;

            // Example: module 2, 20° pressure angle (cos² ≈ 0.883), offset 0 gives 0.5π·0.883·2 ≈
            // 2.774.
            return (0.5 * Math.PI * Math.Pow(Math.Cos(estimatedParameters.RadPressureAngle), 2) + direct * offset *
                Math.Sin(2 * estimatedParameters.RadPressureAngle)) * estimatedParameters.Module;
        }

        /// <summary>
        /// Высота хорды постоянной длины
        /// </summary>
        /// <param name="data"></param>
        /// <param name="typeObject"></param>
        /// <param name="estimatedParameters"></param>
        /// <param name="offset"></param>
        /// <param name="Da"></param>
        /// <param name="pithDiameter"></param>
        /// <returns></returns>
        public static double CalculateHeightChord(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double offset, double Da, double pithDiameter)
        {
            int direct;
            if (data.Type == Type.Internal && typeObject == AnalysisType.Gear)
                direct = -1;
            else
                direct = 1;
            // For the internal gear, Da minus pithDiameter turns into pithDiameter minus Da, while
            // the chord term is always subtracted.
            return 0.5 * (direct * Da - direct * pithDiameter
                - CalculateConstantChord(data, typeObject, estimatedParameters, offset) * Math.Tan(estimatedParameters.RadPressureAngle));
        }
    }
}
