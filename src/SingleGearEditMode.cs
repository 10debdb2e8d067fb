/*
 * Edit mode whose IsFullGear check always returns false.
 */
namespace SelroLia.Gears.Plugin
{
	class SingleGearEditMode : IGearEditMode
	{
		public bool IsFullGear()
		{
			return false;
		}
	}
}
