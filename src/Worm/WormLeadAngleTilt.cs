/*
 * Two-valued hand for the worm lead angle tilt: either Left or Right.
 */
namespace SelroLia.Gears.Plugin.Worm
{
	public enum WormLeadAngleTilt
	{
		Left,

		Right
	}
}
