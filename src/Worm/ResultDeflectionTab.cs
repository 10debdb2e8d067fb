/*
 * Shows the worm deflection result and its safety factor as a single-column result grid.
 * UpdateData copies both values straight from the deflection output window into the display
 * controls.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class ResultDeflectionTab : WormStrengthResultTabBase
    {
        public SingleParameter WormDeflection_deltam { get; }
        public ParameterLimitControls DeflectionSafetyFactor_Sdelta { get; }

        public ResultDeflectionTab()
        {
            // This replaces the worm caption set by the base constructor, which runs first. Only
            // the pinion and pinion-limit headers stay visible.
            HeaderStaticTexts.PinionStatic.Text = Resources.IDS_WormGearing_StrengthIso_Result_Parameter;
            HeaderStaticTexts.GearLimitStatic.IsVisible = false;
            HeaderStaticTexts.GearStatic.IsVisible = false;

            // The ratios keep the pinion and pinion-limit columns and zero the gear columns whose
            // headers are hidden above.
            WidthRatios[1] = 1; // Pinion
            WidthRatios[2] = 1; // PinionLimit
            WidthRatios[3] = 0; // Gear
            WidthRatios[4] = 0; // GearLimit

            WormDeflection_deltam = AddParameter(Constants.WormStrengthParametersIso.WormDeflection_deltam);
            // The safety factor is added as a single controls row, which gives it the
            // ParameterLimitControls type used to show its limit.
            DeflectionSafetyFactor_Sdelta = AddSingleControlsRow(Constants.WormStrengthParametersIso.DeflectionSafetyFactor_Sdelta);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            var deflectionOutputWindow = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Result.DeflectionTab;

            // Unlike the coefficient tabs, there is no null check on the output window before
            // reading it.
            WormDeflection_deltam.Fill(deflectionOutputWindow.WormDeflection_deltam);
            DeflectionSafetyFactor_Sdelta.Fill(deflectionOutputWindow.DeflectionSafetyFactor_Sdelta);
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_StrengthIso_ResultDeflection_Name;
        }
    }
}
