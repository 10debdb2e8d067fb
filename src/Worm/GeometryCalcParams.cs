/*
 * Builds the worm gear geometry section of a dialog and moves values between its controls and the
 * GeometryInput model. GeometryCalcParams stacks enum selectors and a WormModuleGroup in one
 * GroupControl and registers each with the dialog's change events. Its UpdateData writes control
 * selections into the input when the handler IsSaved, and otherwise loads input values into the
 * controls; the module part is then handed to WormModuleGroup. WormModuleGroup and
 * NumericOrSelectGroup pair a free numeric edit with a list of standard values, use the parent's
 * lock checkbox to switch between them, and copy the current value across when the box toggles.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
	/// <summary>
	/// Owns the geometry selectors and the module group, and decides which profile selector is
	/// shown from the stored calculation standard.
	/// </summary>
	class GeometryCalcParams
	{
		public GroupControl Parent { get; }

		public WormBuildTypeSelect BuildTypeSelect { get; }
		public WormCalcStandardSelect CalcStandardSelect { get; }
		public WormProfilesTypeSelect ProfilesTypeSelectIso { get; }
		public WormProfilesTypeGostSelect WormProfilesTypeGostSelect { get; }
		public WormToleranceCalcTypeSelect ToleranceCalcTypeSelect { get; }
		internal WormModuleGroup WormModuleGroup { get; }

		public GeometryCalcParams(DialogEvents dialogEvents)
		{
			Parent = new GroupControl();

			BuildTypeSelect = Parent.Add(new WormBuildTypeSelect());
			// Each selector is registered with the dialog events right after creation so that its
			// edits reach the dialog.
			dialogEvents.SubscribeToChanges(BuildTypeSelect);

			CalcStandardSelect = Parent.Add(new WormCalcStandardSelect());
			dialogEvents.SubscribeToChanges(CalcStandardSelect);

			ProfilesTypeSelectIso = Parent.Add(new WormProfilesTypeSelect());
			dialogEvents.SubscribeToChanges(ProfilesTypeSelectIso);

			WormProfilesTypeGostSelect = Parent.Add(new WormProfilesTypeGostSelect());
			dialogEvents.SubscribeToChanges(WormProfilesTypeGostSelect);

			ToleranceCalcTypeSelect = Parent.Add(new WormToleranceCalcTypeSelect());
			dialogEvents.SubscribeToChanges(ToleranceCalcTypeSelect);

			// The module group builds its own panel, so that panel has to be added here explicitly
			// to appear inside this group.
			WormModuleGroup = new WormModuleGroup(dialogEvents);
			Parent.Add(WormModuleGroup.Parent);
		}

		/// <summary>
		/// Works in two directions: when IsSaved is true, every selector's current enum is copied
		/// into GeometryInput; otherwise the stored values are loaded into the selectors and their
		/// visibility is set.
		/// </summary>
		public void UpdateData(WormDialogHandler dialogHandler)
        {
            GeometryInput geometryInput = dialogHandler.Input.GeometryInput;

            if (dialogHandler.IsSaved)
            {
                geometryInput.WormBuildType = BuildTypeSelect.SelectedEnum;
                geometryInput.WormCalcStandard = CalcStandardSelect.SelectedEnum;
                geometryInput.WormProfilesType = ProfilesTypeSelectIso.SelectedEnum;
                geometryInput.WormProfilesTypeGost = WormProfilesTypeGostSelect.SelectedEnum;
                geometryInput.ToleranceCalcType = ToleranceCalcTypeSelect.SelectedEnum;

            }
            else
            {
                // Visibility follows the stored standard rather than the selector. For example,
                // Gost19650 hides the ISO profile selector and shows the GOST one, and any other
                // standard does the reverse.
                bool isGost = dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650;

                BuildTypeSelect.Load(geometryInput.WormBuildType);
                CalcStandardSelect.Load(geometryInput.WormCalcStandard);

                ProfilesTypeSelectIso.Load(geometryInput.WormProfilesType);
                ProfilesTypeSelectIso.IsVisible = !isGost;

                WormProfilesTypeGostSelect.Load(geometryInput.WormProfilesTypeGost);
                WormProfilesTypeGostSelect.IsVisible = isGost;

                ToleranceCalcTypeSelect.Load(geometryInput.ToleranceCalcType);
            }

            // Runs in both directions after this group's own step; the module group reads the
            // calculation standard from the input itself.
            WormModuleGroup.UpdateData(dialogHandler);

        }
	}

	/// <summary>
	/// Generic pairing of a numeric edit and a list of given values inside a one-cell grid, whose
	/// lock checkbox chooses which of the two supplies the value.
	/// </summary>
	class NumericOrSelectGroup
	{
		internal GridControl Parent { get; }

		internal NumericInputControl Numeric { get; }
		internal EnumerableSelectControl EnumerableSelect { get; }
		/// <summary>
		/// Fallback list entry used when the numeric value is not in the list; when null, the first
		/// item is used instead.
		/// </summary>
		internal double? DefaultValue { get; set; }
		/// <summary>
		/// A visible lock checkbox means list selection is offered; the setter changes the mode
		/// with events suppressed.
		/// </summary>
		internal bool CanSelectValue
		{
			get => Parent.LockMode == ToolVisibility.Visible;
			set
			{
				using (Parent.SuppressEvents())
					Parent.LockMode = value ? ToolVisibility.Visible : ToolVisibility.Hidden;
			}
		}

		internal string Label
		{
			get => Parent.Label;
			set => Parent.Label = value;
		}

		/// <summary>
		/// Disabling also hides the lock checkbox, but enabling does not show it again, so
		/// CanSelectValue must be set again after re-enabling.
		/// </summary>
		internal bool IsEnabled
		{
			get => Numeric.IsEnabled;
			set
			{
				if (!value)
					using (Parent.SuppressEvents())
						Parent.LockMode = ToolVisibility.Hidden;

				Numeric.IsEnabled = value;
			}
		}

		/// <summary>
		/// True only when list mode is offered, the checkbox is checked and the list has a numeric
		/// current value; otherwise saving uses the numeric edit.
		/// </summary>
		private bool IsSelected => CanSelectValue && Parent.LockMode == ToolVisibility.Visible &&
			Parent.LockState == CheckState.Checked && EnumerableSelect.CurrentAsDouble != null;

		internal NumericOrSelectGroup(DialogEvents dialogEvents, IList<double> values)
		{
			Parent = new GridControl()
			{
				LabelPosition = LabelPosition.Left,
				LockMode = ToolVisibility.Visible,
				ColumnCount = 1,
				RowCount = 1,
			};

			var parentGroup = new GroupControl();

			Numeric = new NumericInputControl() { Value = 4, AllowVariable = true };
			EnumerableSelect = new EnumerableSelectControl(values);

			parentGroup.Add(Numeric);
			parentGroup.Add(EnumerableSelect);

			Parent.SetControl(0, 0, parentGroup);

			dialogEvents.SubscribeToChanges(Numeric);
			dialogEvents.SubscribeToChanges(EnumerableSelect);
			Parent.LockedChanged += OnParentLockedChanged;
			dialogEvents.SubscribeToLockChanges(Parent);
		}

		/// <summary>
		/// Keeps the two editors in step when the user toggles the checkbox. Checked moves the
		/// numeric value into the list, and Unchecked moves the selected list text back into the
		/// numeric edit.
		/// </summary>
		private void OnParentLockedChanged(object sender, LockedChangedEventArgs e)
		{
			if (e.Arg == CheckState.Checked)
			{
				using (EnumerableSelect.SuppressEvents())
				{
					//первым всегда пытаемся выбрать значение из numeric
					var enumValue = Numeric.Value.ToString(CultureInfo.InvariantCulture);
					// Matching is by invariant text; for example, a numeric 2.5 becomes "2.5" and
					// selects an item whose text is "2.5" if one exists.
					if (!EnumerableSelect.TrySetSelectedEnum(enumValue))
					{
						//если не получилось - выбираем значение DefaultValue
						// а если DefaultValue выставлен не был - то выбираем первое
						SelectControlItem selectItem = null;
						if (DefaultValue != null)
						{
							var toFind = ((double)DefaultValue).ToString(CultureInfo.InvariantCulture);
							selectItem = EnumerableSelect.Items.FirstOrDefault(it => it.Text == toFind);
						}
						selectItem = selectItem ?? EnumerableSelect.Items.FirstOrDefault();
						// An empty list leaves nothing selected and returns without any selection.
						if (selectItem == null) return; //PerformEvents не требуется
						selectItem.Select();
					}
				}
			}
			else if (e.Arg == CheckState.Unchecked)
			{
				using (Numeric.SuppressEvents())
				{
					var item = EnumerableSelect.SelectedItem;
					// Text that does not parse as a number leaves the numeric value unchanged.
					if (item != null && double.TryParse(item.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out var val))
					{
						Numeric.Value = val;
					}
				}
			}
		}

		/// <summary>
		/// On save, stores the list value if IsSelected, otherwise the numeric edit, and reports
		/// through useNumeric which one was used. On load, useNumeric carries the stored choice in
		/// and comes back possibly changed.
		/// </summary>
		internal void UpdateData(DoubleParameter parameter, ref bool useNumeric, bool save)
		{
			if (save)
			{
				var isSelected = IsSelected;
				if (isSelected)
					parameter.Set(EnumerableSelect.CurrentAsDouble ?? default);
				else
					parameter.SetValue(Numeric);

				useNumeric = !isSelected;
				return;
			}

			if (CanSelectValue)
			{
				//в случае, если заданный шаг не равен номинальному значению,
				//то его помещаем в Edit для выбора пользователем
				if (!useNumeric)
				{
					// For example, a stored value of 3.15 with useNumeric false selects "3.15" if
					// the list has it; otherwise useNumeric becomes true and the value goes into
					// the edit.
					var doubleVal = parameter.Value;
					var stringVal = doubleVal.ToString(CultureInfo.InvariantCulture);
					useNumeric = !EnumerableSelect.TrySetSelectedEnum(stringVal);
				}

				using (Parent.SuppressEvents())
					Parent.LockState = useNumeric ? CheckState.Unchecked : CheckState.Checked;
				// Exactly one editor is visible, matching the checkbox state set just above.
				Numeric.IsVisible = useNumeric;
				EnumerableSelect.IsVisible = !useNumeric;
				if (useNumeric)
				{
					using (Numeric.SuppressEvents())
						Numeric.Set(parameter);
				}
			}
			else
			{
				Numeric.IsVisible = true;
				EnumerableSelect.IsVisible = false;

				using (Numeric.SuppressEvents())
					Numeric.Set(parameter);
			}
		}
	}

	/// <summary>
	/// Same numeric-or-list mechanism, fixed to the module values from StandardValuesLoader with a
	/// default of 4. The same wrap panel also holds the pitch/module input type and type selectors.
	/// </summary>
	class WormModuleGroup
	{
		internal WrapPanelControl Parent { get; }

		internal NumericInputControl Numeric { get; }
		internal EnumerableSelectControl EnumerableSelect { get; }
		internal WormPitchModuleInputTypeSelect PitchModuleSelect { get; }
		internal WormPitchModuleTypeSelect PitchModuleTypeSelect { get; }

		/// <summary>
		/// Used both as the initial numeric value and as the fallback list entry when the checkbox
		/// is checked.
		/// </summary>
		private readonly double _defaultValue = 4;

		private bool CanSelectValue
		{
			get => Parent.LockMode == ToolVisibility.Visible;
			set
			{
				using (Parent.SuppressEvents())
					Parent.LockMode = value ? ToolVisibility.Visible : ToolVisibility.Hidden;
			}
		}

		private bool IsSelected => CanSelectValue && Parent.LockMode == ToolVisibility.Visible &&
			Parent.LockState == CheckState.Checked && EnumerableSelect.CurrentAsDouble != null;

		internal WormModuleGroup(DialogEvents dialogEvents)
		{
			Parent = new WrapPanelControl
			{
				LabelPosition = LabelPosition.Left,
				LockMode = ToolVisibility.Visible,
				Label = Resources.IDS_WormGearing_Geometry_Module
			};

			Numeric = new NumericInputControl() { Value = _defaultValue, AllowVariable = true, MinWidth=80 };
			EnumerableSelect = new EnumerableSelectControl(
				StandardValuesLoader.Instance.WormModulesGost19672);

			Parent.Children.Add(Numeric);
			Parent.Children.Add(EnumerableSelect);

			dialogEvents.SubscribeToChanges(Numeric);
			dialogEvents.SubscribeToChanges(EnumerableSelect);
			dialogEvents.SubscribeToLockChanges(Parent);

			Parent.LockedChanged += OnParentLockedChanged;

			PitchModuleSelect = new WormPitchModuleInputTypeSelect();
			Parent.Children.Add(PitchModuleSelect);
			PitchModuleTypeSelect = new WormPitchModuleTypeSelect();
			Parent.Children.Add(PitchModuleTypeSelect);

			dialogEvents.SubscribeToChanges(PitchModuleSelect);
			dialogEvents.SubscribeToChanges(PitchModuleTypeSelect);
		}
		/// <summary>
		/// Same toggle handling as NumericOrSelectGroup, except that the fallback entry is always
		/// _defaultValue.
		/// </summary>
		private void OnParentLockedChanged(object sender, LockedChangedEventArgs e)
		{
			if (e.Arg == CheckState.Checked)
			{
				using (EnumerableSelect.SuppressEvents())
				{
					//first, tries to select value from numeric
					var enumValue = Numeric.Value.ToString(CultureInfo.InvariantCulture);
					if (!EnumerableSelect.TrySetSelectedEnum(enumValue))
					{
						//failed - selecting DefaultValue
						var toFind = _defaultValue.ToString(CultureInfo.InvariantCulture);
						// For example, a numeric 4.2 that is not in the list leads to a search for
						// "4", and if that entry is also missing the first item is taken.
						var selectItem = EnumerableSelect.Items.FirstOrDefault(it => it.Text == toFind) ??
										 EnumerableSelect.Items.FirstOrDefault();
						if (selectItem == null) return; //PerformEvents is not required
						selectItem.Select();
					}
				}
			}
			else if (e.Arg == CheckState.Unchecked)
			{
				using (Numeric.SuppressEvents())
				{
					var item = EnumerableSelect.SelectedItem;
					if (item != null && double.TryParse(item.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out var val))
					{
						Numeric.Value = val;
					}
				}
			}
		}

		/// <summary>
		/// Saves or loads the two pitch/module selectors, then the module value itself. On load,
		/// CanSelectValue is set before the module value is applied, so the mode decides whether
		/// the list or the edit receives it.
		/// </summary>
		internal void UpdateData(WormDialogHandler dialogHandler)
		{
            GeometryInput geometryInput = dialogHandler.Input.GeometryInput;

            if (dialogHandler.IsSaved)
            {
                geometryInput.WormPitchModuleInputType = PitchModuleSelect.SelectedEnum;
                geometryInput.WormPitchModuleType = PitchModuleTypeSelect.SelectedEnum;
            }
            else
            {
                PitchModuleSelect.Load(geometryInput.WormPitchModuleInputType);
                PitchModuleTypeSelect.Load(geometryInput.WormPitchModuleType);

                bool isISO = dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.IsoTr10828;
                
                // The pitch/module type selector is shown only for IsoTr10828.
                PitchModuleTypeSelect.IsVisible = isISO;

                bool isGost = dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650;
                // List selection is offered only for Gost19650 with input by module; for any other
                // combination only the numeric edit is used.
                CanSelectValue = isGost && geometryInput.WormPitchModuleInputType == WormPitchModuleInputType.ByModule;
            }

            // UserModule round-trips the editor choice: on load, false means the list is tried
            // first; on save, it records whether the numeric edit supplied the module.
            var useNumeric = geometryInput.UserModule;
            UpdateData(geometryInput.Module, ref useNumeric, dialogHandler.IsSaved);
            if (dialogHandler.IsSaved)
                geometryInput.UserModule = useNumeric;

        }

		/// <summary>
		/// Identical logic to NumericOrSelectGroup.UpdateData, operating on this group's own
		/// controls.
		/// </summary>
		internal void UpdateData(DoubleParameter parameter, ref bool useNumeric, bool save)
		{
			if (save)
			{
				var isSelected = IsSelected;
				if (isSelected)
					parameter.Set(EnumerableSelect.CurrentAsDouble ?? default);
				else
					parameter.SetValue(Numeric);

				useNumeric = !isSelected;
				return;
			}

			if (CanSelectValue)
			{
				//if value not a standard one, then we put it into Edit
				if (!useNumeric)
				{
					var doubleVal = parameter.Value;
					var stringVal = doubleVal.ToString(CultureInfo.InvariantCulture);
					useNumeric = !EnumerableSelect.TrySetSelectedEnum(stringVal);
				}

				using (Parent.SuppressEvents())
					Parent.LockState = useNumeric ? CheckState.Unchecked : CheckState.Checked;
				Numeric.IsVisible = useNumeric;
				EnumerableSelect.IsVisible = !useNumeric;
				if (useNumeric)
				{
					using (Numeric.SuppressEvents())
						Numeric.Set(parameter);
				}
			}
			else
			{
				Numeric.IsVisible = true;
				EnumerableSelect.IsVisible = false;

				using (Numeric.SuppressEvents())
					Numeric.Set(parameter);
			}
		}
	}

	class WormBuildTypeSelect : EnumSelectControl<WormBuildType>
	{
		/// <summary>
		/// Items are shown by their description text.
		/// </summary>
		public WormBuildTypeSelect() : base(EnumNamesExtensions.GetDescription)
		{
			Label = Resources.IDS_WormGearing_Geometry_BuildType;
		}
	}

	class WormCalcStandardSelect : EnumSelectControl<WormCalcStandard>
	{
		/// <summary>
		/// Only the standards returned by GetWormCalcStandards are offered.
		/// </summary>
		public WormCalcStandardSelect() : base(EnumNamesExtensions.GetDescription, EnumItemUtils.GetWormCalcStandards())
		{
			Label = Resources.IDS_WormGearing_Geometry_CalcStandard;
		}
	}

	class WormProfilesTypeSelect : EnumSelectControl<WormProfilesType>
	{
		/// <summary>
		/// Items are shown by their raw enum names.
		/// </summary>
		public WormProfilesTypeSelect() : base(it => it.ToString())
		{
			Label = Resources.IDS_WormGearing_Geometry_ProfileType;
		}
	}

	class WormProfilesTypeGostSelect : EnumSelectControl<WormProfilesTypeGost>
	{
		public WormProfilesTypeGostSelect() : base(it => it.ToString())
		{
			Label = Resources.IDS_WormGearing_Geometry_ProfileType;

			// The ZK and ZT entries are disabled in this selector.
			SetEnumItemEnabled(WormProfilesTypeGost.ZK, false);
			SetEnumItemEnabled(WormProfilesTypeGost.ZT, false);
		}
	}

	class WormToleranceCalcTypeSelect : EnumSelectControl<ToleranceCalcType>
	{
		public WormToleranceCalcTypeSelect() : base(EnumNamesExtensions.GetDescription)
		{
			Label = Resources.IDS_WormGearing_Geometry_ToleranceCalcType;
		}
	}

	/// <summary>
	/// No label is set here; the selector sits inside the module panel, which carries the module
	/// label.
	/// </summary>
	class WormPitchModuleInputTypeSelect : EnumSelectControl<WormPitchModuleInputType>
	{
		public WormPitchModuleInputTypeSelect() : base(EnumNamesExtensions.GetDescription)
		{
		}
	}

	class WormPitchModuleTypeSelect : EnumSelectControl<WormPitchModuleType>
	{
		public WormPitchModuleTypeSelect() : base(EnumNamesExtensions.GetDescription)
		{
		}
	}
}
