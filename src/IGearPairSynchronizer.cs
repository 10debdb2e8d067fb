/*
 * Synchronizes a gear pair and its UI both ways: controls to the pair, and model to controls.
 */
namespace SelroLia.Gears.Plugin
{
	internal interface IGearPairSynchronizer
	{
		void UpdateGearPairFromControls();
		void UpdateControlsFromModel();
	}
}
