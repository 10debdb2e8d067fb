/*
 * Shows a set of deviation results as a table of pinion/gear value pairs, followed by four single
 * backlash values that span both columns. The constructor builds every row once and keeps
 * references to them. ShowData then overwrites all of them from a Din21773Deviations result.
 * UpdateAvailability hides the backlash block outside Full edit mode. ShowData writes straight
 * into the stored controls, so it relies on the constructor having created them.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using static SelroLia.Gears.Plugin.Constants;

namespace SelroLia.Gears.Plugin
{
    internal class Din21773DeviationsControls : BaseResultsTable
    {
        public NumericControlPair OffsetXEms { get; private set; }
        public NumericControlPair OffsetXEm { get; private set; }
        public NumericControlPair OffsetXEmi { get; private set; }

        public NumericControlPair LengthChordScns { get; private set; }
        public NumericControlPair LengthChordScni { get; private set; }

        public NumericControlPair YLengthChordScnys { get; private set; }
        public NumericControlPair YLengthChordScnyi { get; private set; }

        public NumericControlPair GeneralNormalLengthWks { get; private set; }
        public NumericControlPair GeneralNormalLengthWki { get; private set; }

        public NumericControlPair DimensionMdKs { get; private set; }
        public NumericControlPair DimensionMdKi { get; private set; }

        public NumericControlPair DimensionDaMs { get; private set; }
        public NumericControlPair DimensionDaMi { get; private set; }

        /// <summary>
        /// Only this separator is stored, because UpdateAvailability must hide it together with the
        /// backlash rows after it; the earlier separators are never referenced again.
        /// </summary>
        private SeparatorControl _backlashSeparator { get; }

        public NumericWithStaticText JbnMax { get; set; }
        public NumericWithStaticText JbnMin { get; set; }
        public NumericWithStaticText JtMax { get; set; }
        public NumericWithStaticText JtMin { get; set; }



        /// <summary>
        /// Rows are created in five groups separated by AddSeparator calls, and the false argument
        /// is passed to every pair. The last separator is captured so it can be toggled with the
        /// backlash block.
        /// </summary>
        public Din21773DeviationsControls()
        {
            OffsetXEms = AddReadonlyControlPair(GeomResultsDin21773.OffsetXEms, false);
            OffsetXEm = AddReadonlyControlPair(GeomResultsDin21773.OffsetXEm, false);
            OffsetXEmi = AddReadonlyControlPair(GeomResultsDin21773.OffsetXEmi, false);

            AddSeparator();

            LengthChordScns = AddReadonlyControlPair(GeomResultsDin21773.LengthChordScns, false);
            LengthChordScni = AddReadonlyControlPair(GeomResultsDin21773.LengthChordScni, false);

            YLengthChordScnys = AddReadonlyControlPair(GeomResultsDin21773.YLengthChordScnys, false);
            YLengthChordScnyi = AddReadonlyControlPair(GeomResultsDin21773.YLengthChordScnyi, false);

            AddSeparator();

            GeneralNormalLengthWks = AddReadonlyControlPair(GeomResultsDin21773.GeneralNormalLengthWks, false);
            GeneralNormalLengthWki = AddReadonlyControlPair(GeomResultsDin21773.GeneralNormalLengthWki, false);

            AddSeparator();

            DimensionMdKs = AddReadonlyControlPair(GeomResultsDin21773.DimensionMdKs, false);
            DimensionMdKi = AddReadonlyControlPair(GeomResultsDin21773.DimensionMdKi, false);

            AddSeparator();

            DimensionDaMs = AddReadonlyControlPair(GeomResultsDin21773.DimensionDaMs, false);
            DimensionDaMi = AddReadonlyControlPair(GeomResultsDin21773.DimensionDaMi, false);

            _backlashSeparator = AddSeparator();

            // The backlash values are single numbers rather than pinion/gear pairs. That is why
            // they are added with ColumnPosition.BothColumns and why ShowData writes to their
            // inner NumericControl.
            JbnMax = AddNumericWithStaticText(GeomResultsDin21773.JbnMax, true, true, ColumnPosition.BothColumns);
            JbnMin = AddNumericWithStaticText(GeomResultsDin21773.JbnMin, true, true, ColumnPosition.BothColumns);
            JtMax = AddNumericWithStaticText(GeomResultsDin21773.JtMax, true, true, ColumnPosition.BothColumns);
            JtMin = AddNumericWithStaticText(GeomResultsDin21773.JtMin, true, true, ColumnPosition.BothColumns);
        }

        /// <summary>
        /// Copies each value of results into its matching control. results and
        /// results.Din21773Flankenspiel are dereferenced without checks, so neither may be null. No
        /// rounding is done in this method.
        /// </summary>
        internal void ShowData(Din21773Deviations results)
        {
            Set(		OffsetXEms,     results.OffsetXEms);
            Set(		OffsetXEm,      results.OffsetXEm);
            Set(		OffsetXEmi,     results.OffsetXEmi);

            Set(        LengthChordScns, results.LengthChordScns);
            Set(        LengthChordScni, results.LengthChordScni);

            Set(        YLengthChordScnys, results.YLengthChordScnys);
            Set(        YLengthChordScnyi, results.YLengthChordScnyi);

            Set(        GeneralNormalLengthWks, results.GeneralNormalLengthWks);
            Set(        GeneralNormalLengthWki, results.GeneralNormalLengthWki);

            Set(        DimensionMdKs, results.DimensionMdKs);
            Set(        DimensionMdKi, results.DimensionMdKi);

            Set(        DimensionDaMs, results.DimensionDaMs);
            Set(        DimensionDaMi, results.DimensionDaMi);

            // The four backlash values come from this nested object rather than from results
            // itself.
            var flankSpacing    = results.Din21773Flankenspiel;        

            Set(        JbnMax.NumericControl, flankSpacing.JbnMax); 
            Set(        JbnMin.NumericControl, flankSpacing.JbnMin);
            Set(        JtMax.NumericControl, flankSpacing.JtMax);
            Set(        JtMin.NumericControl, flankSpacing.JtMin);
        }

        /// <summary>
        /// The base update runs first, so the Full-mode rule below is applied after it to the
        /// backlash separator and its four rows. In any other mode all five are hidden, while the
        /// deviation pairs are left to the base logic.
        /// </summary>
        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();
            bool visible = _mode == GearEditMode.Full;

            _backlashSeparator.IsVisible = visible;
            JbnMax.IsVisible = visible;
            JbnMin.IsVisible = visible;
            JtMax.IsVisible = visible;
            JtMin.IsVisible = visible;
        }
    }
}
