/*
 * Shows the kinematic accuracy values of a worm pair on one tab, each paired with the matching
 * entry of the computed GOST kinematic results. The constructor adds the controls in display
 * order. UpdateData refreshes them from the stored input and the calculation, and skips all work
 * while no calculation result exists. One entry, the wheel K parameter, is a plain integer input
 * with no computed counterpart.
 */
using System;
using System.Linq;
using SelroLia.Dialogs;
using SelroLia.Model.Units;
using Dialogs = SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	internal class WormAccuracyKinematicTab : WormAccuracyTabBase
	{
		internal NumericInputControl ParameterFr { get; }
		internal NumericInputControl ParameterFc { get; }
		internal NumericInputControl ParameterFdoubleDashi { get; }
		internal NumericInputControl ParameterFdashi { get; }
		internal NumericInputControl ParameterFdashio { get; }

		internal NumericInputControl KParameterWheel { get; }
		internal NumericInputControl ParameterFpk { get; }
		internal NumericInputControl ParameterFp { get; }

		internal WormAccuracyKinematicTab(DialogEvents dialogEvents)
			: base(dialogEvents)
		{
			ParameterFr = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFr);
			ParameterFc = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFc);
			ParameterFdoubleDashi = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFdoubleDashi);
			ParameterFdashi = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFdashi);
			ParameterFdashio = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFdashio);

			KParameterWheel = AddNumeric(Constants.WormAccuracyParametersGost.KParameterWheel);
			// Restricted to whole numbers from 1 upward; the upper end is taken from AnyRealValue,
			// so it stays unbounded.
			KParameterWheel.IsIntegral = true;
			KParameterWheel.Range = new Range(1, Range.AnyRealValue.Max);

			ParameterFpk = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFpk);
			ParameterFp = AddNumeric(Constants.WormAccuracyParametersGost.ParameterFp);
		}

		public override void UpdateData(WormDialogHandler handler)
		{
			var inputValues = handler.Input.AccuracyInput.Gost.Results;
			var isSaved = handler.IsSaved;
			var calcValues = handler.ComputedWormData.AccuracyGost;

			// Skipped until the accuracy calculation has produced results; the controls keep what
			// they showed before.
			if (calcValues is null)
			{
				return;
			}

			UpdateData(ParameterFr, inputValues.ParameterFr, calcValues.Kinematics.ParameterFr, isSaved);
			UpdateData(ParameterFc, inputValues.ParameterFc, calcValues.Kinematics.ParameterFc, isSaved);
			UpdateData(ParameterFdoubleDashi, inputValues.ParameterFdoubleDashi, calcValues.Kinematics.ParameterFdoubleDashi, isSaved);
			UpdateData(ParameterFdashi, inputValues.ParameterFdashi, calcValues.Kinematics.ParameterFdashi, isSaved);
			UpdateData(ParameterFdashio, inputValues.ParameterFdashio, calcValues.Kinematics.ParameterFdashio, isSaved);
			// The kinematic results hold no computed value for this entry. It therefore bypasses
			// the base helper and only shows the stored input, never a computed default or the
			// non-standard marker.
			KParameterWheel.UpdateData(inputValues.KParameterWheel, isSaved);
			UpdateData(ParameterFpk, inputValues.ParameterFpk, calcValues.Kinematics.ParameterFpk, isSaved);
			UpdateData(ParameterFp, inputValues.ParameterFp, calcValues.Kinematics.ParameterFp, isSaved);
		}

		public override string GetName()
		{
			return Properties.Resources.IDS_WormGearing_Accuracy_Gost_Kinematic;
		}
	}
}
