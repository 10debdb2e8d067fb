namespace SelroLia.Gears.Plugin
{
    using System.Collections.Generic;
    using SelroLia.Model.Model3D.Geometry;

    /// <summary>
    /// Выходные параметры для 3D методов.
    /// </summary>
    class GeometricOutParametrs3D
    {
        /// <summary>
        /// Создание трехмерной точки.
        /// </summary>
        /// <param name="calcPoint">Массив координат точек.</param>
        public static Point3D MapPoint3D(double[,] calcPoint)
        {
            // Only the first row is read. Column 0 becomes X, column 1 becomes Z, and Y is always
            // 0, so profiles lie in the XZ plane.
            return new Point3D(calcPoint[0, 0], 0, calcPoint[0, 1]);
        }

        /// <summary>
        /// Точка сечения.
        /// </summary>
        /// <param name="calcPoint">Первая точка с координатами.</param>
        /// <param name="rotationAngle">Угол поворота.</param>
        public static PipePathPoint ContourPoint(double[,] calcPoint, double rotationAngle)
        {
            // Angles below 1e-10 rad skip the rotation and build the point directly with the same
            // XZ mapping.
            if (System.Math.Abs(rotationAngle) < 1e-10)
            {
                return new PipePathPoint(calcPoint[0, 0], 0, calcPoint[0, 1]);
            }

            Point3D rotatedPoint = WormWheelTransverseProfilesParam.RotationAroundY(MapPoint3D(calcPoint), rotationAngle);
            return new PipePathPoint(rotatedPoint.X, rotatedPoint.Y, rotatedPoint.Z);
        }

        /// <summary>
        /// Радиус дуги между тремя точками КСЕ.
        /// </summary>
        /// <param name="point1">Первая точка.</param>
        /// <param name="point2">Третья точка.</param>
        public static PipePathPoint ArcCenterPoint(PipePathPoint point1, PipePathPoint point2)
        {
            // Half the chord between the two points; point1 is used only here.
            double distance = 0.5 * System.Math.Sqrt(
                System.Math.Pow(point2.X - point1.X, 2) +
                System.Math.Pow(point2.Y - point1.Y, 2) +
                System.Math.Pow(point2.Z - point1.Z, 2));

            // Distance of point2 from the origin. The half chord must not exceed it, otherwise
            // Asin returns NaN.
            double hypotenuse = System.Math.Sqrt(System.Math.Pow(point2.X, 2) +
                System.Math.Pow(point2.Y, 2) + System.Math.Pow(point2.Z, 2));

            double angleBeta = System.Math.Asin(distance / hypotenuse);

            // The centre lies on the Z axis, and Rounding keeps the radius. Example: point1 (6, 0,
            // 5) and point2 (0, 0, 5) give half chord 3, radius 5, cos β = 0.8 and centre Z =
            // 6.25.
            return new PipePathPoint(0, 0, hypotenuse / System.Math.Cos(angleBeta)) { Rounding = hypotenuse };
        }

        #region Геометрия колеса и шестерни
        /// <summary>
        /// Контур зуба шестерни, разделенный на три сегмента.
        /// </summary>
        public List<PipePathSegment> PinionToothContour { get; set; } = new List<PipePathSegment>();

        /// <summary>
        /// Контур зуба колеса, разделенный на три сегмента.
        /// </summary>
        public List<PipePathSegment> GearToothContour { get; set; } = new List<PipePathSegment>();

        /// <summary>
        /// Геометрические параметры корпуса шестерни.
        /// </summary>
        public CylindricalBodyElements PinionElements { get; set; } = new CylindricalBodyElements();

        /// <summary>
        /// Геометрические параметры корпуса колеса.
        /// </summary>
        public CylindricalBodyElements GearElements { get; set; } = new CylindricalBodyElements();

        /// <summary>
        /// Расположение рядом.
        /// </summary>
        public AssemblyPositioningParams PinionTransformation { get; set; } = new AssemblyPositioningParams();

        /// <summary>
        /// Расположение рядом.
        /// </summary>
        public AssemblyPositioningParams GearTransformation { get; set; } = new AssemblyPositioningParams();
        #endregion
    }
}
