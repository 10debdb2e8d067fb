/*
 * A single boolean query, IsFullGear, on the current edit mode.
 */
namespace SelroLia.Gears.Plugin
{
	interface IGearEditMode
	{
		bool IsFullGear();
	}
}
