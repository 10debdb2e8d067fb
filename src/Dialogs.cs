/*
 * Composes labeled numeric inputs that show a unit text beside the number, either singly or as a
 * pinion and gear pair. NumericCustomUnits lays a numeric field and its unit label in a one-row
 * grid, and the group classes add a caption label and pass read-only state and default values down
 * to it. When no units are given, the micrometer symbol resource is used.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	internal class NumericCustomUnitsGroup
	{
		public StaticTextControl Label
		{
			get;
			private set;
		}
		public NumericCustomUnits Control
		{
			get;
			private set;
		}
		public bool IsReadonly
		{
			set
			{
				Control.IsReadonly = value;
				Label.IsReadOnly = value;
			}
		}
		public NumericCustomUnitsGroup(string label, string hint)
			: this(label, hint, Resources.IDS_MicrometerSymbol)
		{
		}
		public NumericCustomUnitsGroup(string label, string hint, string units)
		{
			Label = new StaticTextControl
			{
				Text = label,
				HintText = hint
			};
			Control = new NumericCustomUnits(units);
		}
		internal void SetDefaultValue(double defaultValue)
		{
			Control.SetDefaultValue(defaultValue);
		}
	}
	internal class NumericCustomUnits
	{
		public GridControl Group
		{
			get;
			private set;
		}
		public NumericInputControl Numeric
		{
			get;
			private set;
		}
		public StaticTextControl UnitLabel
		{
			get;
			private set;
		}
		public bool IsReadonly
		{
			set
			{
				Numeric.IsReadOnly = value;
				// The lock settings are reapplied whatever value is passed, matching those set in
				// the constructor.
				Numeric.LockMode = ToolVisibility.Always;
				Numeric.LockBehavior = ControlLockBehavior.SuppressMutableInput;
				Numeric.LockState = CheckState.Checked;
			}
		}
		public bool IsVisible
		{
			set
			{
				// Only the numeric field and unit label are toggled; the grid itself is left as it
				// is.
				Numeric.IsVisible = value;
				UnitLabel.IsVisible = value;
			}
		}
		public NumericCustomUnits(string units)
		{
			Numeric = new NumericInputControl
			{
				LockMode = ToolVisibility.Always,
				LockBehavior = ControlLockBehavior.SuppressMutableInput,
				LockState = CheckState.Checked
			};
			Group = new GridControl
			{
				RowCount = 1,
				ColumnCount = 2
			};
			Group.SetControl(0, 0, Numeric);
			UnitLabel = new StaticTextControl
			{
				Text = units
			};
			Group.SetControl(0, 1, UnitLabel);
			Group.SetAutoWidth(1);
		}
		internal void SetDefaultValue(double defaultValue)
		{
			// Events are suppressed so that loading a default raises no change notifications; the
			// value is rounded to three decimals, e.g. 12.34567 becomes 12.346, and validity
			// follows whether it lies in the allowed range.
			using (Numeric.SuppressEvents())
			{
				Numeric.SetValue(Math.Round(defaultValue, 3));
				Numeric.IsValid = Numeric.IsValueInRange;
			}
		}
	}
	internal class NumericPairCustomUnitsGroup : ITableRowElement
	{
		public StaticTextControl Label
		{
			get;
		}
		public NumericCustomUnits Pinion
		{
			get;
		}
		public NumericCustomUnits Gear
		{
			get;
		}
		public bool IsReadonly
		{
			set
			{
				Label.IsReadOnly = value;
				Pinion.IsReadonly = value;
				Gear.IsReadonly = value;
			}
		}
		public NumericPairCustomUnitsGroup(string label, string hint)
			: this(label, hint, Resources.IDS_MicrometerSymbol)
		{
		}
		public NumericPairCustomUnitsGroup(string label, string hint, string units)
		{
			Label = new StaticTextControl
			{
				Text = label,
				HintText = hint
			};
			Pinion = new NumericCustomUnits(units);
			Gear = new NumericCustomUnits(units);
		}
		internal void SetDefaultValue(AccuracyDataObj pinion, AccuracyDataObj gear)
		{
			Pinion.SetDefaultValue(pinion.Value);
			Gear.SetDefaultValue(gear.Value);
		}

		public void UpdateVisibility(GearEditMode mode, BuildType3D buildType)
		{
			// In single gear mode the pinion field hides when building the gear and the gear field
			// hides when building the pinion; in any other mode both stay visible.
			Pinion.IsVisible = mode != GearEditMode.SingleGear || buildType != BuildType3D.Gear;
			Gear.IsVisible = mode != GearEditMode.SingleGear || buildType != BuildType3D.Pinion;
		}
	}
}
