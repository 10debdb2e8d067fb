/*
 * Selects what to build: both worm and wheel (0), the worm only (1) or the wheel only (2).
 */
namespace SelroLia.Gears.Plugin.Worm
{
	public enum WormBuildType
	{
		WormAndWheel = 0,
		Worm = 1,
		Wheel = 2,
	}
}
