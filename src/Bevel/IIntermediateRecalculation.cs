/*
 * Single-method contract for reacting once parameters have been recalculated.
 */
namespace SelroLia.Gears.Plugin.Bevel
{
	interface IIntermediateRecalculation
	{
		void OnParametersRecalculated();
	}
}
