/*
 * Builds a modal dialog with one backlash tab, wired to this dialog's DialogEvents so its edits
 * are reported there.
 */
using SelroLia.Dialogs;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
	internal class WormAccuracyBacklashNormsWindow : WormModalDialogBase
	{
		internal WormAccuracyBacklashNormsWindow()
			: base(Properties.Resources.IDS_WormGearing_Accuracy_GostResults_BacklashWindowTitle)
		{
			AddTab(new WormAccuracyBacklashTab(DialogEvents));
		}
	}
}
