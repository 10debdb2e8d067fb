/*
 * Holds torque, power, revolutions in two forms and LimitNumberDelta as plain doubles.
 */
namespace SelroLia.Gears.Plugin
{
    class PowerCharacteristics
    {
        public double Torque { get; set; }
        public double Power { get; set; }
        public double Revolution { get; set; }
        public double RevolutionSec { get; set; }
        public double LimitNumberDelta { get; set; }
    }
}
