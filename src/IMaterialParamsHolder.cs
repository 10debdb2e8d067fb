/*
 * Loads material parameters from a given model document.
 */
namespace SelroLia.Gears.Plugin
{
	internal interface IMaterialParamsHolder
	{
		void LoadMaterialParams(SelroLia.Model.Document document);
	}
}
