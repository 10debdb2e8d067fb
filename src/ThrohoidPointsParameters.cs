/*
 * Tests whether the internal gear's trochoid changes the sign of its curvature between Df2/2 and
 * domainDefinition.RadiusIntersectionETGear.Throhoid. CheckSignChangeOnInternalGear samples 101
 * radii and evaluates three Coordinates points around each. It turns them into first and second
 * derivatives of x and y through EvolventPointsParameters and passes those to CalculateCurvature.
 * The sign of the first valid curvature is the reference, and the method returns true as soon as a
 * later sign differs.
 */
using SelroLia.Gears.Models;

namespace SelroLia.Gears.Plugin
{
    using System;

    class ThrohoidPointsParameters
    {
        /// <summary>
        /// Half-width of the three-point stencil around each sampled radius; the sample step must
        /// exceed twice this value.
        /// </summary>
        private const double deltaFind = 0.00001;

        /// <summary>
        /// Кривизна трохоиды меняет знак в диапазоне верхний предел - RadiusIntersectionETGear.
        /// </summary>
        public static bool CheckSignChangeOnInternalGear(GearManufacturingType type, ThrohoidInputData ptd, ExternalInternalDiameters externalInternalDiameters, DomainDefinition domainDefinition)
        {
            bool result = false;

            // соответственно случай когда есть трохоида кончается
            double topLimit = externalInternalDiameters.Df2 / 2 - 0.0001;
            // Both limits are pulled inward by 0.0001; e.g. Df2 = 100 and a trochoid radius of 45
            // give 49.9999 and 45.0001, so deltaX is 0.049998.
            double bottomLimit = domainDefinition.RadiusIntersectionETGear.Throhoid + 0.0001;

            int step = 100;
            double deltaX = (topLimit - bottomLimit) / step;

            // When the range is empty, reversed or too narrow for the stencil, nothing is sampled
            // and false is returned.
            if (topLimit > bottomLimit && deltaX > 2 * deltaFind)
            {
                double[,] arrPoint1 = new double[1, 2];
                double[,] arrPoint2 = new double[1, 2];
                double[,] arrPoint3 = new double[1, 2];
                double[] curveThrohoid = new double[step + 1];
                double[] radiusThrohoid = new double[step + 1];
                int flagSign = 0;

                // i runs from 0 to step inclusive, so both ends are sampled.
                for (int i = 0; i <= step; i++)
                {
                    radiusThrohoid[i] = bottomLimit + deltaX * i;
                    // Left-flank points at r + deltaFind, r − deltaFind and r, always for an
                    // internal gear, using the domain's additional ellipse angle.
                    arrPoint1 = Throhoid.Coordinates(
                        type,
                        ptd,
                        Type.Internal,
                        AnalysisType.Gear,
                        TypeRotation.Left,
                        0,
                        domainDefinition.AdditionalEllipseAngleGear,
                        radiusThrohoid[i] + deltaFind);
                    arrPoint2 = Throhoid.Coordinates(
                        type,
                        ptd,
                        Type.Internal,
                        AnalysisType.Gear,
                        TypeRotation.Left,
                        0,
                        domainDefinition.AdditionalEllipseAngleGear,
                        radiusThrohoid[i] - deltaFind);
                    arrPoint3 = Throhoid.Coordinates(
                        type,
                        ptd,
                        Type.Internal,
                        AnalysisType.Gear,
                        TypeRotation.Left,
                        0,
                        domainDefinition.AdditionalEllipseAngleGear,
                        radiusThrohoid[i]);
                    double xPlus = arrPoint1[0, 0];
                    double xMiddle = arrPoint3[0, 0];
                    double xMinus = arrPoint2[0, 0];
                    double hPlus = deltaFind;
                    double hMinus = deltaFind;
                    // The same step deltaFind is passed on both sides, for x and for y.
                    double firstDerivativeThrohoidX = EvolventPointsParameters.CalculateFirstDerivative(xPlus, xMinus, hPlus, hMinus);
                    double secondDerivativeThrohoidX = EvolventPointsParameters.CalculateSecondDerivative(xPlus, xMiddle, xMinus, hPlus, hMinus);
                    double yPlus = arrPoint1[0, 1];
                    double yMiddle = arrPoint3[0, 1];
                    double yMinus = arrPoint2[0, 1];
                    double hyPlus = deltaFind;
                    double hyMinus = deltaFind;
                    double firstDerivativeThrohoiIdY = EvolventPointsParameters.CalculateFirstDerivative(yPlus, yMinus, hyPlus, hyMinus);
                    double secondDerivativeThrohoidY = EvolventPointsParameters.CalculateSecondDerivative(yPlus, yMiddle, yMinus, hyPlus, hyMinus);

                    curveThrohoid[i] = CalculateCurvature(firstDerivativeThrohoidX, secondDerivativeThrohoidX, firstDerivativeThrohoiIdY, secondDerivativeThrohoidY);

                    // The first non-NaN curvature fixes the reference sign, and an exact zero
                    // counts as negative here.
                    if (flagSign == 0 && !double.IsNaN(curveThrohoid[i]))
                    {
                        if (curveThrohoid[i] > 0)
                        {
                            flagSign = 1;
                        }
                        else
                        {
                            flagSign = -1;
                        }
                    }

                    else if (!double.IsNaN(curveThrohoid[i]))
                    {
                        // Math.Sign gives 0 for a zero curvature, which never equals ±1, so a
                        // later exact zero also reports a change; NaN samples are skipped.
                        if (flagSign != Math.Sign(curveThrohoid[i]))
                        {
                            result = true;
                            break;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }

            return result;
        }

        // считается сразу без интересных справочных точек и формул, так  как не интересно при таком способе их считать
        public static double CalculateCurvature(double firstDerivativeX, double secondDerivativeX, double firstDerivativeY, double secondDerivativeY)
        {
            // Signed curvature of a parametric curve, (x′y″ − y′x″)/(x′² + y′²)^(3/2); if both
            // first derivatives are 0, the result is NaN or infinite.
            return ((firstDerivativeX * secondDerivativeY) - (firstDerivativeY * secondDerivativeX)) / Math.Sqrt(Math.Pow(Math.Pow(firstDerivativeX, 2) + Math.Pow(firstDerivativeY, 2), 3));
        }
    }
}
