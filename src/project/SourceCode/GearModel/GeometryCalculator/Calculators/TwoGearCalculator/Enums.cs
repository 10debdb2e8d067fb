namespace SelroLia.Gears.Plugin
{
    internal enum Model { CenterDistance, NumberGearTeeth}

    internal  enum GearingPoint { Enter, Exit}

    internal enum ToothType { Pinion, Gear}

    internal enum InternalGearCalculationModel {GearCutter, Reference, GostRadius}
}
