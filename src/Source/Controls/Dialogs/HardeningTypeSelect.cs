using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	class HardeningTypeSelectControl : EnumSelectControl<SelroLia.Gears.Plugin.Mechanism.TypeOfSurfaceHardening>
	{
		public HardeningTypeSelectControl()
			: base(val => val.GetDescription())
		{				  
			Label = Resources.IDS_SurfaceHardeningType;
			SelectedEnum = Mechanism.TypeOfSurfaceHardening.Harding;
		}
	}
}
