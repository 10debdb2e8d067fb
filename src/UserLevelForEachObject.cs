/*
 * Two on/off flags; each has its off member at 0, the default.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum UserModuleInTwoTeethNumberModel
    {
        NonUsing = 0,
        Using
    }
    internal enum UserDepthForEachObj
    {
        NonActive = 0,
        Active
    }
}
