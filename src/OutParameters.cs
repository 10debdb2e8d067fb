/*
 * Holds computed profile output for pinion and gear: three involute and three Throhoid arrays
 * each, top and bottom arcs, pinion start and end angles, two overlap values, top-thickness
 * coefficients, and per-flank angle and curvature arrays. It has no logic, and arrays stay null
 * until assigned.
 */
using System.Windows.Media.Media3D;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс для сохранения выходных параметров для эвольвенты.
    /// </summary>
    class OutParameters
    {
        /// <summary>
        /// Suffixes 0 to 2 are separate arrays; nothing here fixes their shapes or ties one to
        /// another.
        /// </summary>
        public double[,] PinionEvolventa0 { get; set; }
        public double[,] PinionEvolventa1 { get; set; }
        public double[,] PinionEvolventa2 { get; set; }
        public double[,] GearEvolventa0 { get; set; }
        public double[,] GearEvolventa1 { get; set; }
        public double[,] GearEvolventa2 { get; set; }

        public double[,] PinionThrohoid0 { get; set; }
        public double[,] PinionThrohoid1 { get; set; }
        public double[,] PinionThrohoid2 { get; set; }
        public double[,] GearThrohoid0 { get; set; }
        public double[,] GearThrohoid1 { get; set; }
        public double[,] GearThrohoid2 { get; set; }

        public double[,] PinionTopArc { get; set; }
        public double[,] PinionBottomArc { get; set; }
        public double[,] GearTopArc { get; set; }
        public double[,] GearBottomArc { get; set; }

        /// <summary>
        /// Start and end angles exist only for the pinion.
        /// </summary>
        public double StartAnglePinion { get; set; }
        public double EndAnglePinion { get; set; }
        public double SectionOverlap { get; set; } //Торцовой перекрытие
        public double GeneralOverlap { get; set; } //Полное перекрытие

        public double PinionTopThicknessCoefficient { get; set; }
        public double GearTopThicknessCoefficient { get; set; }

        /// <summary>
        /// Left and right flanks get separate arrays, and nothing here keeps these the same length
        /// as the curvature arrays below.
        /// </summary>
        public double[] PinionLeftEvolventaAngle { get; set; }
        public double[] PinionRightEvolventaAngle { get; set; }
        public double[] GearLeftEvolventaAngle { get; set; }
        public double[] GearRightEvolventaAngle { get; set; }

        public double[] PinionLeftEvolventaCurvature { get; set; }
        public double[] PinionRightEvolventaCurvature { get; set; }
        public double[] GearLeftEvolventaCurvature { get; set; }
        public double[] GearRightEvolventaCurvature { get; set; }
    }
}
