/*
 * Dropdown for the power input type on the load tab, with the ByWorm entry listed but disabled.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
    class WormPowerInputTypeSelect : EnumSelectControl<WormPowerInputType>
    {
        public WormPowerInputTypeSelect() : base(EnumNamesExtensions.GetDescription)
        {
			Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_InputType_Name;

			enumPairs[WormPowerInputType.ByWorm].IsEnabled = false;
		}
	}
}
