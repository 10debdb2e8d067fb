/*
 * Holds the smooth-operation tolerance pairs, one value for the pinion and one for the gear, and
 * derives f_zz from a table f_zz0. Calculation_fzz scales the axial overlap coefficient by a
 * grade-dependent factor, then picks one of three fractions of f_zz0 according to where that
 * product falls.
 */
namespace SelroLia.Gears.Plugin
{
    class StandardAccuracySmoothOperation
    {
        public AccuracyDataPair Parameter_fdashi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fpb { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fpt { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_ff { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fDoubledashi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fzz0 { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fzz { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fzk { get; set; } = new AccuracyDataPair();

        public static double Calculation_fzz(int accuracyGrade, EstimatedParameters estimatedParameters, TypeModelData typeModelData, double parameter_fzz0)
        {
            //коэфф. осевого перекрытия
            double epsbeta = OverlapCoefficient.EpsilonBeta(estimatedParameters, typeModelData);

            double parameter_fzz_calc;
            // Grades 5 to 8 each have their own factor; any other grade falls through to 0.85.
            if (accuracyGrade == 5)
            {
                parameter_fzz_calc = 0.72 * epsbeta;
            }
            else if (accuracyGrade == 6)
            {
                parameter_fzz_calc = 0.58 * epsbeta;
            }
            else if (accuracyGrade == 7)
            {
                parameter_fzz_calc = 0.46 * epsbeta;
            }
            else if (accuracyGrade == 8)
            {
                parameter_fzz_calc = 0.36 * epsbeta;
            }
            else
            {
                parameter_fzz_calc = 0.85 * epsbeta;
            }


            double parameter_fzz;
            // A product up to 0.58 gives 0.6·f_zz0, up to 0.67 gives 0.4·f_zz0, and above that
            // 0.3·f_zz0. Example: grade 7 and epsbeta 1.3 give 0.46·1.3 = 0.598, which falls in
            // the middle band, so an f_zz0 of 20 yields 8.
            if (parameter_fzz_calc <= 0.58)
            {
                parameter_fzz = 0.6 * parameter_fzz0;
            }
            else if (parameter_fzz_calc > 0.58 && parameter_fzz_calc <= 0.67)
            {
                parameter_fzz = 0.4 * parameter_fzz0;
            }
            else //(parameter_fzz_calc > 0.67)
            {
                parameter_fzz = 0.3 * parameter_fzz0;
            }

            return parameter_fzz;
        }
        }
}
