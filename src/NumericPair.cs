/*
 * Holds the pinion and gear controls of one grid row, so callers can handle both sides as a unit.
 */
namespace SelroLia.Gears.Plugin
{
    using SelroLia.Dialogs;

    internal class HardnessGroupPair
    {
        public CheckedHardnessGroup Pinion { get; set; }

        public CheckedHardnessGroup Gear { get; set; }
    }

    internal class NumericControlPair
    {
        public NumericInputControl Pinion { get; set; }

        public NumericInputControl Gear { get; set; }
    }
}
