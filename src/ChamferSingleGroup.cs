/*
 * Wraps one chamfer tooth group in a lockable group whose lock checkbox carries the enabled flag:
 * checked means disabled and unchecked means enabled. Tooth values pass straight through to the
 * inner group in both directions.
 */
namespace SelroLia.Gears.Plugin
{
	using SelroLia.Dialogs;

	using Resources = Properties.Resources;

	class SingleChamferToothGroup : GroupControl
	{
		private ChamferToothGroup _chamfer;

		public SingleChamferToothGroup(IControlsData controlsData) 
		{
			_chamfer = new ChamferToothGroup(controlsData);
			Children.Add(_chamfer);
			LockBehavior = ControlLockBehavior.Disable;
			LockMode = ToolVisibility.Default;
			Label = Resources.IDS_ChamferGroupTitle;
		}

		public void LoadData(ChamferToothParameters parameters, bool enabled)
		{
			if (enabled)
				LockState = CheckState.Unchecked;
			else
				LockState = CheckState.Checked;

			_chamfer.LoadData(parameters);
		}

		/// <summary>
		/// The enabled flag is written back through ref from the lock state, after the inner group
		/// has copied its values.
		/// </summary>
		internal void LoadDataFromControls(ChamferToothParameters parameters, ref bool enabled)
		{
			_chamfer.LoadDataFromControls(parameters);
			enabled = LockState == CheckState.Unchecked;
		}

		internal virtual void UpdateAvailability()
		{
			_chamfer.UpdateAvailability();
		}
	}
}
