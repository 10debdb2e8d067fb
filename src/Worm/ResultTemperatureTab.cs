/*
 * Result tab for the temperature part of the ISO/DIN strength calculation. The constructor sets a
 * single-value layout and adds rows for wheel bulk temperature, oil sump temperature and the
 * temperature safety factor. UpdateData refills those rows from the computed data held by the
 * dialog handler.
 */
using SelroLia.DOCFlow;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    class ResultTemperatureTab : WormStrengthResultTabBase
    {
        public SingleParameter WheelBulkTemperature_ThetaM { get; }
        public SingleParameter OilSumpTemperature_ThetaS { get; }
        public ParameterLimitControls TemperatureSafetyFactor_ST { get; set; }

        public ResultTemperatureTab()
        {
            HeaderStaticTexts.PinionStatic.Text = Resources.IDS_WormGearing_StrengthIso_Result_Parameter;
            HeaderStaticTexts.GearLimitStatic.IsVisible = false;
            HeaderStaticTexts.GearStatic.IsVisible = false;

            // Columns 3 and 4 get zero width, leaving columns 1 and 2 equally wide. This matches
            // the gear headers hidden just above.
            WidthRatios[1] = 1;
            WidthRatios[2] = 1;
            WidthRatios[3] = 0;
            WidthRatios[4] = 0;

            WheelBulkTemperature_ThetaM = AddParameter(Constants.WormStrengthParametersIso.WheelBulkTemperature_ThetaM);
            OilSumpTemperature_ThetaS = AddParameter(Constants.WormStrengthParametersIso.OilSumpTemperature_ThetaS);
            TemperatureSafetyFactor_ST = AddSingleControlsRow(Constants.WormStrengthParametersIso.TemperatureSafetyFactor_ST);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            // Reaches the results through the handler's ComputedWormData chain without null
            // checks, so computed strength results must exist before UpdateData runs.
            WormResultCalculation.ResultWindow.Temperature temperatureTab = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Result.TemperatureTab;
            WheelBulkTemperature_ThetaM.Fill(temperatureTab.WheelBulkTemperature_ThetaM);
            OilSumpTemperature_ThetaS.Fill(temperatureTab.OilSumpTemperature_ThetaS.Value);
            // When ValidRangeByStandard is false, the oil sump row switches to many-values mode
            // with an out-of-range text. The else branch clears the flag, so a later valid result
            // shows its value again.
            if (!temperatureTab.OilSumpTemperature_ThetaS.ValidRangeByStandard)
            {
                OilSumpTemperature_ThetaS.Parameter.ManyValuesText = Resources.IDS_WormGearing_StrengthIso_NonValidRangeByStandard;
                OilSumpTemperature_ThetaS.Parameter.IsManyValues = true;
            }
            else
            {
                OilSumpTemperature_ThetaS.Parameter.IsManyValues = false;
            }
            TemperatureSafetyFactor_ST.Fill(temperatureTab.TemperatureSafetyFactor_ST);
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_StrengthIso_ResultTemperature_Name;
        }
    }
}
