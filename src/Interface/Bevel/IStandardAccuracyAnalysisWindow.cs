/*
 * LoadInput fills the window from the pair and computed data, and SaveInput writes it back.
 * OnInputChanged signals edits.
 */
namespace SelroLia.Gears.Plugin.Interface.Bevel
{
	interface IStandardAccuracyAnalysisWindow
	{
		event System.EventHandler OnInputChanged;

		void LoadInput(BevelGearPair bevelGear, SelroLia.Gears.Plugin.Bevel.ComputedBevelData computedBevelData);

		void SaveInput(BevelGearPair bevelGear);
		
		bool ShowDialog();
	}
}
