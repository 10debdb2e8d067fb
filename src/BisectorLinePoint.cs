/*
 * Turns each of two points into a clockwise angle from the +y axis in [0, 2π), averages the two
 * the shorter way round, and places the result on the circle through Arc.CalculateArc. Only x and
 * the sign of y feed each angle, so the points must lie on the given circle.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class BisectorLinePoint
    {
        #region Методы
        /// <summary>
        /// Метод рассчитывает координаты точки расположенной на пересечении окружности(вершин зубцов) и
        /// биссекторной линии которая равна половине среднего угла двух точек расположенных на кривой(ЭТ).
        /// </summary>
        /// <param name="point1">Координаты первой точки</param>
        /// <param name="point2">Координаты второй точки</param>
        /// <param name="diameter">Диаметр вершин</param>
        /// <returns></returns>
        public static double[,] CalculateCoordinates(double[,] point1, double[,] point2, double diameter)
        {
            // Asin needs |x| ≤ r; a point with x beyond the circle yields NaN and so a NaN point.
            double r = diameter / 2;
            double angle1;
            // Quadrant cases: x≥0,y≥0 gives [0, π/2]; x≥0,y<0 gives [π/2, π]; x<0,y<0 gives [π,
            // 3π/2]; x<0,y≥0 gives [3π/2, 2π).
            if (point1[0, 0] >= 0 && point1[0, 1] >= 0)
            {
                angle1 = Math.Asin(point1[0, 0] / r);
            }
            else if (point1[0, 0] >= 0 && point1[0, 1] < 0)
            {
                angle1 = Math.PI - Math.Asin(point1[0, 0] / r);
            }
            else if (point1[0, 0] < 0 && point1[0, 1] >= 0)
            {
                angle1 = (2 * Math.PI) - Math.Asin(-point1[0, 0] / r);
            }
            else
            {
                angle1 = Math.PI + Math.Asin(-point1[0, 0] / r);
            }
            //------------------------------
            double angle2;
            if (point2[0, 0] >= 0 && point2[0, 1] >= 0)
            {
                angle2 = Math.Asin(point2[0, 0] / r);
            }
            else if (point2[0, 0] >= 0 && point2[0, 1] < 0)
            {
                angle2 = Math.PI - Math.Asin(point2[0, 0] / r);
            }
            else if (point2[0, 0] < 0 && point2[0, 1] >= 0)
            {
                angle2 = (2 * Math.PI) - Math.Asin(-point2[0, 0] / r);
            }
            else
            {
                angle2 = Math.PI + Math.Asin(-point2[0, 0] / r);
            }
            //--
            double angle;
            // Angles more than π apart straddle 0, and adding 2π keeps the mean between them: 0.1
            // and 6.2 give 6.2915, just past 2π, which Arc places like 0.0085.
            if (Math.Abs(angle1 - angle2) < Math.PI)
            {
                angle = (angle1 + angle2) / 2;
            }
            else
            {
                angle = (angle1 + angle2 + 2 * Math.PI) / 2;
            }
            return Arc.CalculateArc(diameter, angle);
        }
        #endregion
    }
}
