/*
 * Builds a frame of three numeric inputs, for power, revolutions and torque. The input whose
 * LockState is Checked counts as locked, and the two unchecked inputs form the pair the
 * SelectedAnalysisParameters property reports. The Locked and Unlocked handlers move lock states
 * between the three controls, and _lastSelectedDriveParameter records which control is locked
 * next. Any applied value change in any input is reported through the shared controls data.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Interface
{
	class DriveParametersControl
	{
		readonly IControlsData _controlsData;
		/// <summary>
		/// The control that RelockControls locks next; it starts as revolutions.
		/// </summary>
		NumericInputControl _lastSelectedDriveParameter;
		public FrameControl Parent { get; }
		public NumericInputControl DrivePowerControl { get; }
		public NumericInputControl RevolutionsControl { get; }
		public NumericInputControl TorqueControl { get; }

		public SelectedAnalysisParameters SelectedAnalysisParameters
		{
			get
			{
				// An input counts as chosen when its lock is unchecked.
				var posginA = DrivePowerControl.LockState == CheckState.Unchecked;
				var revolutionsB = RevolutionsControl.LockState == CheckState.Unchecked;
				var torqueC = TorqueControl.LockState == CheckState.Unchecked;
				// The checks run in order, so if all three are unchecked the result is
				// PowerAndRevolutions; any other case falls through to RevolutionsAndTorque.
				if (posginA && revolutionsB)
					return SelectedAnalysisParameters.PowerAndRevolutions;
				if (posginA && torqueC)
					return SelectedAnalysisParameters.PowerAndTorque;

				return SelectedAnalysisParameters.RevolutionsAndTorque;
			}
			set
			{
				switch (value)
				{
					// Values outside the three known pairs leave every lock unchanged.
					default:
						return;
					case SelectedAnalysisParameters.PowerAndRevolutions:
						UnlockControl(DrivePowerControl);
						UnlockControl(RevolutionsControl);
						LockControl(TorqueControl);
						break;
					case SelectedAnalysisParameters.RevolutionsAndTorque:
						LockControl(DrivePowerControl);
						UnlockControl(RevolutionsControl);
						UnlockControl(TorqueControl);
						break;
					case SelectedAnalysisParameters.PowerAndTorque:
						UnlockControl(DrivePowerControl);
						LockControl(RevolutionsControl);
						UnlockControl(TorqueControl);
						break;
				}
			}
		}

		public DriveParametersControl(IControlsData controlsData)
		{
			// Torque is the only input created locked, so the initial selection is power and
			// revolutions.
			_controlsData = controlsData;
			// create drive parameters
			Parent = new FrameControl
			{
				Label = Resources.IDS_DriveParameters,
				Orientation = GroupControlOrientation.Vertical
			};
			DrivePowerControl = new NumericInputControl
			{
				Unit = StandardUnits.Power.Watt,
				Label = Resources.IDS_Power,
				LockMode = ToolVisibility.Gadget,
				LockBehavior = ControlLockBehavior.OnDeactivate,
				LockState = CheckState.Unchecked,
				AllowVariable = true
			};
			Parent.Add(DrivePowerControl);

			RevolutionsControl = new NumericInputControl
			{
				Unit = StandardUnits.AngularVelocity.RevolutionsPerMinute,
				Label = Resources.IDS_RevolutionsNumber,
				LockMode = ToolVisibility.Gadget,
				LockBehavior = ControlLockBehavior.OnDeactivate,
				LockState = CheckState.Unchecked,
				AllowVariable = true
			};
			Parent.Add(RevolutionsControl);

			TorqueControl = new NumericInputControl
			{
				Unit = StandardUnits.Torque.NewtonMeter,
				Label = Resources.IDS_Torque,
				LockMode = ToolVisibility.Gadget,
				LockBehavior = ControlLockBehavior.OnDeactivate,
				LockState = CheckState.Checked,
				AllowVariable = true
			};
			Parent.Add(TorqueControl);

			DrivePowerControl.ChangesApplied += OnNumericInputControlValueChanged;
			RevolutionsControl.ChangesApplied += OnNumericInputControlValueChanged;
			TorqueControl.ChangesApplied += OnNumericInputControlValueChanged;

			_lastSelectedDriveParameter = RevolutionsControl;
			DrivePowerControl.Unlocked += OnDrivePowerControlUnlocked;
			RevolutionsControl.Unlocked += OnRevolutionsControlUnlocked;
			TorqueControl.Unlocked += OnTorqueControlUnlocked;

			DrivePowerControl.Locked += OnDrivePowerControlLocked;
			RevolutionsControl.Locked += OnRevolutionsControlLocked;
			TorqueControl.Locked += OnTorqueControlLocked;
		}

		private void OnNumericInputControlValueChanged(object sender, BaseEventArgs e)
		{
			// Every applied change in any of the three inputs reports an input change, with null
			// passed as the argument.
			_controlsData.TriggerInputChanged(null);
		}

		/// <summary>
		/// Unlocking one input also unlocks the other two and resets which control will be locked
		/// next.
		/// </summary>
		private void OnDrivePowerControlUnlocked(object sender, BaseEventArgs e)
		{
			_lastSelectedDriveParameter = RevolutionsControl;
			UnlockControl(RevolutionsControl);
			UnlockControl(TorqueControl);
		}

		private void OnRevolutionsControlUnlocked(object sender, BaseEventArgs e)
		{
			_lastSelectedDriveParameter = DrivePowerControl;
			UnlockControl(DrivePowerControl);
			UnlockControl(TorqueControl);
		}

		private void OnTorqueControlUnlocked(object sender, BaseEventArgs e)
		{
			_lastSelectedDriveParameter = DrivePowerControl;
			UnlockControl(DrivePowerControl);
			UnlockControl(RevolutionsControl);
		}

		private static void UnlockControl(NumericInputControl control)
		{
			// LockState is changed inside the control's SuppressEvents scope, so that these
			// programmatic changes are not meant to start the Locked or Unlocked handlers again.
			using (control.SuppressEvents())
			{
				control.LockState = CheckState.Unchecked;
			}
		}

		private void OnTorqueControlLocked(object sender, BaseEventArgs e)
		{
			RelockControls(TorqueControl, DrivePowerControl, RevolutionsControl);
		}

		private void OnRevolutionsControlLocked(object sender, BaseEventArgs e)
		{
			RelockControls(RevolutionsControl, DrivePowerControl, TorqueControl);
		}

		private void OnDrivePowerControlLocked(object sender, BaseEventArgs e)
		{
			RelockControls(DrivePowerControl, RevolutionsControl, TorqueControl);
		}

		/// <summary>
		/// Trace: torque is locked while the last selected control is revolutions. Revolutions is
		/// locked, torque and power are unlocked, and power becomes the control to lock next. The
		/// user's lock is therefore moved onto the remembered control, which alternates between the
		/// other two inputs.
		/// </summary>
		private void RelockControls(NumericInputControl current, NumericInputControl firstControl, NumericInputControl secondControl)
		{
			LockControl(_lastSelectedDriveParameter);
			UnlockControl(current);

			if (_lastSelectedDriveParameter == firstControl)
			{
				UnlockControl(secondControl);
				_lastSelectedDriveParameter = secondControl;
			}
			else
			{
				UnlockControl(firstControl);
				_lastSelectedDriveParameter = firstControl;
			}
		}

		private static void LockControl(NumericInputControl control)
		{
			using (control.SuppressEvents())
			{
				control.LockState = CheckState.Checked;
			}
		}
	}
}
