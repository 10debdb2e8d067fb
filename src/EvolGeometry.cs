using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace SelroLia.Gears.Plugin
{
    // Класс вычисления эвольвенты и прямой зацепления
    class Evolventa
    {
        /// <summary>
        /// Метод вычисления координат выбранной точки зуба шестерни или червячного колеса (при эвольвентном зацеплении)
        /// </summary>
        /// <param name="ped">Структура с входными данными шестерни при эвольвентном профиле</param>
        /// <param name="ged">Структура с входными данными колеса при эвольвентном профиле</param>
        /// <param name="gearingType">Вид зацепления</param>
        /// <param name="typeObject">Объект анализа: шестерня/колесо</param>
        /// <param name="typeRotation">Выбор правой или левой стороны зуба</param>
        /// <param name="rotationAngle">Угол выбранной точки, соответствующий текущей ширине</param>
        /// <param name="radiusVector">Расстояние от указанной точки до начала осей координат</param>        
        /// <returns>Координаты точки на эвольвенте: Х и Y, соответственно</returns>
        public static double[,] Coordinates(PinionEvolInputData ped, GearEvolInputData ged, Type gearingType,
                                            AnalysisType typeObject, TypeRotation typeRotation,
                                            double rotationAngle, double radiusVector)
        {
            double pitchDiam, basicDiam, tanPresseAngle, presseAngle, thicknessAngle, offset, zHigh;
            int k = 1;

            // k is +1 for Left and −1 for Right; any other value keeps +1. X uses sin and Y uses
            // cos, so angles are measured from +Y towards +X.
            if (typeRotation == TypeRotation.Left)
                k = 1;
            else if (typeRotation == TypeRotation.Right)
                k = -1;

            // For the internal gear the flank is built with the opposite sign, because the tooth
            // faces inward.
            double i = -k;

            TypeCalculationEvol typeCalculationEvol;     //Тип вычисления
            GeometricCalculationStandard geomCalcSt;     //Тип расчета ЭГП

            if (typeObject == AnalysisType.Pinion)
            {
                pitchDiam = ped.PitchDiameter;
                basicDiam = ped.BasicDiameter;
                tanPresseAngle = ped.TanPresseAngle;
                presseAngle = ped.PresseAngle;
                thicknessAngle = ped.ThicknessAngle;
                typeCalculationEvol = ped.TypeCalculationEvol;
                geomCalcSt = ped.GeometricCalculationStandard;
                offset = ped.Offset;
                zHigh = ped.TeethNumber;
            }
            else
            {
                pitchDiam = ged.PitchDiameter;
                basicDiam = ged.BasicDiameter;
                tanPresseAngle = ged.TanPresseAngle;
                presseAngle = ged.PresseAngle;
                thicknessAngle = ged.ThicknessAngle;
                typeCalculationEvol = ged.TypeCalculationEvol;
                geomCalcSt = ged.GeometricCalculationStandard;
                offset = ged.Offset;
                zHigh = ged.TeethNumber;
            }

            // Result layout: [0,0] = X, [0,1] = Y.
            double[,] arrCoord = new double[1, 2];   //Массив указывающий на координаты точки на эвольвенте

            // Angular half-thickness in radians: half the arc thickness at diameter
            // 2·radiusVector, divided by the radius. Example: thickness 3 at radius 20 gives 0.075
            // rad. A zero radiusVector divides by zero.
            double halfToothAngle = 0.5 * AdjustedToothThickness.TangentThickness(tanPresseAngle, presseAngle,
                                                        pitchDiam, zHigh, offset, radiusVector * 2.0,
                                                        gearingType, typeObject,geomCalcSt) / radiusVector;

            if (gearingType == Type.Internal && typeObject == AnalysisType.Gear)    //Угол ЭГП внутреннего колеса отличен от внешнего цилиндрического
            {
                if (typeCalculationEvol == TypeCalculationEvol.Analytical)
                {
                    // Involute of base radius rb = basicDiam/2 with roll angle u and start angle
                    // θ: x = rb(sin(u+θ) − u·cos(u+θ)), y = rb(cos(u+θ) + u·sin(u+θ)). The point
                    // lies at rb·√(1+u²) from the origin. Here θ = rotationAngle +
                    // i·thicknessAngle/2.
                    arrCoord[0, 0] = 0.5 * basicDiam * (Math.Sin(i * GammaToRv(tanPresseAngle, pitchDiam, radiusVector) + (rotationAngle + i * (thicknessAngle / 2.0))) -             //Аналитический метод
                                                        (i * GammaToRv(tanPresseAngle, pitchDiam, radiusVector) * Math.Cos(i * GammaToRv(tanPresseAngle, pitchDiam, radiusVector) + (rotationAngle + i * (thicknessAngle / 2.0)))));
                    arrCoord[0, 1] = 0.5 * basicDiam * (Math.Cos(i * GammaToRv(tanPresseAngle, pitchDiam, radiusVector) + (rotationAngle + i * (thicknessAngle / 2.0))) +
                                                       (i * GammaToRv(tanPresseAngle, pitchDiam, radiusVector) * Math.Sin(i * GammaToRv(tanPresseAngle, pitchDiam, radiusVector) + (rotationAngle+i*(thicknessAngle / 2.0)))));
                }
                else if (typeCalculationEvol == TypeCalculationEvol.Approx)
                {
                    // For k = 1 and rotationAngle 0 the point sits on −X: radius 10 with
                    // half-angle 0.1 gives X = −0.998, Y = 9.950.
                    arrCoord[0, 0] = Math.Sin(rotationAngle - k * halfToothAngle) * radiusVector;                                            //Приближенный метод
                    arrCoord[0, 1] = Math.Cos(rotationAngle - k * halfToothAngle) * radiusVector;
                }
            }

            else if (typeCalculationEvol == TypeCalculationEvol.Analytical)
            {
                // The same involute for external teeth. The roll angle takes the sign of k and the
                // half-thickness is subtracted, so Left and Right give mirror-image flanks about
                // the tooth axis at rotationAngle.
                arrCoord[0, 0] = 0.5 * basicDiam * (Math.Sin(k * GammaToRv(tanPresseAngle, pitchDiam, radiusVector) + (rotationAngle - k * (thicknessAngle / 2.0))) -                  //Аналитический метод
                                                    (k * GammaToRv(tanPresseAngle, pitchDiam, radiusVector) * Math.Cos(k * GammaToRv(tanPresseAngle, pitchDiam, radiusVector) + (rotationAngle - k * (thicknessAngle / 2.0)))));
                arrCoord[0, 1] = 0.5 * basicDiam * (Math.Cos(k * GammaToRv(tanPresseAngle, pitchDiam, radiusVector) + (rotationAngle - k * (thicknessAngle / 2.0))) +
                                                   (k * GammaToRv(tanPresseAngle, pitchDiam, radiusVector) * Math.Sin(k * GammaToRv(tanPresseAngle, pitchDiam, radiusVector) + (rotationAngle - k * (thicknessAngle / 2.0)))));
            }
            else if (typeCalculationEvol == TypeCalculationEvol.Approx)
            {
                arrCoord[0, 0] = Math.Sin(rotationAngle - k * halfToothAngle) * radiusVector;                                                     //Приближенный метод
                arrCoord[0, 1] = Math.Cos(rotationAngle - k * halfToothAngle) * radiusVector;
            }
            // Any calculation type other than Analytical or Approx leaves the point at (0, 0).
            return arrCoord;
        }

        //Расчет Gamma (радиус-вектора, соответствующего начерченному углу в эвольвенте)
        /// <summary>
        /// Метод вычисления угла, соответствующего заданному значению радиус-вектора точки на эвольвенте
        /// </summary>
        /// <param name="presseAngle">Угол профиля исходного контура</param>
        /// <param name="pitchDiameter">Диаметр делительной окружности</param>
        /// <param name="radiusVector">Длина радиус-вектора точки на эвольвенте</param>
        /// <returns>Значение угла в радианах</returns>
        public static double GammaToRv(double presseAngle, double pitchDiameter, double radiusVector)
        {
            // With rb = pitchDiameter·cos(first argument)/2, acos(rb/r) is the profile angle at
            // radius r. Example: pitchDiameter 40, argument 0.349 rad gives rb = 18.79, and at r =
            // 20 the acos term is 0.349 again. If r < rb the acos argument exceeds 1 and the
            // result is NaN.
            double gammaToRvradiansPinion = Math.Acos(pitchDiameter * Math.Cos(presseAngle) / (2.0 * radiusVector)) + Inv.CalculateInv(Math.Acos(pitchDiameter * Math.Cos(presseAngle) / (2.0 * radiusVector)));
            return gammaToRvradiansPinion;
        }
    }

    // Класс вычисления трохоиды
    class Throhoid
    {
        /// <summary>
        /// Метод вычисления координат выбранной точки зуба шестерни или червячного колеса (при трохоидальном зацеплении)
        /// </summary>
        /// <param name="type">Тип изготовления зуба</param>
        /// <param name="ptd">Структура с входными данными шестерни при трохоидальном профиле</param>
        /// <param name="gtd">Структура с входными данными колеса при трохоидальном профиле</param>
        /// <param name="gearingType">Вид зацепления</param>
        /// <param name="typeObject">Объект анализа: шестерня/колесо</param>
        /// <param name="typeRotation">Выбор правой или левой стороны зуба</param>
        /// <param name="rotationAngle">Угол выбранной точки, соответствующий текущей ширине</param>
        /// <param name="radiusVector">Расстояние от указанной точки до начала осей координат</param>        
        /// <returns>Координаты точки на эвольвенте: Х и Y, соответственно</returns>
        public static double [,] Coordinates(GearManufacturingType type, PinionThrohoidInputData ptd, GearThrohoidInputData gtd,
                                             Type gearingType, AnalysisType typeObject, TypeRotation typeRotation, 
                                             double rotationAngle, double radiusVector)
        {
            double pitchDiam, df, tanPresseAngle, angleThicknessPitch, roundedRadius;                                               //Входные данные обработки шестерни или колеса
            double workDiameterObj, workDiameterCutter, daCutter, cutterCenerDistance, angleThicknessWork;                          //Входные данные обработки инструментом (долбяк/рейка/червячная фреза)
            double tetaCutter, typeGearing;

            double k = 1.0;

            // typeGearing is 0 for external and 1 for any other gearing. RotationCutter compares
            // it with exactly 1.
            if (gearingType == Type.External)
                typeGearing = 0;
            else
                typeGearing = 1.0;

            if (typeRotation == TypeRotation.Left)
                k = 1;
            else if (typeRotation == TypeRotation.Right)
                k = -1;

            if (typeObject == AnalysisType.Pinion)
            {
                pitchDiam = ptd.PitchDiameter;
                df = ptd.Df;
                tanPresseAngle = ptd.TanPresseAngle;
                angleThicknessPitch = ptd.AngleThicknessPitch;
                roundedRadius = ptd.RoundedRadius;                //Для рейки контура
                workDiameterObj = ptd.WorkDiameterObj;            //Для долбяка или червячной фрезы
                workDiameterCutter = ptd.WorkDiameterCutter;      //Для долбяка или червячной фрезы
                daCutter = ptd.DaCutter;                          //Для долбяка или червячной фрезы
                cutterCenerDistance = ptd.CutterCenerDistance;    //Для долбяка 
                angleThicknessWork = ptd.AngleThicknessWork;      //Для червячной фрезы
                tetaCutter = ptd.TetaCutter;                      //Для червячной фрезы
            }
            else
            {
                pitchDiam = gtd.PitchDiameter;
                df = gtd.Df;
                tanPresseAngle = gtd.TanPresseAngle;
                angleThicknessPitch = gtd.AngleThicknessPitch;
                roundedRadius = gtd.RoundedRadius;                //Для рейки контура
                workDiameterObj = gtd.WorkDiameterObj;            //Для долбяка или червячной фрезы
                workDiameterCutter = gtd.WorkDiameterCutter;      //Для долбяка или червячной фрезы
                daCutter = gtd.DaCutter;                          //Для долбяка или червячной фрезы
                cutterCenerDistance = gtd.CutterCenerDistance;    //Для долбяка 
                angleThicknessWork = gtd.AngleThicknessWork;      //Для червячной фрезы
                tetaCutter = gtd.TetaCutter;                      //Для червячной фрезы
            }


            double R;                                   //Радиус фрезерованного колеса
            double b;                                   //Смещение инструмента к радиус-вектору
            double Xi;                                  //Дополнительные вычисления
            double delta;                               //Угол n-того радиус-вектора
            
            double[,] coord = new double[1, 2];         //Массив указывающий на координаты точки на трохоиде

            //Трохоидальный профиль – копии-линии точек долбяка, червячной фрезы или рейки контура, описавшие эквидистанту на торцевой плоскости (трохоиду) в пределах вершин и
            //впадин фрезерованного колеса. Трохоидальный профиль – проекция на торцевую плоскость, касающихся между собой, указанных выше, копий.

            if (type == GearManufacturingType.Milling)                                                   //Фрезерованное колесо (червяк) (как бы обработка долбяком)
            {
                // R is the pitch radius and b is pitch radius minus root radius, so R − b is the
                // root radius used in AngleRVMilling.
                R = pitchDiam / 2.0;
                b = (pitchDiam - df) / 2.0;
                Xi = b * Math.Tan(tanPresseAngle) / R;

                coord[0, 0] = radiusVector * Math.Sin(rotationAngle - (k * angleThicknessPitch / 2.0) - (k * Xi) + k * AngleRVMilling(R, b, radiusVector));
                coord[0, 1] = radiusVector * Math.Cos(rotationAngle - (k * angleThicknessPitch / 2.0) - (k * Xi) + k * AngleRVMilling(R, b, radiusVector));
            }
            else if (type == GearManufacturingType.RoundedRack)                       //Рейка контура со скругленными зубьями
            {
                R = (pitchDiam / 2.0);
                // The offset is reduced by the rounding radius, so R − b refers to the centre of
                // the rack-tip rounding.
                b = (pitchDiam - df) / 2.0 - roundedRadius;
                Xi = Throhoid.Xi(tanPresseAngle, b, roundedRadius)/R ;

                coord[0, 0] = RVRack(R, b, roundedRadius, radiusVector) * Math.Sin(rotationAngle - (k * angleThicknessPitch / 2.0) - k * Xi + k * AngleRVRack (R, b, roundedRadius, radiusVector));
                coord[0, 1] = RVRack(R, b, roundedRadius, radiusVector) * Math.Cos(rotationAngle - (k * angleThicknessPitch / 2.0) - k * Xi + k * AngleRVRack (R, b, roundedRadius, radiusVector));
            }
            else if (type == GearManufacturingType.GearCutter)                //Долбяк
            {
                // Angle the blank turns while the cutter turns tetaCutter: the pitch diameter
                // ratio times that angle. Example: 50/100·0.2 = 0.1 rad.
                Xi = workDiameterCutter / workDiameterObj * tetaCutter;

                coord[0, 0] = radiusVector * Math.Sin(rotationAngle - (k * angleThicknessWork / 2.0) - k * Xi + k * TangentAngleCutter(workDiameterObj, workDiameterCutter,
                                                                        cutterCenerDistance, daCutter, typeObject, typeGearing, radiusVector));
                coord[0, 1] = radiusVector * Math.Cos(rotationAngle - (k * angleThicknessWork / 2.0) - k * Xi + k * TangentAngleCutter(workDiameterObj, workDiameterCutter,
                                                                        cutterCenerDistance, daCutter, typeObject, typeGearing, radiusVector));
            }
            else if (type == GearManufacturingType.AtStandard) //По ГОСТу
            {
                coord[0, 0] = 0;
                coord[0, 1] = 0;
            }
            else
            {
                coord[0, 0] = 0;
                coord[0, 1] = 0;
            }
            return coord;
        }

       //Расчет интересующих нас параметров

        /// <summary>
        /// Метод вычисления сдвига текущего радиус-вектора для фрезерованного колеса (червяка).
        /// </summary>
        /// <param name="R">Радиус полуфабриката шестерни/колеса</param>
        /// <param name="b">Смещение инструментального производящего контура</param>
        /// <param name="radiusVector">Длина текущего радиус-вектора</param>
        /// <returns>muX - угол сдвига</returns>
        public static double AngleRVMilling (double R, double b, double radiusVector)
        {
            // With h = √(r² − (R−b)²): muX = atan(h/(R−b)) − h/R. It is 0 at r = R − b and NaN
            // below. Example: R 20, b 2, r 19 gives h = 6.083 and muX = 0.3257 − 0.3041 = 0.0216
            // rad.
            double muX = Math.Atan( //N 5.24 
                           Math.Sqrt(//N5.22 
                                      Math.Pow(radiusVector, 2.0) - Math.Pow(R - b, 2.0)
                                      )
                          / (R - b))
                        - Math.Sqrt(//N5.22
                                      Math.Pow(radiusVector, 2.0) - Math.Pow(R - b, 2.0)
                                    )
                          / R; //N5.22

            return muX;
        }
        /// <summary>
        /// Метод вычисления сдвига текущего радиус-вектора для рейки.
        /// </summary>
        /// <param name="R">Радиус полуфабриката шестерни/колеса</param>
        /// <param name="b">Смещение инструментального производящего контура</param>
        /// <param name="roundedRadius">Радиус закругления рейки контура</param>
        /// <param name="radiusVector">Длина текущего радиус-вектора</param>
        /// <returns>muX - угол сдвига</returns>
        public static double AngleRVRack (double R, double b, double roundedRadius, double radiusVector)
        {
            // The acos argument must stay within [−1, 1], otherwise the shift angle is NaN.
            double muX = AngleRVMilling(R, b, radiusVector)+  //N5.24
                        Math.Acos( //N5.26
                                    (radiusVector - roundedRadius * Math.Sin(TangentAngleRack(R, b, radiusVector))) / RVRack(R, b, roundedRadius, radiusVector)
                                ); //N5.26

            return muX;
        }
        /// <summary>
        /// Метод вычисления длины соответствующего текущему углу радиуса рейки.
        /// </summary>
        /// <param name="R">Радиус полуфабриката шестерни/колеса</param>
        /// <param name="b">Смещение инструментального производящего контура</param>
        /// <param name="roundedRadius">Радиус закругления рейки контура</param>
        /// <param name="radiusVector">Длина текущего радиус-вектора</param>
        /// <returns>RV - длина радиус-вектора</returns>
        public static double RVRack (double R, double b, double roundedRadius, double radiusVector)
        {
            // Law of cosines: distance from the origin of a point offset by roundedRadius from the
            // point at radiusVector. Since sin ≤ 1, the result is never below |radiusVector −
            // roundedRadius|.
            double RV = Math.Sqrt(
                                    Math.Pow(radiusVector, 2.0) + Math.Pow(roundedRadius, 2.0) - 2.0 * roundedRadius * radiusVector *
                                    Math.Sin(TangentAngleRack(R, b, radiusVector))
                                ); //N5.26

            return RV;
        }
        /// <summary>
        /// Метод вычисления обобщенного угла касательной к контуру рейки.
        /// </summary>
        /// <param name="R">Радиус полуфабриката шестерни/колеса</param>
        /// <param name="b">Смещение инструментального производящего контура</param>
        /// <param name="radiusVector">Длина текущего радиус-вектора</param>
        /// <returns>muRV - угол сдвига</returns>
        public static double TangentAngleRack (double R, double b, double radiusVector)
        {
            // The root needs radiusVector > R − b. At exactly R − b the denominator is zero with a
            // positive numerator b(R − b), so the result is +π/2. Below it the sqrt gives NaN.
            double muRV = Math.Atan(
                                    (R * (R - b) - Math.Pow(radiusVector, 2.0)) / (R * Math.Sqrt(Math.Pow(radiusVector,2.0) - Math.Pow(R - b, 2.0)))
                                ); //N5.28
            return muRV;
        }
        /// <summary>
        /// Метод вычисления дополнительного расстояния Xi вследствие утолщения основания зуба при лобовом фрезеровании скругленным инструментом в следствии смещения инструмента b.
        /// </summary>
        /// <param name="presseAngle">Угол профиля исходного контура</param>
        /// <param name="b">Смещение инструментального производящего контура</param>
        /// <param name="roundedRadius">Радиус закругления рейки контура</param>
        /// <returns>Xi - дополнительное расстояние</returns>
        public static double Xi (double presseAngle, double b, double roundedRadius)
        {
            // This equals roundedRadius/cos α + b·tan α, because cos α + sin α·tan α = 1/cos α.
            // Example: roundedRadius 0.38, b 1.87, α 0.349 gives 0.404 + 0.681 = 1.085.
            double Xi = roundedRadius * Math.Cos(presseAngle) + roundedRadius * Math.Sin(presseAngle) * Math.Tan(presseAngle)
                        + b * Math.Tan(presseAngle);

            return Xi;
        }
        /// <summary>
        /// Метод вычисления обобщенного угла касательной к контуру долбяка.
        /// </summary>
        /// <param name="workDiameterObj">Диаметр начальной окружности гипотетического обрабатываемого колеса (шестерни)</param>
        /// <param name="workDiameterCutter">Диаметр начальной окружности долбяка</param>
        /// <param name="cutterCenerDistance">Расстояние между центрами долбяка и обрабатываемой заготовки</param>
        /// <param name="daCutter">Диаметр вершин зубьев долбяка</param>
        /// <param name="typeObject">Тип анализируемого колеса (шестерня/колесо)</param>
        /// <param name="typeGearing">Вид зацепления</param>
        /// <param name="radiusVector">Длина текущего радиус-вектора</param>
        /// <returns>TanAngle - угол</returns>
        public static double TangentAngleCutter (double workDiameterObj, double workDiameterCutter, double cutterCenerDistance, double daCutter,
                                                    AnalysisType typeObject, double typeGearing,
                                                    double radiusVector)
        {
            // The asin argument must not exceed 1 in magnitude. RotationCutter is evaluated twice
            // with the same inputs.
            double TanAngle = 
                                Math.Asin(
                                            (daCutter / 2.0) * 
                                             Math.Sin(RotationCutter(cutterCenerDistance, daCutter, typeObject, typeGearing, radiusVector)) / 
                                                radiusVector
                                            ) //N5.22 в квадратных скобках
                                - ((workDiameterCutter / workDiameterObj) * RotationCutter(cutterCenerDistance, daCutter, typeObject, typeGearing, radiusVector));

            return TanAngle;
        }
        /// <summary>
        /// Метод вычисления обобщенного угла, соответствующего обкаточному движению долбяка.
        /// </summary>
        /// <param name="cutterCenerDistance">Расстояние между центрами долбяка и обрабатываемой заготовки</param>
        /// <param name="daCutter">Диаметр вершин зубьев долбяка</param>
        /// <param name="typeObject">Тип анализируемого колеса (шестерня/колесо)</param>
        /// <param name="typeGearing">Вид зацепления</param>
        /// <param name="radiusVector">Длина текущего радиус-вектора</param>
        /// <returns>gamma - обкаточный угол долбяка</returns>
        public static double RotationCutter(double cutterCenerDistance, double daCutter, AnalysisType typeObject, double typeGearing, double radiusVector)
        {
            double gamma;
            if (typeObject == AnalysisType.Gear && typeGearing == 1)
            {
                // For an internal gear the supplementary angle is used, because the blank centre
                // lies on the other side of the cutter tip.
                gamma = Math.PI - (Math.Acos(
                    (Math.Pow(cutterCenerDistance, 2.0) + Math.Pow(daCutter / 2.0, 2.0) - Math.Pow(radiusVector, 2.0)) 
                    /
                    (2.0 * cutterCenerDistance * (daCutter / 2.0)))); //N5.23
            }
            else
            {
                // Law of cosines in the triangle of centre distance, cutter tip radius and
                // radiusVector. Example: 60, 25, 40 gives 2625/3000 = 0.875, so gamma = 0.505 rad.
                // For radiusVector outside [|a − ra|, a + ra] the result is NaN.
                gamma = Math.Acos(
                    (Math.Pow(cutterCenerDistance, 2.0) + Math.Pow(daCutter / 2.0, 2.0) - Math.Pow(radiusVector, 2.0)) 
                    /
                    (2.0 * cutterCenerDistance * (daCutter / 2.0))); //N5.23
            }
            return gamma;
        }
    }

    // Угол между эвольвентой и трохоидой
    class AngleBetweenETRv
    {
        /// <summary>
        /// Метод вычисления разницы между углами касательных к эвольвенте и трохоиде
        /// </summary>
        /// <param name="type">Тип обработки</param>
        /// <param name="gearingType">Вид зацепления</param>
        /// <param name="ptd">Структура с входными данными шестерни при трохоидальном зацеплении</param>
        /// <param name="gtd">Структура с входными данными колеса при трохоидальном зацеплении</param>
        /// <param name="ped">Структура с входными данными шестерни при эвольвентном зацеплении</param>
        /// <param name="ged">Структура с входными данными колеса при эвольвентном зацеплении</param>
        /// <param name="typeObject">Объект анализ: шестерня/колесо</param>
        /// <param name="typeRotation">Выбор правой или левой стороны зуба</param>
        /// <param name="radiusVector">Расстояние от указанной точки до начала осей координат</param>
        /// <returns>Значение в радианах</returns>
        public static double CalculateDifference(GearManufacturingType type, Type gearingType, PinionThrohoidInputData ptd, GearThrohoidInputData gtd, 
                                                 PinionEvolInputData ped, GearEvolInputData ged, 
                                                 AnalysisType typeObject, TypeRotation typeRotation,
                                                 double radiusVector)
        {
            double rpoint;

            if (typeObject == AnalysisType.Pinion && type == GearManufacturingType.RoundedRack)
                rpoint = ptd.RoundedRadius;
            else if (typeObject == AnalysisType.Gear && type == GearManufacturingType.RoundedRack)
                rpoint = gtd.RoundedRadius;
            else
                rpoint = 0.0;

            double[,] trohPoint = new double[1, 2];                                                                  //Координаты на трохоиде           
            // Both curves are evaluated with the tooth axis turned by π/4. This keeps the points
            // inside the first quadrant, away from x = 0 where y/x blows up. For the rounded rack
            // the trochoid gets radiusVector plus the rounding radius, so it is sampled at the
            // rounding centre.
            trohPoint = Throhoid.Coordinates(type, ptd, gtd, gearingType, typeObject, typeRotation, Math.PI/4.0, 
                                             radiusVector + rpoint);
            


            //ETRv - расчет углов окружности, которая проходит через ЭТ с трохоидой,
            // необходимо для оценки уровня округления при переходе между ними.
            //Если это - трохоида (TVRv), то для рейки контура подается значения радиус-вектора + радиус закругления

            double[,] evolPoint = new double[1, 2];                                                                  //Координаты на эвольвенте            
            evolPoint = Evolventa.Coordinates(ped, ged, gearingType, typeObject, typeRotation, Math.PI/4.0, radiusVector);

            // Zero when the trochoid and involute points, taken at the same radius, have the same
            // polar angle. That means the flanks meet there, and CalculateTEIntersection searches
            // for this root. Math.Atan of y/x only covers (−π/2, π/2), so the quadrant is not
            // preserved.
            double difference = Math.Atan(trohPoint[0, 1] / trohPoint[0, 0]) - Math.Atan(evolPoint[0, 1] / evolPoint[0, 0]);  //Возвращает значение в радианах

            return difference;
        }
    }

    // Вычисление переходной точки ТЭ
    class CalculateTEIntersection
    {
        /// <summary>
        /// Метод вычисления длины радиус-вектора точки перехода трохоиды на эвольвенту
        /// </summary>
        /// <param name="type">Тип обработки зуба колеса</param>
        /// <param name="ptd">Структура с входными данными шестерни при трохоидальном зацеплении</param>
        /// <param name="gtd">Структура с входными данными колеса при трохоидальном зацеплении</param>
        /// <param name="ped">Структура с входными данными шестерни при эвольвентном зацеплении</param>
        /// <param name="ged">Структура с входными данными колеса при эвольвентном зацеплении</param>
        /// <param name="gearingType">Вид зацепления</param>
        /// <param name="typeObject">Объект анализ: шестерня/колесо</param>
        /// <param name="typeRotation">Выбор правой или левой стороны зуба</param>
        /// <returns>Длина радиус-вектора</returns>
        public static double Radius(GearManufacturingType type, PinionThrohoidInputData ptd, GearThrohoidInputData gtd, 
                                    PinionEvolInputData ped, GearEvolInputData ged, Type gearingType, 
                                    AnalysisType typeObject, TypeRotation typeRotation)
        {
            int counter = 1000;
            // 1e-15 rad is about ten units in the last place for angles near π/4, so convergence
            // needs an almost exact zero of the angle difference.
            double limit = 0.000000000000001;

            double[] x = new double[counter];
            double output = 0;
            double difference = 1;
            double root_external = 1;

            double  r1, r2;                     //Многочлен

            // Search bracket for external teeth: from the larger of base and root radius (the
            // involute does not exist below the base circle) up to the tip radius.
            if (typeObject == AnalysisType.Pinion && gearingType == Type.External && (ped.BasicDiameter / 2) >= (ptd.Df / 2))
            {
                r1 = ped.BasicDiameter / 2;
                r2 = ped.Da / 2;
            }
            else if (typeObject == AnalysisType.Pinion && gearingType == Type.External && (ped.BasicDiameter / 2) < (ptd.Df / 2))
            {
                r1 = ptd.Df / 2;
                r2 = ped.Da / 2;
            }
            else if (typeObject == AnalysisType.Gear && gearingType == Type.External && (ged.BasicDiameter / 2) >= (gtd.Df / 2))
            {
                r1 = ged.BasicDiameter / 2;
                r2 = ged.Da / 2;
            }
            else if (typeObject == AnalysisType.Gear && gearingType == Type.External && (ged.BasicDiameter / 2) < (gtd.Df / 2))
            {
                r1 = gtd.Df / 2;
                r2 = ged.Da / 2;
            }
            else if (typeObject == AnalysisType.Gear && gearingType == Type.Internal)
            {
                // For the internal gear the tip radius is the smaller bound and the root radius
                // the larger one.
                r1 = ged.Da / 2;
                r2 = gtd.Df / 2;
            }
            else
            {
                r1 = ged.Da / 2;
                r2 = gtd.Df / 2;
            }
            //Данный расчет перехода – временный вариант, т.к. не до конца просчитаны все варианты эвольвенты и трохоиды
            //Как только будет понятно, можно будет вывести корни многочлена (например, 3 – для внешнего зацепления, 5 - внутреннего, и т.д.)
            //Пока – корни многочлена

            double root = 0;

            if (gearingType == Type.Internal && typeObject == AnalysisType.Gear)      // Внутреннее
            {
                for (int a = 1; a <= 10; a++)
                {
                    // The start point begins at mid-bracket, then moves towards r2 as
                    // root_external grows to 4, 8 … 36. Example: span 3.2 puts the first start 1.6
                    // from r2 and the second 0.2 from r2.
                    root = r2 - Math.Abs(r2 - r1) / (2.0 * root_external);
                    double d1 = Math.Abs(r1 - r2) / (100.0 * root_external);

                    double derivative = (AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, gtd, ped, ged, typeObject, typeRotation, root) -       //Производная
                                    AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, gtd, ped, ged, typeObject, typeRotation, root + d1)) / d1;

                    x[0] = root;
                    x[1] = x[0] - AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, gtd, ped, ged, typeObject, typeRotation, x[0]) / derivative;

                    // Accept the first start whose Newton step gives a positive radius. If none
                    // does after 10 tries, the last pair is kept.
                    if (x[1] > 0)
                        break;

                    root_external = a * 4;
                }
            }
            else           // Внешнее
            {
                for (int a = 1; a <= 10; a++)
                {
                    // Same start sequence as the internal case, measured up from r1.
                    root = r1 + Math.Abs(r2 - r1) / (2.0 * root_external);
                    double d1 = Math.Abs(r1 - r2) / (100.0 * root_external);

                    double derivative = (AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, gtd, ped, ged, typeObject, typeRotation, root) -       //Производная
                                    AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, gtd, ped, ged, typeObject, typeRotation, root + d1)) / d1;

                    x[0] = root;
                    x[1] = x[0] - AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, gtd, ped, ged, typeObject, typeRotation, x[0]) / derivative;

                    if (x[1] > 0)
                        break;

                    root_external = a * 4;
                }
            }

            int transformerCounter, divCounter = 1;

            // Secant iteration over the history in x. It needs x[0] and x[1] from the start loop
            // and performs at most 997 steps (indices 2..998).
            for (transformerCounter = 2; transformerCounter <= counter - 2; transformerCounter++)
            {
                //Модификация метода Ньютона

                x[transformerCounter] = x[transformerCounter - 1] - AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, gtd, ped, ged, typeObject, typeRotation, x[transformerCounter - 1]) *
                                                                                                (x[transformerCounter - 1] - x[transformerCounter - 2]) /
                                                                                                (AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, gtd, ped, ged, typeObject, typeRotation, x[transformerCounter - 1]) -
                                                                                                AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, gtd, ped, ged, typeObject, typeRotation, x[transformerCounter - 2]));

                difference = Math.Abs(AngleBetweenETRv.CalculateDifference(type, gearingType, ptd, gtd, ped, ged, typeObject, typeRotation, x[transformerCounter]));

                if (divCounter < 30)
                {
                    // Because difference is an absolute value, this test fails only when it is
                    // NaN, i.e. when the iterate left the range where the acos, asin and sqrt
                    // calls in the involute and trochoid formulas are defined. A zero denominator
                    // in the secant step ends up here too.
                    if (difference >= 0)
                    {
                        if (difference < limit)
                        {
                            output = x[transformerCounter];
                            break;
                        }
                    }
                    else
                    {
                        // Restart inside the bracket, moving towards the bound on each retry. With
                        // span |r2 − r1| the restarts fall at span/3, span/6, span/9 … from r1
                        // (external) or from r2 (internal gear).
                        if (gearingType == Type.Internal && typeObject == AnalysisType.Gear)
                            x[transformerCounter] = r2 - Math.Abs(r2 - r1) / (divCounter * 3);
                        else
                            x[transformerCounter] = r1 + Math.Abs(r2 - r1) / (divCounter * 3);

                        divCounter = divCounter + 1;
                    }
                }
                else
                {
                    // After 30 restarts no more convergence tests are made. Each remaining pass
                    // overwrites output with the previous iterate, so the result is the last
                    // iterate the loop reached.
                    output = x[transformerCounter - 1];
                }
            }

            // If the tolerance is never met and fewer than 30 restarts occurred, output keeps its
            // initial value 0.
            return output;
        }
    }

    // Расчет контактных напряжений
    class ContactStress
    {
        //Давление находится по формуле Герца
        public static double CalculateContactStress(Type gearingType, InputParameresStrength inpParam, double gearingRadiusPinion, double gearingRadiusGear, double load)
        {
            double stress;
            if (gearingRadiusPinion > 0 && gearingRadiusGear > 0)
            {
                double roPinion = CalculateEvolventRadius(gearingRadiusPinion, inpParam.BasicDiameterPinion);                   //Расчет приведённого радиуса кривизны шестерни
                double roGear = CalculateEvolventRadius(gearingRadiusGear, inpParam.BasicDiameterGear);                         //Расчет приведённого радиуса кривизны колеса

                double roXi;

                // External mesh adds curvatures. Internal mesh subtracts them, so roXi stays
                // positive only while roPinion < roGear; otherwise the sqrt gives NaN.
                if (gearingType == Type.External)                                                                                   // Наружное зацепление
                    roXi = 1 / ((1 / roPinion) + (1 / roGear));
                else
                    roXi = 1 / ((1 / roPinion) - (1 / roGear));

                // Combined elastic modulus 1/(π((1−ν₁²)/E₁ + (1−ν₂²)/E₂)). Two steels with E =
                // 2.1e11 and ν = 0.3 give 3.67e10.
                double E = ((inpParam.YoungModulePinion * inpParam.YoungModuleGear) / (Math.PI * (inpParam.YoungModulePinion * (1 - Math.Pow(inpParam.PoissonRatioGear, 2)) +
                    (inpParam.YoungModuleGear * (1 - Math.Pow(inpParam.PoissonRatioPinion, 2))))));            //Заменяющий модуль Юнга

                // Hertz line contact: √(load·E/ρ). Example: load 1e5, ρ 0.005, E 3.67e10 gives
                // 8.57e8.
                stress = Math.Sqrt((load / roXi) * E);                                                                                       //Контактное напряжение (Давление на зуб)
            }
            else
            {
                stress = 0;
            }
            return stress;
        }

        /// <summary>
        /// Метод вычисления приведённого радиуса кривизны эвольвентного профиля зуба эвольвентного колеса
        /// </summary>
        /// <param name="gearingRadius">Длинна текущего радиус-вектора</param>
        /// <param name="basicDiameter">Диаметр основной окружности</param>
        /// <returns>Значение в метрах</returns>
        public static double CalculateEvolventRadius(double gearingRadius, double basicDiameter)
        {
            double ro;

            if (gearingRadius > (basicDiameter / 2))
            {
                // Involute radius of curvature is the tangent length to the base circle. Example:
                // r 20, rb 18.79 gives 6.85.
                ro = Math.Sqrt(Math.Pow(gearingRadius, 2) - Math.Pow((basicDiameter / 2), 2));
            }
            else
            {
                // At or inside the base circle the radius of curvature is taken as 1.
                ro = 1;
            }
            return ro;
        }
    }

    // Расчет длины контактной линии [м]
    class ContactLine
    {
        public static double CalculateDL (EstimatedParameters estimatedParameters, Diameters diameters, double radius, double width)
        {
            double di;
            if (radius != 0)
            {
                // Face width measured along the helix at this radius, where tan βr =
                // (r/rpitch)·tan β. Example: β 15° at pitch radius with width 20 gives 20.71. A
                // zero radius gives 0, not the width.
                di = width / Math.Cos(Math.Atan(2.0 * radius * (Math.Tan(estimatedParameters.RadToothLeaningAngle)) / diameters.PinionPitchDiameter));
            }
            else
            {
                di = 0;
            }
            
            return di;
        }
    }

    // Расчет прямой зацепления (pitch diameter line - PDL)
    class EvolventaAndGearingLine
    {
        public static double[,] CalculateDifferent(PinionEvolInputData ped, GearEvolInputData ged, Type gearingType,
                                                   double rotationAngle, double radiusVector, double gearingAngle, double pinionWorkingDiameter)
        {
            double[,] pdlValues = new double[1, 3];

            // Координаты по оси x зацепления
            double x = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, rotationAngle, radiusVector) [0, 0];

            double y = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, rotationAngle, radiusVector) [0, 1];

            // Signed vertical distance from the line through (0, dw/2) with slope
            // tan(gearingAngle). It is zero on the line of action.
            double pdl = y - Math.Tan(gearingAngle) * x - pinionWorkingDiameter / 2.0;           // Значение прямой зацепления

            pdlValues[0, 0] = x;
            pdlValues[0, 1] = y;
            pdlValues[0, 2] = pdl;

            return pdlValues;

        }
    }

    /// <summary>
    /// Radius at which the pinion's right involute crosses the line of action. Only the point's X
    /// and Y are returned.
    /// </summary>
    class IntersectionEvolGLine
    {
        // Вычисление точки пересечения эвольвенты и линии зацепления с выбранной точностью (в данном проекте произ-ся по методу Ньютона)

        public static double[,] CalcInt(PinionEvolInputData ped, GearEvolInputData ged, Type gearingType, 
                                        DomainDefinition domainDefinition, TypeSectionCalculation calcSection, 
                                        TypeCalculationPlot typeCalculationPlot,
                                        double rotationAngle, double gearingAngle, double pinionWorkingDiameter,
                                        double nullRadiusGearing)
        {

            // Точность вычислений
            int counter = 1000;
            double limit = 0.0000000001;

            double x = nullRadiusGearing;                              // Текущий радиус-вектор

            double difference = 1.0;
            // Step of the backward difference used for the first Newton step.
            double control = 0.000001;

            // Значение производной

            double derivative = (EvolventaAndGearingLine.CalculateDifferent(ped, ged, gearingType, rotationAngle, x, gearingAngle, pinionWorkingDiameter)[0, 2] -
                                 EvolventaAndGearingLine.CalculateDifferent(ped, ged, gearingType, rotationAngle, x - control, gearingAngle, pinionWorkingDiameter)[0, 2]) / control;

            // Инициализация массива


            double[] range = new double[counter];
            int k;
            double variable = 0;

            range[0] = x;
            range[1] = range[0] - EvolventaAndGearingLine.CalculateDifferent(ped, ged, gearingType, rotationAngle, range[0], gearingAngle,
                                                                             pinionWorkingDiameter)[0, 2] / derivative;
            if (calcSection == TypeSectionCalculation.NotSelected || typeCalculationPlot == TypeCalculationPlot.Specified)
            {
                // The first Newton step is pulled back to one tenth of the way from
                // RadiusIntersectionETPinion to the tip radius if it fell below the base radius.
                // This is done only for an unselected section or a specified plot.
                if (range[1] < (ped.BasicDiameter / 2.0))
                    range[1] = domainDefinition.RadiusIntersectionETPinion + ((ped.Da / 2.0 - domainDefinition.RadiusIntersectionETPinion)
                                                                               / 10.0);
            }

            // A NaN residual also ends the loop, since NaN > limit is false.
            for (k = 2; difference > limit && k <= counter - 2; k++)
            {
                range[k] = range[k - 1] - EvolventaAndGearingLine.CalculateDifferent(ped, ged, gearingType, rotationAngle, range[k - 1], gearingAngle, 
                                                                                    pinionWorkingDiameter)[0, 2] * (range[k - 1] - range[k - 2]) /
                                         (EvolventaAndGearingLine.CalculateDifferent(ped, ged, gearingType, rotationAngle, range[k - 1], gearingAngle, 
                                                                                     pinionWorkingDiameter)[0, 2] - 
                                                                                     EvolventaAndGearingLine.CalculateDifferent(ped, ged, gearingType, rotationAngle, range[k - 2], gearingAngle, 
                                                                                                                                pinionWorkingDiameter)[0, 2]);

                if (calcSection == TypeSectionCalculation.NotSelected || typeCalculationPlot == TypeCalculationPlot.Specified)
                {
                    // A step below the base circle lands where the involute has no points. Up to
                    // 41 resets follow, at RadiusIntersectionETPinion + variable·span/50 with
                    // variable 0..40. The first reset lands exactly on RadiusIntersectionETPinion.
                    if (range[k] < (ped.BasicDiameter / 2.0) && variable <= 40)
                    {
                        range[k] = domainDefinition.RadiusIntersectionETPinion + variable * ((ped.Da / 2.0 - domainDefinition.RadiusIntersectionETPinion) 
                                                                                              / 50.0);
                        variable = variable + 1;
                    }
                }

                difference = Math.Abs(EvolventaAndGearingLine.CalculateDifferent(ped, ged, gearingType, rotationAngle, range[k], gearingAngle, 
                                                                                pinionWorkingDiameter)[0, 2]);
            }

            // After the loop, k has already been incremented past the last filled index, so
            // range[k − 1] is the final iterate. This holds both when the residual tolerance was
            // met and when the step limit was reached.
            double vector = range[k - 1];

            double[,] point = new double[1, 2]
            {
                {
                    EvolventaAndGearingLine.CalculateDifferent(ped, ged, gearingType, rotationAngle, vector, gearingAngle, pinionWorkingDiameter)[0, 0],
                    EvolventaAndGearingLine.CalculateDifferent(ped, ged, gearingType, rotationAngle, vector, gearingAngle, pinionWorkingDiameter)[0, 1]
                }
            };

            return point;
        }

    }

    /// <summary>
    /// Share of the applied force along the profile: sin θ·cos β, since cos(π/2 − θ) = sin θ. It is
    /// 0 when radius ≤ 0.
    /// </summary>
    class CoefficientPorjectionFroce
    {
        public static double CalculateCoeff (EstimatedParameters estimatedParameters, GearingBorders gearingBorders,
                                             AnalysisType typeObject, double radius, double xCoordinate)

        {
            double FsDivFp;
            if (radius > 0)
            {
                double evolventaAndGearingLineAngle = AngleBetweenRadiusAndGearingLine.CalculateAngle(gearingBorders, typeObject, xCoordinate, radius);
                FsDivFp = (Math.Cos((Math.PI / 2.0) - evolventaAndGearingLineAngle) *
                                Math.Cos(estimatedParameters.RadToothLeaningAngle));
            }
            else
            {
                FsDivFp = 0;
            }
            
            return FsDivFp;
        }
    }


    /// <summary>
    /// Scans the Left trochoid at tooth axis 0 in 1000 steps and returns the point just before |X|
    /// stops decreasing, the narrowest half-width. If that never happens the result stays (0, 0).
    /// </summary>
    class MinimumThrohoid
    {
        public static double [,] CalculateMin (GearManufacturingType type, PinionThrohoidInputData ptd, GearThrohoidInputData gtd,
                                               Type gearingType, AnalysisType typeObject, 
                                               double topLimit, double bottomLimit)
        {
            double[,] calcMin = new double[1, 2];

            int counter = 1000;
            double differenceLimits = (topLimit - bottomLimit) / counter;
            double[,] difference = new double[1, counter];

            double rpoint;

            if (typeObject == AnalysisType.Pinion && type == GearManufacturingType.RoundedRack)
                rpoint = ptd.RoundedRadius;
            else if (typeObject == AnalysisType.Gear && type == GearManufacturingType.RoundedRack)
                rpoint = gtd.RoundedRadius;
            else
                rpoint = 0.0;

            for (int i = 1; i < counter; i++)
            {
                if (gearingType == Type.Internal && typeObject == AnalysisType.Gear)
                {
                    difference[0, 0] = Throhoid.Coordinates(type, ptd, gtd, gearingType, typeObject, TypeRotation.Left, 0.0, bottomLimit)[0, 0];

                    difference[0, i] = Throhoid.Coordinates(type, ptd, gtd, gearingType, typeObject, TypeRotation.Left, 0.0,
                                          (bottomLimit + differenceLimits * i))[0, 0];


                    // A step that does not decrease |X| ends the scan, so equal limits stop it at
                    // once and return the starting point.
                    if (Math.Abs(difference[0, i]) >= Math.Abs(difference[0, i - 1]))
                    {
                        calcMin[0, 0] = Throhoid.Coordinates(type, ptd, gtd, gearingType, typeObject, TypeRotation.Left, 0.0,
                                           (bottomLimit + differenceLimits * (i - 1)))[0, 0];

                        calcMin[0, 1] = Throhoid.Coordinates(type, ptd, gtd, gearingType, typeObject, TypeRotation.Left, 0.0,
                                           (bottomLimit + differenceLimits * (i - 1)))[0, 1];
                        break;
                    }
                }
                else
                {
                    // For all cases except the internal gear the scan goes downward from topLimit,
                    // offset by the rack rounding radius.
                    difference[0, 0] = Throhoid.Coordinates(type, ptd, gtd, gearingType, typeObject, TypeRotation.Left, 0.0, topLimit + rpoint)[0, 0];

                    difference[0, i] = Throhoid.Coordinates(type, ptd, gtd, gearingType, typeObject, TypeRotation.Left, 0.0,
                                      (topLimit - differenceLimits * i) + rpoint)[0, 0];

                    if (Math.Abs(difference[0, i]) < Math.Abs(difference[0, i - 1]))
                        continue;


                    calcMin[0, 0] = Throhoid.Coordinates(type, ptd, gtd, gearingType, typeObject, TypeRotation.Left, 0.0,
                                       (topLimit - differenceLimits * (i - 1)) + rpoint)[0, 0];

                    calcMin[0, 1] = Throhoid.Coordinates(type, ptd, gtd, gearingType, typeObject, TypeRotation.Left, 0.0,
                                       (topLimit - differenceLimits * (i - 1)) + rpoint)[0, 1];
                    break;
                }
            }

            return calcMin;
        }
    }

    /// <summary>
    /// At the pitch radius this returns the helix angle itself.
    /// </summary>
    class AngleOnDiameter
    {
        // Искомый угол зубчатого колеса - веерной шестерни
        public static double CalculateAngle(EstimatedParameters estimatedParameters, Diameters diameters, double radius)
        {
            double vh = Math.Atan(2.0 * radius * (Math.Tan(estimatedParameters.RadToothLeaningAngle)) / diameters.PinionPitchDiameter);
            return vh;
        }
    }

    /// <summary>
    /// Root bending stress minus the compressive part: 6F·L/(w·s²) − F·sin α/(w·s). It is 0 when
    /// radius ≤ 0.
    /// </summary>
    class BendingStress
    {
        public static double CalculateStress (Type gearingType, AnalysisType typeObject, 
                                              double load, double criticalRadius, double minimunL, 
                                              double width, double gearingAngle, double radius)
        {
            double sigmaF;

            if (radius > 0)
            {
                if (gearingType == Type.Internal && typeObject == AnalysisType.Gear)
                {
                    // The tooth of the internal gear points inward, so the lever arm is
                    // criticalRadius − radius. Example: F 1000, L 3, w 20, s 5, α 0.349 gives 36 −
                    // 3.42 = 32.58.
                    sigmaF = (6.0 * load * (criticalRadius - radius)) / (width * Math.Pow(minimunL, 2.0)) -
                            load * Math.Sin(gearingAngle) / (width * minimunL);
                }
                else
                {
                    sigmaF = (6.0 * load * (radius - criticalRadius)) / (width * Math.Pow(minimunL, 2.0)) -
                           load * Math.Sin(gearingAngle) / (width * minimunL);
                }
            }
            else
            {
                sigmaF = 0;
            }
            return sigmaF;
        }
    }

    /// <summary>
    /// Component of the peripheral speed along the line of action. It is 0 when radius ≤ 0 or
    /// xCoordinate is 0.
    /// </summary>
    class NormalVelocity
    {
        public static double CalculateNV(EstimatedParameters estimatedParameters, GearingBorders gearingBorders,
                                    AnalysisType typeObject, double revolutions, double xCoordinate, double radius)
        {
            double normalVelocity;
            double pinionGearRatio = gearingBorders.PinionWorkingDiameter / gearingBorders.GearWorkingDiameter;

            if (radius > 0 && xCoordinate != 0)
            {
                double FtFsAngle = AngleBetweenRadiusAndGearingLine.CalculateAngle(gearingBorders, typeObject, xCoordinate, radius);
                double peripheralVelocity;
                if (typeObject == AnalysisType.Pinion)
                {
                    // rpm to rad/s times radius. Example: 1500 rpm is 157.08 rad/s, and at radius
                    // 0.02 that gives 3.14.
                    peripheralVelocity = 2.0 * Math.PI * revolutions / 60.0 * radius;
                }
                else
                {
                    // Gear speed is the pinion speed times pinion/gear working diameter ratio.
                    peripheralVelocity = 2.0 * Math.PI * revolutions * pinionGearRatio / 60.0 * radius;
                }
                normalVelocity = Math.Cos(FtFsAngle) * peripheralVelocity;
            }
            else
            {
                normalVelocity = 0;
            }
            
            return normalVelocity;
        }
    }

    /// <summary>
    /// Angle between the line of action and the radius to a contact point, for pinion or gear. It
    /// is 0 when radius ≤ 0 or xCoordinate is 0.
    /// </summary>
    class AngleBetweenRadiusAndGearingLine
    {
        public static double CalculateAngle (GearingBorders gearingBorders, AnalysisType typeObject,
                                             double xCoordinate, double radius)
        {
            double angleBetween;
            if (radius > 0 && xCoordinate != 0)
            {
                // Ordinate of the point with abscissa xCoordinate on the circle of this radius. If
                // |xCoordinate| > radius the result is NaN.
                double evolventa = Math.Sqrt(Math.Pow(radius, 2.0) - Math.Pow(xCoordinate, 2.0));

                double gearingPrimitiveTan = Math.Tan(gearingBorders.GearingAngle);

                double tanRadInvolvAngle;

                if (typeObject == AnalysisType.Pinion)
                {
                    tanRadInvolvAngle = evolventa / xCoordinate;
                }
                else
                {
                    // For the gear the radius is drawn from the gear centre at (0,
                    // CentralDistance), so its slope is (CentralDistance − y)/(−x).
                    tanRadInvolvAngle = (gearingBorders.CentralDistance - evolventa) / (0 - (xCoordinate));
                }

                // Angle between two lines from their slopes, in [0, π/2]. Perpendicular lines make
                // the denominator 0, and the result becomes π/2.
                angleBetween = Math.Atan(Math.Abs((gearingPrimitiveTan - tanRadInvolvAngle) / (1 + gearingPrimitiveTan * tanRadInvolvAngle)));
            }
            else
            {
                angleBetween = 0;
            }
            return angleBetween;
        }
    }
}
