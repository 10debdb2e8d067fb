/*
 * Rows that update their visibility for a given edit mode and 3D build type.
 */
namespace SelroLia.Gears.Plugin
{
	internal interface ITableRowElement
	{
		void UpdateVisibility(GearEditMode mode, BuildType3D buildType);
	}
}
