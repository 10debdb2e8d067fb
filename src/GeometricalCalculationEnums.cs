/*
 * Enumerations for calculation variant, non-contact calculation choice, contour variant and gear
 * manufacturing type; each alias member reuses an existing value.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum CalculationVariant { Basic, Alterntive, Table = Basic }

    internal enum CalculateNonContactVariant { Calculate, NotCalculate }

    internal enum ContourVariant { Full, ToothFilletAndTop }

    internal enum GearManufacturingType { MillingCutter, RoundedRack, GearCutter, AtStandard, Reference, Rack = MillingCutter, Milling = MillingCutter, Cutter = GearCutter }
}
