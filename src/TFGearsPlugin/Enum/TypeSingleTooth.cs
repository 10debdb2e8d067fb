using SelroLia.Gears.Plugin.Loc;

namespace SelroLia.Gears.Plugin
{
    internal enum TypeMaxMin
    {
        Max = 0,
        Min
    }
}
