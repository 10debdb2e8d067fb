/*
 * Blank-making methods numbered 0 to 2; forging is 0 and so the default.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum TypeBlankManufacturing
    {
        forging = 0,
        rolling,
        casting
    }
}
