namespace SelroLia.Gears.Plugin
{
    internal enum GearEditMode { Full, SingleGear }

    internal enum AngleType { None, Left, Right }
}
