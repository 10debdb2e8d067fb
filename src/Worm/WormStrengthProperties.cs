/*
 * Builds a modal dialog of worm-gear strength coefficient tabs, all sharing one DialogEvents
 * instance. The constructor creates six tabs, and each is appended to the dialog and kept in a
 * list so that UpdateData can pass the handler to every tab. Tabs derive from a base class that
 * creates numeric inputs and refreshes them from parameters. Unless the data is saved, the base
 * class also shows computed values as rounded defaults.
 */
using System;
using System.Collections.Generic;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	internal class WormStrengthModalDialog : ModalDialog
	{
		internal DialogEvents DialogEvents { get; } = new DialogEvents();

		private readonly List<WormStrengthTabBase> _tabs = new List<WormStrengthTabBase>();

		internal WormStrengthModalDialog() : base(Properties.Resources.IDS_WormGearing_StrengthIso_Coeff_Name)
		{
			// Tabs appear in this order because AddTab appends each one in turn.
			AddTab(new CoefficientsEfficiency(DialogEvents));
			AddTab(new CoefficientsWearLoadCapacity(DialogEvents));
			AddTab(new CoefficientsPittingResistance(DialogEvents));
			AddTab(new CoefficientsDeflection(DialogEvents));
			AddTab(new CoefficientsToothRootStrength(DialogEvents));
			AddTab(new CoefficientsTemperature(DialogEvents));
		}

		internal void UpdateData(WormDialogHandler handler)
		{
			foreach (var tab in _tabs)
			{
				tab.UpdateData(handler);
			}
		}

		protected void AddTab(WormStrengthTabBase tab)
		{
			// The tab's GroupControl is shown under the tab's name, then recorded so that
			// UpdateData can reach it.
			this.AppendTab(tab.Parent, tab.GetName());
			_tabs.Add(tab);
		}
	}

	internal abstract class WormStrengthTabBase
	{
		internal GroupControl Parent { get; } = new GroupControl();

		private readonly DialogEvents _dialogEvents;

		protected WormStrengthTabBase(DialogEvents dialogEvents)
		{
			_dialogEvents = dialogEvents;
		}

		protected NumericInputControl AddNumeric(Constants.ParameterNameInfo info, bool plusMinus = false)
		{
			// Each control starts locked and checked, with variables allowed; when plusMinus is
			// true, ", ±" is appended to the symbol in the label.
			var numeric = new NumericInputControl
			{
				AllowVariable = true,
				LockMode = ToolVisibility.Enabled,
				LockBehavior = ControlLockBehavior.AllowChange,
				LockState = CheckState.Checked,
				Label = plusMinus ? (info.Symbol + ", ±") : info.Symbol,
				HintText = info.Name,
			};

			// Without a unit, no default is set here.
			if (info.Unit != null)
			{
				numeric.SetDefault(0.0d, info.Unit);
			}

			return numeric;
		}

		protected void UpdateData(NumericInputControl numeric, DoubleDefaultUnitParameter parameter, WormStandardOperationalСharacteristicsIso.WormSterngthParameter sterngthParameter, bool isSaved)
		{
			numeric.UpdateData(parameter, isSaved);

			// For saved data, only the parameter's own update runs and the computed default is
			// left as it was.
			if (isSaved)
			{
				return;
			}

			// Events are suppressed so that these programmatic changes don't fire the control's
			// handlers.
			using (numeric.SuppressEvents())
			{
				numeric.ManyValuesText = Properties.Resources.IDS_WormGearing_StrengthIso_NonValidRangeByStandard;
				// The out-of-range text shows only if the computed value is outside the standard's
				// valid range and UseValue is false; the shown value is then cleared.
				numeric.IsManyValues = !sterngthParameter.ValidRangeByStandard && !parameter.UseValue;
				// The value is rounded to three decimals, e.g. 1.23456 becomes 1.235.
				numeric.SetDefaultValue(Math.Round(sterngthParameter.Value, 3), parameter.BaseUnit);

				if (numeric.IsManyValues)
				{
					numeric.ClearValue();
				}
			}
		}

		/// <summary>
		/// Same as above, but for a plain computed value, with no range check.
		/// </summary>
		protected void UpdateData(NumericInputControl numeric, DoubleDefaultUnitParameter parameter, double sterngthParameterValue, bool isSaved)
		{
			numeric.UpdateData(parameter, isSaved);

			if (isSaved)
			{
				return;
			}

			using (numeric.SuppressEvents())
			{
				numeric.SetDefaultValue(Math.Round(sterngthParameterValue, 3), parameter.BaseUnit);
			}
		}

		/// <summary>
		/// Variant for DoubleDefaultVarParameter; the default is set without a unit.
		/// </summary>
		protected void UpdateData(NumericInputControl numeric, DoubleDefaultVarParameter parameter, WormStandardOperationalСharacteristicsIso.WormSterngthParameter sterngthParameter, bool isSaved)
		{
			numeric.UpdateData(parameter, isSaved);

			if (isSaved)
			{
				return;
			}

			using (numeric.SuppressEvents())
			{
				numeric.ManyValuesText = Properties.Resources.IDS_WormGearing_StrengthIso_NonValidRangeByStandard;
				numeric.IsManyValues = !sterngthParameter.ValidRangeByStandard && !parameter.UseValue;
				numeric.SetDefaultValue(Math.Round(sterngthParameter.Value, 3));

				if (numeric.IsManyValues)
				{
					numeric.ClearValue();
				}
			}
		}

		protected void UpdateData(NumericInputControl numeric, DoubleDefaultVarParameter parameter, double sterngthParameterValue, bool isSaved)
		{
			numeric.UpdateData(parameter, isSaved);

			if (isSaved)
			{
				return;
			}

			using (numeric.SuppressEvents())
			{
				numeric.SetDefaultValue(Math.Round(sterngthParameterValue, 3));
			}
		}

		protected NumericControlPair AddPair(Constants.ParameterNameInfo info)
		{
			return new NumericControlPair(info.Symbol, info.Name);
		}

		/// <summary>
		/// Each tab fills its own controls from the handler.
		/// </summary>
		public abstract void UpdateData(WormDialogHandler handler);

		public abstract string GetName();
	}
}
