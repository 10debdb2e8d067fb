/*
 * Toggle whose checked state means Include and unchecked means NonInclude for solutions outside
 * the tolerance.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Mechanism
{
    internal class IncludeNonToleranceToggleControl : EnumToggleControl<IncludeNonToleranceSolution>
    {
        public IncludeNonToleranceToggleControl() : base(IncludeNonToleranceSolution.NonInclude, IncludeNonToleranceSolution.Include)
        {
            this.Label = Resources.IDS_IncludeNonToleranceSolution;
        }
    }
}
