/*
 * Searches a sampled pair of trochoid flanks for the narrowest width between them and the radius
 * where it occurs. CalculateMinimumThrohoid walks the Throhoid.Coordinates parameter across the
 * given limits in 1000 steps, evaluating a left and a right flank point at each step. It stops at
 * the first step where the left-to-right distance no longer decreases. The result is returned in a
 * new instance; the receiver's own properties are not written.
 */
using SelroLia.Gears.Models;

namespace SelroLia.Gears.Plugin
{
    using System;

    class MinimumThrohoidCalculation
    {
        /// <summary>
        /// Наименьшая ширина впадины.
        /// </summary>
        public double MinTranceverseSection { get; set; }

        //Радиус нижней точки впадины.
        public double CriticalRadius { get; set; }

        /// <summary>
        /// Проверка на впадинах трохоиды.
        /// </summary>
        /// <param name="type">Изготовление по рейке до/или без подреза.</param>
        /// <param name="ptd">Трохоидные параметры с корнями в штучках.</param>
        /// <param name="gearingType">Внешний/Внутренний.</param>
        /// <param name="typeObject">Колесо/Шестерня.</param>
        /// <param name="topLimit">Верхний предел трохоиды.</param>
        /// <param name="bottomLimit">Нижний предел трохоиды.</param>
        /// <param name="rotationEllipseAngle">Угол поворота эллипса.</param>
        public MinimumThrohoidCalculation CalculateMinimumThrohoid(GearManufacturingType type, ThrohoidInputData ptd, Type gearingType, AnalysisType typeObject, double topLimit, double bottomLimit, double rotationEllipseAngle)
        {
            var resultThrohoid = new MinimumThrohoidCalculation();

            // такое большое потому что проскакивают узлы на 0.0001.
            int n = 1000;
            // Step along the Coordinates parameter, e.g. limits 30 and 25 give 5 / 1000 = 0.005.
            double deltaX = (topLimit - bottomLimit) / n;
            double[,] arrLeftPointX = new double[1, n];
            double[,] arrLeftPointY = new double[1, n];
            double[,] arrRightPointX = new double[1, n];
            double[,] arrRightPointY = new double[1, n];
            double f;

            // For the rounded rack the parameter is shifted by that wheel's rounded radius, and
            // only in the descending branch below; other methods use no shift.
            if (typeObject == AnalysisType.Pinion && type == GearManufacturingType.RoundedRack)
            {
                f = ptd.RoundedRadius.Pinion;
            }
            else if (typeObject == AnalysisType.Gear && type == GearManufacturingType.RoundedRack)
            {
                f = ptd.RoundedRadius.Gear;
            }
            else
            {
                f = 0;
            }

            // Starts at 1 because each step is compared with the previous one; index 0, the start
            // point, is written inside the loop, so it is set before it is read at i = 1.
            for (int i = 1; i < n; i++)
            {
                // For the internal gear the parameter rises from bottomLimit; in every other case
                // it falls from topLimit + f.
                if (gearingType == Type.Internal && typeObject == AnalysisType.Gear)
                {
                    // Each Coordinates result holds x in [0,0] and y in [0,1]; both flanks use the
                    // same parameter, with TypeRotation.Left and Right.
                    arrLeftPointX[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Left, 0, rotationEllipseAngle, bottomLimit)[0, 0];
                    arrLeftPointX[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Left, 0, rotationEllipseAngle, (bottomLimit + deltaX * i))[0, 0];
                    arrLeftPointY[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Left, 0, rotationEllipseAngle, bottomLimit)[0, 1];
                    arrLeftPointY[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Left, 0, rotationEllipseAngle, (bottomLimit + deltaX * i))[0, 1];
                    arrRightPointX[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Right, 0, rotationEllipseAngle, bottomLimit)[0, 0];
                    arrRightPointX[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Right, 0, rotationEllipseAngle, (bottomLimit + deltaX * i))[0, 0];
                    arrRightPointY[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Right, 0, rotationEllipseAngle, bottomLimit)[0, 1];
                    arrRightPointY[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Right, 0, rotationEllipseAngle, (bottomLimit + deltaX * i))[0, 1];
                }
                else
                {
                    arrLeftPointX[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Left, 0, rotationEllipseAngle, (topLimit + f))[0, 0];
                    arrLeftPointX[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Left, 0, rotationEllipseAngle, (topLimit - deltaX * i + f))[0, 0];
                    arrLeftPointY[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Left, 0, rotationEllipseAngle, (topLimit + f))[0, 1];
                    arrLeftPointY[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Left, 0, rotationEllipseAngle, (topLimit - deltaX * i + f))[0, 1];
                    arrRightPointX[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Right, 0, rotationEllipseAngle, (topLimit + f))[0, 0];
                    arrRightPointX[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Right, 0, rotationEllipseAngle, (topLimit - deltaX * i + f))[0, 0];
                    arrRightPointY[0, 0] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Right, 0, rotationEllipseAngle, (topLimit + f))[0, 1];
                    arrRightPointY[0, i] = Throhoid.Coordinates(type, ptd, gearingType, typeObject, TypeRotation.Right, 0, rotationEllipseAngle, (topLimit - deltaX * i + f))[0, 1];
                }

                // Width between the two flanks at this step, and at the previous step on the next
                // line.
                double transeverseSection = Math.Sqrt(Math.Pow(arrLeftPointX[0, i] - arrRightPointX[0, i], 2) + Math.Pow(arrLeftPointY[0, i] - arrRightPointY[0, i], 2));
                var trImediatelyBefore = Math.Sqrt(Math.Pow(arrLeftPointX[0, i - 1] - arrRightPointX[0, i - 1], 2) + Math.Pow(arrLeftPointY[0, i - 1] - arrRightPointY[0, i - 1], 2));
                // Stops at the first step whose width is not smaller than the previous one, equal
                // widths included; a NaN in either width also fails the test and stops here.
                if (!(transeverseSection < trImediatelyBefore))
                {
                    resultThrohoid.MinTranceverseSection = transeverseSection;
                    // Both values are taken at step i, the first non-decreasing sample, and the
                    // radius is the left point's distance from the origin.
                    resultThrohoid.CriticalRadius = Math.Sqrt(Math.Pow(arrLeftPointX[0, i], 2) + Math.Pow(arrLeftPointY[0, i], 2));
                    break;
                }
            }

            // If the width decreases at every step, the loop ends without a break and both
            // properties stay 0.
            return resultThrohoid;
        }
    }
}
