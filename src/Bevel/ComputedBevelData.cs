/*
 * Holds one Recalculate result. BevelGearData is always set by
 * CalculatedBevelGearData.Recalculate, while each analysis property is filled only when its flag
 * was requested and otherwise stays null.
 */
namespace SelroLia.Gears.Plugin.Bevel
{
    class ComputedBevelData
    {
        public BevelGearData BevelGearData { get; set; }
        public BevelStandardParameters BevelStandardParameters { get; set; }
        public BevelStandardParametersIso BevelStandardParametersIso { get; internal set; }
        public BevelStandardParametersDin BevelStandardParametersDin { get; internal set; }
        public BevelStandardOperationalСharacteristicsIso StrengthAnalysisIso { get; internal set; }
        public BevelStandardAccuracyParameters AccuracyAnalysisGost { get; internal set; }
        public BevelStandardAccuracyParametersIso AccuracyAnalysisIso { get; internal set; }
        public BevelStandardAccuracyParametersDin AccuracyAnalysisDin { get; internal set; }

        public ComputedBevelData()
        {
        }
    }
}
