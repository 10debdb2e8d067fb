/*
 * Shows three efficiency results: total efficiency, total power loss and mean tooth friction
 * coefficient. They appear as plain parameters in one value column with no header row, and
 * UpdateData fills each one from the efficiency output window.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class ResultEfficiencyTab : WormStrengthResultTabBase
    {
        public SingleParameter TotalEfficiency_etages { get; }
        public SingleParameter TotalPowerLoss_PV { get; }
        public SingleParameter MeanToothFrictionCoefficient_muzm { get; }

        public ResultEfficiencyTab()
        {
            // The whole header row is hidden, so the worm caption set by the base constructor is
            // not shown on this tab.
            HeaderStaticTexts.IsVisible = false;

            // Only the pinion column keeps a nonzero ratio, because every row here is a single
            // value with no limit.
            WidthRatios[1] = 1; // Pinion
            WidthRatios[2] = 0; // PinionLimit
            WidthRatios[3] = 0; // Gear
            WidthRatios[4] = 0; // GearLimit

            TotalEfficiency_etages = AddParameter(Constants.WormStrengthParametersIso.TotalEfficiency_etages);
            TotalPowerLoss_PV = AddParameter(Constants.WormStrengthParametersIso.TotalPowerLoss_PV);
            MeanToothFrictionCoefficient_muzm = AddParameter(Constants.WormStrengthParametersIso.MeanToothFrictionCoefficient_muzm);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            var efficiencyOutputWindow = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Result.EfficiencyTab;

            // Each control is filled from the output-window member of the same name.
            TotalEfficiency_etages.Fill(efficiencyOutputWindow.TotalEfficiency_etages);
            TotalPowerLoss_PV.Fill(efficiencyOutputWindow.TotalPowerLoss_PV);
            MeanToothFrictionCoefficient_muzm.Fill(efficiencyOutputWindow.MeanToothFrictionCoefficient_muzm);
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_StrengthIso_ResultEfficiencyTab_Name;
        }
    }
}
