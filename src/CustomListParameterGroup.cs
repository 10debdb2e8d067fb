/*
 * Lets the user give a numeric value either by picking from a list of standard values or by typing
 * it into a numeric box, with a toggle choosing the source: when it is checked the list is shown
 * and read, and when it is unchecked the box is. LoadData fills the list through the virtual
 * FillSelectControl, then selects the value there or falls back to the box. GetSelectedValue and
 * LoadDataFromControls read the value back by the same toggle rule. Subclasses supply the list
 * either from a fixed sequence or from the module set of the standard a provider reports.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
	class ListCustomValueParameterGroup : GroupControl
	{
		protected IControlsData _controlsData;
		protected StandardValuesLoader _standardValuesLoader;

		public SelectControl SelectControl { get; private set; }
		public NumericInputControl EditBox { get; private set; }
		public ToggleControl CheckBox { get; private set; }

		/// <summary>
		/// True when the toggle is unchecked, which is the state in which the box rather than the
		/// list holds the value.
		/// </summary>
		public bool CustomValueSelected => CheckBox.CheckState == SelroLia.Dialogs.CheckState.Unchecked;

		public ListCustomValueParameterGroup(IControlsData controlsData, string name)
		{
			_standardValuesLoader = StandardValuesLoader.Instance;

			_controlsData = controlsData;
			this.Orientation = GroupControlOrientation.Horizontal;
			this.Label = name;
			this.LabelPosition = LabelPosition.Top;

			this.SelectControl = this.Add(new SelectControl() { Mode = SelectControlMode.Editable, MinHeight = 20.0, IsVisible = false });
			this.EditBox = this.Add(new NumericInputControl()
			{
				AllowVariable = true,
				IsVisible = true
			});

			this.CheckBox = this.Add(new ToggleControl()
			{
				Label = Properties.Resources.IDS_AnotherModulValueChBoxLbl,
				CheckState = CheckState.Unchecked,
				IsVisible = true,
			});

			SelectControl.SelectedItemChanged += delegate (object s, SelectControlItemChangedEventArgs e) { controlsData.TriggerInputChanged(); };
			EditBox.ValueChanged += delegate (object s, ValueChangedEventArgs e) { controlsData.TriggerInputChanged(); };
			CheckBox.CheckedChanged += OnCheckboxChecked;
		}

		private void OnCheckboxChecked(object sender, CheckedChangedEventArgs e)
		{
			// Switching to the box copies the current list value into it, e.g. a selected "2.5"
			// puts 2.5 in the box; box events are suppressed so only the single
			// TriggerInputChanged below fires.
			if (e.Arg == CheckState.Unchecked)
			{
				using (this.EditBox.SuppressEvents())
				{
					var selectedItem = SelectControl.SelectedItem;
					if (selectedItem != null && double.TryParse(selectedItem.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out double selectedValue))
					{
						this.EditBox.Value = selectedValue;
					}
				}
			}

			UpdateVisibility();
			_controlsData.TriggerInputChanged();
		}

		private void UpdateVisibility()
		{
			// True when the toggle is not checked; in that case the box is shown and the list
			// hidden.
			bool checkboxChecked = this.CheckBox.IsChecked == false;
			using (this.CheckBox.SuppressEvents())
			using (this.SelectControl.SuppressEvents())
			{
				this.EditBox.IsVisible = checkboxChecked;
				this.SelectControl.IsVisible = !checkboxChecked;
			}
		}

		/// <summary>
		/// Select module if it's in the list.
		/// </summary>
		/// <param name="moduleValue">Module to be selected if it's in the list.</param>
		/// <returns>True if module is in the list, false otherwise.</returns>
		internal bool ChooseModuleInSelectControl(double moduleValue)
		{
			// Compares the invariant-culture text with each item's text as exact strings, so 2.5
			// matches an item "2.5" only if the item was written in that same form. The first
			// match is selected and the toggle set to Checked, without raising events.
			var moduleStr = moduleValue.ToString(CultureInfo.InvariantCulture);
			foreach (var item in SelectControl.Items)
			{
				if (item.Text.Equals(moduleStr))
				{
					using (SelectControl.SuppressEvents())
					using (CheckBox.SuppressEvents())
					{
						SelectControl.SelectedItem = item;
						CheckBox.CheckState = CheckState.Checked;
					}
					UpdateVisibility();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Select the moduleParameter in the list, if it's in the list, or just fill the box.
		/// </summary>
		/// <param name="moduleParameter"></param>
		internal void LoadData(double moduleParameter, bool customParameterValue)
		{
			// The list is refilled first so the lookup sees current values. A true
			// customParameterValue skips the lookup, and a value missing from the list also falls
			// through; either way the box gets the value and the toggle is unchecked, without
			// firing change events.
			FillSelectControl();

			if (customParameterValue || !ChooseModuleInSelectControl(moduleParameter))
			{
				using (this.EditBox.SuppressEvents())
				using (this.SelectControl.SuppressEvents())
				using (this.CheckBox.SuppressEvents())
				{
					this.EditBox.Set(moduleParameter);
					CheckBox.CheckState = CheckState.Unchecked;
				}
				UpdateVisibility();
			}
		}

		/// <summary>
		/// Select the moduleParameter in the list, if it's in the list, or just fill the box.
		/// </summary>
		/// <param name="moduleParameter"></param>
		internal void LoadData(DoubleParameter moduleParameter, bool customParameterValue)
		{
			// Same flow as the double overload, but the box is set from the parameter object while
			// the list lookup uses only its Value.
			FillSelectControl();

			if (customParameterValue || !ChooseModuleInSelectControl(moduleParameter.Value))
			{
				using (this.EditBox.SuppressEvents())
				using (this.SelectControl.SuppressEvents())
				using (this.CheckBox.SuppressEvents())
				{
					this.EditBox.Set(moduleParameter);
					CheckBox.CheckState = CheckState.Unchecked;
				}
				UpdateVisibility();
			}
		}

		/// <summary>
		/// Returns the value from the number box if the corresponding checkbox is unchecked or
		/// from the combobox otherwise.
		/// </summary>
		/// <returns>The selected parameter value</returns>
		internal double GetSelectedValue()
		{
			// A checked toggle with no selection or unparseable item text still returns the box
			// value.
			if (this.CheckBox.IsChecked == true && this.SelectControl.SelectedIndex >= 0 &&
				double.TryParse(this.SelectControl.SelectedItem.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out var value))
			{
				return value;
			}
			return this.EditBox.Value;
		}

		/// <summary>
		/// Fills the combobox with the doubles in the array.
		/// </summary>
		/// <param name="items">The set of items to fill with</param>
		/// <param name="defaultValue">The default value to set as selected, if not found then simply choose the first.</param>
		protected void FillSelectControl(IEnumerable<double> items, double defaultValue)
		{
			// The default is matched by exact double equality; if several items equal it, the last
			// one stays selected, and with no match the first item is selected. An empty sequence
			// leaves the list empty with nothing selected. Events are suppressed, so refilling
			// sends no notification.
			bool isDefaultSet = false;

			using (this.SelectControl.SuppressEvents())
			{
				SelectControl.Items.Clear();
				SelectControlItem item;
				foreach (double module in items)
				{
					item = new SelectControlItem { Text = Utils.ToString(module) };
					SelectControl.Items.Add(item);
					if (module.Equals(defaultValue))
					{
						SelectControl.SelectedItem = item;
						isDefaultSet = true;
					}
				}
				if (!isDefaultSet && SelectControl.Items.Count > 0)
				{
					SelectControl.SelectedIndex = 0;
				}
			}
		}

		internal void LoadDataFromControls(DoubleParameter parameter)
		{
			if (this.CheckBox.IsChecked == false)
			{
				parameter.SetValue(this.EditBox);
				return;
			}

			// With the list in use, the parameter is left unchanged if nothing is selected or the
			// item text does not parse.
			var selectedItem = this.SelectControl.SelectedItem;
			if (selectedItem != null && double.TryParse(selectedItem.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out double selectedValue))
			{
				parameter.Set(selectedValue);
			}
		}

		/// <summary>
		/// Adds nothing here, so LoadData on the base class keeps the list as it is.
		/// </summary>
		public virtual void FillSelectControl()
		{
		}
	}

	class CustomListParameterGroup : ListCustomValueParameterGroup
	{
		private IEnumerable<double> _items;
		public CustomListParameterGroup(IControlsData controlsData, string name, IEnumerable<double> items) : base(controlsData, name)
		{
			_items = items;
		}

		public override void FillSelectControl()
		{
			// The first element is the default; an empty sequence gives a default of 0.0 and an
			// empty list.
			FillSelectControl(_items, _items.FirstOrDefault());
		}
	}

	class ModuleGroup : ListCustomValueParameterGroup
	{
		private SelectedParameterProvider _selectedParameterProvider;
		public ModuleGroup(IControlsData controlsData, SelectedParameterProvider moduleStandardProvider) : base(controlsData, Properties.Resources.IDS_ModulComboBoxLbl)
		{
			_selectedParameterProvider = moduleStandardProvider;
			// A standard change refills the list at once, while the toggle and box are left as
			// they are.
			_selectedParameterProvider.SelectedChanged += delegate (object s, EventArgs e) { FillSelectControl(); };
		}

		public override void FillSelectControl()
		{
			ModuleStandard moduleStandard = _selectedParameterProvider.GetCurrent();
			IEnumerable<double> moduleSet = null;

			if (moduleStandard == ModuleStandard.Gost9563_60)
			{
				moduleSet = _standardValuesLoader.ModulesGost9563;
			}
			else if (moduleStandard == ModuleStandard.ISO54_96)
			{
				moduleSet = _standardValuesLoader.ModulesISO54;
			}
			else if (moduleStandard == ModuleStandard.DIN780)
			{
				moduleSet = _standardValuesLoader.ModulesDIN780;
			}

			FillSelectControl(moduleSet, _standardValuesLoader.DefaultModule);
		}

		public interface SelectedParameterProvider
		{
			ModuleStandard GetCurrent();
			event EventHandler SelectedChanged;
		}
	}
}
