/*
 * Icon identifiers for object types; TFGears is the only one, with value zero.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum ObjectTypeIcons
    {
        TFGears = 0
    }
}
