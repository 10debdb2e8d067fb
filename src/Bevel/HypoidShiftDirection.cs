/*
 * Two-valued direction for a hypoid shift: either Up or Down.
 */
namespace SelroLia.Gears.Plugin.Bevel
{
	public enum HypoidShiftDirection
	{
		Up,
		Down
	}
}
