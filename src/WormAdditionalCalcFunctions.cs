using System;
using SelroLia.Drawing;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;




namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс, описывающий функции, которые нужны для определения дополнительных параметров в расчете червячного колеса
    /// </summary>
    internal class WormAdditionalCalcFunctions
    {
        /// <summary>
        /// Возвращает угол между направлениями. Значение угла нужно ограничить от -PI/2 до PI/2. В этом случае этот угол является критерием округления - 
        /// максимальное касательное напряжение действует на направления этого угла.
        /// </summary>
        /// <param name="firstDirection"></param>
        /// <param name="secondDirection"></param>
        /// <returns></returns>
        public static double AngleBetweenDirections(BaseDirection firstDirection, BaseDirection secondDirection)
        {
            // The product of the two directions is taken as the cosine term. It is clamped to [-1,
            // 1] before the magnitude is applied.
            double Cos = (firstDirection) * (secondDirection);
            int sign = Math.Sign(Cos);
            if (Math.Abs(Cos) > 1.0) Cos = 1.0 * sign;
            double Magnitude = (firstDirection.Magnitude * secondDirection.Magnitude);
            // With |Cos| at most 1 and Magnitude at least 1, the quotient stays within [-1, 1], so
            // Acos never returns NaN. For example, Cos 1.0000001 becomes 1 and Magnitude 0.5
            // becomes 1, giving Acos(1) = 0.
            if (Math.Abs(Magnitude) < 1) Magnitude = 1;
            // Math.Acos returns an angle in [0, π].
            return Math.Acos(Cos / Magnitude);
        }
        /// <summary>
        /// Возвращает значение радиуса, заданного осевой профилю, для получения значения толщины измереной. Этот шаг необходим,
        /// потому что совместное влияние исходного червяка и червячного колеса согласно ISO 229 практически не существует!
        /// </summary>
        public static double RadiusForMeasuredThickness(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, WormWheelOffsetParam offsetParam, double radius)
        {
            /// Для правого и левого профиля соответственно угол между нормалью и касательной поверхностью должен 
            ///быть для каждой точки ограничен (правое положительное, а левое отрицательное)
            /// Для червяка он будет расти при добавлении зуба червячного колеса, для червячного колеса он будет расти,
            /// если увеличить радиус с учетом параметров червяка
            double radiusByMeasured = radius;
            // Only the C and K profile types map the radius through the left-side worm equation.
            // Every other profile type gets the input radius back unchanged.
            if (typeModelData.WormProfilesType == WormProfilesType.C || typeModelData.WormProfilesType == WormProfilesType.K)
            {
                radiusByMeasured = WormWheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm,
                    WormSideType.Left, typeModelData, geomParam, offsetParam, radiusByMeasured);
            }
            return radiusByMeasured;
        }
        /// <summary>
        /// Returns the axial distance between the left and right worm flanks at the given radius.
        /// Absolute values make the result independent of which side is negative: X = -1.2 and 1.3
        /// give 2.5.
        /// </summary>
        public static double Emx1ByOffset(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, WormWheelOffsetParam offsetParam,
            double radiusByOffset)
        {
            double forLeftSide = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm, WormSideType.Left, typeModelData, geomParam, offsetParam,
                radiusByOffset).XYAxialProfileCoordinateWorm.X;
            double forRightSide = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm, WormSideType.Right, typeModelData, geomParam, offsetParam,
                radiusByOffset).XYAxialProfileCoordinateWorm.X;
            double temporaryThicknes = Math.Abs(forLeftSide) + Math.Abs(forRightSide);

            return temporaryThicknes;
        }

        /// <summary>
        /// Метод, расчитывающий разницу толщины для поиска значения смещения.
        /// </summary>
        public static double DifferentForCalcThickness(WormToothType toothType, WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParamWorm,
            WormWheelOffsetParam offsetParam, double referenceSpaceWidth)
        {
            // The trial width is written into offsetParam before the profile calls, which receive
            // offsetParam. Each call leaves its last trial value stored there.
            offsetParam.Emx1WithOffsetValue = referenceSpaceWidth;
            double radiusByOffset = 0.0;
            // This 1.0 is returned unchanged for any tooth type other than Worm or Wheel.
            double presThick = 1.0;

            if (toothType == WormToothType.Worm)
            {
                // The worm uses half the worm pitch diameter minus the offset, and the wheel
                // branch adds it. With a diameter of 40 and an offset of 0.5, that gives 19.5 and
                // 20.5.
                radiusByOffset = RadiusForMeasuredThickness(typeModelData, geomParamWorm, offsetParam,
                    (0.5 * geomParamWorm.DiameterAndRadius.PitchDiameter_dw.Worm - offsetParam.OffsetValue));
                presThick = Emx1ByOffset(typeModelData, geomParamWorm, offsetParam, radiusByOffset) - geomParamWorm.Thickness.ReferenceAxialSpaceWidth_emx1;
            }
            if (toothType == WormToothType.Wheel)
            {
                radiusByOffset = RadiusForMeasuredThickness(typeModelData, geomParamWorm, offsetParam,
                    (0.5 * geomParamWorm.DiameterAndRadius.PitchDiameter_dw.Worm + offsetParam.OffsetValue));

                // The wheel target is the axial pitch minus the reference space width plus the
                // backlash. For example, 12.57 - 6.28 + 0.1 = 6.39.
                double temporaryReferenceSpaceWidth = geomParamWorm.Pitch.AxialPitch_px1 - geomParamWorm.Thickness.ReferenceAxialSpaceWidth_emx1 + geomParamWorm.Thickness.AxialBacklash;

                presThick = Emx1ByOffset(typeModelData, geomParamWorm, offsetParam, radiusByOffset) - temporaryReferenceSpaceWidth;
            }
            // Zero when the measured width equals the target width. The search below drives this
            // residual to zero.
            return presThick;
        }

        /// <summary>
        /// Метод, расчитывающий смещение, если указанное смещение отлично от нуля!
        /// </summary>
        public static double ThicknessByOffsetCalc(WormToothType toothType, WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParamWorm,
            WormWheelOffsetParam offsetParam, double referenceTransverseSpaceWidth_em2)
        {
            /// Осевая и торцевая толщины относятся к диаметру начальной поверхности d2
            double eps = referenceTransverseSpaceWidth_em2 / 10000.0;
            // The step eps is em2 / 10000, so em2 = 5 gives 0.0005. With em2 = 0 the step is zero
            // and the slope below becomes infinite or NaN.
            int iter = 0;
            int iterMax = 1000;
            double presThick = 1.0;
            double epsThick = 1e-12;
            /// Торцевой зазор задается для вершины зуба червячного колеса. em2 на 0,1 чтобы производная была положительной иначе она всегда равна нулю
            double pointX0 = referenceTransverseSpaceWidth_em2;
            double pointX2 = referenceTransverseSpaceWidth_em2 + eps;
            //Вычисляем производную функции, ошибка — порядок eps в квадрате.
            double diffX = (DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam, pointX0)
                - DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam, pointX2)) / eps;
            // Holds up to 1000 trial widths. The loop writes at most through index 998.
            double[] pointX = new double[iterMax];
            pointX[0] = pointX0;
            pointX[1] = pointX[0] - DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam, pointX[0]) / diffX;

            // Stops once |f| <= 1e-12 or the index passes 998. A NaN residual makes the comparison
            // false and also ends the loop.
            for (iter = 2; presThick > epsThick && iter <= iterMax - 2; ++iter)
            {
                // Secant step through the two previous trials. f is evaluated four times per pass
                // with no caching, and each evaluation runs full profile computations. Equal
                // residuals cause a division by zero.
                pointX[iter] = pointX[iter - 1] - DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam, pointX[iter - 1])
                        * (pointX[iter - 1] - pointX[iter - 2])
                        / (DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam, pointX[iter - 1])
                        - DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam, pointX[iter - 2]));
                presThick = Math.Abs(DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam, pointX[iter]));
            }
            // The loop increments iter after filling pointX[iter], so iter - 1 is the last
            // computed point. The loop always runs at least once, because presThick starts at 1.0.
            double newEmx1 = pointX[iter - 1];
            return newEmx1;
        }

    }
}
