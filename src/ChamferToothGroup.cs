/*
 * Edits the chamfer of one tooth: a type selector plus first offset, second offset and angle
 * inputs, with the angle limited to 10–80. The selected type decides which inputs are shown.
 * Length-and-angle shows the angle and hides the second offset. Any other type shows the second
 * offset, hides the angle and relabels the first offset. Editing a value reports an input change
 * through the shared controls data, while changing the type asks that data to update availability.
 * LoadData fills the controls with events suppressed and then re-applies visibility, and
 * LoadDataFromControls copies the values back.
 */
using Math = System.Math;
using Resources = SelroLia.Gears.Plugin.Properties.Resources;

namespace SelroLia.Gears.Plugin
{
	using SelroLia.Dialogs;

	class ChamferToothGroup : GroupControl
	{
		public ChamferTypeSelectControl TypeControl { get; private set; }
		public NumericInputControl FirstOffset { get; private set; }
		public NumericInputControl SecondOffset { get; private set; }
		public NumericInputControl Angle { get; private set; }

		private readonly IControlsData _controlsData;

		public ChamferToothGroup(IControlsData controlsData)
		{
			_controlsData = controlsData;

			TypeControl = new ChamferTypeSelectControl();
			this.Add(TypeControl);

			FirstOffset = new NumericInputControl
			{
				Label = Resources.IDS_ChamferLength
			};
			this.Add(FirstOffset);

			SecondOffset = new NumericInputControl
			{
				IsVisible = false,
				Label = Resources.IDS_ChamferOffsetSecond,
			};
			this.Add(SecondOffset);

			Angle = new NumericInputControl
			{
				Label = Resources.IDS_Angle,
				Range = new Range(10, 80),
			};
			this.Add(Angle);

			FirstOffset.ValueChanged += OnValueChanged;
			SecondOffset.ValueChanged += OnValueChanged;
			Angle.ValueChanged += OnValueChanged;

			// A type change calls the shared controls data's UpdateAvailability rather than this
			// group's own method directly.
			TypeControl.SelectedItemChanged += (s, e) => 
			{
				_controlsData.UpdateAvailability();
			};
		}

		private void OnValueChanged(object sender, ValueChangedEventArgs e) 
		{
			_controlsData.TriggerInputChanged();
		}

		public void LoadData(ChamferToothParameters parameters)
		{
			// All four controls are silenced so that filling them raises no input-changed or
			// availability calls partway through.
			using (TypeControl.SuppressEvents())
			using (FirstOffset.SuppressEvents())
			using (SecondOffset.SuppressEvents())
			using (Angle.SuppressEvents())
			{
				TypeControl.SelectedEnum = parameters.ChamferType;
				FirstOffset.Set(parameters.FirstOffset);
				SecondOffset.Set(parameters.SecondOffset);
				Angle.Set(parameters.Angle);
			}

			// This runs after the using block because the suppressed type change did not update
			// visibility.
			UpdateAvailability();
		}


		internal void LoadDataFromControls(ChamferToothParameters parameters)
		{
			parameters.ChamferType = TypeControl.SelectedEnum;
			parameters.FirstOffset.SetValue(FirstOffset);
			parameters.SecondOffset.SetValue(SecondOffset);
			parameters.Angle.SetValue(Angle);
		}

		internal virtual void UpdateAvailability()
		{
			// Hidden inputs keep their values, and LoadDataFromControls still copies them.
			if (TypeControl.SelectedEnum == TypeGearsChamers.LengthAngle)
			{
				Angle.IsVisible = true;
				SecondOffset.IsVisible = false;
				FirstOffset.Label = Resources.IDS_ChamferLength;
			}
			else
			{
				Angle.IsVisible = false;
				SecondOffset.IsVisible = true;
				FirstOffset.Label = Resources.IDS_ChamferOffsetFirst;
			}
		}
	}		
}
