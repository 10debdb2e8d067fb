/*
 * Public enumerations that choose the contour, module, control and geometric calculation
 * standards.
 */
namespace SelroLia.Gears.Plugin
{
    public enum ContourStandard
    {
        Gost13755,
        ISO,
        DIN,
        User
    }

    public enum ModuleStandard
    {
        Gost9563_60,
        ISO54_96,
        DIN780
    }

    public enum ControlStandard
    {
        Gost16532,
        Gost19274,
        DinIso21771,
        NumericalComputation,
        Nothing
    }

    /// <summary>
    /// AtStandard has the same value, zero, as Gost, so a switch can list only one of them.
    /// </summary>
    public enum GeometricCalculationStandard { Gost, DinIso, AtStandard = Gost }
}
