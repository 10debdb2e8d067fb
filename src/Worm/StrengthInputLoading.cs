/*
 * Holds the operating load inputs of the worm strength calculation: torque, speed, dynamic factor,
 * lifetime and starts per hour. Their starting values include 50 N·m, 500 rpm and 5000 h, and
 * PowerInputType starts at ByWheel. Assign copies only the driving type and the power input type
 * and leaves the numeric values untouched.
 */
using SelroLia.Model.Units;
using SelroLia.Model.Units.StandardUnits;

namespace SelroLia.Gears.Plugin.Worm
{
    public class StrengthInputLoading
    {
        public WormDrivingTypeByIso14521 DrivingType { get; set; }
        public WormPowerInputType PowerInputType { get; set; } = WormPowerInputType.ByWheel;
        public DoubleUnitParameter NominalOutputTorque_TN { get; set; } = new DoubleUnitParameter(50, Torque.NewtonMeter);
        public DoubleUnitParameter RotationalSpeed_n { get; set; } = new DoubleUnitParameter(500, AngularVelocity.RevolutionsPerMinute);
        public DoubleParameter DynamicFactor_KA { get; set; } = new DoubleParameter(1);
        public DoubleUnitParameter LifeTime_Lh { get; set; } = new DoubleUnitParameter(5000, Time.Hour);
        public DoubleParameter StartPerHourNumber_NS { get; set; } = new DoubleParameter(10);

        internal void Assign(StrengthInputLoading other)
        {
            DrivingType = other.DrivingType;
            PowerInputType = other.PowerInputType;
        }
    }
}
