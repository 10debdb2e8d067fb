/*
 * Shows the wear results: the wheel normal flank loss, the wear path and a wear safety factor row
 * with its limit. The layout is single-column like the other result tabs, and UpdateData fills all
 * three from the wear-load-capacity output window.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class ResultWearLoadCapacityTab : WormStrengthResultTabBase
    {
        public SingleParameter WheelNormalFlankLoss_deltaWn { get; }
        public SingleParameter WearPath_sWm { get; }
        public ParameterLimitControls WearSafetyFactor_SW { get; }

        public ResultWearLoadCapacityTab()
        {
            // Replaces the worm caption from the base constructor and hides both gear headers.
            HeaderStaticTexts.PinionStatic.Text = Resources.IDS_WormGearing_StrengthIso_Result_Parameter;
            HeaderStaticTexts.GearLimitStatic.IsVisible = false;
            HeaderStaticTexts.GearStatic.IsVisible = false;

            // Only the pinion and pinion-limit columns keep a width share.
            WidthRatios[1] = 1; // Pinion
            WidthRatios[2] = 1; // PinionLimit
            WidthRatios[3] = 0; // Gear
            WidthRatios[4] = 0; // GearLimit

            // The two plain values come first, and the safety factor with its limit closes the
            // tab.
            WheelNormalFlankLoss_deltaWn = AddParameter(Constants.WormStrengthParametersIso.WheelNormalFlankLoss_deltaWn);
            WearPath_sWm = AddParameter(Constants.WormStrengthParametersIso.WearPath_sWm);
            WearSafetyFactor_SW = AddSingleControlsRow(Constants.WormStrengthParametersIso.WearSafetyFactor_SW);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            var wearLoadCapacityOutputWindow = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Result.WearLoadCapacityTab;

            // Each control reads the output-window member of the same name, in the order the rows
            // were added.
            WheelNormalFlankLoss_deltaWn.Fill(wearLoadCapacityOutputWindow.WheelNormalFlankLoss_deltaWn);
            WearPath_sWm.Fill(wearLoadCapacityOutputWindow.WearPath_sWm);
            WearSafetyFactor_SW.Fill(wearLoadCapacityOutputWindow.WearSafetyFactor_SW);
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_StrengthIso_ResultWearLoadCapacity_Name;
        }
    }
}
