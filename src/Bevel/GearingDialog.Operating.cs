/*
 * Builds the operating-conditions panel. It holds the drive power, revolutions and torque, a force
 * frame with the pinion rotation direction and the computed circular, axial and radial forces, and
 * material pickers for pinion and wheel. Changing the rotation direction or picking either
 * material calls the shared IControlsData input-changed trigger. LoadInput fills the controls from
 * the gear pair's operating input, SaveInput writes them back, and LoadIntermediate shows the
 * computed forces and hides parts depending on the tooth type.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Interface;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Model3D;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Bevel
{
	partial class GearingDialog
	{
		private class OperatingParams
		{
			private readonly IControlsData _data;

			public GroupControl Parent
			{
				get;
			}

			public DriveParametersControl DriveParametersControl
			{
				get;
			}

			public FrameControl ForceGroup
			{
				get;
				private set;
			}

			private BevelPinionRotationDirectionSelect PinionRotationDirectionSelect
			{
				get;
			}

			public NumericInputControl CircularForce
			{
				get;
				set;
			}

			public BevelAxialForce AxialForce
			{
				get;
				set;
			}

			public BevelRadialForceForce RadialForce
			{
				get;
				set;
			}

			public MaterialControl PinionMaterialControl
			{
				get;
			}

			public MaterialControl WheelMaterialControl
			{
				get;
			}

			public OperatingParams(IControlsData data)
			{
				_data = data;
				Parent = new GroupControl();
				DriveParametersControl = new DriveParametersControl(data);
				Parent.Add(DriveParametersControl.Parent);
				// The force frame collects the direction selector and all three force rows, so
				// LoadIntermediate can hide them together with one flag.
				ForceGroup = new FrameControl
				{
					Label = Resources.IDS_PowerCharacteristicControls,
				};

				PinionRotationDirectionSelect = ForceGroup.Add(new BevelPinionRotationDirectionSelect());
				
				CircularForce = ForceGroup.Add(new NumericInputControl
				{
					Label = Constants.BevelPowerInput.CircularForce_Ft.Name,
					HintText = Constants.BevelPowerInput.CircularForce_Ft.Symbol,
					Unit = StandardUnits.Force.Newton,
					
					IsEnabled = false
				});

				AxialForce = new BevelAxialForce(data);
				RadialForce = new BevelRadialForceForce(data);

				ForceGroup.Add(AxialForce.Parent);
				ForceGroup.Add(RadialForce.Parent);

				Parent.Add(ForceGroup);
				// The handler is attached after the selector is built and placed, and it is not
				// active during construction.
				PinionRotationDirectionSelect.SelectedItemChanged += OnSelectedItemChanged;
				PinionMaterialControl = new MaterialControl
				{
					Label = Resources.IDS_BevelOperating_PinionMaterial,
				};
				WheelMaterialControl = new MaterialControl
				{
					Label = Resources.IDS_BevelOperating_WheelMaterial,
				};
				Parent.Add(PinionMaterialControl.CompoundControl);
				Parent.Add(WheelMaterialControl.CompoundControl);

				PinionMaterialControl.MaterialSelected += OnMaterialSelected;
				WheelMaterialControl.MaterialSelected += OnMaterialSelected;
			}

			private void OnMaterialSelected(object sender, EventArgs e)
			{
				// A material pick on either gear raises the same trigger with a null argument.
				_data.TriggerInputChanged(null);
			}

			private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
			{
				_data.TriggerInputChanged(null);
			}

			internal void LoadIntermediate(BevelGearData data)
			{

				// The computed rotation/tooth direction text is shown as the selector's hint, not
				// as its selection.
				PinionRotationDirectionSelect.HintText = data.BevelStandardGeometricalParameters.Power.RotationDirectionAndToothDirection;
				CircularForce.Set(data.BevelStandardGeometricalParameters.Power.CircularForce_Ft);
				AxialForce.LoadIntermediate(data);
				RadialForce.LoadIntermediate(data);

				// The direction selector is hidden for straight teeth. The whole force frame,
				// including the values just loaded, is hidden for hypoid gears.
				PinionRotationDirectionSelect.IsVisible = !data.BevelStandardGeometricalParameters.IsStraightTooth;
				ForceGroup.IsVisible = !data.BevelStandardGeometricalParameters.IsHypoid;
			}

			internal void LoadInput(BevelGearPair bevelGear)
			{
				var op = bevelGear.Parameters.OperatingInput;
				// The three drive values are set while each control's events are suppressed, so
				// loading one value does not run handlers against the others. The scopes close in
				// reverse order at the end of the block.
				using (DriveParametersControl.DrivePowerControl.SuppressEvents())
				using (DriveParametersControl.RevolutionsControl.SuppressEvents())
				using (DriveParametersControl.TorqueControl.SuppressEvents())
				{
					DriveParametersControl.DrivePowerControl.Set(op.Power);
					DriveParametersControl.RevolutionsControl.Set(op.Revolutions);
					DriveParametersControl.TorqueControl.Set(op.Torque);
					DriveParametersControl.SelectedAnalysisParameters = op.SelectedAnalysisParameters;
				}
				PinionRotationDirectionSelect.Load(op.PinionRotationDirection);
				PinionMaterialControl.SetMaterialName(GetMaterialName(bevelGear.PinionFragment.Value, op.PinionMaterial), true);
				WheelMaterialControl.SetMaterialName(GetMaterialName(bevelGear.WheelFragment.Value, op.WheelMaterial), true);
			}

			/// <summary>
			/// The name stored in the operating input wins. If it is null or empty, the 3D
			/// fragment's material name is used, and an empty string if the fragment or its
			/// material is null. Example: a stored empty name with a fragment material named Steel
			/// returns Steel.
			/// </summary>
			string GetMaterialName(Fragment3D fragment, BevelMaterial inputMaterial)
			{
				var name = inputMaterial.Name;
				if (string.IsNullOrEmpty(name))
				{
					name = fragment?.Material?.Name ?? "";
				}
				return name;
			}

			internal void SaveInput(BevelGearPair bevelGear)
			{
				var op = bevelGear.Parameters.OperatingInput;
				
				op.SelectedAnalysisParameters = DriveParametersControl.SelectedAnalysisParameters;
				op.Power.SetValue(DriveParametersControl.DrivePowerControl);
				op.Revolutions.SetValue(DriveParametersControl.RevolutionsControl);
				op.Torque.SetValue(DriveParametersControl.TorqueControl);
				op.PinionRotationDirection = PinionRotationDirectionSelect.SelectedEnum;
				// Each save replaces the material objects with new ones that carry only the name.
				// An empty name is stored as it is, so GetMaterialName falls back to the fragment
				// on the next load.
				op.PinionMaterial = new BevelMaterial { Name = PinionMaterialControl.MaterialName };
				op.WheelMaterial = new BevelMaterial { Name = WheelMaterialControl.MaterialName };
			}
		}

		
	}
}
