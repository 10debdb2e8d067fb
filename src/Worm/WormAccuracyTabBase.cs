/*
 * Provides the shared base of the accuracy tabs. Each tab owns a group control that a dialog shows
 * as one tab, and it creates its numeric inputs into that group and subscribes them to the
 * dialog's change events. Subclasses supply the caption and the refresh logic, using the base
 * helper that blends stored input with computed results.
 */
using System;
using Dialogs = SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
	internal abstract class WormAccuracyTabBase
	{
		internal Dialogs.GroupControl Parent { get; } = new Dialogs.GroupControl();

		private readonly DialogEvents _dialogEvents;

		protected WormAccuracyTabBase(DialogEvents dialogEvents)
		{
			_dialogEvents = dialogEvents;
		}

		public abstract void UpdateData(WormDialogHandler handler);
		public abstract string GetName();

		protected Dialogs.NumericInputControl AddNumeric(Constants.ParameterNameInfo info, bool plusMinus = false)
		{
			var numeric = new Dialogs.NumericInputControl
			{
				AllowVariable = true,
				LockMode = Dialogs.ToolVisibility.Visible,
				LockBehavior = Dialogs.ControlLockBehavior.Disable,
				LockState = Dialogs.CheckState.Checked,
				Label = plusMinus ? info.Symbol + ", ±" : info.Symbol,
				HintText = info.Name
			};

			Parent.Children.Add(numeric);

			// Controls whose parameter has no unit get no default here.
			if (info.Unit != null)
			{
				numeric.SetDefault(0, info.Unit);
			}

			_dialogEvents.SubscribeToChanges(numeric);

			return numeric;
		}

		protected void UpdateData(Dialogs.NumericInputControl numeric, DoubleDefaultUnitParameter parameter, WormAccuracyParameter accuracyParameter, bool isSaved)
		{
			numeric.UpdateData(parameter, isSaved);

			if (isSaved)
			{
				return;
			}

			using (numeric.SuppressEvents())
			{
				numeric.ManyValuesText = Resources.IDS_WormGearing_NonStandardValue;
				// The non-standard marker shows only when the computed value is not by the
				// standard and no own value is in use. The default is rounded to three decimals,
				// so 0.12345 shows as 0.123, and the value is cleared while the marker shows.
				numeric.IsManyValues = !accuracyParameter.IsByStandard && !parameter.UseValue;
				numeric.SetDefaultValue(Math.Round(accuracyParameter.Value, 3), parameter.BaseUnit);

				if (numeric.IsManyValues)
				{
					numeric.ClearValue();
				}
			}
		}

		protected NumericControlPair AddPair(Constants.ParameterNameInfo info)
		{
			return new NumericControlPair(info.Symbol, info.Name);
		}
	}
}
