/*
 * Builds the lubricant group of the ISO/DIN worm strength dialog and syncs it with the Lubrication
 * section of the strength input. The constructor creates two enum selects, three housing toggles
 * and six numeric inputs, and subscribes each to the dialog events. UpdateData first restricts the
 * additive choices based on the wheel material. It then saves or loads the selects and shows
 * either the housing toggles or the spray fields, depending on the lubrication type. Finally it
 * saves or loads the toggles and the numeric values.
 */
using SelroLia.Dialogs;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
	class WormStrengthIsoLubricantTab
	{
		/// <summary>
		/// The initializer instance is replaced in the constructor by the labelled group.
		/// </summary>
		internal GroupControl Parent { get; } = new GroupControl();

		internal WormLubricationTypeByIso14521Select LubricationType { get; }
		internal WormLubricationAdditiveTypeByIso14521Select LubricationAdditiveType { get; }
		public NumericInputControl KinematicViscosity_nu40 { get; }
		public NumericInputControl KinematicViscosity_nu100 { get; }
		public NumericInputControl LubricantDensity_rooil { get; }
		public ToggleControl WellRibbedHousingMadeOutOfCastIron { get; }
		public ToggleControl HousingWithFan { get; }
		public ToggleControl ImmersedWheel { get; }
		public NumericInputControl OilEntranceTemperature_Thetain { get; }
		public NumericInputControl OilEntranceTemperature_Thetaout { get; }
		public NumericInputControl SprayQuantity_Qoil { get; }

		public WormStrengthIsoLubricantTab(DialogEvents dialogEvents)
		{
			Parent = new GroupControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_Title
			};

			LubricationType = Parent.Add(new WormLubricationTypeByIso14521Select());
			dialogEvents.SubscribeToChanges(LubricationType);

			LubricationAdditiveType = Parent.Add(new WormLubricationAdditiveTypeByIso14521Select());
			dialogEvents.SubscribeToChanges(LubricationAdditiveType);

			KinematicViscosity_nu40 = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_KinematicViscosity40,
				AllowVariable = true,
				Unit = StandardUnits.KinematicViscosity.SquareMillimeterPerSecond
			});
			dialogEvents.SubscribeToChanges(KinematicViscosity_nu40);

			KinematicViscosity_nu100 = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_KinematicViscosity100,
				AllowVariable = true,
				Unit = StandardUnits.KinematicViscosity.SquareMillimeterPerSecond
			});
			dialogEvents.SubscribeToChanges(KinematicViscosity_nu100);

			LubricantDensity_rooil = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricantDensity,
				AllowVariable = true,
				Unit = StandardUnits.Density.GramPerCubicCentimeter
			});
			dialogEvents.SubscribeToChanges(LubricantDensity_rooil);

			WellRibbedHousingMadeOutOfCastIron = Parent.Add(new ToggleControl
			{
				Text = Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_WellRibbedHousingMadeOutOfCastIron
			});
			dialogEvents.SubscribeToChanges(WellRibbedHousingMadeOutOfCastIron);

			HousingWithFan = Parent.Add(new ToggleControl
			{
				Text = Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_HousingWithFan
			});
			dialogEvents.SubscribeToChanges(HousingWithFan);

			ImmersedWheel = Parent.Add(new ToggleControl
			{
				Text = Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_ImmersedWheel
			});
			dialogEvents.SubscribeToChanges(ImmersedWheel);

			OilEntranceTemperature_Thetain = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_OilEntranceTemperatureIn,
				AllowVariable = true,
				Unit = StandardUnits.Temperature.CelsiusDegree
			});
			dialogEvents.SubscribeToChanges(OilEntranceTemperature_Thetain);

			OilEntranceTemperature_Thetaout = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_OilEntranceTemperatureOut,
				AllowVariable = true,
				Unit = StandardUnits.Temperature.CelsiusDegree
			});
			dialogEvents.SubscribeToChanges(OilEntranceTemperature_Thetaout);

			SprayQuantity_Qoil = Parent.Add(new NumericInputControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_LubricantTab_SprayQuantity,
				AllowVariable = true,
				Unit = StandardUnits.FlowRate.CubicMeterPerSecond
			});
			dialogEvents.SubscribeToChanges(SprayQuantity_Qoil);
		}

		public void UpdateData(WormDialogHandler dialogHandler)
		{
			var lubrication = dialogHandler.Input.StrengthInput.IsoAndDin.Lubrication;
			
			// Polyglycol is disabled when the wheel is aluminium bronze under whichever standard
			// is active: the ISO material field counts only with Iso14521, and the DIN field only
			// with Din3996. For example, ISO material AluminiumBronze with standard Din3996 leaves
			// Polyglycol enabled. The wheel tab applies the reverse rule and disables
			// AluminiumBronze once Polyglycol is the stored additive.
			if ((dialogHandler.Input.StrengthInput.IsoAndDin.Material.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze &&
				 dialogHandler.Input.StrengthInput.Standard == WormStrengthStandard.Iso14521) ||
				 (dialogHandler.Input.StrengthInput.IsoAndDin.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.AluminiumBronze &&
				 dialogHandler.Input.StrengthInput.Standard == WormStrengthStandard.Din3996))
				LubricationAdditiveType.SetEnumItemEnabled(WormLubricationAdditiveTypeByIso14521.Polyglycol, false);
			else
				LubricationAdditiveType.SetEnumItemEnabled(WormLubricationAdditiveTypeByIso14521.Polyglycol, true);
			
			// This runs after the Polyglycol rule above, so a load happens with that item's
			// enabled state already set.
			if (dialogHandler.IsSaved)
				lubrication.LubricationType = LubricationType.SelectedEnum;
			else
				LubricationType.Load(lubrication.LubricationType);

			if (dialogHandler.IsSaved)
				lubrication.LubricationAdditiveType = LubricationAdditiveType.SelectedEnum;
			else
				LubricationAdditiveType.Load(lubrication.LubricationAdditiveType);

			// The flag is true for every lubrication type except SprayLubrication. It is read from
			// the model after the save or load above, so it reflects the value just stored or just
			// loaded. With SprayLubrication the flag is false, so the three housing toggles are
			// hidden and the two oil temperatures and the spray quantity are shown; any other type
			// does the opposite.
			var isSprayLubrication = true;
			
			if (lubrication.LubricationType == WormLubricationTypeByIso14521.SprayLubrication)
				isSprayLubrication = false;

			WellRibbedHousingMadeOutOfCastIron.IsVisible = isSprayLubrication;
			HousingWithFan.IsVisible = isSprayLubrication;
			ImmersedWheel.IsVisible = isSprayLubrication;
			OilEntranceTemperature_Thetain.IsVisible = !isSprayLubrication;
			OilEntranceTemperature_Thetaout.IsVisible = !isSprayLubrication;
			SprayQuantity_Qoil.IsVisible = !isSprayLubrication;

			if (dialogHandler.IsSaved)
			{
				// IsChecked is nullable, and an unset toggle is stored as false.
				lubrication.WellRibbedHousingMadeOutOfCastIron = WellRibbedHousingMadeOutOfCastIron.IsChecked.GetValueOrDefault();
				lubrication.HousingWithFan = HousingWithFan.IsChecked.GetValueOrDefault();
				lubrication.ImmersedWheel = ImmersedWheel.IsChecked.GetValueOrDefault();
			}
			else
			{
				// Loading sets each toggle inside its own SuppressEvents scope, so the
				// programmatic change is made with that control's events held back; each scope is
				// disposed before the next toggle is set.
				using (WellRibbedHousingMadeOutOfCastIron.SuppressEvents())
					WellRibbedHousingMadeOutOfCastIron.IsChecked = lubrication.WellRibbedHousingMadeOutOfCastIron;
			
				using (HousingWithFan.SuppressEvents())
					HousingWithFan.IsChecked = lubrication.HousingWithFan;
			
				using (ImmersedWheel.SuppressEvents())
					ImmersedWheel.IsChecked = lubrication.ImmersedWheel;
			}

			// Numeric values are saved or loaded whether or not their control is visible, so the
			// values for the other lubrication type stay in the model.
			KinematicViscosity_nu40.UpdateData(lubrication.KinematicViscosity_nu40, dialogHandler.IsSaved);
			KinematicViscosity_nu100.UpdateData(lubrication.KinematicViscosity_nu100, dialogHandler.IsSaved);
			LubricantDensity_rooil.UpdateData(lubrication.LubricantDensity_rooil, dialogHandler.IsSaved);
			OilEntranceTemperature_Thetain.UpdateData(lubrication.OilEntranceTemperature_Thetain, dialogHandler.IsSaved);
			OilEntranceTemperature_Thetaout.UpdateData(lubrication.OilEntranceTemperature_Thetaout, dialogHandler.IsSaved);
			SprayQuantity_Qoil.UpdateData(lubrication.SprayQuantity_Qoil, dialogHandler.IsSaved);
		}
	}
}
