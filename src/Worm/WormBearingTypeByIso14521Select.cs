/*
 * Dropdown for the worm bearing type, placed on the other-parameters tab of the ISO strength
 * dialog.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	class WormBearingTypeByIso14521Select : EnumSelectControl<WormBearingTypeByIso14521>
	{
		public WormBearingTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
		{
			Label = Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingType_Name;
		}
	}
}
