/*
 * Groups what the GOST deviation calculation returns: the standard backlash values, the nominal
 * sizes with limits for a table, and the mid-tolerance values.
 */
namespace SelroLia.Gears.Plugin
{
    class GostControlParameterDeviations
    {
        public StandardAccuracyBacklash     StandardAccuracyBacklash { get; set; } = new StandardAccuracyBacklash();
        public GostDevietionsForTable       GostDevietionsForTable   { get; set; } = new GostDevietionsForTable();
        public MiddleToleranceRanges        MiddleToleranceRanges    { get; set; } = new MiddleToleranceRanges();
    }
}
