/*
 * Holds result containers and static helpers that turn gear quantities into row and column indices
 * of standard tables, and that combine tolerance terms into backlash values. The index helpers
 * sort a value into ranges whose upper bound is inclusive, so a value exactly on a boundary falls
 * into the lower range. Anything above the last bound, as well as NaN, lands in the final index.
 * Din3962Teil2Table combines such a range with a parameter kind to read one cell of
 * StandardValuesLoader.Din3962_2Table. The Din3967 formulas compute only from their arguments, and
 * no method keeps state between calls.
 */
using System;



namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Each of the four accuracy pairs is initialised to a new instance, so they start out
    /// non-null.
    /// </summary>
    internal class Din3962Teil2
    {
        public AccuracyDataPair ParameterFBeta { get; set; } = new AccuracyDataPair();

        public AccuracyDataPair Parameter_fHBeta { get; set; } = new AccuracyDataPair();

        public AccuracyDataPair Parameter_fHBeta5 { get; set; } = new AccuracyDataPair();

        public AccuracyDataPair Parameter_fBetaf { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// The table row is 3 × range + parameter kind, because three kinds share each work-depth
        /// range. Example: Parameter_fHBeta with workDepth 50 falls in the 40–100 range, giving 6 +
        /// 1 = 7; accuracy 6 reads column 5. accuracyDinParameter is 1-based and must be at least
        /// 1.
        /// </summary>
        public static double Din3962Teil2Table(Din3962Teil2Parameters din3962Teil2Parameters, int accuracyDinParameter, double workDepth, StandardValuesLoader standardValuesLoader)
        {
            int index;
            int extraIndex = 0;
            // Any other enum value keeps extraIndex 0, which reads the same row as
            // Parameter_fBeta.
            if (din3962Teil2Parameters == Din3962Teil2Parameters.Parameter_fBeta)
            {
                extraIndex = 0;
            }
            else if (din3962Teil2Parameters == Din3962Teil2Parameters.Parameter_fHBeta)
            {
                extraIndex = 1;
            }
            else if (din3962Teil2Parameters == Din3962Teil2Parameters.Parameter_fBetaf)
            {
                extraIndex = 2;
            }

            // Bounds are inclusive at the top: 20 gives range 0 and 20.001 gives range 1. Negative
            // depths also land in range 0, and depths above 160 land in the last range (12 +
            // extraIndex).
            if (workDepth <= 20)
            {
                index = extraIndex;
            }
            else if (workDepth > 20 && workDepth <= 40)
            {
                index = 3 + extraIndex;
            }
            else if (workDepth > 40 && workDepth <= 100)
            {
                index = 6 + extraIndex;
            }
            else if (workDepth > 100 && workDepth <= 160)
            {
                index = 9 + extraIndex;
            }
            else
            {
                index = 12 + extraIndex;
            }

            return standardValuesLoader.Din3962_2Table[index, accuracyDinParameter - 1];
        }
    }

    /// <summary>
    /// Holds scalar results and five accuracy pairs, each pair created at construction, alongside
    /// the static formulas and lookup helpers.
    /// </summary>
    internal class Din3967
    {
        public double DeltaJUpsilon { get; set; }

        public double DeltaJae { get; set; }
        public double DeltaJai { get; set; }

        public double DeltaJSummBeta { get; set; }
        public double DeltaJQ { get; set; }

        public double JtMax { get; set; }
        public double JtMin { get; set; }
        public double JbnMax { get; set; }
        public double JbnMin { get; set; }

        public double JwtMax { get; set; }
        public double JwtMin { get; set; }

        public double JrMax { get; set; }
        public double JrMin { get; set; }

        public AccuracyDataPair ParameterAsneTheSameEsns { get; set; } = new AccuracyDataPair();

        public AccuracyDataPair ParameterTsn { get; set; } = new AccuracyDataPair();

        public AccuracyDataPair DeltaJF { get; set; } = new AccuracyDataPair();

        public AccuracyDataPair ParameterAdae { get; set; } = new AccuracyDataPair();

        public AccuracyDataPair ParameterAdai { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Multiplies the center distance by the difference of the two products, then by 2·tan of
        /// the pressure angle, and divides by the cosine of the lean angle. Angles must be in
        /// radians, as Math.Tan and Math.Cos require. Equal products give 0.
        /// </summary>
        public static double CalculateDeltaJUpsilon(EstimatedParameters estimatedParameters, double centerDistance, double deltaUpsilonG, double deltaUpsilonR, double alfaG, double alfaR)
        {
            return centerDistance * ((deltaUpsilonG * alfaG) - (deltaUpsilonR * alfaR)) * 2 * Math.Tan(estimatedParameters.RadPressureAngle) / Math.Cos(estimatedParameters.RadToothLeaningAngle);
        }

        /// <summary>
        /// Returns the negative root-sum-square of three terms; the first two are divided by a
        /// cosine before squaring, so the result is never positive. Example: with both divisors
        /// equal to 1 and terms 3, 4 and 0, the result is -5.
        /// </summary>
        public static double CalculateDeltaJF(EstimatedParameters estimatedParameters, double parameterFBeta, double parameterFf, double parameter_fp)
        {
            return -Math.Sqrt(Math.Pow((parameterFBeta / Math.Cos(estimatedParameters.TanPressureAngle)), 2) + Math.Pow(parameterFf / Math.Cos(estimatedParameters.TanPressureAngle), 2) + Math.Pow(parameter_fp, 2));
        }

        /// <summary>
        /// Uses the same 2·tan/cos conversion as CalculateDeltaJUpsilon, scaled by one third of
        /// relWasseraufnahme times the center distance.
        /// </summary>
        public static double CalculateDeltaJQ(EstimatedParameters estimatedParameters, double relWasseraufnahme, double centerDistance)
        {
            return 0.3333333333333333 * relWasseraufnahme * centerDistance * 2 * Math.Tan(estimatedParameters.RadPressureAngle) / Math.Cos(estimatedParameters.RadToothLeaningAngle);
        }

        public static double CalculateJtMax(double summAsti, double deltaJae, double deltaJSummBeta, double deltaJF1, double deltaJF2, double deltaJB, double deltaJUpsilon, double deltaJQ, double deltaJE)
        {
            // The two F terms enter as 0.5·x·0.5·x, i.e. a quarter of their square. Example:
            // deltaJF1 = 4 with every other term 0 gives value 4.
            var value = -deltaJae * deltaJae + deltaJSummBeta * deltaJSummBeta + 0.5 * deltaJF1 * 0.5 * deltaJF1 + 0.5 * deltaJF2 * 0.5 * deltaJF2 - deltaJB * deltaJB;

            // The root term takes the sign opposite to value: -4 adds +2, while 9 adds -3.
            // Math.Abs keeps Math.Sqrt from returning NaN for a negative sum.
            double extraSign;
            if (value < 0)
                extraSign = 1;
            else
                extraSign = -1;


            return - summAsti + extraSign * Math.Sqrt(Math.Abs(value)) + deltaJUpsilon + deltaJQ + deltaJE;
        }

        /// <summary>
        /// Same outer structure with summAste and deltaJai, but the F terms are not halved and all
        /// five squares are added. The root is therefore never negative and never raises the
        /// result.
        /// </summary>
        public static double CalculateJtMin(double summAste, double deltaJai, double deltaJSummBeta, double deltaJF1, double deltaJF2, double deltaJB, double deltaJUpsilon, double deltaJQ, double deltaJE )
        {
            return - summAste - Math.Sqrt(deltaJai * deltaJai + deltaJSummBeta * deltaJSummBeta + deltaJF1 * deltaJF1 + deltaJF2 * deltaJF2 + deltaJB * deltaJB) + deltaJUpsilon + deltaJQ + deltaJE;
        }

        /// <summary>
        /// Multiplies by the cosines of the lean and pressure angles. With zero lean only the
        /// pressure-angle cosine applies, e.g. 20° gives about 0.94·jt.
        /// </summary>
        public static double CalculateJtToJbn(EstimatedParameters estimatedParameters, double jt)
        {
            return jt * Math.Cos(estimatedParameters.RadToothLeaningAngle) * Math.Cos(estimatedParameters.RadPressureAngle);
        }

        /// <summary>
        /// Maps each listed enum value to its column, from a = 0 to h = 10 (e.g. bc = 3). Unlisted
        /// values fall back to column 0, the same as a.
        /// </summary>
        public static int ColumnTabelle1(Din3967Abmassreiche din3967Abmassreiche)
        {
            int column = 0;
            if (din3967Abmassreiche == Din3967Abmassreiche.a)
            {
                column = 0;
            }
            else if (din3967Abmassreiche == Din3967Abmassreiche.ab)
            {
                column = 1;
            }
            else if (din3967Abmassreiche == Din3967Abmassreiche.b)
            {
                column = 2;
            }
            else if (din3967Abmassreiche == Din3967Abmassreiche.bc)
            {
                column = 3;
            }
            else if (din3967Abmassreiche == Din3967Abmassreiche.c)
            {
                column = 4;
            }
            else if (din3967Abmassreiche == Din3967Abmassreiche.cd)
            {
                column = 5;
            }
            else if (din3967Abmassreiche == Din3967Abmassreiche.d)
            {
                column = 6;
            }
            else if (din3967Abmassreiche == Din3967Abmassreiche.e)
            {
                column = 7;
            }
            else if (din3967Abmassreiche == Din3967Abmassreiche.f)
            {
                column = 8;
            }
            else if (din3967Abmassreiche == Din3967Abmassreiche.g)
            {
                column = 9;
            }
            else if (din3967Abmassreiche == Din3967Abmassreiche.h)
            {
                column = 10;
            }

            return column;
        }

        /// <summary>
        /// Eleven pitch-diameter ranges with inclusive upper bounds: 50 gives row 1, 50.5 gives row
        /// 2, and anything above 6300 gives row 10.
        /// </summary>
        public static int RowTable(double pitchDiameter)
        {
            int row;
            if (pitchDiameter <= 10)
            {
                row = 0;
            }
            else if (pitchDiameter > 10 && pitchDiameter <= 50)
            {
                row = 1;
            }
            else if (pitchDiameter > 50 && pitchDiameter <= 125)
            {
                row = 2;
            }
            else if (pitchDiameter > 125 && pitchDiameter <= 280)
            {
                row = 3;
            }
            else if (pitchDiameter > 280 && pitchDiameter <= 560)
            {
                row = 4;
            }
            else if (pitchDiameter > 560 && pitchDiameter <= 1000)
            {
                row = 5;
            }
            else if (pitchDiameter > 1000 && pitchDiameter <= 1600)
            {
                row = 6;
            }
            else if (pitchDiameter > 1600 && pitchDiameter <= 2500)
            {
                row = 7;
            }
            else if (pitchDiameter > 2500 && pitchDiameter <= 4000)
            {
                row = 8;
            }
            else if (pitchDiameter > 4000 && pitchDiameter <= 6300)
            {
                row = 9;
            }
            else
            {
                row = 10;
            }

            return row;
        }
    }

    /// <summary>
    /// The three result values carry no logic; the static row helpers below do not use them.
    /// </summary>
    internal class Din3964
    {
        public double ParameterAae { get; set; }

        public double ParameterAai { get; set; }

        public double Parameter_fSummBeta { get; set; }

        /// <summary>
        /// Eighteen center-distance ranges with inclusive upper bounds, returning 0 to 17. For
        /// example, 18 gives 0, 100 lies in 80–120 and gives 4, and values above 2500 give 17.
        /// </summary>
        public static int RowTable1(double centralDistance)
        {
            int index;
            if (centralDistance<=18)
            {
                index = 0;
            }
            else if (centralDistance>18 && centralDistance <=30)
            {
                index = 1;
            }
            else if (centralDistance > 30 && centralDistance <= 50)
            {
                index = 2;
            }
            else if (centralDistance > 50 && centralDistance <= 80)
            {
                index = 3;
            }
            else if (centralDistance > 80 && centralDistance <= 120)
            {
                index = 4;
            }
            else if (centralDistance > 120 && centralDistance <= 180)
            {
                index = 5;
            }
            else if (centralDistance > 180 && centralDistance <= 250)
            {
                index = 6;
            }
            else if (centralDistance > 250 && centralDistance <= 315)
            {
                index = 7;
            }
            else if (centralDistance > 315 && centralDistance <= 400)
            {
                index = 8;
            }
            else if (centralDistance > 400 && centralDistance <= 500)
            {
                index = 9;
            }
            else if (centralDistance > 500 && centralDistance <= 630)
            {
                index = 10;
            }
            else if (centralDistance > 630 && centralDistance <= 800)
            {
                index = 11;
            }
            else if (centralDistance > 800 && centralDistance <= 1000)
            {
                index = 12;
            }
            else if (centralDistance > 1000 && centralDistance <= 1250)
            {
                index = 13;
            }
            else if (centralDistance > 1250 && centralDistance <= 1600)
            {
                index = 14;
            }
            else if (centralDistance > 1600 && centralDistance <= 2000)
            {
                index = 15;
            }
            else if (centralDistance > 2000 && centralDistance <= 2500)
            {
                index = 16;
            }
            else
            {
                index = 17;
            }

            return index;
        }

        /// <summary>
        /// Eight ranges for parameterLG with inclusive upper bounds, returning 0 to 7. For example,
        /// 300 lies in 280–560 and gives 3, and values above 2500 give 7.
        /// </summary>
        public static int RowTable2(double parameterLG)
        {
            int index;
            if (parameterLG<=50)
            {
                index = 0;
            }
            else if (parameterLG>50 && parameterLG<=125)
            {
                index = 1;
            }
            else if (parameterLG > 125 && parameterLG <= 280)
            {
                index = 2;
            }
            else if (parameterLG > 280 && parameterLG <= 560)
            {
                index = 3;
            }
            else if (parameterLG > 560 && parameterLG <= 1000)
            {
                index = 4;
            }
            else if (parameterLG > 1000 && parameterLG <= 1600)
            {
                index = 5;
            }
            else if (parameterLG > 1600 && parameterLG <= 2500)
            {
                index = 6;
            }
            else
            {
                index = 7;
            }

            return index;
        }


    }
}
