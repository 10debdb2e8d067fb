/*
 * Groups the smoothness accuracy values into an outer tab that nests two inner tabs, one for worm
 * values and one for wheel values. The outer tab has no numeric controls of its own. It places a
 * tab control in its group and forwards UpdateData to both inner tabs, worm first. Each inner tab
 * creates its controls in display order. Once computed GOST results exist, each inner tab pairs
 * every control with the matching entry of the shared smoothness results.
 */
using Dialogs = SelroLia.Dialogs;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	/// <summary>
	/// Container tab. The nested tabs register with the same DialogEvents, so their edits reach the
	/// dialog even though only this tab is added to it.
	/// </summary>
	internal class WormAccuracySmoothnessTab : WormAccuracyTabBase
	{
		private WormAccuracySmoothnessWormTab WormTab { get; }
		private WormAccuracySmoothnessWheelTab WheelTab { get; }

		public WormAccuracySmoothnessTab(DialogEvents dialogEvents)
			: base(dialogEvents)
		{
			// The tab control goes inside this tab's own group, so a window that appends Parent
			// shows the nested tabs within it.
			var control = new Dialogs.TabControl();
			Parent.Add(control);

			WormTab = new WormAccuracySmoothnessWormTab(dialogEvents);
			// The caption comes from the inner tab's GetName. It is set on the group before the
			// group is wrapped in a tab.
			WormTab.Parent.Label = WormTab.GetName();
			control.Tabs.Add(new Dialogs.Tab { Control = WormTab.Parent });

			WheelTab = new WormAccuracySmoothnessWheelTab(dialogEvents);
			WheelTab.Parent.Label = WheelTab.GetName();
			control.Tabs.Add(new Dialogs.Tab { Control = WheelTab.Parent });
		}

		public override void UpdateData(WormDialogHandler handler)
		{
			// Each inner tab checks for missing computed results itself, so this forwarding needs
			// no check of its own.
			WormTab.UpdateData(handler);
			WheelTab.UpdateData(handler);
		}

		public override string GetName()
		{
			return Properties.Resources.IDS_WormGearing_Accuracy_Gost_Smoothness;
		}
	}

	/// <summary>
	/// Worm-side smoothness values. The two pitch entries carry a ± label suffix; the rest are
	/// shown with plain labels.
	/// </summary>
	internal class WormAccuracySmoothnessWormTab : WormAccuracyTabBase
	{
		internal NumericInputControl Parameter_fhs { get; }
		internal NumericInputControl Parameter_fh { get; }
		internal NumericInputControl Parameter_fhk { get; }
		internal NumericInputControl Parameter_fPx { get; }
		internal NumericInputControl Parameter_fPxk { get; }
		internal NumericInputControl Parameter_ff1 { get; }
		internal NumericInputControl Parameter_fr { get; }

		public WormAccuracySmoothnessWormTab(DialogEvents dialogEvents)
			: base(dialogEvents)
		{
			Parameter_fhs = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fhs);
			Parameter_fh = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fh);
			Parameter_fhk = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fhk);
			Parameter_fPx = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fPx, plusMinus: true);
			Parameter_fPxk = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fPxk, plusMinus: true);
			Parameter_ff1 = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_ff1);
			Parameter_fr = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fr);
		}

		public override void UpdateData(WormDialogHandler handler)
		{
			var inputValues = handler.Input.AccuracyInput.Gost.Results;
			var isSaved = handler.IsSaved;
			var calcValues = handler.ComputedWormData.AccuracyGost;

			// No computed results yet, so the controls are left as they are.
			if (calcValues is null)
			{
				return;
			}

			// Each call shows the stored input and, when the data is unsaved, the rounded computed
			// value as the default.
			UpdateData(Parameter_fhs, inputValues.Parameter_fhs, calcValues.Smooth.Parameter_fhs, isSaved);
			UpdateData(Parameter_fh, inputValues.Parameter_fh, calcValues.Smooth.Parameter_fh, isSaved);
			UpdateData(Parameter_fhk, inputValues.Parameter_fhk, calcValues.Smooth.Parameter_fhk, isSaved);
			UpdateData(Parameter_fPx, inputValues.Parameter_fPx, calcValues.Smooth.Parameter_fPx, isSaved);
			UpdateData(Parameter_fPxk, inputValues.Parameter_fPxk, calcValues.Smooth.Parameter_fPxk, isSaved);
			UpdateData(Parameter_ff1, inputValues.Parameter_ff1, calcValues.Smooth.Parameter_ff1, isSaved);
			UpdateData(Parameter_fr, inputValues.Parameter_fr, calcValues.Smooth.Parameter_fr, isSaved);
		}

		public override string GetName()
		{
			return Properties.Resources.IDS_WormGearing_Accuracy_Gost_Smoothness_Worm;
		}
	}

	/// <summary>
	/// Wheel-side smoothness values. They are read from the same Smooth result object as the worm
	/// tab, but from different entries.
	/// </summary>
	internal class WormAccuracySmoothnessWheelTab : WormAccuracyTabBase
	{
		internal NumericInputControl Parameter_fPt { get; }
		internal NumericInputControl Parameter_ff2 { get; }
		internal NumericInputControl Parameter_fdoubledashi { get; }
		internal NumericInputControl Parameter_fzzo { get; }
		internal NumericInputControl Parameter_fzk { get; }

		public WormAccuracySmoothnessWheelTab(DialogEvents dialogEvents)
			: base(dialogEvents)
		{
			// Only this first wheel entry gets the ± suffix.
			Parameter_fPt = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fPt, plusMinus: true);
			Parameter_ff2 = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_ff2);
			Parameter_fdoubledashi = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fdoubledashi);
			Parameter_fzzo = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fzzo);
			Parameter_fzk = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_fzk);
		}

		public override void UpdateData(WormDialogHandler handler)
		{
			var inputValues = handler.Input.AccuracyInput.Gost.Results;
			var isSaved = handler.IsSaved;
			var calcValues = handler.ComputedWormData.AccuracyGost;

			if (calcValues is null)
			{
				return;
			}

			UpdateData(Parameter_fPt, inputValues.Parameter_fPt, calcValues.Smooth.Parameter_fPt, isSaved);
			UpdateData(Parameter_ff2, inputValues.Parameter_ff2, calcValues.Smooth.Parameter_ff2, isSaved);
			UpdateData(Parameter_fdoubledashi, inputValues.Parameter_fdoubledashi, calcValues.Smooth.Parameter_fdoubledashi, isSaved);
			UpdateData(Parameter_fzzo, inputValues.Parameter_fzzo, calcValues.Smooth.Parameter_fzzo, isSaved);
			UpdateData(Parameter_fzk, inputValues.Parameter_fzk, calcValues.Smooth.Parameter_fzk, isSaved);
		}

		public override string GetName()
		{
			return Properties.Resources.IDS_WormGearing_Accuracy_Gost_Smoothness_Wheel;
		}
	}
}
