/*
 * Select control for PlanetaryGearShiftType values, showing each by its description, labelled from
 * resources.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Mechanism
{
	internal class PlanetaryGearShiftTypeSelectControl : EnumSelectControl<PlanetaryGearShiftType>
	{
		public PlanetaryGearShiftTypeSelectControl() : base(it => it.GetDescription())
		{
			Label = Resources.IDS_PlanetaryMechanism_ShiftType_Name;
		}
	}
}
