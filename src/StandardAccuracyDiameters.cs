/*
 * Pinion and gear pairs for the tip diameter deviation E_da and tolerance T_da, in micrometres.
 */
namespace SelroLia.Gears.Plugin
{
    class StandardAccuracyDiameters
    {
        public AccuracyDataPair ParameterEda
        {
            get;
            set;
        } = new AccuracyDataPair();
        public AccuracyDataPair ParameterTda
        {
            get;
            set;
        } = new AccuracyDataPair();
    }
}
