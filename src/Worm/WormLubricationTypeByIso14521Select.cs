/*
 * Lubrication type dropdown; SprayLubrication makes the lubricant tab show temperature and spray
 * fields instead of housing toggles.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	class WormLubricationTypeByIso14521Select : EnumSelectControl<WormLubricationTypeByIso14521>
	{
		public WormLubricationTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
    {
			Label = Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_Name;
    }
	}
}
