/*
 * Describes the lubricant and housing for the worm strength calculation: viscosities, density,
 * lubrication and additive types, housing and immersion flags, oil temperatures and spray
 * quantity. Assign copies the two enum types and the three flags, while the numeric parameters
 * keep their own values.
 */
using SelroLia.Model.Units;
using SelroLia.Model.Units.StandardUnits;

namespace SelroLia.Gears.Plugin.Worm
{
    public class StrengthInputLubrication
    {
        /// <summary>
        /// Both viscosity starting values, 200 and 50, are in square centimetres per second; each
        /// value is created together with that unit.
        /// </summary>
        public DoubleUnitParameter KinematicViscosity_nu40 {get; set;} = new DoubleUnitParameter(200, KinematicViscosity.SquareCentimeterPerSecond);
        public DoubleUnitParameter KinematicViscosity_nu100 { get; set; } = new DoubleUnitParameter(50, KinematicViscosity.SquareCentimeterPerSecond);
        public DoubleUnitParameter LubricantDensity_rooil { get; set; } = new DoubleUnitParameter(1, Density.GramPerCubicCentimeter);
        public WormLubricationTypeByIso14521 LubricationType { get; set; }
        public WormLubricationAdditiveTypeByIso14521 LubricationAdditiveType { get; set; }
        /// <summary>
        /// The three housing and immersion flags start true, so a new instance describes that
        /// configuration until the flags are changed or assigned.
        /// </summary>
        public bool WellRibbedHousingMadeOutOfCastIron { get; set; } = true;
        public bool HousingWithFan { get; set; } = true;
        public bool ImmersedWheel { get; set; } = true;
        public DoubleUnitParameter OilEntranceTemperature_Thetain { get; set; } = new DoubleUnitParameter(25, Temperature.CelsiusDegree);
        public DoubleUnitParameter OilEntranceTemperature_Thetaout { get; set; } = new DoubleUnitParameter(30, Temperature.CelsiusDegree);
        public DoubleUnitParameter SprayQuantity_Qoil { get; set; } = new DoubleUnitParameter(0.1, FlowRate.CubicMeterPerSecond);

        internal void Assign(StrengthInputLubrication other)
        {
            LubricationType = other.LubricationType;
            LubricationAdditiveType = other.LubricationAdditiveType;
            WellRibbedHousingMadeOutOfCastIron = other.WellRibbedHousingMadeOutOfCastIron;
            HousingWithFan = other.HousingWithFan;
            ImmersedWheel = other.ImmersedWheel;
        }
    }
}
