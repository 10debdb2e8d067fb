/*
 * Lays out DIN 3967 tooth thickness and backlash values in a two-column grid whose column headers
 * come from the worm and wheel tab resource names. Asne, Asni and Tsn are created as pairs with
 * one flag setting, and the four thickness values as pairs with the opposite setting. The four
 * backlash values are single controls spanning both columns. UpdateDataDin3967 refreshes the grid
 * from the handler. When saved, only the three allowance pairs are written from stored results.
 * When unsaved, the allowance that is not part of the chosen combination is locked read-only, and
 * every control is set from stored and computed values.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormAccuracyDIN3967Tab : BaseCoefficientControls
    {
        public NumericControlPair AsnePair { get; }
        public NumericControlPair AsniPair { get; }
        public NumericControlPair TsnPair { get; }
        public NumericControlPair NormalToothThicknessMax { get; }
        public NumericControlPair NormalToothThicknessMin { get; }
        public NumericControlPair AxialToothThicknessMax { get; }
        public NumericControlPair AxialToothThicknessMin { get; }
        public NumericInputControl NormalBacklashMax { get; }
        public NumericInputControl NormalBacklashMin { get; }
        public NumericInputControl AxialBacklashMax { get; }
        public NumericInputControl AxialBacklashMin { get; }

        internal WormAccuracyDIN3967Tab() : base(Resources.IDS_WormGearing_Accuracy_DinResults_3974Tab_WormTab, Resources.IDS_WormGearing_Accuracy_DinResults_3974Tab_WheelTab)
        {
            // The three allowance pairs use flags (false, true); the thickness pairs below use
            // (true, false). Keep each new pair consistent with its group.
            AsnePair = AddPair(Constants.WormAccuracyParametersDin.Asne, false, true);
            AsniPair = AddPair(Constants.WormAccuracyParametersDin.Asni, false, true);
            TsnPair = AddPair(Constants.WormAccuracyParametersDin.Tsn, false, true);
            NormalToothThicknessMax = AddPair(Constants.WormAccuracyParametersDin.NormalToothThicknessMax, true, false);
            NormalToothThicknessMin = AddPair(Constants.WormAccuracyParametersDin.NormalToothThicknessMin, true, false);
            AxialToothThicknessMax = AddPair(Constants.WormAccuracyParametersDin.AxialToothThicknessMax, true, false);
            AxialToothThicknessMin = AddPair(Constants.WormAccuracyParametersDin.AxialToothThicknessMin, true, false);


            // Backlash values are single controls spanning both columns rather than worm/wheel
            // pairs. They pass an empty string as the fourth argument.
            NormalBacklashMax = AddSingleParameter(Constants.WormAccuracyParametersDin.NormalBacklashMax, true, false, "", ColumnPosition.BothColumns);
            NormalBacklashMin = AddSingleParameter(Constants.WormAccuracyParametersDin.NormalBacklashMin, true, false, "", ColumnPosition.BothColumns);
            AxialBacklashMax = AddSingleParameter(Constants.WormAccuracyParametersDin.AxialBacklashMax, true, false, "", ColumnPosition.BothColumns);
            AxialBacklashMin = AddSingleParameter(Constants.WormAccuracyParametersDin.AxialBacklashMin, true, false, "", ColumnPosition.BothColumns);
        }

        public void UpdateDataDin3967(WormDialogHandler handler)
        {
            var results = handler.Input.AccuracyInput.Din.Din3967Results;
            var isSaved = handler.IsSaved;
            var computedData = handler.ComputedWormData.AccuracyDin;

            // With no computed DIN data, the grid keeps whatever it showed before, including its
            // previous read-only locks.
            if (computedData == null)
                return;

            // The saved branch writes only the three allowance pairs. Thickness and backlash
            // controls keep their previous contents.
            if (isSaved)
            {
                // Если сохраненается, то все параметры сохранены и выбор больше не важен
                UpdateParameter(AsnePair, results.Asne);
                UpdateParameter(AsniPair, results.Asni);
                UpdateParameter(TsnPair, results.Tsn);
            }
            else
            {
                // Each pair is locked exactly when its parameter is absent from the chosen
                // combination. For example, with AsneAndTsn, Asne gives false, Asni gives true and
                // Tsn gives false, so only Asni becomes read-only.
                AsnePair.SetReadonlyLock(results.ChosenParams == AccuracyDin3967ChosenParams.AsniAndTsn);
                AsniPair.SetReadonlyLock(results.ChosenParams == AccuracyDin3967ChosenParams.AsneAndTsn);
                TsnPair.SetReadonlyLock(results.ChosenParams == AccuracyDin3967ChosenParams.AsneAndAsni);

                // Locks are set before values, so each Set call sees the pair's final read-only
                // state. Each allowance gets both the stored result and the computed value.
                Set(AsnePair, results.Asne, computedData.BacklashDin3967.Param_Asne);
                Set(AsniPair, results.Asni, computedData.BacklashDin3967.Param_Asni);
                Set(TsnPair, results.Tsn, computedData.BacklashDin3967.Param_Tsn);

                // Thickness and backlash values take only the computed value, since the stored
                // results hold no counterpart for them.
                Set(NormalToothThicknessMax, computedData.ThicknessByTolerance.NormalToothThicknessMax);
                Set(NormalToothThicknessMin, computedData.ThicknessByTolerance.NormalToothThicknessMin);
                Set(AxialToothThicknessMax, computedData.ThicknessByTolerance.AxialToothThicknessMax);
                Set(AxialToothThicknessMin, computedData.ThicknessByTolerance.AxialToothThicknessMin);
                Set(NormalBacklashMax, computedData.ThicknessByTolerance.NormalBacklashMax);
                Set(NormalBacklashMin, computedData.ThicknessByTolerance.NormalBacklashMin);
                Set(AxialBacklashMax, computedData.ThicknessByTolerance.AxialBacklashMax);
                Set(AxialBacklashMin, computedData.ThicknessByTolerance.AxialBacklashMin);
            }
        }
    }
}
