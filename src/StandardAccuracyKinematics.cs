/*
 * Holds the kinematic tolerance pairs, one value for the pinion and one for the gear, and a helper
 * that gives the pitch-circle arc used as the lookup size for F_pk.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class StandardAccuracyKinematics
    {
        public AccuracyDataPair ParameterFdashi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterFr { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterFc { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterFdoubleDashi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterFupsilonW { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterFpk { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterFp { get; set; } = new AccuracyDataPair();
        /// <summary>
        /// Расчет длины дуги делительной окружности
        /// </summary>
        public static double PitchArcLength6(double teethNumber, double pitchDiameter)
        {
            // The tooth count is rounded up before scaling, so z 20 and d 100 give ceil(3.33) = 4
            // and π·100·4/20 ≈ 62.83; z 0 yields NaN.
            var ceilingDivision = Math.Ceiling(teethNumber / 6);
            return Math.PI * pitchDiameter * ceilingDivision / teethNumber;
        }
    }
}
