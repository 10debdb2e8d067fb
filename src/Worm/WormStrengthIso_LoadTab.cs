/*
 * Builds the load group of the ISO/DIN worm strength dialog and moves its values between the
 * controls and the Loading section of the strength input. The constructor creates each control,
 * adds it to the group and registers it with the dialog events so that edits are reported.
 * UpdateData then runs in one direction, chosen by the handler's IsSaved flag: it either writes
 * control values into the model or loads model values into the controls.
 */
using SelroLia.Dialogs;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
	class WormStrengthIsoLoadTab
	{
		/// <summary>
		/// The initializer's group is replaced by the labelled one built in the constructor, so
		/// callers only see that one.
		/// </summary>
		internal GroupControl Parent { get; } = new GroupControl();

		internal WormDrivingTypeByIso14521Select WormDrivingTypeByIso14521 { get; }
		internal WormPowerInputTypeSelect WormPowerInputType { get; }
		public NumericInputControl NominalOutputTorque_TN { get; }
		public NumericInputControl RotationalSpeed_n { get; }
		public NumericInputControl DynamicFactor_KA { get; }
		public NumericInputControl LifeTime_Lh { get; }
		public NumericInputControl StartPerHourNumber_NS { get; }

		public WormStrengthIsoLoadTab(DialogEvents dialogEvents)
		{
			Parent = new GroupControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_Title
			};

			WormDrivingTypeByIso14521 = Parent.Add(new WormDrivingTypeByIso14521Select());
			// Each control is subscribed right after it is added, so changes to it reach the
			// shared DialogEvents.
			dialogEvents.SubscribeToChanges(WormDrivingTypeByIso14521);

			WormPowerInputType = Parent.Add(new WormPowerInputTypeSelect());
			dialogEvents.SubscribeToChanges(WormPowerInputType);

			NominalOutputTorque_TN = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_NominalOutputTorque,
				AllowVariable = true,
				Unit = StandardUnits.Torque.NewtonMeter
			});
			dialogEvents.SubscribeToChanges(NominalOutputTorque_TN);

			RotationalSpeed_n = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_RotationalSpeed,
				AllowVariable = true,
				Unit = StandardUnits.AngularVelocity.RevolutionsPerMinute
			});
			dialogEvents.SubscribeToChanges(RotationalSpeed_n);

			DynamicFactor_KA = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_DynamicFactor,
				AllowVariable = true
			});
			dialogEvents.SubscribeToChanges(DynamicFactor_KA);

			LifeTime_Lh = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_LifeTime,
				AllowVariable = true,
				Unit = StandardUnits.Time.Hour
			});
			dialogEvents.SubscribeToChanges(LifeTime_Lh);

			StartPerHourNumber_NS = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_StartPerHourNumber,
				AllowVariable = true
			});
			dialogEvents.SubscribeToChanges(StartPerHourNumber_NS);
		}

		public void UpdateData(WormDialogHandler dialogHandler)
		{
			var loading = dialogHandler.Input.StrengthInput.IsoAndDin.Loading;

			// Enum selects are synced by hand: with IsSaved true the selection is written to the
			// model, otherwise the model's value is loaded into the select.
			if (dialogHandler.IsSaved)
				loading.DrivingType = WormDrivingTypeByIso14521.SelectedEnum;
			else
				WormDrivingTypeByIso14521.Load(loading.DrivingType);

			if (dialogHandler.IsSaved)
				loading.PowerInputType = WormPowerInputType.SelectedEnum;
			else
				WormPowerInputType.Load(loading.PowerInputType);

			// Numeric inputs take the same IsSaved flag and pick the direction themselves.
			NominalOutputTorque_TN.UpdateData(loading.NominalOutputTorque_TN, dialogHandler.IsSaved);
			RotationalSpeed_n.UpdateData(loading.RotationalSpeed_n, dialogHandler.IsSaved);
			DynamicFactor_KA.UpdateData(loading.DynamicFactor_KA, dialogHandler.IsSaved);
			LifeTime_Lh.UpdateData(loading.LifeTime_Lh, dialogHandler.IsSaved);
			StartPerHourNumber_NS.UpdateData(loading.StartPerHourNumber_NS, dialogHandler.IsSaved);
		}
	}
}
