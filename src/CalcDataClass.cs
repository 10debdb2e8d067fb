/*
 * Holds the input sets for the profile calculations. Most values are DoublePair objects with a
 * Pinion entry and a Gear entry, and a few scalars are shared by both wheels. EvolInputData is
 * passed to Evolventa.Coordinates, and ThrohoidInputData is passed to Throhoid.Coordinates, when
 * GearModelDataCalculation builds the tooth contours. Both Clone methods return a copy whose pairs
 * are separate objects from the source, so a caller can change the clone without changing the
 * original.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Input for the Evolventa flank points: the calculation mode and standard, plus pinion and
    /// gear diameters, angles, offset and teeth count. Every pair property starts as a new
    /// DoublePair, so none is null after construction unless a caller assigns null.
    /// </summary>
    internal class EvolInputData : ICloneable
    {
        public TypeCalculationEvol TypeCalculationEvol { get; set; }

        public GeometricCalculationStandard GeometricCalculationStandard { get; set; }

        public DoublePair PitchDiameter { get; set; } = new DoublePair();

        public DoublePair BasicDiameter { get; set; } = new DoublePair();

        public DoublePair TanPresseAngle { get; set; } = new DoublePair();

        public DoublePair PresseAngle { get; set; } = new DoublePair();

        public DoublePair ThicknessAngle { get; set; } = new DoublePair();

        public DoublePair Da { get; set; } = new DoublePair();

        public DoublePair Df { get; set; } = new DoublePair();

        public DoublePair Offset { get; set; } = new DoublePair();

        public DoublePair TeethNumber { get; set; } = new DoublePair();

        /// <summary>
        /// A nested initializer such as PitchDiameter = { ... } does not assign a new pair. It sets
        /// Pinion and Gear on the DoublePair that the clone's own property initializer already
        /// created, and that is what keeps the source and the copy from sharing pairs. The two
        /// non-pair properties are assigned directly. The return type is object, so callers must
        /// cast.
        /// </summary>
        public object Clone()
        {
            return new EvolInputData
            {
                PitchDiameter = { Pinion = PitchDiameter.Pinion, Gear = PitchDiameter.Gear },
                BasicDiameter = { Pinion = BasicDiameter.Pinion, Gear = BasicDiameter.Gear },
                TanPresseAngle = { Pinion = TanPresseAngle.Pinion, Gear = TanPresseAngle.Gear },
                PresseAngle = { Pinion = PresseAngle.Pinion, Gear = PresseAngle.Gear },
                ThicknessAngle = { Pinion = ThicknessAngle.Pinion, Gear = ThicknessAngle.Gear },
                Da = { Pinion = Da.Pinion, Gear = Da.Gear },
                Df = { Pinion = Df.Pinion, Gear = Df.Gear },
                Offset = { Pinion = Offset.Pinion, Gear = Offset.Gear },
                TeethNumber = { Pinion = TeethNumber.Pinion, Gear = TeethNumber.Gear },
                TypeCalculationEvol = this.TypeCalculationEvol,
                GeometricCalculationStandard = this.GeometricCalculationStandard
            };
        }
    }


    /// <summary>
    /// Input for the Throhoid fillet points: two scalars shared by both wheels, plus pinion/gear
    /// pairs for diameters, angles and cutter values. The 3D contour code reads RoundedRadius only
    /// when the manufacturing type is RoundedRack.
    /// </summary>
    internal class ThrohoidInputData : ICloneable
    {
        public double TanPresseAngle { get; set; }

        public double RadToothLeaningAngle { get; set; }

        public DoublePair PitchDiameter { get; set; } = new DoublePair();

        public DoublePair Df { get; set; } = new DoublePair();

        public DoublePair AngleThicknessPitch { get; set; } = new DoublePair();

        public DoublePair RoundedRadius { get; set; } = new DoublePair();

        public DoublePair WorkDiameterObj { get; set; } = new DoublePair();

        public DoublePair WorkDiameterCutter { get; set; } = new DoublePair();

        public DoublePair DaCutter { get; set; } = new DoublePair();

        public DoublePair CutterCenerDistance { get; set; } = new DoublePair();

        public DoublePair AngleThicknessWork { get; set; } = new DoublePair();

        public DoublePair TetaCutter { get; set; } = new DoublePair();


        /// <summary>
        /// Copies all twelve properties in the same way as EvolInputData.Clone. Scalars are
        /// assigned, and pairs are copied entry by entry into the clone's own DoublePair instances.
        /// </summary>
        public object Clone()
        {
            return new ThrohoidInputData
            {
                PitchDiameter = { Pinion = PitchDiameter.Pinion, Gear = PitchDiameter.Gear },
                Df = { Pinion = Df.Pinion, Gear = Df.Gear },
                RadToothLeaningAngle = this.RadToothLeaningAngle,
                TanPresseAngle = this.TanPresseAngle,
                AngleThicknessPitch = { Pinion = AngleThicknessPitch.Pinion, Gear = AngleThicknessPitch.Gear },
                RoundedRadius = { Pinion = RoundedRadius.Pinion, Gear = RoundedRadius.Gear },
                WorkDiameterObj = { Pinion = WorkDiameterObj.Pinion, Gear = WorkDiameterObj.Gear },
                WorkDiameterCutter = { Pinion = WorkDiameterCutter.Pinion, Gear = WorkDiameterCutter.Gear },
                DaCutter = { Pinion = DaCutter.Pinion, Gear = DaCutter.Gear },
                CutterCenerDistance = { Pinion = CutterCenerDistance.Pinion, Gear = CutterCenerDistance.Gear },
                AngleThicknessWork = { Pinion = AngleThicknessWork.Pinion, Gear = AngleThicknessWork.Gear },
                TetaCutter = { Pinion = TetaCutter.Pinion, Gear = TetaCutter.Gear }
            };
        }
    }

    internal class DinGeometricParametersForAccuracyCal
    {
        public DoublePair DimensionLg { get; set; } = new DoublePair();
    }
}
