/*
 * Select control listing surface hardening types by description, labeled accordingly and starting
 * on Harding.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	class HardeningTypeSelectControl : EnumSelectControl<TypeOfSurfaceHardening>
	{
		public HardeningTypeSelectControl()
			: base(val => val.GetDescription())
		{				  
			Label = Resources.IDS_SurfaceHardeningType;
			SelectedEnum = TypeOfSurfaceHardening.Harding;
		}
	}
}
