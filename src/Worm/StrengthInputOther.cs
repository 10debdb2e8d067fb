/*
 * Holds bearing spacings, rim thickness, accuracy grade, bearing type and ambient temperature for
 * the worm strength calculation. LoadIntermediate overwrites the four length parameters from the
 * computed gear geometry, while Assign copies only the accuracy grade and bearing type.
 */
using SelroLia.Model.Units;
using SelroLia.Model.Units.StandardUnits;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin.Worm
{
    public class StrengthInputOther
    {
        public DoubleDefaultUnitParameter BearingSpacing_l1 { get; set; } = new DoubleDefaultUnitParameter(100, Length.Millimeter);
        public DoubleDefaultUnitParameter BearingSpacing_l11 { get; set; } = new DoubleDefaultUnitParameter(50, Length.Millimeter);
        public DoubleDefaultUnitParameter BearingSpacing_l12 { get; set; } = new DoubleDefaultUnitParameter(50, Length.Millimeter);
        public DoubleDefaultUnitParameter RimThickness_sk { get; set; } = new DoubleDefaultUnitParameter(50, Length.Millimeter);
        public WormAccordingAccuracyGradeDINByIso14521 AccordingAccuracyGradeDIN { get; set; }
        public WormBearingTypeByIso14521 BearingType { get; set; }
        public DoubleUnitParameter AmbientTemperature_Theta0 { get; set; } = new DoubleUnitParameter(20, Temperature.CelsiusDegree);

        /// <summary>
        /// Reads WormGearData.WormStandardGeometricalParameters.ForIso14521 without null checks, so
        /// the computed geometry must exist before this is called. AmbientTemperature_Theta0 is
        /// never loaded and keeps its starting 20 °C or whatever was set.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            WormGearData wormGear = computedWormData.WormGearData;
            BearingSpacing_l1.Load(wormGear.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l1);
            BearingSpacing_l11.Load(wormGear.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l11);
            BearingSpacing_l12.Load(wormGear.WormStandardGeometricalParameters.ForIso14521.BearingSpacing_l12);
            RimThickness_sk.Load(wormGear.WormStandardGeometricalParameters.ForIso14521.RimThickness_sk);
        }

        internal void Assign(StrengthInputOther other)
        {
            AccordingAccuracyGradeDIN = other.AccordingAccuracyGradeDIN;
            BearingType = other.BearingType;
        }
    }
}
