/*
 * Builds the modal accuracy dialog with kinematic, smoothness and contact tabs, in that order, all
 * sharing one DialogEvents instance.
 */
using System.Windows.Controls;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	internal class WormAccuracyParametersWindow : WormModalDialogBase
	{
		internal WormAccuracyParametersWindow()
			: base(Properties.Resources.IDS_WormGearing_Accuracy_GostResults_ParamsWindowTitle)
		{
			AddTab(new WormAccuracyKinematicTab(DialogEvents));
			AddTab(new WormAccuracySmoothnessTab(DialogEvents));
			AddTab(new WormAccuracyContactTab(DialogEvents));
		}
	}
}
