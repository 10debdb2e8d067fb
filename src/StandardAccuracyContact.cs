/*
 * Groups the contact tolerances for a gear pair; each is one value for the whole pair rather than
 * one per wheel, and each is filled from Table11 in StandardAccuracyParameters.
 */
namespace SelroLia.Gears.Plugin
{
    class StandardAccuracyContact
    {
        public AccuracyDataObj ParameterFpxn { get; set; } = new AccuracyDataObj();
        public AccuracyDataObj ParameterFk { get; set; } = new AccuracyDataObj();
        public AccuracyDataObj ParameterFbeta { get; set; } = new AccuracyDataObj();
        public AccuracyDataObj Parameter_fx { get; set; } = new AccuracyDataObj();
        public AccuracyDataObj Parameter_fy { get; set; } = new AccuracyDataObj();
    }
}
