/*
 * Shows a numeric shift value and a fixed-element selector side by side in a one-row, two-column
 * grid with its label on the left. Both controls report edits through the shared controls data, so
 * an applied value or a new selection triggers an input-changed notification. LoadData copies a
 * gear's shift parameters into the controls, and SaveFromControls writes them back. Between those
 * two calls the controls hold the state.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Mechanism
{
	internal class PlanetaryGearShiftGroup
	{
		/// <summary>
		/// Receives the input-changed notifications from both controls.
		/// </summary>
		private readonly IControlsData _controlsData;

		public GridControl Parent { get; }
		public NumericInputControl ShiftValue { get; }
		public FixedElementGearSelectControl ShiftElement { get; }

		public PlanetaryGearShiftGroup(IControlsData controlsData)
		{
			_controlsData = controlsData;

			Parent = new GridControl(nameof(PlanetaryGearShiftGroup), 1, 2)
			{
				Label = Resources.IDS_Shift,
				LabelPosition = LabelPosition.Left
			};
			ShiftValue = new NumericInputControl();
			ShiftElement = new FixedElementGearSelectControl();

			Parent.SetControl(0, 0, ShiftValue);
			Parent.SetControl(0, 1, ShiftElement);

			ShiftValue.ChangesApplied += OnChangesApplied;
			ShiftElement.SelectedItemChanged += OnSelectedItemChanged;
		}

		private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			_controlsData.TriggerInputChanged();
		}

		private void OnChangesApplied(object sender, BaseEventArgs e)
		{
			_controlsData.TriggerInputChanged();
		}

		internal void LoadData(SingleRowPlanetaryGear gear)
		{
			ShiftElement.SelectedEnum = gear.Parameters.InputShiftElement;
			ShiftValue.Set(gear.Parameters.InputShiftValue);
		}

		internal void SaveFromControls(SingleRowPlanetaryGear gear)
		{
			gear.Parameters.InputShiftElement = ShiftElement.SelectedEnum;
			gear.Parameters.InputShiftValue = ShiftValue.Value;
		}
	}
}
