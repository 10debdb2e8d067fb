/*
 * Finds an angle by the secant method and derives from it the contact-point curvature radius, the
 * diameter D and an angle β. CalculateAngleD seeks the root of DifferentForCalculationEquation,
 * which is the fixed InvAngleD value minus Inv.CalculateInv of the trial angle. Calculate,
 * CalculateDiameterD and CalculateBetaD each rerun that whole iteration on every call.
 */
using System;

namespace SelroLia.Gears.Plugin
{   
    class CurvatureRadiusAtContactPoints
    {
        /// <summary>
        /// Метод для определения радиуса кривизны в точках контакта A и E
        /// </summary>
        public static double Calculate(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double basicDiameter, double numberTeeth, double offset, double rollDiameter)
        {
            // sign is -1 only for an internal gear analysed as the gear, which turns the
            // subtraction of the roll term in the return into an addition.
            double sign = 1;

            if ((data.Type == Type.Internal) && (typeObject == AnalysisType.Gear))
            {
                sign = -1;
            }
            else
            {
                sign = 1;
            }
            // Radius = 0.5*(basicDiameter*tan(angleD) - sign*rollDiameter/cos(βb)); e.g.
            // basicDiameter 90, tan(angleD) 0.4, rollDiameter 3.5 and cos(βb) 1 give 0.5*(36 -
            // 3.5) = 16.25 for sign 1 and 19.75 for sign -1.
            return 0.5 * (basicDiameter * Math.Tan(CalculateAngleD(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter))-sign*rollDiameter/Math.Cos(CurvatureRadiusAtPointsDefiningChord.CalculateBetaB(estimatedParameters)));
        }

        /// <summary>
        /// Решение уравнения (10) методом секущих
        /// </summary>
        public static double CalculateAngleD(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double numberTeeth, double offset, double rollDiameter)
        {
            // k caps the loop: filling x[2] to x[998] allows at most 997 secant steps, and the
            // loop ends sooner once the absolute residual drops to eps or below.
            int k = 1000;
            double eps = 1E-10;
            double x2;
            double d;
            // The first point is 1.001 times TanPressureAngle and d is one thousandth of it; m1,
            // the difference of the residuals at x2 and at d divided by d, serves as the slope for
            // the single Newton-style step that yields x[1].
            x2 = 1.001 * estimatedParameters.TanPressureAngle;
            d = estimatedParameters.TanPressureAngle / 1000;
            double v = 1;
            double m1 = (DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, x2) -
                DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, d)) / d;
            double[] x = new double[k];
            x[0] = x2;
            x[1] = x[0] - DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, x[0]) / m1;
            int i = 2;
            while (v > eps && i <= k - 2)
            {
                x[i] = x[i - 1] - DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, x[i - 1]) * (x[i - 1] - x[i - 2]) /
                    (DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, x[i - 1]) - DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, x[i - 2]));
                v = Math.Abs(DifferentForCalculationEquation(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter, x[i]));
                i++;
            }
            // i has already moved past the last filled slot, so x[i - 1] is the newest point; it
            // is returned even when the step cap ends the loop before the residual reaches eps.
            return x[i - 1];
        }


        /// <summary>
        /// Метод, считающий правую часть для угла ψ2
        /// </summary>
        private static double InvAngleD(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double numberTeeth, double offset, double rollDiameter)
        {
            double angleD = 0;
            // The value does not depend on the trial angle; for an internal gear analysed as the
            // gear the π/2 share is added and the roll share subtracted, otherwise these two signs
            // swap, while the offset share is added in both.
            if ((data.Type == Type.Internal) && (typeObject == AnalysisType.Gear))
            {
                angleD = (Math.PI / 2 + 2 * offset * Math.Tan(estimatedParameters.RadPressureAngle)) / numberTeeth - rollDiameter / (numberTeeth * estimatedParameters.Module * Math.Cos(estimatedParameters.RadPressureAngle)) +
                    Inv.CalculateInv(estimatedParameters.TanPressureAngle);
            }
            else
            {
                angleD = rollDiameter / (numberTeeth * estimatedParameters.Module * Math.Cos(estimatedParameters.RadPressureAngle)) + Inv.CalculateInv(estimatedParameters.TanPressureAngle)
                    - (Math.PI / 2 - 2 * offset * Math.Tan(estimatedParameters.RadPressureAngle)) / numberTeeth;
            }
            return angleD;
        }

        /// <summary>
        /// Левая часть уравнения (10) методического руководства
        /// </summary>
        private static double DifferentForCalculationEquation(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double numberTeeth, double offset, double rollDiameter, double desiredAngle)
        {
            return InvAngleD(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter) - Inv.CalculateInv(desiredAngle);
        }


        /// <summary>
        /// Метод, который определяет диаметр Db2
        /// </summary>
        public static double CalculateDiameterD(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double pithDiameter, double numberTeeth, double offset, double rollDiameter)
        {
            // Diameter = pithDiameter*cos(TanPressureAngle)/cos(angleD).
            return pithDiameter * Math.Cos(estimatedParameters.TanPressureAngle) / Math.Cos(CalculateAngleD(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter));
        }


        /// <summary>
        /// Метод, определяющий угол β2
        /// </summary>
        public static double CalculateBetaD(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double pithDiameter, double numberTeeth, double offset, double rollDiameter)
        {
            // With RadToothLeaningAngle zero the tangent is 0, so the returned angle is 0.
            return Math.Atan(Math.Cos(estimatedParameters.TanPressureAngle) * Math.Tan(estimatedParameters.RadToothLeaningAngle) / Math.Cos(CalculateAngleD(data, typeObject, estimatedParameters, numberTeeth, offset, rollDiameter)));
        }
    }
}
