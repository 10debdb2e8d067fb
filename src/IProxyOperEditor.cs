/*
 * Editor hooks around a calculation: a pre-calculation step, the calculation, and refreshes of
 * fragments and the external operation.
 */
namespace SelroLia.Gears.Plugin
{
	interface IProxyOperEditor
	{
		void OnBeforeCalculation();

		void DoCalculation();

		void RefreshFragments(MainProgress progress);

		void RefreshExternalOperation(MainProgress progress);
	}
}
