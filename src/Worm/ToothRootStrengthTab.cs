/*
 * Result tab for tooth root strength in the ISO/DIN strength calculation. It builds a single-value
 * layout with a shear stress row and a breakage safety factor row, and UpdateData copies both
 * values from the computed results on every call.
 */
using SelroLia.DOCFlow;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    class ResultToothRootStrengthTab : WormStrengthResultTabBase
    {
        public SingleParameter ShearStressAtToothRoot_tauF { get; }
        public ParameterLimitControls ToothBreakageSafetyFactor_SF { get; }

        public ResultToothRootStrengthTab()
        {
            HeaderStaticTexts.PinionStatic.Text = Resources.IDS_WormGearing_StrengthIso_Result_Parameter;
            HeaderStaticTexts.GearLimitStatic.IsVisible = false;
            HeaderStaticTexts.GearStatic.IsVisible = false;

            // This is the same column setup as the temperature tab: columns 3 and 4 have zero
            // width.
            WidthRatios[1] = 1;
            WidthRatios[2] = 1;
            WidthRatios[3] = 0;
            WidthRatios[4] = 0;

            ShearStressAtToothRoot_tauF = AddParameter(Constants.WormStrengthParametersIso.ShearStressAtToothRoot_tauF);
            ToothBreakageSafetyFactor_SF = AddSingleControlsRow(Constants.WormStrengthParametersIso.ToothBreakageSafetyFactor_SF);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            // The handler's ComputedWormData chain is read without null checks, so computed
            // strength results must exist when this runs.
            WormResultCalculation.ResultWindow.ToothRootStrength toothRootStrengthTab = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Result.ToothRootStrengthTab;
            ShearStressAtToothRoot_tauF.Fill(toothRootStrengthTab.ShearStressAtToothRoot_tauF);
            ToothBreakageSafetyFactor_SF.Fill(toothRootStrengthTab.ToothBreakageSafetyFactor_SF);
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_StrengthIso_ResultToothRootStrength_Name;
        }
    }
}
