/*
 * Extends the per-tooth chamfer group for the gear side with a toggle whose checked state decides
 * whether the group's other controls are enabled. Both load paths set the toggle with its events
 * suppressed and then re-apply the lock. When the user flips the toggle, it only reports an input
 * change through the shared controls data.
 */
namespace SelroLia.Gears.Plugin
{
	using System;
	using System.Windows;
	using SelroLia;
	using SelroLia.Dialogs;
	using SelroLia.Model;
	using SelroLia.Drawing;

	using Math = System.Math;

	using Resources = Properties.Resources;

	class ChamferGearGroup : ChamferToothGroup
	{
		public ToggleControl SameAsPinionControl { get; private set; }

		private readonly IControlsData _controlsData;

		public ChamferGearGroup(IControlsData controlsData) : base(controlsData)
		{
			_controlsData = controlsData;
			SameAsPinionControl = new ToggleControl
			{
				Label = Resources.IDS_SameAsPinion,
				CheckState = CheckState.Unchecked,
			};
			SameAsPinionControl.CheckedChanged += OnCheckedChanged;

			Children.Add(SameAsPinionControl);
		}

		/// <summary>
		/// This handler does not call UpdateLock, so the enabled state changes only on the next
		/// load or UpdateAvailability call.
		/// </summary>
		private void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			_controlsData.TriggerInputChanged();
		}

		/// <summary>
		/// Enables every child except the toggle only when the toggle is checked, so the toggle
		/// itself always stays usable.
		/// </summary>
		private void UpdateLock()
		{
			bool enabled = SameAsPinionControl.CheckState == CheckState.Checked;
			foreach (var child in Children)
			{
				if (child != SameAsPinionControl)
					child.IsEnabled = enabled;
			}
		}

		internal void LoadData(ChamferParameters parameters)
		{
			// Events are suppressed so that setting the toggle here does not report an input
			// change.
			using(SameAsPinionControl.SuppressEvents())
			{
				// When the parameters share the pinion values, the pinion values are shown and the
				// toggle ends unchecked, which UpdateLock turns into disabled children.
				if (parameters.SameAsPinionGearParameters)
				{
					LoadData(parameters.Pinion);
					SameAsPinionControl.CheckState = CheckState.Unchecked;
				}
				else
				{
					LoadData(parameters.Gear);
					SameAsPinionControl.CheckState = CheckState.Checked;
				}
				UpdateLock();
			}
		}

		internal override void UpdateAvailability()
		{
			base.UpdateAvailability();
			UpdateLock();
		}

		internal void LoadFromIntermediate(DialogData data)
		{
			using (SameAsPinionControl.SuppressEvents())
			{
				// Unlike LoadData, the else branch leaves the tooth values untouched and sets only
				// the toggle.
				if (data.ChamferParameters.SameAsPinionGearParameters)
				{
					LoadData(data.ChamferParameters.Pinion);
					SameAsPinionControl.CheckState = CheckState.Unchecked;
				}
				else
					SameAsPinionControl.CheckState = CheckState.Checked;
				UpdateLock();
			}
		}
	}
}
