using System;
using SelroLia.Drawing;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Computes points of the worm and wheel axial profiles. The nested classes hold coefficients
    /// and static formulas for A/I/N and C/K profiles.
    /// </summary>
    class WormAxialProfilesParam
    {
        public static WormAxialProfilesCalculationParam WormAxialProfilesCalcParam(WormToothType calculationFor, WormSideType sideType,
            WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, WormWheelOffsetParam offsetParam, double yCoordinate_yp_input   
            )
        {
            WormAxialProfilesCalculationParam val = new WormAxialProfilesCalculationParam();
            // The wheel and the right flank each flip a sign. With em2 = 6 the A/I/N wheel shift
            // is -3, and a right flank then mirrors it to +3.
            double signCalculationFor = 1;
            if (calculationFor == WormToothType.Wheel)
            {
                signCalculationFor = -1;
            }
            double signSideType = 1;
            if (sideType == WormSideType.Right)
            {
                signSideType = -1;
            }

         

            double yAxialProfileCoordinate = yCoordinate_yp_input;


            // In this branch X is first shifted by half the space width and only then mirrored for
            // the right flank, so the mirror applies to the shift too. Example: formula X = 2.927
            // and emx1 = 6 give 5.927 for the left worm flank and -5.927 for the right one.
            if (typeModelData.WormProfilesType == WormProfilesType.A || typeModelData.WormProfilesType == WormProfilesType.I ||
                typeModelData.WormProfilesType == WormProfilesType.N)
            {
                val.XYAxialProfileCoordinateWorm = WormAxialProfilesParam.AINProfilesParam.XYAxialProfileCoordinate(
                geomParam.Profile.AINProfiles.Coefficient_a1, geomParam.Profile.AINProfiles.Coefficient_a2,
                geomParam.Profile.AINProfiles.Coefficient_a3, geomParam.Profile.AINProfiles.Coefficient_a4, yAxialProfileCoordinate);

                if (calculationFor == WormToothType.Worm)
                {
                    // With ForNonZeroOffsetCalculation, the space widths come from offsetParam
                    // instead of the nominal geometry.
                    if (offsetParam.ForNonZeroOffsetCalculation == true)
                    {
                        val.XYAxialProfileCoordinateWorm.X += signCalculationFor * 0.5 * offsetParam.Emx1WithOffsetValue;
                    }
                    else
                    {
                        val.XYAxialProfileCoordinateWorm.X += signCalculationFor * 0.5 * geomParam.Thickness.ReferenceAxialSpaceWidth_emx1;
                    }
                   
                }
                if (calculationFor == WormToothType.Wheel)
                {
                    if (offsetParam.ForNonZeroOffsetCalculation == true)
                    {
                        val.XYAxialProfileCoordinateWorm.X += signCalculationFor * 0.5 * offsetParam.Em2WithOffsetValue;
                    }
                    else
                    {
                        val.XYAxialProfileCoordinateWorm.X += signCalculationFor * 0.5 * geomParam.Thickness.ReferenceTransverseSpaceWidth_em2;
                    }
                }
               

                if (sideType == WormSideType.Right)
                {
                    val.XYAxialProfileCoordinateWorm.X *= -1;
                }
            }

            if (typeModelData.WormProfilesType == WormProfilesType.C ||
                typeModelData.WormProfilesType == WormProfilesType.K)
            {
                // The value read from the geometry is overwritten in both the worm and the wheel
                // branch, so it is kept only when calculationFor is neither.
                double grindingWheelNominalXCoordinate_xGm = geomParam.Profile.KCProfiles.GrindingWheelNominalXCoordinate_xGm;

                if (calculationFor == WormToothType.Worm)
                {
                    // The worm passes its axial thread thickness. With the offset, the thickness
                    // is recomputed as axial pitch minus the offset space width: px1 = 12.566 and
                    // emx1 = 6 give 6.566.
                    grindingWheelNominalXCoordinate_xGm = WormAxialProfilesParam.KCProfilesParam.CalcGrindingWheelNominalXCoordinate_xGm(geomParam.Module.AxialModule_mx1, geomParam.Angle.ReferenceLeadAngle_gammam1, geomParam.Thickness.ReferenceAxialThreadThickness_smx1);
                    if (offsetParam.ForNonZeroOffsetCalculation == true)
                    {
                        double referenceAxialThreadThickness_smx1 = geomParam.Pitch.AxialPitch_px1 - offsetParam.Emx1WithOffsetValue;
                        grindingWheelNominalXCoordinate_xGm = WormAxialProfilesParam.KCProfilesParam.CalcGrindingWheelNominalXCoordinate_xGm(geomParam.Module.AxialModule_mx1, geomParam.Angle.ReferenceLeadAngle_gammam1, referenceAxialThreadThickness_smx1);
                    }
                    
                }
                if (calculationFor == WormToothType.Wheel)
                {
                    // The wheel passes its space width em2 in the thread-thickness slot, so xGm =
                    // (π·mx1 − em2)·cos γ / 2. With the offset, that width is px1 − emx1 +
                    // AxialBacklash.
                    grindingWheelNominalXCoordinate_xGm = WormAxialProfilesParam.KCProfilesParam.CalcGrindingWheelNominalXCoordinate_xGm(geomParam.Module.AxialModule_mx1, geomParam.Angle.ReferenceLeadAngle_gammam1, geomParam.Thickness.ReferenceTransverseSpaceWidth_em2);
                    if (offsetParam.ForNonZeroOffsetCalculation == true)
                    {
                        double referenceTransverseSpaceWidth_em2 = geomParam.Pitch.AxialPitch_px1 - offsetParam.Emx1WithOffsetValue + geomParam.Thickness.AxialBacklash;
                        grindingWheelNominalXCoordinate_xGm = WormAxialProfilesParam.KCProfilesParam.CalcGrindingWheelNominalXCoordinate_xGm(geomParam.Module.AxialModule_mx1, geomParam.Angle.ReferenceLeadAngle_gammam1, referenceTransverseSpaceWidth_em2);
                    }
                }
          
                // The tool point takes the input coordinate as its Y, and only its X is mirrored
                // for the right flank. The pressure angle below gets the same sign, and both feed
                // c2 and c3.
                val.XYGCoordinateByTool_XYG = new Point
                    (signSideType * WormAxialProfilesParam.KCProfilesParam.XCoordinateByTool_XG(
                        typeModelData.WormProfilesType, 
                        geomParam.Tool.ToolNormalPressureAngle_alfa0n,
                        geomParam.Tool.TipDiameter_DGa,
                        geomParam.Tool.CurvatureRadius_roGm,
                        geomParam.Tool.GrindingWheelNominalRadius_RGm,
                        grindingWheelNominalXCoordinate_xGm,
                        yAxialProfileCoordinate), yAxialProfileCoordinate);

                val.PressureAngleByTool_alfaG = signSideType * WormAxialProfilesParam.KCProfilesParam.PressureAngleByTool_alfaG(     
                    typeModelData.WormProfilesType,
                        geomParam.Tool.ToolNormalPressureAngle_alfa0n,         
                        geomParam.Tool.CurvatureRadius_roGm,
                        geomParam.Tool.GrindingWheelNominalRadius_RGm,
                        val.XYGCoordinateByTool_XYG.Y);

                val.Coefficient_c2 = WormAxialProfilesParam.KCProfilesParam.Coefficient_c2(geomParam.Angle.ReferenceLeadAngle_gammam1, val.PressureAngleByTool_alfaG,
                    val.XYGCoordinateByTool_XYG.X, val.XYGCoordinateByTool_XYG.Y);
                val.Coefficient_c3 = WormAxialProfilesParam.KCProfilesParam.Coefficient_c3(geomParam.Pitch.UnitLead_pzu1, geomParam.Angle.ReferenceLeadAngle_gammam1,
                    geomParam.Tool.GrindingWheelCentreDistance_a0, val.PressureAngleByTool_alfaG);

              
                    // c1 is read from the stored geometry, not computed here, so it must be set
                    // before this call.
                    val.ToolRotationAngle_epsilonG = WormAxialProfilesParam.KCProfilesParam.ToolRotationAngle_epsilonG(geomParam.Profile.KCProfiles.Coefficient_c1,
                        val.Coefficient_c2, val.Coefficient_c3);
               
              

                val.XYZWormSurfaceCoordinate_xyzcuw = WormAxialProfilesParam.KCProfilesParam.XYZWormSurfaceCoordinate_xyzcuw(geomParam.Angle.ReferenceLeadAngle_gammam1,
                    geomParam.Tool.GrindingWheelCentreDistance_a0, val.ToolRotationAngle_epsilonG, val.XYGCoordinateByTool_XYG.X, val.XYGCoordinateByTool_XYG.Y);

                // The axial section point is taken from the surface point; for the wheel its X
                // still gets the shift below.
                val.XYAxialProfileCoordinateWorm = WormAxialProfilesParam.KCProfilesParam.XYAxialProfileCoordinate(geomParam.Pitch.UnitLead_pzu1, 
                    val.XYZWormSurfaceCoordinate_xyzcuw);

                // For the wheel the profile is moved by half the transverse pitch: towards
                // negative X on the left flank and towards positive X on the right. pt2 = 12.566
                // moves it by 6.283.
                if (calculationFor == WormToothType.Wheel)
                {
                    double pt2Coordinate_xp_value = geomParam.Pitch.TransversePitch_pt2*0.5;
                    val.XYAxialProfileCoordinateWorm.X -= signSideType * pt2Coordinate_xp_value;                   
                }
            }
            return val;
        }

        /// <summary>
        /// These instances only carry coefficient values; all calculations are static methods of
        /// the nested classes.
        /// </summary>
        public WormAxialProfilesParam.AINProfilesParam AINProfiles { get; set; } = new WormAxialProfilesParam.AINProfilesParam();
        public WormAxialProfilesParam.KCProfilesParam KCProfiles { get; set; } = new WormAxialProfilesParam.KCProfilesParam();
        internal class AINProfilesParam
        {
            /// <summary>
            /// Коэффициент a1 для расчета осевого профиля витка червяка.
            /// </summary>
            public double Coefficient_a1 {get;set;}

            /// <summary>
            /// Коэффициент a2 для расчета осевого профиля витка червяка.
            /// </summary>
            public double Coefficient_a2 { get; set; }

            /// <summary>
            /// Коэффициент a3 для расчета осевого профиля витка червяка.
            /// </summary>
            public double Coefficient_a3 { get; set; }

            /// <summary>
            /// Вспомагательный параметр A для расчета осевого профиля витка червяка.
            /// </summary>
            public double Parameter_A { get; set; }

            /// <summary>
            /// Коэффициент a4 для расчета осевого профиля витка червяка.
            /// </summary>
            public double Coefficient_a4 { get; set; }
            /// <summary>
            /// Осевой профиль витка червяка по ГОСТ13755-2015 (A, I).
            /// </summary>
            /// <param name="coefficient_a1">Коэффициент a1.</param>
            /// <param name="coefficient_a2">Коэффициент a2.</param>
            /// <param name="coefficient_a3">Коэффициент a3.</param>
            /// <param name="coefficient_a4">Коэффициент a4.</param>
            /// <param name="coordinate_yr">Координата yr.</param>
            /// <returns></returns>
            public static WormProfileCoordinateParam XYAxialProfileCoordinate(
                double coefficient_a1, double coefficient_a2, double coefficient_a3, double coefficient_a4,
                double coordinate_yr)
            {
                // Defined only for |yr| ≥ |a2|; below that the square root gives NaN. Example: a1
                // = 1, a2 = 3, a3 = 0.5, a4 = 0, yr = 5 give root = 4, atan(4/3) = 0.927 and X =
                // 0.927 + 2 = 2.927.
                return new WormProfileCoordinateParam()
                {             
                    X = coefficient_a1 * 
                        Math.Atan(Math.Sqrt(coordinate_yr * coordinate_yr - coefficient_a2 * coefficient_a2) / coefficient_a2) +
                        coefficient_a3 * Math.Sqrt(coordinate_yr * coordinate_yr - coefficient_a2 * coefficient_a2) +
                        coefficient_a4,
                    Y = coordinate_yr
                };
            }

            /// <summary>
            /// Осевой профиль витка червяка по ГОСТ13755-2015 (A, I).
            /// </summary>
            /// <param name="sideType">Сторона профиля.</param>
            /// <param name="typeModelData">Типы геометрии.</param>
            /// <param name="coefficient_a1">Коэффициент a1.</param>
            /// <param name="coefficient_a2">Коэффициент a2.</param>
            /// <param name="coefficient_a3">Коэффициент a3.</param>
            /// <param name="coordinate_yr">Координата yr.</param>
            /// <returns></returns>
            public static WormProfileCoordinateParam DerivateXYAxialProfileCoordinate(
                WormSideType sideType, WormTypeModelData typeModelData,
                double coefficient_a1, double coefficient_a2, double coefficient_a3, 
                double coordinate_yr)
            {
                WormProfileCoordinateParam derivate_dX_dY = new WormProfileCoordinateParam();          
                // This is dX/dyr of the formula above: the atan term gives a1·a2/(yr·root) and the
                // root term gives a3·yr/root. For the same example, (0.6 + 2.5) / 4 = 0.775. It is
                // infinite at yr = ±a2 and undefined at yr = 0.
                derivate_dX_dY.X =
                     (coefficient_a1 * coefficient_a2 / coordinate_yr + coefficient_a3 * coordinate_yr) /
                    (Math.Sqrt(coordinate_yr * coordinate_yr - coefficient_a2 * coefficient_a2));

                // The right flank is mirrored in X, as in WormAxialProfilesCalcParam, so its slope
                // changes sign.
                if (sideType == WormSideType.Right)
                {
                    derivate_dX_dY.X *= -1;
                }

                // The derivative is taken with respect to the Y coordinate itself, so dY = 1 and
                // TangentAngle holds the slope dX/dY, not an angle.
                derivate_dX_dY.Y = 1;
                derivate_dX_dY.TangentAngle = derivate_dX_dY.X / derivate_dX_dY.Y;
                return derivate_dX_dY;
            }
        }

        internal class KCProfilesParam
        {
            /// <summary>
            /// Расстояние от оси червяка до оси инструмента, м. Обозначается a0.
            /// </summary>
            public double GrindingWheelCentreDistance_a0 { get; set; }

            /// <summary>
            /// Номинальный исходный радиус шлифовального круга для характерных точек. Обозначается RGm.
            /// </summary>
            public double GrindingWheelNominalRadius_RGm { get; set; }

            /// <summary>
            /// Номинальная координата xG инструмента для точек Gm исходного контура профиля шлифовального круга.
            /// </summary>
            public double GrindingWheelNominalXCoordinate_xGm { get; set; }

            /// <summary>
            /// Коэффициент c1 для расчета осевого профиля витка червяка.
            /// </summary>
            public double Coefficient_c1 { get; set; }

            /// <summary>
            /// Расчет номинальной координаты xG инструмента для точек Gm исходного контура профиля шлифовального круга.
            /// </summary>
            /// <param name="referenceLeadAngle_gammam1">Делительный угол подъема витка на среднем диаметре червяка.</param>
            /// <param name="referenceAxialThreadThickness_smx1">Делительная осевая толщина витка червяка.</param>
            /// <param name="axialModule_mx1">Осевой модуль червяка.</param>
            /// <returns></returns>
            public static double CalcGrindingWheelNominalXCoordinate_xGm(double axialModule_mx1, double referenceLeadAngle_gammam1,
                double referenceAxialThreadThickness_smx1)
            {
            
                // The literal equals Math.PI. Example: mx1 = 4, smx1 = 6.283, γ = 0.1 rad give
                // (12.566 − 6.283)·0.995 / 2 = 3.126.
                return (3.141592653589793 * axialModule_mx1 - referenceAxialThreadThickness_smx1) * Math.Cos(referenceLeadAngle_gammam1) / 2;
            }

            /// <summary>
            /// Расчет координаты XG точки, принадлежащей профилю витка инструментальной рейки.
            /// </summary>
            /// <param name="profilesType">Используемые профили.</param>
            /// <param name="toolNormalPressureAngle_alfa0n">Угол профиля нормального сечения витка инструментальной рейки. Обозначается alfa0n.</param>
            /// <param name="tipDiameter_DGa">Диаметр вершин витка инструментальной рейки. Обозначается DGa.</param>
            /// <param name="curvatureRadius_roGm">Радиус закругления головок зубьев инструмен­тальной рейки. Обозначается roGm.</param>
            /// <param name="grindingWheelNominalRadius_RGm">Номинальный исходный радиус шлифовального круга для характерных точек. Обозначается RGm.</param>
            /// <param name="grindingWheelNominalXCoordinate_xGm">Номинальная координата xG инструмента для точек Gm исходного контура профиля шлифовального круга.</param>
            /// <param name="yCoordinateByTool_YG"></param>
            /// <returns></returns>
            public static double XCoordinateByTool_XG(WormProfilesType profilesType, double toolNormalPressureAngle_alfa0n, double tipDiameter_DGa, double curvatureRadius_roGm
                , double grindingWheelNominalRadius_RGm, double grindingWheelNominalXCoordinate_xGm, double yCoordinateByTool_YG)
            {
                // Profile types other than K and C return 0.
                double X_xG = 0d;
                if (profilesType == WormProfilesType.K)
                {
                    // A straight tool flank at angle alfa0n; at YG = RGm it passes through xGm.
                    X_xG = grindingWheelNominalXCoordinate_xGm - Math.Tan(toolNormalPressureAngle_alfa0n)*
                        (yCoordinateByTool_YG- grindingWheelNominalRadius_RGm);
                }
                if (profilesType == WormProfilesType.C)
                {
                    double pressureAngleByTool_alfaG = PressureAngleByTool_alfaG(profilesType, toolNormalPressureAngle_alfa0n,
                         curvatureRadius_roGm, grindingWheelNominalRadius_RGm, yCoordinateByTool_YG );

                    // A circular tool flank of radius roGm. At YG = RGm the angle equals alfa0n,
                    // so this flank also passes through xGm.
                    X_xG = grindingWheelNominalXCoordinate_xGm + curvatureRadius_roGm * 
                        (Math.Cos(pressureAngleByTool_alfaG) - Math.Cos(toolNormalPressureAngle_alfa0n));
                }
                return X_xG;
            }

            /// <summary>
            /// Расчет текущего угла профиля витка рейки.
            /// </summary>
            /// <param name="profilesType">Используемые профили.</param>
            /// <param name="toolNormalPressureAngle_alfa0n">Угол профиля нормального сечения витка инструментальной рейки. Обозначается alfa0n.</param>
            /// <param name="curvatureRadius_roGm">Радиус закругления головок зубьев инструмен­тальной рейки. Обозначается roGm.</param>
            /// <param name="grindingWheelNominalRadius_RGm">Номинальный исходный радиус шлифовального круга для характерных точек. Обозначается RGm.</param>
            /// <param name="yCoordinateByTool_YG"></param>
            /// <returns></returns>
            public static double PressureAngleByTool_alfaG(WormProfilesType profilesType, double toolNormalPressureAngle_alfa0n,
                double curvatureRadius_roGm, double grindingWheelNominalRadius_RGm, double yCoordinateByTool_YG)
            {
                double pressureAngleByTool_alfaG = 0;
                if (profilesType == WormProfilesType.K)
                {
                    pressureAngleByTool_alfaG = toolNormalPressureAngle_alfa0n;
                }
                if (profilesType == WormProfilesType.C)
                {
                    // sin alfaG = sin alfa0n − (RGm − YG)/roGm. Example: alfa0n = 20°, roGm = 50,
                    // RGm − YG = 5 give 0.342 − 0.1 = 0.242, so alfaG ≈ 14.0°. When the argument
                    // leaves [−1, 1], the result is NaN.
                    pressureAngleByTool_alfaG = Math.Asin(Math.Sin(toolNormalPressureAngle_alfa0n) - (grindingWheelNominalRadius_RGm - yCoordinateByTool_YG) / curvatureRadius_roGm);
                }
                return pressureAngleByTool_alfaG;
            }

            /// <summary>
            /// Расчет коэффициента c2.
            /// </summary>
            /// <param name="referenceLeadAngle_gammam1">Делительный угол подъема витка червяка</param>
            /// <param name="pressureAngleByTool_alfaG">Текущий угол профиля витка инструментальной рейки.</param>
            /// <param name="xCoordinateByTool_XG"></param>                   
            /// <param name="yCoordinateByTool_YG"></param>
            /// <returns></returns>
            public static double Coefficient_c2(double referenceLeadAngle_gammam1, double pressureAngleByTool_alfaG, double xCoordinateByTool_XG, double yCoordinateByTool_YG)
            {
                // alfaG must not be zero, or Tan gives 0 and the division becomes infinite.
                double coefficient_c2 = Math.Sin(referenceLeadAngle_gammam1) *
                    (xCoordinateByTool_XG - yCoordinateByTool_YG / Math.Tan(pressureAngleByTool_alfaG));
                return coefficient_c2;
            }

            /// <summary>
            /// Расчет коэффициента c3.
            /// </summary>
            /// <param name="unitLead_pzu1">Ход червячного витка.</param>
            /// <param name="referenceLeadAngle_gammam1">Делительный угол подъема витка червяка.</param>
            /// <param name="grindingWheelCentreDistance_a0">Расстояние от оси червяка до оси инструмента.</param>
            /// <param name="pressureAngleByTool_alfaG">Текущий угол профиля витка инструментальной рейки.</param>
            /// <returns></returns>
            public static double Coefficient_c3(double unitLead_pzu1, double referenceLeadAngle_gammam1, double grindingWheelCentreDistance_a0, double pressureAngleByTool_alfaG)
            {
                double coefficient_c3 = (-1 / Math.Tan(pressureAngleByTool_alfaG)) *
                    (grindingWheelCentreDistance_a0 * Math.Sin(referenceLeadAngle_gammam1) - unitLead_pzu1 * Math.Cos(referenceLeadAngle_gammam1));
                return coefficient_c3;
            }

            /// <summary>
            /// Расчет текущего угла поворота рейки.
            /// </summary>
            /// <param name="coefficient_c1">Коэффициент c1.</param>
            /// <param name="coefficient_c2">Коэффициент c2.</param>
            /// <param name="coefficient_c3">Коэффициент c3.</param>
            /// <returns></returns>
            public static double ToolRotationAngle_epsilonG(double coefficient_c1, double coefficient_c2, double coefficient_c3)
            {
                // Principal solution of c1·sin ε + c2·cos ε = c3, writing the left side as R·sin(ε
                // + atan(c2/c1)) with R = √(c1² + c2²). That form holds for c1 > 0, and the result
                // is NaN when |c3| > R.
                double toolRotationAngle_epsilonG = Math.Asin(coefficient_c3/Math.Sqrt(coefficient_c1*coefficient_c1 + coefficient_c2*coefficient_c2)) 
                    - Math.Atan(coefficient_c2/coefficient_c1);
                return toolRotationAngle_epsilonG;

            } 
            
            /// <summary>
            /// Расчет координат xуw0 точек, принадлежащих боковой поверхности витка червяка до смещения.
            /// </summary>
            /// <param name="referenceLeadAngle_gammam1">Делительный угол подъема витка червяка.</param>
            /// <param name="grindingWheelCentreDistance_a0">Расстояние от оси червяка до оси инструмента.</param>
            /// <param name="toolRotationAngle_epsilonG">Текущий угол поворота рейки.</param>
            /// <param name="xCoordinateByTool_XG"></param>
            /// <param name="yCoordinateByTool_YG"></param>
            /// <returns></returns>
            public static Point3D XYZWormSurfaceCoordinate_xyzcuw(double referenceLeadAngle_gammam1, double grindingWheelCentreDistance_a0, double toolRotationAngle_epsilonG, double xCoordinateByTool_XG, double yCoordinateByTool_YG)
            {
                // The initializer overwrites all three coordinates given to the constructor.
                return new Point3D(0, 0, 0)
                {
                    X = xCoordinateByTool_XG * Math.Cos(referenceLeadAngle_gammam1) - yCoordinateByTool_YG * Math.Sin(toolRotationAngle_epsilonG) *
                               Math.Sin(referenceLeadAngle_gammam1),
                    Y = grindingWheelCentreDistance_a0 - yCoordinateByTool_YG * Math.Cos(toolRotationAngle_epsilonG),
                    Z = -xCoordinateByTool_XG * Math.Sin(referenceLeadAngle_gammam1) - yCoordinateByTool_YG * Math.Cos(referenceLeadAngle_gammam1) * Math.Sin(toolRotationAngle_epsilonG)
                };
            }

            /// <summary>
            /// Расчет координат точек, принадлежащих осевому сечению витка червяка.
            /// </summary>
            /// <param name="unitLead_pzu1">Ход червячного витка.</param>
            /// <param name="xyzWormSurfaceCoordinate_xyzcuw"></param>
            /// <returns></returns>
            public static WormProfileCoordinateParam XYAxialProfileCoordinate(double unitLead_pzu1, Point3D xyzWormSurfaceCoordinate_xyzcuw)
            {
                WormProfileCoordinateParam xyAxialProfileCoordinate = new WormProfileCoordinateParam();
                // The surface point is turned about the worm axis into the axial plane. The angle
                // atan(Z/Y) moves it along the helix by unitLead·angle, and Y/cos gives the radius
                // √(Y² + Z²) for Y > 0. Example: Y = 20, Z = 2, pzu1 = 5 give angle 0.0997, X
                // reduced by 0.498 and radius 20.10. Y must not be zero.
                xyAxialProfileCoordinate.Angle = Math.Atan(xyzWormSurfaceCoordinate_xyzcuw.Z / xyzWormSurfaceCoordinate_xyzcuw.Y);
                xyAxialProfileCoordinate.X = xyzWormSurfaceCoordinate_xyzcuw.X - unitLead_pzu1 * xyAxialProfileCoordinate.Angle;
                xyAxialProfileCoordinate.Y = xyzWormSurfaceCoordinate_xyzcuw.Y /Math.Cos(xyAxialProfileCoordinate.Angle);
                return xyAxialProfileCoordinate;
            }

            /// <summary>
            /// Расчет первой производной от коэффициента c2.
            /// </summary>
            /// <param name="referenceLeadAngle_gammam1">Делительный угол подъема витка червяка.</param>
            /// <param name="derivateXCoordinateByTool_dXG">Первая производная от координаты XG точки, принадлежащей профилю витка инструментальной рейки.</param>
            /// <param name="secondDerivateXCoordinateByTool_d2XG">Вторая производная от координаты XG точки, принадлежащей профилю витка инструментальной рейки.</param>
            /// <param name="yCoordinateByTool_YG"></param>
            /// <returns></returns>
            public static double DerivateCoefficient_dc2(double referenceLeadAngle_gammam1, double derivateXCoordinateByTool_dXG,
                double secondDerivateXCoordinateByTool_d2XG, double yCoordinateByTool_YG)
            {
                // dXG appears in denominators, so it must not be zero. For the C profile it
                // vanishes where alfaG = 0 or dalfaG = 0.
                double derivateCoefficient_dc2 = (derivateXCoordinateByTool_dXG + 1 / derivateXCoordinateByTool_dXG -
                    yCoordinateByTool_YG * secondDerivateXCoordinateByTool_d2XG / Math.Pow(derivateXCoordinateByTool_dXG, 2)) * 
                    Math.Sin(referenceLeadAngle_gammam1);
                return derivateCoefficient_dc2;
            }

            /// <summary>
            /// Расчет первой производной от коэффициента c3.
            /// </summary>
            /// <param name="unitLead_pzu1">Ход червячного витка.</param>
            /// <param name="referenceLeadAngle_gammam1">Делительный угол подъема витка червяка.</param>
            /// <param name="grindingWheelCentreDistance_a0">Расстояние от оси червяка до оси инструмента.</param>
            /// <param name="derivateXCoordinateByTool_dXG">Первая производная от координаты XG точки, принадлежащей профилю витка инструментальной рейки.</param>
            /// <param name="secondDerivateXCoordinateByTool_d2XG">Вторая производная от координаты XG точки, принадлежащей профилю витка инструментальной рейки.</param>
            /// <returns></returns>
            public static double DerivateCoefficient_dc3(double unitLead_pzu1, double referenceLeadAngle_gammam1, double grindingWheelCentreDistance_a0, 
                double derivateXCoordinateByTool_dXG, double secondDerivateXCoordinateByTool_d2XG)
            {
                double derivateCoefficient_dc3 = (-grindingWheelCentreDistance_a0 * Math.Sin(referenceLeadAngle_gammam1) + 
                    unitLead_pzu1 * Math.Cos(referenceLeadAngle_gammam1)) * secondDerivateXCoordinateByTool_d2XG / Math.Pow(derivateXCoordinateByTool_dXG, 2);
                return derivateCoefficient_dc3;
            }

            /// <summary>
            /// Расчет первой производной от текущего угла поворота рейки.
            /// </summary>
            /// <param name="coefficient_c1">Коэффициент c1.</param>
            /// <param name="coefficient_c2">Коэффициент c2.</param>
            /// <param name="coefficient_c3">Коэффициент c3.</param>
            /// <param name="derivateCoefficient_dc2">Первая производная от коэффициента c2.</param>
            /// <param name="derivateCoefficient_dc3">Первая производная от коэффициента c3.</param>
            /// <returns></returns>
            public static double DerivateToolRotationAngle_depsilonG(double coefficient_c1, double coefficient_c2, 
                double coefficient_c3, double derivateCoefficient_dc2, double derivateCoefficient_dc3)
            {
                // Derivative of ε from ToolRotationAngle_epsilonG. c1 is treated as a constant,
                // with no dc1 term. The result becomes infinite where c1² + c2² = c3², the edge of
                // the Asin domain.
                double derivateToolRotationAngle_depsilonG = 
                    derivateCoefficient_dc3/Math.Sqrt(coefficient_c1*coefficient_c1 + coefficient_c2*coefficient_c2 - coefficient_c3*coefficient_c3) -
                    coefficient_c3*coefficient_c2*derivateCoefficient_dc2/((coefficient_c1*coefficient_c1 + coefficient_c2*coefficient_c2) * 
                     Math.Sqrt((coefficient_c1*coefficient_c1 + coefficient_c2*coefficient_c2 - coefficient_c3*coefficient_c3))) -
                     derivateCoefficient_dc2*coefficient_c1/(coefficient_c1*coefficient_c1 + coefficient_c2*coefficient_c2);

                return derivateToolRotationAngle_depsilonG;
            }

            /// <summary>
            /// Расчет первой производной от координат xуw0 точек, принадлежащих боковой поверхности витка червяка до смещения.
            /// </summary>
            /// <param name="referenceLeadAngle_gammam1">Делительный угол подъема витка червяка.</param>
            /// <param name="toolRotationAngle_epsilonG">Текущий угол поворота рейки.</param>
            /// <param name="derivateXCoordinateByTool_dXG">Первая производная от координаты XG точки, принадлежащей профилю витка инструментальной рейки.</param>
            /// <param name="derivateToolRotationAngle_depsilonG">Первая производная от текущего угла поворота рейки.</param>
            /// <param name="yCoordinateByTool_YG"></param>
            /// <returns></returns>
            public static Point3D DerivateXYZWormSurfaceCoordinate_dxyzcuw(double referenceLeadAngle_gammam1, double toolRotationAngle_epsilonG, double derivateXCoordinateByTool_dXG,
               double derivateToolRotationAngle_depsilonG, double yCoordinateByTool_YG)
            {
              // Derivative of XYZWormSurfaceCoordinate_xyzcuw with respect to YG. The −cos ε in Y
              // comes from d(a0 − YG·cos ε).
              Point3D  derivateXYZWormSurfaceCoordinate_dxyzcuw = new Point3D(0, 0, 0)
                {
                    X = derivateXCoordinateByTool_dXG * Math.Cos(referenceLeadAngle_gammam1) - (Math.Sin(toolRotationAngle_epsilonG) +
                    yCoordinateByTool_YG * Math.Cos(toolRotationAngle_epsilonG) * derivateToolRotationAngle_depsilonG) *
                    Math.Sin(referenceLeadAngle_gammam1),
                    Y = -Math.Cos(toolRotationAngle_epsilonG) + yCoordinateByTool_YG * Math.Sin(toolRotationAngle_epsilonG) *
                    derivateToolRotationAngle_depsilonG,
                    Z = -derivateXCoordinateByTool_dXG * Math.Sin(referenceLeadAngle_gammam1) -
                    (Math.Sin(toolRotationAngle_epsilonG) + yCoordinateByTool_YG * Math.Cos(toolRotationAngle_epsilonG) *
                    derivateToolRotationAngle_depsilonG) * Math.Cos(referenceLeadAngle_gammam1)
                };
                return derivateXYZWormSurfaceCoordinate_dxyzcuw;
            }

            /// <summary>
            /// Расчет первой производной координат точек, принадлежащих осевому сечению витка червяка.
            /// </summary>
            /// <param name="unitLead_pzu1">Ход червячного витка.</param>
            /// <param name="xyAxialProfileCoordinate">Координаты точек, принадлежащих осевому сечению витка червяка.</param>
            /// <param name="xyzWormSurfaceCoordinate_xyzcuw">Координаты xуw0 точек, принадлежащих боковой поверхности витка червяка до смещения.</param>
            /// <param name="derivateXYZWormSurfaceCoordinate_dxyzcuw">Первая производная от координат xуw0 точек, принадлежащих боковой поверхности витка червяка до смещения.</param>
            /// <returns></returns>
            public static WormProfileCoordinateParam DerivateXYAxialProfileCoordinate(double unitLead_pzu1, WormProfileCoordinateParam xyAxialProfileCoordinate,
                Point3D xyzWormSurfaceCoordinate_xyzcuw, Point3D derivateXYZWormSurfaceCoordinate_dxyzcuw)
            {
                WormProfileCoordinateParam derivate_dX_dY = new WormProfileCoordinateParam();

                // Derivative of the angle atan(Z/Y): (Z'·Y − Z·Y')/(Y² + Z²).
                derivate_dX_dY.Angle = (derivateXYZWormSurfaceCoordinate_dxyzcuw.Z * xyzWormSurfaceCoordinate_xyzcuw.Y - 
                    xyzWormSurfaceCoordinate_xyzcuw.Z * derivateXYZWormSurfaceCoordinate_dxyzcuw.Y) /
                    (xyzWormSurfaceCoordinate_xyzcuw.Y * xyzWormSurfaceCoordinate_xyzcuw.Y + 
                    xyzWormSurfaceCoordinate_xyzcuw.Z * xyzWormSurfaceCoordinate_xyzcuw.Z);

          

                derivate_dX_dY.X = (derivateXYZWormSurfaceCoordinate_dxyzcuw.X - unitLead_pzu1 * derivate_dX_dY.Angle);
                
                // Derivative of Y/cos θ: Y'/cos θ + Y·sin θ·θ'/cos² θ, with θ taken from the
                // profile point computed before.
                derivate_dX_dY.Y = derivateXYZWormSurfaceCoordinate_dxyzcuw.Y / Math.Cos(xyAxialProfileCoordinate.Angle)
                    + xyzWormSurfaceCoordinate_xyzcuw.Y * Math.Sin(xyAxialProfileCoordinate.Angle) * derivate_dX_dY.Angle / 
                    Math.Pow(Math.Cos(xyAxialProfileCoordinate.Angle), 2);
           
                derivate_dX_dY.TangentAngle = derivate_dX_dY.X / derivate_dX_dY.Y;
                return derivate_dX_dY;
            }

            /// <summary>
            /// Расчет производной касательной осевого угла профиля.
            /// </summary>
            /// <returns></returns>
            public static double DerivateAxialProfileTanPressureAngle_dtanalfax()
            {
                return 0;
            }

            /// <summary>
            /// Расчет первой производной от координаты XG точки, принадлежащей профилю витка инструментальной рейки.
            /// </summary>
            /// <param name="profilesType"></param>
            /// <param name="toolNormalPressureAngle_alfa0n">Угол профиля нормального сечения витка инструментальной рейки. Обозначается alfa0n.</param>
            /// <param name="curvatureRadius_roGm">Радиус закругления головок зубьев инструмен­тальной рейки. Обозначается roGm.</param>
            /// <param name="pressureAngleByTool_alfaG">Текущий угол профиля витка инструментальной рейки.</param>
            /// <param name="derivatePressureAngleByTool_dalfaG">Первая производная от текущего угла профиля витка рейки.</param>
            /// <returns></returns>
            public static double DerivateXCoordinateByTool_dXG(WormTypeModelData typeModelData, WormProfilesType profilesType, double toolNormalPressureAngle_alfa0n, double curvatureRadius_roGm,
                double pressureAngleByTool_alfaG, double derivatePressureAngleByTool_dalfaG)
            {
                // Types other than K and C give 0. For K the slope is the constant −tan alfa0n of
                // the straight flank; for C it is the chain rule on roGm·cos alfaG.
                double derivateXCoordinateByTool_dXG = 0;
                if (profilesType == WormProfilesType.K)
                {
                    derivateXCoordinateByTool_dXG = -Math.Tan(toolNormalPressureAngle_alfa0n);
                }
                if (profilesType == WormProfilesType.C)
                {

                    derivateXCoordinateByTool_dXG = -curvatureRadius_roGm*Math.Sin(pressureAngleByTool_alfaG) * derivatePressureAngleByTool_dalfaG;
                }
                return derivateXCoordinateByTool_dXG;
            }

            /// <summary>
            /// Расчет первой производной от текущего угла профиля витка рейки.
            /// </summary>
            /// <param name="profilesType">Используемые профили.</param>
            /// <param name="toolNormalPressureAngle_alfa0n">Угол профиля нормального сечения витка инструментальной рейки. Обозначается alfa0n.</param>
            /// <param name="curvatureRadius_roGm">Радиус закругления головок зубьев инструмен­тальной рейки. Обозначается roGm.</param>
            /// <param name="grindingWheelNominalRadius_RGm">Номинальный исходный радиус шлифовального круга для характерных точек. Обозначается RGm.</param>
            /// <param name="yCoordinateByTool_YG"></param>
            /// <returns></returns>
            public static double DerivatePressureAngleByTool_dalfaG(WormProfilesType profilesType, double toolNormalPressureAngle_alfa0n, double curvatureRadius_roGm, 
                double grindingWheelNominalRadius_RGm, double yCoordinateByTool_YG)
            {
                double derivatePressureAngleByTool_dalfaG = 0;
                if (profilesType == WormProfilesType.K)
                {
                    derivatePressureAngleByTool_dalfaG = 0;
                }
                if (profilesType == WormProfilesType.C)
                {
                    // Derivative of Asin(u) with du/dYG = 1/roGm. Example: u = 0.242 and roGm = 50
                    // give 1/(50·0.970) ≈ 0.0206 rad per unit length. It is infinite where |u| =
                    // 1.
                    derivatePressureAngleByTool_dalfaG = 1 / (curvatureRadius_roGm*Math.Sqrt(1 - Math.Pow(Math.Sin(toolNormalPressureAngle_alfa0n) -
                        (grindingWheelNominalRadius_RGm - yCoordinateByTool_YG) / curvatureRadius_roGm, 2)));
                }
                return derivatePressureAngleByTool_dalfaG;
            }

            /// <summary>
            /// Расчет второй производной от координаты XG точки, принадлежащей профилю витка инструментальной рейки.
            /// </summary>
            /// <param name="profilesType">Используемые профили.</param>
            /// <param name="curvatureRadius_roGm">Радиус закругления головок зубьев инструмен­тальной рейки. Обозначается roGm.</param>
            /// <param name="pressureAngleByTool_alfaG">Текущий угол профиля витка инструментальной рейки.</param>
            /// <param name="derivatePressureAngleByTool_dalfaG">Первая производная от текущего угла профиля витка рейки.</param>
            /// <param name="secondDerivatePressureAngleByTool_d2alfaG">Вторая производная от текущего угла профиля витка рейки.</param>
            /// <returns></returns>
            public static double SecondDerivateXCoordinateByTool_d2XG(WormProfilesType profilesType, double curvatureRadius_roGm, double pressureAngleByTool_alfaG,
                double derivatePressureAngleByTool_dalfaG, double secondDerivatePressureAngleByTool_d2alfaG)
            {
                double secondDerivateXCoordinateByTool_d2XG = 0;
                if (profilesType == WormProfilesType.K)
                {
                    secondDerivateXCoordinateByTool_d2XG = 0;
                }
                if (profilesType == WormProfilesType.C)
                {
                    // Differentiates −roGm·sin alfaG·alfaG' once more.
                    secondDerivateXCoordinateByTool_d2XG = -curvatureRadius_roGm * Math.Cos(pressureAngleByTool_alfaG) * Math.Pow(derivatePressureAngleByTool_dalfaG, 2) 
                        - curvatureRadius_roGm * Math.Sin(pressureAngleByTool_alfaG) * secondDerivatePressureAngleByTool_d2alfaG;
                }
                return secondDerivateXCoordinateByTool_d2XG;
            }

            /// <summary>
            /// Расчет второй производной от текущего угла профиля витка рейки.
            /// </summary>
            /// <param name="profilesType">Используемые профили.</param>
            /// <param name="toolNormalPressureAngle_alfa0n">Угол профиля нормального сечения витка инструментальной рейки. Обозначается alfa0n.</param> 
            /// <param name="curvatureRadius_roGm">Радиус закругления головок зубьев инструмен­тальной рейки. Обозначается roGm.</param>
            /// <param name="grindingWheelNominalRadius_RGm">Номинальный исходный радиус шлифовального круга для характерных точек. Обозначается RGm.</param>
            /// <param name="yCoordinateByTool_YG"></param>
            /// <returns></returns>
            public static double SecondDerivatePressureAngleByTool_d2alfaG(WormProfilesType profilesType, double toolNormalPressureAngle_alfa0n, 
                double curvatureRadius_roGm, double grindingWheelNominalRadius_RGm, double yCoordinateByTool_YG)
            {
                double secondDerivatePressureAngleByTool_d2alfaG = 0;
                if (profilesType == WormProfilesType.K)
                {
                    // K returns early with 0, the same value the other branches would leave.
                    return secondDerivatePressureAngleByTool_d2alfaG;
                }
                if (profilesType == WormProfilesType.C)
                {
                    // Differentiates 1/(roGm·√(1 − u²)), giving u/(roGm²·(1 − u²)^1.5), with u as
                    // in DerivatePressureAngleByTool_dalfaG.
                    secondDerivatePressureAngleByTool_d2alfaG = ( Math.Sin(toolNormalPressureAngle_alfa0n) -
                        (grindingWheelNominalRadius_RGm - yCoordinateByTool_YG) / curvatureRadius_roGm)/
                        (Math.Pow(curvatureRadius_roGm, 2)* Math.Pow(1- Math.Pow(Math.Sin(toolNormalPressureAngle_alfa0n) - 
                        (grindingWheelNominalRadius_RGm - yCoordinateByTool_YG) / curvatureRadius_roGm, 2), 1.5) );


                }
                return secondDerivatePressureAngleByTool_d2alfaG;
            }

        }



    }




}
