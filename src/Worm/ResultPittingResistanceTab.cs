/*
 * Shows the pitting result, a mean contact stress value plus a pitting safety factor row with its
 * limit. It uses the same single-column layout as the deflection tab, and UpdateData fills both
 * from the pitting-resistance output window.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class ResultPittingResistanceTab : WormStrengthResultTabBase
    {
        public SingleParameter MeanContactStress_SigmaHm { get; }
        public ParameterLimitControls PittingSafetyFactor_SH { get; }

        public ResultPittingResistanceTab()
        {
            // Overrides the worm caption set by the base constructor and hides the gear headers,
            // leaving the pinion and pinion-limit headers.
            HeaderStaticTexts.PinionStatic.Text = Resources.IDS_WormGearing_StrengthIso_Result_Parameter;
            HeaderStaticTexts.GearLimitStatic.IsVisible = false;
            HeaderStaticTexts.GearStatic.IsVisible = false;

            // Keeps the pinion and pinion-limit columns and zeroes the two gear columns.
            WidthRatios[1] = 1; // Pinion
            WidthRatios[2] = 1; // PinionLimit
            WidthRatios[3] = 0; // Gear
            WidthRatios[4] = 0; // GearLimit

            MeanContactStress_SigmaHm = AddParameter(Constants.WormStrengthParametersIso.MeanContactStress_SigmaHm);
            // The safety factor row uses ParameterLimitControls so its limit can be shown in the
            // pinion-limit column.
            PittingSafetyFactor_SH = AddSingleControlsRow(Constants.WormStrengthParametersIso.PittingSafetyFactor_SH);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            var pittingResistanceOutputWindow = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Result.PittingResistanceTab;

            // Both members come from the result window, not the coefficient window read by the
            // input tab of the same name.
            MeanContactStress_SigmaHm.Fill(pittingResistanceOutputWindow.MeanContactStress_SigmaHm);
            PittingSafetyFactor_SH.Fill(pittingResistanceOutputWindow.PittingSafetyFactor_SH);
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_StrengthIso_ResultPittingResistance_Name;
        }
    }
}
