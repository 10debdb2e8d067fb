/*
 * Dropdown for the worm wheel material under the ISO 14521 enum, sharing the DIN dropdown's label
 * resource.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	class MaterialTypeByIso14521Select : EnumSelectControl<WormWheelMaterialTypeByIso14521>
	{
		public MaterialTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
		{
			Label = Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Material;
    }
	}
}
