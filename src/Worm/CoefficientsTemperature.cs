/*
 * Builds the worm-gear strength tab for the temperature coefficients: an oil sump temperature
 * limit and a cooling capacity, each created, added to Parent and subscribed to dialog changes.
 * UpdateData pairs each control with its stored input value and its computed output value. It then
 * shows only the control that matches the selected lubrication type.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class CoefficientsTemperature : WormStrengthTabBase
    {
        public CoefficientsTemperature(DialogEvents dialogEvents) : base(dialogEvents)
        {
            OilSumpTemperatureLimilt_ThetaSlim = AddNumeric(Constants.WormStrengthParametersIso.OilSumpTemperatureLimilt_ThetaSlim, false);
            Parent.Add(OilSumpTemperatureLimilt_ThetaSlim);
            dialogEvents.SubscribeToChanges(OilSumpTemperatureLimilt_ThetaSlim);

            CoolingCapacity_PK = AddNumeric(Constants.WormStrengthParametersIso.CoolingCapacity_PK, false);
            Parent.Add(CoolingCapacity_PK);
            dialogEvents.SubscribeToChanges(CoolingCapacity_PK);
        }

        internal NumericInputControl OilSumpTemperatureLimilt_ThetaSlim { get; }
        internal NumericInputControl CoolingCapacity_PK { get; }

        public override void UpdateData(WormDialogHandler handler)
        {
            StrengthInputCoeffTemperature input = handler.Input.StrengthInput.IsoAndDin.Coeff.TemperatureTab;
            bool isSaved = handler.IsSaved;

            var temperatureOutputWindow = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Coefficient.TemperatureTab;

            // Returning here also skips the visibility step below, so both controls keep their
            // previous visibility.
            if (temperatureOutputWindow == null)
            {
                return;
            }

            UpdateData(OilSumpTemperatureLimilt_ThetaSlim, input.OilSumpTemperatureLimilt_ThetaSlim, temperatureOutputWindow.OilSumpTemperatureLimilt_ThetaSlim, isSaved);
            UpdateData(CoolingCapacity_PK, input.CoolingCapacity_PK, temperatureOutputWindow.CoolingCapacity_PK, isSaved);

            // Simple lubrication shows the oil sump temperature limit and hides cooling capacity,
            // and spray lubrication does the reverse. Since the type holds one value, at most one
            // branch runs. Any other lubrication type leaves both controls' visibility unchanged.
            if (handler.Input.StrengthInput.IsoAndDin.Lubrication.LubricationType == WormLubricationTypeByIso14521.SimpleLubrication)
            {
                OilSumpTemperatureLimilt_ThetaSlim.IsVisible = true;
                CoolingCapacity_PK.IsVisible = false;
            }
            if (handler.Input.StrengthInput.IsoAndDin.Lubrication.LubricationType == WormLubricationTypeByIso14521.SprayLubrication)
            {
                OilSumpTemperatureLimilt_ThetaSlim.IsVisible = false;
                CoolingCapacity_PK.IsVisible = true;
            }
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_StrengthIso_CoeffTemperature_Name;
        }
    }
}
