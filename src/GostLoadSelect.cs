/*
 * Select control listing TypeGostLoadOnObject values by their descriptions, labeled as the load
 * type.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	class GostLoadSelectControl : EnumSelectControl<TypeGostLoadOnObject>
	{
		public GostLoadSelectControl() : base(v => v.GetDescription())
		{
			Label = Resources.IDS_LoadType;
		}
	}
}
