/*
 * Holds worm and wheel Ha and Hf coefficients and a pressure angle, plus two values read back from
 * the computed GOST basic rack. LoadIntermediate first makes the wheel coefficients follow the
 * worm ones, then loads the two computed values.
 */
using SelroLia.Model.Units;
using SelroLia.TypeConverters;

namespace SelroLia.Gears.Plugin.Worm
{
    public class StandardizedInput
    {
        public DoubleParameter WormHaCoefficient { get; set; } = new DoubleParameter(1.0);

        public DoubleParameter WheelHaCoefficient { get; set; } = new DoubleParameter(1.0);

        public DoubleParameter WormHfCoefficient { get; set; } = new DoubleParameter(1.2);

        public DoubleParameter WheelHfCoefficient { get; set; } = new DoubleParameter(1.2);

        public DoubleUnitParameter PressureAngle { get; set; } = new DoubleUnitParameter(20, StandardUnits.Angle.Degree);

        public DoubleParameter ThreadDepthCoefficient { get; set; } = new DoubleParameter(2.2);

        public DoubleDefaultVarParameter ThreadCalcDepthCoefficient { get; set; } = new DoubleDefaultVarParameter(0);

        public DoubleParameter TipThreadDepthCoefficientNumeric { get; set; } = new DoubleParameter(1);

        public DoubleDefaultVarParameter CurvatureCoeff { get; set; } = new DoubleDefaultVarParameter(0);

        internal void LoadIntermediate(ComputedWormData data)
        {
            // The wheel coefficients are overwritten on every load. A worm Ha of 1.0 and Hf of 1.2
            // give the wheel 1.0 and 1.2, regardless of any earlier wheel entries.
            WheelHaCoefficient.Set(WormHaCoefficient);
            WheelHfCoefficient.Set(WormHfCoefficient);

            WormStandardGeometricalParameters.BasicRackGostParam pcgars = data.WormGearData.WormStandardGeometricalParameters.BasicRackGost;

            ThreadCalcDepthCoefficient.Load(pcgars.ThicknessCoeff_star_s);

            CurvatureCoeff.Load(pcgars.CurvatureCoeff_star_rof1);
        }
    }
}
