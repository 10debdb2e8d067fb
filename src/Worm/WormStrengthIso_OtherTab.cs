/*
 * Builds the other-parameters group of the ISO/DIN worm strength dialog: accuracy grade and
 * bearing type selects, three bearing spacings, rim thickness and ambient temperature. The
 * constructor adds and subscribes each control. UpdateData writes the controls into the Other
 * section of the strength input when IsSaved is true, and loads them from it otherwise.
 */
using SelroLia.Dialogs;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
	class WormStrengthIsoOtherTab
	{
		internal GroupControl Parent { get; } = new GroupControl();

		internal WormAccordingAccuracyGradeDINByIso14521Select AccuracyGradeDIN { get; }
		internal WormBearingTypeByIso14521Select BearingType { get; }
		public NumericInputControl BearingSpacing_l1 { get; }
		public NumericInputControl BearingSpacing_l11 { get; }
		public NumericInputControl BearingSpacing_l12 { get; }
		public NumericInputControl RimThickness_sk { get; }
		public NumericInputControl AmbientTemperature_Theta0 { get; }

		public WormStrengthIsoOtherTab(DialogEvents dialogEvents)
		{
			Parent = new GroupControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_Title
			};

			AccuracyGradeDIN = Parent.Add(new WormAccordingAccuracyGradeDINByIso14521Select());
			dialogEvents.SubscribeToChanges(AccuracyGradeDIN);

			BearingType = Parent.Add(new WormBearingTypeByIso14521Select());
			dialogEvents.SubscribeToChanges(BearingType);

			// The three bearing spacings and the rim thickness get a lock tool with control-level
			// lock behavior; the ambient temperature input does not.
			BearingSpacing_l1 = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l1,
				AllowVariable = true,
				Unit = StandardUnits.Length.Millimeter,
				LockMode = ToolVisibility.Enabled,
				LockBehavior = ControlLockBehavior.Control
			});
			dialogEvents.SubscribeToChanges(BearingSpacing_l1);

			BearingSpacing_l11 = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l11,
				AllowVariable = true,
				Unit = StandardUnits.Length.Millimeter,
				LockMode = ToolVisibility.Enabled,
				LockBehavior = ControlLockBehavior.Control
			});
			dialogEvents.SubscribeToChanges(BearingSpacing_l11);

			BearingSpacing_l12 = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l12,
				AllowVariable = true,
				Unit = StandardUnits.Length.Millimeter,
				LockMode = ToolVisibility.Enabled,
				LockBehavior = ControlLockBehavior.Control
			});
			dialogEvents.SubscribeToChanges(BearingSpacing_l12);

			RimThickness_sk = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_RimThickness,
				AllowVariable = true,
				Unit = StandardUnits.Length.Millimeter, 
				LockMode = ToolVisibility.Enabled,
				LockBehavior = ControlLockBehavior.Control
			});
			dialogEvents.SubscribeToChanges(RimThickness_sk);

			// Ambient temperature is entered in degrees Celsius, like the lubricant tab's oil
			// temperatures.
			AmbientTemperature_Theta0 = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_AmbientTemperature,
				AllowVariable = true,
				Unit = StandardUnits.Temperature.CelsiusDegree
			});
			dialogEvents.SubscribeToChanges(AmbientTemperature_Theta0);
		}

		public void UpdateData(WormDialogHandler dialogHandler)
		{
			var other = dialogHandler.Input.StrengthInput.IsoAndDin.Other;

			// Enum selects are saved or loaded by hand, since they are not synced through an
			// UpdateData call like the numeric inputs.
			if (dialogHandler.IsSaved)
				other.AccordingAccuracyGradeDIN = AccuracyGradeDIN.SelectedEnum;
			else
				AccuracyGradeDIN.Load(other.AccordingAccuracyGradeDIN);

			if (dialogHandler.IsSaved)
				other.BearingType = BearingType.SelectedEnum;
			else
				BearingType.Load(other.BearingType);

			// Each numeric input receives its model value and the IsSaved flag and handles the
			// direction itself; locked and unlocked inputs are treated the same here.
			BearingSpacing_l1.UpdateData(other.BearingSpacing_l1, dialogHandler.IsSaved);
			BearingSpacing_l11.UpdateData(other.BearingSpacing_l11, dialogHandler.IsSaved);
			BearingSpacing_l12.UpdateData(other.BearingSpacing_l12, dialogHandler.IsSaved);
			RimThickness_sk.UpdateData(other.RimThickness_sk, dialogHandler.IsSaved);
			AmbientTemperature_Theta0.UpdateData(other.AmbientTemperature_Theta0, dialogHandler.IsSaved);
		}
	}
}
