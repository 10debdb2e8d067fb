/*
 * Dropdown for the lubricant additive type; the lubricant tab enables or disables its Polyglycol
 * item at runtime depending on the chosen wheel material.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	class WormLubricationAdditiveTypeByIso14521Select : EnumSelectControl<WormLubricationAdditiveTypeByIso14521>
	{
		public WormLubricationAdditiveTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
    {
			Label = Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricantAdditiveType_Name;
    }
	}
}
