/*
 * Picks either the pinion or the gear as the selected model.
 */
namespace SelroLia.Gears.Plugin.Bevel
{
	public enum RatioToothSelectedModel
	{
		Pinion,
		Gear,
	}
}
