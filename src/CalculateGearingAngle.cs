/*
 * Solves GearingAngle.FormulaCalculateAngle(...) = 0 for the angle by secant iteration from
 * 1.001·pressAngle, taking the second point from a finite-difference slope. It stops when the
 * residual's magnitude reaches 1e-10 or the array runs out. Non-positive iterates trigger restarts
 * near the start, and after 40 restarts pressAngle is returned.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class CalculateGearingAngle
    {
        public static double Angle(double tanPressAngle, double pressAngle, double combineOffset, double combineTeethNumber, GeometricCalculationStandard geometricCalculationStandard)
        {
            int n = 1000;
            double tol = 0.0000000001;
            double angle = 1.001 * pressAngle;
            double h = pressAngle / 1000;
            double eFunction = 1;
            // Slope is f(angle) − f(angle + h) over h, with h = pressAngle/1000; it seeds only the
            // second point.
            double dFuncDx = (GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, angle, geometricCalculationStandard) - GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, angle + h, geometricCalculationStandard)) / h;
            double[] arrayAngle = new double[n];

            const int temp = 1;
            int i = temp;
            arrayAngle[0] = angle;
            arrayAngle[1] = arrayAngle[0] - GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, arrayAngle[0], geometricCalculationStandard) / dFuncDx;
            int k = 2;
            // After a normal exit k is one past the last filled index. After the break k is
            // unchanged and arrayAngle[k−1] is set, so the return reads arrayAngle[k−1] in both
            // cases.
            for (; (eFunction > tol) && (k <= n - 2); k++)
            {
                arrayAngle[k] = arrayAngle[k - 1] - GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, arrayAngle[k - 1], geometricCalculationStandard) * (arrayAngle[k - 1] - arrayAngle[k - 2]) / (GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, arrayAngle[k - 1], geometricCalculationStandard) - GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, arrayAngle[k - 2], geometricCalculationStandard));
                // A NaN iterate ends the loop, since NaN > tol is false, and that NaN is returned.
                eFunction = Math.Abs(GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, arrayAngle[k], geometricCalculationStandard));
                // Restarts i = 1..20 step down by angle/30 and i = 21..40 step up; pressAngle
                // 0.349066 gives start 0.349415 and first restart 0.337768.
                if (arrayAngle[k] <= 0)
                {
                    if (i <= 20)
                    {
                        arrayAngle[k] = angle - (angle / 30) * i;
                        i = i + 1;
                    }
                    else if ((i > 20) && (i <= 40))
                    {
                        arrayAngle[k] = angle + (angle / 30) * (i - 20);
                        i = i + 1;
                    }
                    else
                    {
                        arrayAngle[k - 1] = pressAngle;
                        break;
                    }
                }
            }
            return arrayAngle[k - 1];
        }
    }
}
