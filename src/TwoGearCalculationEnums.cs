/*
 * Two-gear calculation enumerations; ClassicModel, StandardValue and ShiftSum all equal
 * CenterDistance, value zero, and Entry equals Enter.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum Model { CenterDistance, NumberGearTeeth, ClassicModel = CenterDistance, StandardValue = CenterDistance, ShiftSum = CenterDistance }

    internal  enum GearingPoint { Enter, Exit, Entry = Enter }

    internal enum ToothType { Pinion, Gear}

    internal enum InternalGearCalculationModel {GearCutter, Reference, GostRadius}
}
