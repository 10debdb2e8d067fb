/*
 * Shows three contact accuracy values, each labelled with a ± suffix, and refreshes them from the
 * stored input and the computed GOST accuracy results. The constructor creates the controls.
 * UpdateData fills them, but does nothing until a computed result exists.
 */
using Dialogs = SelroLia.Dialogs;
using SelroLia.Dialogs;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin.Worm
{
	internal class WormAccuracyContactTab : WormAccuracyTabBase
	{
		internal NumericInputControl Parameter_fa { get; }
		internal NumericInputControl Parameter_fx { get; }
		internal NumericInputControl Parameter_fsumm { get; }

		public WormAccuracyContactTab(DialogEvents dialogEvents)
			: base(dialogEvents)
		{
			Parameter_fa = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fa, plusMinus: true);
			Parameter_fx = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fx, plusMinus: true);
			Parameter_fsumm = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fsumm, plusMinus: true);
		}

		public override void UpdateData(WormDialogHandler handler)
		{
			var inputValues = handler.Input.AccuracyInput.Gost.Results;
			var isSaved = handler.IsSaved;
			var calcValues = handler.ComputedWormData.AccuracyGost;

			// No accuracy calculation has produced results yet, so there is no computed value to
			// compare against and the controls keep their current state.
			if (calcValues is null)
			{
				return;
			}

			// Each call shows the stored input and, when the data is unsaved, the computed value
			// as the default.
			UpdateData(Parameter_fa, inputValues.Parameter_fa, calcValues.Contact.Parameter_fa, isSaved);
			UpdateData(Parameter_fx, inputValues.Parameter_fx, calcValues.Contact.Parameter_fx, isSaved);
			UpdateData(Parameter_fsumm, inputValues.Parameter_fsumm, calcValues.Contact.Parameter_fsumm, isSaved);
		}

		public override string GetName()
		{
			return Properties.Resources.IDS_WormGearing_Accuracy_Gost_Contact;
		}
	}
}
