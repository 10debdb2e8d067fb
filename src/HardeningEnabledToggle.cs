/*
 * Toggle that switches a surface characteristic between WithoutHardening and SurfaceHardening,
 * labeled with the surface hardening text.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	class HardeningEnabledToggleControl : EnumToggleControl<SurfaceMaterialСharacteristic>
	{		
		public HardeningEnabledToggleControl()
			: base(SurfaceMaterialСharacteristic.WithoutHardening,
				   SurfaceMaterialСharacteristic.SurfaceHardening)
		{				  
			Text = Resources.IDS_SurfaceHardening;
		}
	}
}
