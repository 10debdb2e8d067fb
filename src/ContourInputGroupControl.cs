/*
 * Builds the group of standardized tooth-contour inputs: pressure angle, radial backlash, tip
 * depth, fillet radius and bottom depth, plus a combo of DIN backlash values that can take the
 * backlash input's place. Every edit or lock toggle is reported to the shared IControlsData, which
 * calls back into UpdateControlsAvailability to show, hide, lock and refill fields for the chosen
 * contour standard. A checked lock means "follow the standard": LoadData checks a lock when the
 * stored value equals the loader's standard value, and the SetIfUnchecked helpers then rewrite
 * only checked fields. LoadDataFromControls copies all five numeric values back into the model.
 */
using System;
using System.Collections.Generic;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Model2D;

namespace SelroLia.Gears.Plugin
{
	class ContourInputGroupControl : GroupControl
	{
		StandardValuesLoader _standardValuesLoader;
		IControlsData _controlsData;

		public NumericInputControl PressureAngleControl
		{
			get; private set;
		}

		public NumericInputControl RadialBacklashControl
		{
			get; private set;
		}

		public NumericInputControl TipDepthControl
		{
			get; private set;
		}

		public NumericInputControl FilletRadiusControl
		{
			get; private set;
		}

		public SelectControl RadialBacklashSelectControl
		{
			get; private set;
		}

		public NumericInputControl BottomDepthControl
		{
			get; private set;
		}

		/// <summary>
		/// Child order matters: the backlash field is added second, and index 1 is the slot the two
		/// Show helpers swap.
		/// </summary>
		public ContourInputGroupControl(StandardValuesLoader standardValuesLoader, IControlsData controlsData)
		{
			_standardValuesLoader = standardValuesLoader;
			_controlsData = controlsData;

			Label = Resources.IDS_StandartizedParameters;
			Orientation = GroupControlOrientation.Vertical;

			PressureAngleControl = new NumericInputControl
			{
				Unit = SelroLia.Model.Units.StandardUnits.Angle.Degree,
				Label = Resources.IDS_PressureAngle,
				MinWidth = 50,
				LockBehavior = ControlLockBehavior.ClearValue,
				LockMode = ToolVisibility.OnlyMenu,
				AllowVariable = true,
			};
			Children.Add(PressureAngleControl);

			RadialBacklashControl = new NumericInputControl
			{
				Label = Resources.IDS_RadialBacklashCoeff,
				MinWidth = 50,
				LockBehavior = ControlLockBehavior.ClearValue,
				LockMode = ToolVisibility.OnlyMenu,
				AllowVariable = true,
			};
			Children.Add(RadialBacklashControl);

			TipDepthControl = new NumericInputControl
			{
				Label = Resources.IDS_TipDepthCoeff,
				MinWidth = 50,
				LockBehavior = ControlLockBehavior.ClearValue,
				LockMode = ToolVisibility.OnlyMenu,
				AllowVariable = true,
			};
			Children.Add(TipDepthControl);

			FilletRadiusControl = new NumericInputControl
			{
				Label = Resources.IDS_CurveFactor,
				HintText = Resources.IDS_FilletCoeff,
				MinWidth = 50,
				LockBehavior = ControlLockBehavior.ClearValue,
				LockMode = ToolVisibility.OnlyMenu,
				AllowVariable = true
			};
			Children.Add(FilletRadiusControl);

			// Hidden, and without lock settings, until the User standard makes it visible.
			BottomDepthControl = new NumericInputControl
			{
				Label = Resources.IDS_BottomDepthCoeff,
				MinWidth = 50,
				IsVisible = false,
				AllowVariable = true
			};
			Children.Add(BottomDepthControl);

			// Not added to Children here; it appears only when ShowRadialBacklashSelectControl
			// puts it in slot 1.
			RadialBacklashSelectControl = new SelectControl()
			{
				Label = Resources.IDS_RadialBacklashCoeff,
				Mode = SelectControlMode.ComboBox,
				AllowRadioButtonMode = false,
				AllowToolBarMode = false,
				LockMode = ToolVisibility.OnlyMenu
			};

			// One combo item per DIN row, in list order, so SelectedIndex later indexes
			// DinContourParameters directly.
			foreach (var i in _standardValuesLoader.DinContourParameters)
			{
				RadialBacklashSelectControl.Items.Add(new SelectControlItem() { Text = i.RadialBacklash });
			}

			// Items are matched by their text against the default formatted with invariant
			// culture; there is no break, so with repeated texts the last match wins, and with
			// none the selection is left as it is.
			string defaultRadialBacklashValue = _standardValuesLoader.DinDefaultRadialBacklashValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
			foreach (SelectControlItem i in RadialBacklashSelectControl.Items)
			{
				if (i.Text.Equals(defaultRadialBacklashValue))
				{
					RadialBacklashSelectControl.SelectedItem = i;
				}
			}

			// Lock toggles both mark the input as changed and re-run availability, while value
			// edits only mark it as changed.
			PressureAngleControl.LockedChanged += OnControlLockedChanged;
			RadialBacklashControl.LockedChanged += OnControlLockedChanged;
			TipDepthControl.LockedChanged += OnControlLockedChanged;
			FilletRadiusControl.LockedChanged += OnControlLockedChanged;
			BottomDepthControl.LockedChanged += OnControlLockedChanged;

			PressureAngleControl.ValueChanged += OnNumericInputControlValueChanged;
			RadialBacklashControl.ValueChanged += OnNumericInputControlValueChanged;
			TipDepthControl.ValueChanged += OnNumericInputControlValueChanged;
			FilletRadiusControl.ValueChanged += OnNumericInputControlValueChanged;
			BottomDepthControl.ValueChanged += OnNumericInputControlValueChanged;
			RadialBacklashSelectControl.SelectedItemChanged += (s, e) => _controlsData.UpdateAvailability();
			LockedChanged += (s, e) => _controlsData.UpdateAvailability();
		}

		protected void OnNumericInputControlValueChanged(object sender, ValueChangedEventArgs e)
		{
			_controlsData.TriggerInputChanged();
		}

		protected void OnControlLockedChanged(object sender, LockedChangedEventArgs e)
		{
			_controlsData.TriggerInputChanged();
			_controlsData.UpdateAvailability();
		}

		/// <summary>
		/// Все NumericInputControl
		/// </summary>
		internal IEnumerable<NumericInputControl> GetNumericFields()
		{
			yield return PressureAngleControl;
			yield return RadialBacklashControl;
			yield return TipDepthControl;
			yield return FilletRadiusControl;
			yield return BottomDepthControl;
		}

		/// <summary>
		/// The pressure angle and tip depth are refreshed from the standard for every contour
		/// standard, before the per-standard branch. All later changes run inside SuppressEvents so
		/// they do not fire the handlers that would call UpdateAvailability again.
		/// </summary>
		internal void UpdateControlsAvailability(ContourStandardSelectControl sourceContourComboBox, GeometricCalcStandardSelectControl geometricCalcStandardSelectControl)
		{
			ContourStandard contourStandard = sourceContourComboBox.SelectedEnum;
			GeometricCalculationStandard geomUsageMode = geometricCalcStandardSelectControl.SelectedEnum;
			StandardContourData data = _standardValuesLoader.ContourInput;

			// процедуру установки значений по умолчанию
			NumericInputControlExtensions.SetIfUnchecked(PressureAngleControl, _standardValuesLoader.ContourInput.PressureAngle);
			NumericInputControlExtensions.SetIfUnchecked(TipDepthControl, data.TipDepthCoefficient);

			// если требуется установить подбор параметров, то настройка отменяется
			if (contourStandard == ContourStandard.User)
			{
				// User: the bottom depth is shown, and every field is unlocked with its lock
				// toggle hidden, so all values are typed by hand.
				BottomDepthControl.IsVisible = true;
				ShowRadialBacklashInputControl();

				foreach (var c in GetNumericFields())
				{
					using (c.SuppressEvents())
					{
						c.LockState = CheckState.Unchecked;
						c.LockMode = ToolVisibility.None;
					}
				}
			}
			else
			{

				BottomDepthControl.IsVisible = false;
				if (contourStandard == ContourStandard.Gost13755 || contourStandard == ContourStandard.ISO)
				{
					ShowRadialBacklashInputControl();

					// GOST and ISO take backlash and fillet from the loader only where those
					// fields are still locked.
					RadialBacklashControl.SetIfUnchecked(data.RadialBacklashCoefficient);
					FilletRadiusControl.SetIfUnchecked(data.FilletRadius);
					using (FilletRadiusControl.SuppressEvents())
					{
						FilletRadiusControl.LockMode = ToolVisibility.OnlyMenu;
					}
					FilletRadiusControl.LockMode = ToolVisibility.OnlyMenu;
				}
				else if (contourStandard == ContourStandard.DIN)
				{
					// An unlocked DIN combo means a free backlash value, so the plain numeric
					// field is shown and enabled.
					if (RadialBacklashSelectControl.LockState == CheckState.Unchecked)
					{
						using (RadialBacklashControl.SuppressEvents())
						using (FilletRadiusControl.SuppressEvents())
						using (RadialBacklashSelectControl.SuppressEvents())
						{
							ShowRadialBacklashInputControl();
							RadialBacklashControl.IsEnabled = true;
							FilletRadiusControl.IsEnabled = true;
							FilletRadiusControl.LockMode = ToolVisibility.OnlyMenu;
						}
					}
					else
					{
						using (FilletRadiusControl.SuppressEvents())
						using (RadialBacklashSelectControl.SuppressEvents())
						using (RadialBacklashControl.SuppressEvents())
						{
							// A locked DIN combo drives the values: the fillet is forced locked,
							// and both fields are parsed from the selected row. For example, with
							// the third item selected, its text becomes the backlash and
							// dinParams[2].FilletRadius becomes the fillet. A text that fails to
							// parse leaves the old value, and no selection (index -1) skips both.
							ShowRadialBacklashSelectControl();
							FilletRadiusControl.LockState = CheckState.Checked;
							FilletRadiusControl.LockMode = ToolVisibility.Both;

							List<DinParametersRow> dinParams = _standardValuesLoader.DinContourParameters;
							if (RadialBacklashSelectControl.SelectedIndex >= 0)
							{
								double valueToSet;
								if (Double.TryParse(RadialBacklashSelectControl.SelectedItem.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out valueToSet))
								{
									RadialBacklashControl.Value = valueToSet;
								}

								if (Double.TryParse(dinParams[RadialBacklashSelectControl.SelectedIndex].FilletRadius, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out valueToSet)) {
									FilletRadiusControl.Value = valueToSet;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Swaps the backlash combo into child slot 1 in place of the numeric field, keeping its
		/// position in the layout.
		/// </summary>
		private void ShowRadialBacklashSelectControl()
		{
			Children[1] = RadialBacklashSelectControl;
		}

		private void ShowRadialBacklashInputControl()
		{
			Children[1] = RadialBacklashControl;
		}

		/// <summary>
		/// The bottom depth's standard value comes from the loader's Hf rather than from
		/// ContourInput.
		/// </summary>
		public void LoadData(ContourInput input, ContourStandard contourStandard)
		{
			StandardContourData data = _standardValuesLoader.ContourInput;
			FillStandardInputControl(input.PressureAngle, data.PressureAngle, PressureAngleControl);
			FillStandardInputControl(input.RadialBacklashCoefficient, data.RadialBacklashCoefficient, RadialBacklashControl);
			FillStandardInputControl(input.BoundaryToothDepthCoefficient, data.TipDepthCoefficient, TipDepthControl);
			FillStandardInputControl(input.FilletRadius, data.FilletRadius, FilletRadiusControl);
			FillStandardInputControl(input.HfCoefficient, _standardValuesLoader.Hf, BottomDepthControl);
		}

		/// <summary>
		/// Example: a stored pressure angle equal to the standard value loads with the lock
		/// checked, so later standard changes overwrite it; any other value loads unchecked and is
		/// kept.
		/// </summary>
		private void FillStandardInputControl(DoubleParameter parameter, double parameterStandardValue, NumericInputControl inputControl)
		{
			using (inputControl.SuppressEvents())
			{
				inputControl.Set(parameter);
				if (Utils.DoublesAreEqual(parameterStandardValue, parameter))
				{
					inputControl.LockState = CheckState.Checked;
				}
				else
				{
					inputControl.LockState = CheckState.Unchecked;
				}
			}
		}

		/// <summary>
		/// The hidden bottom-depth value is written back as well.
		/// </summary>
		public void LoadDataFromControls(ContourInput input)
		{
			input.PressureAngle.SetValue(PressureAngleControl);
			input.RadialBacklashCoefficient.SetValue(RadialBacklashControl);
			input.BoundaryToothDepthCoefficient.SetValue(TipDepthControl);
			input.FilletRadius.SetValue(FilletRadiusControl);
			input.HfCoefficient.SetValue(BottomDepthControl);
		}

		internal void LoadFromIntermediate(GearData gearData, DialogData data)
		{
		}

	}
}
