/*
 * Exposes the currently selected ToleranceRangeType value.
 */
namespace SelroLia.Gears.Plugin
{
    interface IToleranceRangeTypeProvider
    {
        ToleranceRangeType SelectedValue { get; }
    }
}
