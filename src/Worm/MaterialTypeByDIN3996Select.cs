/*
 * Dropdown for the worm wheel material under the DIN 3996 enum, each item shown by its
 * description.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	class MaterialTypeByDIN3996Select : EnumSelectControl<WormWheelMaterialTypeByDIN3996>
	{
		public MaterialTypeByDIN3996Select() : base(EnumNamesExtensions.GetDescription)
		{
			Label = Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Material;
    }
	}
}
