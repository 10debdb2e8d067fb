/*
 * Result container for one calculation run: geometry, accuracy and standard-control results stay
 * null until computed, while binding info, messages and the ISO strength result start as empty
 * instances and so are not null unless reassigned.
 */
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin.Worm
{
    /// <summary> Вычисленные червячные данные </summary>
    internal class ComputedWormData
    {
        internal WormGearData? WormGearData { get; set; }
        internal WormStandardAccuracyParameters? AccuracyGost { get; set; }
        internal WormStandardAccuracyParametersDin? AccuracyDin { get; set; }
        internal WormStandardParameters? StandardControll { get; set; }

        internal WormBindingGeometry.Info BindingInfo { get; set; } = new WormBindingGeometry.Info();
        internal List<ResultMessage> Messages { get; set; } = new List<ResultMessage>();

        internal WormStandardOperationalСharacteristicsIso StrengthIsoDin { get; set; } = new WormStandardOperationalСharacteristicsIso();
    }
}
