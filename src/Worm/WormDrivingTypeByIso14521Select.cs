/*
 * Dropdown for the driving type on the load tab, with the WheelDrivingWorm entry listed but
 * disabled.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
    class WormDrivingTypeByIso14521Select : EnumSelectControl<WormDrivingTypeByIso14521>
    {
        public WormDrivingTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
        {
			Label = Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_DrivingType_Name;

			enumPairs[WormDrivingTypeByIso14521.WheelDrivingWorm].IsEnabled = false;
		}
	}
}
