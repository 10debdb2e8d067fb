/*
 * Static formulas tie together the worm's axial or normal module, the wheel tooth count z2, the
 * worm reference diameter dm1, the wheel profile shift x2, the lead angle and the centre distance
 * a; the closed-form ones solve the same relation a = 0.5·(dm1 + mx1·z2) + mx1·x2 for different
 * unknowns. When the normal module is given, the axial module depends on the lead angle (mx1 =
 * mn/cos γ), so the angle is found numerically. ReferenceLeadAngleForEquation gives the relation's
 * residual for a trial angle, PreDefineReferenceLeadAngle finds a rough root by stepping, and
 * ReferenceLeadAngle_gammam1ByEquation refines from a supplied angle nullStep, which the stepping
 * result can provide. No state is shared: every method is static and takes all inputs as
 * arguments, with angles in radians.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    internal class WormTypeModelDataFunctions
    {
        /// <summary>
        /// Holds only static formulas; it shares its name with the data class nested in
        /// WormTypeModelData but is a separate type with no properties.
        /// </summary>
        internal class BaiscRelativeParameres
        {
            /// <summary>
            /// Расчет межосевого расстояния
            /// </summary>
            public static double CentreDistanceCalc(double axialModule_mx1, double teethNumberWheel, double referenceDiameterWorm_dm1, double profileShiftCoefficient_x2)
            {
                // quotient is the diameter quotient q = dm1/mx1; a zero axial module makes the
                // result infinite or NaN.
                var quotient = referenceDiameterWorm_dm1 / axialModule_mx1;
                // Equivalent to 0.5·(dm1 + mx1·z2) + mx1·x2; for mx1 = 4, z2 = 40, dm1 = 40, x2 =
                // 0.5: q = 10, a = 4·(0.5·50 + 0.5) = 102.
                return axialModule_mx1 * (0.5*(quotient + teethNumberWheel)+profileShiftCoefficient_x2);
            }

            /// <summary>
            /// Расчет смещения
            /// </summary>
            public static double ProfileShiftCoefficientWheelCalc(double axialModule_mx1, double teethNumberWheel_z2, double centreDistance_a, double referenceDiameterWorm_dm1 )
            {
                // Same relation solved for x2; with a = 102, dm1 = 40, mx1 = 4, z2 = 40 it gives
                // (204 − 40 − 160)/8 = 0.5.
                return (2*centreDistance_a - referenceDiameterWorm_dm1 - axialModule_mx1*teethNumberWheel_z2)/(2*axialModule_mx1);
            }

            /// <summary>
            /// Расчет делительного диаметра
            /// </summary>
            public static double ReferenceDiameterWorm_dm1ByShift(double axialModule_mx1, double teethNumberWheel_z2, double centreDistance_a, double profileShiftCoefficient_x2)
            {
                // Same relation solved for dm1 = 2a − 2·mx1·x2 − mx1·z2; the numbers above give
                // 204 − 4 − 160 = 40.
                return -(2 * axialModule_mx1 * profileShiftCoefficient_x2 - 2 * centreDistance_a + axialModule_mx1 * teethNumberWheel_z2);
            }

            /// <summary>
            /// Расчет угла подъема через модуль и делительный червяка
            /// </summary>
            public static double ReferenceLeadAngleCalc(double axialModule_mx1, double teethNumberWorm_z1, double referenceDiameterWorm_dm1) => Math.Atan(axialModule_mx1 * teethNumberWorm_z1 / referenceDiameterWorm_dm1);

            /// <summary>
            /// Расчет делительного диаметра червяка через угол подъема
            /// </summary>
            public static double ReferenceDiameterWorm_dm1ByLeadAngle(double axialModule_mx1, double teethNumberWorm_z1, double referenceLeadAngle_gammam1) => axialModule_mx1 * teethNumberWorm_z1 / Math.Tan(referenceLeadAngle_gammam1);

            /// <summary>
            /// Расчет угла подъема через нормальный модуль
            /// </summary>
            public static double ReferenceLeadAngle_gammam1ByNormalModule(double normalModule_mn, double teethNumberWorm_z1, double referenceDiameterWorm_dm1)
                => Math.Asin(normalModule_mn * teethNumberWorm_z1 / referenceDiameterWorm_dm1);

            /// <summary>
            /// Расчет межосевого расстояния через нормальный модуль
            /// </summary>
            public static double CentreDistance_aByNormalModule(double normalModule_mn, double teethNumberWheel, double referenceDiameterWorm_dm1, double profileShiftCoefficient_x2, double referenceLeadAngle_gammam1)
            {
                // The axial module comes from the normal one through the lead angle, so the passed
                // angle must belong to the same dm1; after that the formula matches
                // CentreDistanceCalc.
                var mx1= normalModule_mn / Math.Cos(referenceLeadAngle_gammam1);
                var quotient = referenceDiameterWorm_dm1 / mx1;
                return mx1 * (0.5 * (quotient + teethNumberWheel) + profileShiftCoefficient_x2);
            }

            /// <summary>
            /// Расчет делительного диаметра через нормальный модуль
            /// </summary>
            public static double ReferenceDiameterWorm_dm1ByNormalModule(double normalModule_mn, double teethNumberWorm_z1, double referenceLeadAngle_gammam1)
                => normalModule_mn * teethNumberWorm_z1 / Math.Sin(referenceLeadAngle_gammam1);

            /// <summary>
            /// Статическая функция для вычислений угла подъема по манипулянии с межосевым
            /// </summary>
            public static double ReferenceLeadAngleForEquation(double normalModule_mn, double teethNumberWorm_z1, double teethNumberWheel_z2, double centreDistance_a, double profileShiftCoefficient_x2, double referenceLeadAngle_gammam1)
            {
                // Both mx1 and dm1 depend on the trial angle here (mx1 = mn/cos γ, dm1 = mn·z1/sin
                // γ), which is why the angle is not solved in closed form.
                var axialModule_mx1 = normalModule_mn / Math.Cos(referenceLeadAngle_gammam1);
                // Returns 2·mx1·x2 − (2a − dm1 − mx1·z2), which is zero exactly when the trial
                // angle satisfies the centre-distance relation; both root searches below drive
                // this value toward zero.
                return (2 * axialModule_mx1 * profileShiftCoefficient_x2 - (2 * centreDistance_a - ReferenceDiameterWorm_dm1ByNormalModule(normalModule_mn, teethNumberWorm_z1, referenceLeadAngle_gammam1) - axialModule_mx1 * teethNumberWheel_z2));
            }


            ///// <summary>
            ///// Предварительное вычисление угла подъема по манипулянии с межосевым методом дихотомии
            ///// </summary>
            public static double PreDefineReferenceLeadAngle(double normalModule_mn, double teethNumberWorm_z1, double teethNumberWheel_z2, double centreDistance_a, double profileShiftCoefficient_x2)
            {
                //Предварительное вычисление угла gamma методом дихотомиии
                var nmax = 1000;
                // The search accepts a turning point only if its residual magnitude is within
                // 1e-4.
                var elipson_f = 1e-4;
                double[] gamma_i = new double[nmax]; //Массив угла газмм1
                // The search starts at 30° (π/6 rad) and, with sign = −1, first moves toward
                // smaller angles.
                gamma_i[0] = 30 * Math.PI / 180;
                double[] yn = new double[nmax];
                yn[0] = ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, gamma_i[0]);
                double h;
                var sign = -1.0;
                var ch = 50.0;
                var k = 0;
                double gamma_n = 0; //конечный угол газмм1, если метод выведен за итерацию
                for (int i = 1; i < nmax; i++)
                {
                    // The step equals π/(10·ch): 0.00628 rad with the initial ch = 50, and ten
                    // times smaller after each reversal.
                    h = Math.PI * 10 / ch / 100.00000;
                    gamma_i[i] = gamma_i[i - 1] + sign * h;
                    yn[i] = ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, gamma_i[i]);


                    // The residual magnitude stopped falling, so the previous point was the
                    // closest to the root in this direction.
                    if (Math.Abs(yn[i]) >= Math.Abs(yn[i - 1])) //Условие смены направления движения метода
                    {
                        //Условие выхода из метода по точности попадания в нуль на предыдущем шаге
                        // elipson_f 1e-4 - экспериментально подобранная точность достигаемая предварительным методом, далее три шага Ньютона не больше
                        if (Math.Abs(yn[i - 1]) <= elipson_f)
                        {
                            // The previous point is taken, not the current one, because it had the
                            // smaller residual.
                            gamma_n = gamma_i[i - 1];
                            break;
                        }

                        // Otherwise the direction reverses and the step shrinks tenfold,
                        // continuing from the current point, which has already overshot.
                        sign = -sign;
                        ch = ch * 10;
                        k++; //К - Сколько раз поменяли направление движения

                    }
                    //Если итерация перебрала всех возможностей метода - itterator = nmax 
                    if (i == nmax - 1) gamma_n = gamma_i[i];
                }
                // If no turning point meets the tolerance within 999 steps, the last visited angle
                // is returned.
                return gamma_n;
            }

            /// <summary>
            /// Расчет угла подъема по межосевому расстоянию и нормальному
            /// </summary>
            public static double ReferenceLeadAngle_gammam1ByEquation(double normalModule_mn, double teethNumberWorm_z1, double teethNumberWheel_z2, double centreDistance_a, double profileShiftCoefficient_x2, double nullStep)
            {
                // The loop bound i <= n − 2 keeps every write inside the 1000-slot array.
                int n = 1000;
                double yn; //Конечный угол
                double e = 1e-10;
                // The difference step scales with the starting angle, e.g. nullStep = 0.2 rad
                // gives h = 0.0002.
                double h = nullStep / n;
                double d = 1;
                // dy is a difference quotient of the residual over h, computed once and used only
                // for the first step from y[0] to y[1].
                double dy = (ReferenceLeadAngleForEquation(normalModule_mn,teethNumberWorm_z1,teethNumberWheel_z2,centreDistance_a, profileShiftCoefficient_x2, nullStep) - ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, (nullStep + h))) / h;
                double[] y = new double[n];
                y[0] = nullStep;
                y[1] = y[0] - ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, y[0]) / dy;

                double metohd = 1;
                int i;
                // Iterations continue while the residual magnitude d at the newest estimate
                // exceeds 1e-10.
                for (i = 2; (d > e) && (i <= n - 2); i++)
                {
                    // Secant update from the two previous estimates; equal residuals at them
                    // divide by zero and yield an infinite or NaN estimate, which the check below
                    // replaces.
                    y[i] = y[i - 1] - ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, y[i - 1]) * (y[i - 1] - y[i - 2]) / (ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, y[i - 1]) - ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, y[i - 2]));
                    d = Math.Abs(ReferenceLeadAngleForEquation(normalModule_mn, teethNumberWorm_z1, teethNumberWheel_z2, centreDistance_a, profileShiftCoefficient_x2, y[i]));
                    // A non-positive, NaN or infinite estimate is replaced by a restart point near
                    // nullStep, and iteration continues from it.
                    if (y[i] <= 0 || Double.IsNaN(y[i]) || Double.IsInfinity(y[i]))
                    {
                        if (metohd <= 20)
                        {
                            // The first 20 restarts step down by nullStep/30 each: for nullStep =
                            // 0.3 they are 0.29, 0.28, … down to 0.1.
                            y[i] = nullStep - (nullStep / 30) * metohd;
                            metohd++;
                        }
                        else if (metohd > 20 && metohd <= 40)
                        {
                            // The next 20 restarts step upward: 0.31, 0.32, … up to 0.5 for
                            // nullStep = 0.3.
                            y[i] = nullStep + (nullStep / 30) * (metohd - 20);
                            metohd++;
                        }
                        else
                        {
                            // After 40 restarts the starting angle is returned; break skips the
                            // i++, so it is written to y[i−1], the slot read after the loop.
                            y[i - 1] = nullStep;
                            break;
                        }
                    }
                }
                // On a normal exit the for loop has already incremented i, so y[i−1] is the last
                // computed estimate.
                yn = y[i - 1]; //Угол подбора
                return yn;
            }
        }

    }
}
