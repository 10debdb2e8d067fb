/*
 * Toggle that maps unchecked to NonActive and checked to Active, and on every check change asks
 * the owning IControlsData to recompute which controls are shown.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Mechanism
{
    internal class DepthForEachObjectToggleControl : EnumToggleControl<UserDepthForEachObj>
    {
        public DepthForEachObjectToggleControl(IControlsData controlsData) : base(UserDepthForEachObj.NonActive, UserDepthForEachObj.Active)
        {
            this.Label = Resources.IDS_DepthPerObject;

            CheckedChanged += (s, e) =>
            {
                controlsData.UpdateAvailability();
            };
        }
    }
}
