using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Interface;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Bevel
{
	internal partial class GearingDialog : IControlsData
	{
	}
}
