/*
 * Enumerations for gear edit mode, where Assembly equals Full, and for angle side.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum GearEditMode { Full, SingleGear, Assembly = Full }

    internal enum AngleType { None, Left, Right }
}
