/*
 * Max/Min selector; Max is 0 and is thus the default value.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum TypeMaxMin
    {
        Max = 0,
        Min
    }
}
