/*
 * Three choices for the fixed member: none, the pinion or the wheel.
 */
namespace SelroLia.Gears.Plugin.Bevel
{
	public enum FixInAssembly
	{
		None,
		Pinion,
		Wheel
	}
}
