/*
 * Samples points of an involute flank through Evolventa.Coordinates and derives local quantities
 * from them: a tangent angle and curvature for static analysis, and coordinates with first and
 * second finite-difference derivatives for kinematic analysis. The flank between the
 * DomainDefinition intersection radius and half the tip diameter is split into 1000 equal radius
 * steps, and its polyline length is accumulated. A parameter from 0 to 1 is then mapped to a
 * radius by arc-length fraction. Each calculation returns a new instance and leaves the instance
 * it is called on unchanged.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс, в котором вычисляются параметры конкретной точки на эвольвенте: геометрические и кинематические.
    /// </summary>
    internal class EvolventPointsParameters
    {
        /// <summary>
        /// Half-width of the radius step used for the finite differences around a point.
        /// </summary>
        private const double deltaFind = 1E-12;
        /// <summary>
        /// Number of segments in the flank discretization; radius arrays hold one more entry than
        /// this.
        /// </summary>
        private const int numberCalculationPoint = 1000;
        public double TangentAngle { get; private set; }
        public double Curvature { get; private set; }
        public double FirstDerivative { get; private set; }
        public double SecondDerivative { get; private set; }
        public double CoordinateX { get; private set; }
        public double CoordinateY { get; private set; }

        /// <summary>
        /// Вычисление касательного угла и кривизны эвольвенты для статического анализа.
        /// </summary>
        public EvolventPointsParameters CalculateStaticPointsParameters(PinionEvolInputData ped, GearEvolInputData ged, Plugin.Type gearingType, AnalysisType typeObject, TypeRotation typeRotation, double rotationAngle, double radiusVector)
        {
            EvolventPointsParameters evolParam = new EvolventPointsParameters();
            double[,] pointsLeftUp = new double[1, 2];
            double[,] pointsLeftDown = new double[1, 2];
            double[,] pointsLeftNominal = new double[1, 2];

            pointsLeftUp = Evolventa.Coordinates(ped, ged, gearingType, typeObject, typeRotation, rotationAngle, radiusVector + deltaFind);
            pointsLeftDown = Evolventa.Coordinates(ped, ged, gearingType, typeObject, typeRotation, rotationAngle, radiusVector - deltaFind);

            // Slope of the chord between the points at radius ± deltaFind. Atan gives an angle in
            // (-π/2, π/2); equal X coordinates give ±π/2, or NaN if the Y coordinates are equal
            // too.
            evolParam.TangentAngle = Math.Atan((pointsLeftUp[0, 1] - pointsLeftDown[0, 1]) / (pointsLeftUp[0, 0] - pointsLeftDown[0, 0]));
            double basicDiameter;
            // Any analysis type other than Pinion takes the gear base diameter.
            if (typeObject == AnalysisType.Pinion)
            { basicDiameter = ped.BasicDiameter; }
            else
            { basicDiameter = ged.BasicDiameter; }
            evolParam.Curvature = ContactStress.CalculateEvolventRadius(radiusVector, basicDiameter);
            return evolParam;
        }

        /// <summary>
        /// Вычисление координат, первой и второй производных вычисление координат, первой и второй производных точки на эвольвенте для кинематического анализа.
        /// </summary>
        public EvolventPointsParameters CalculateDynamicPointsParameters(PinionEvolInputData ped, GearEvolInputData ged, Plugin.Type gearingType, AnalysisType typeObject, TypeRotation typeRotation, DomainDefinition domainDefinition, double rotationAngle, double parameter)
        {
            EvolventPointsParameters evolParam = new EvolventPointsParameters();
            // The parameter is first turned into a radius by arc-length fraction, then points are
            // sampled at that radius and at radius ± deltaFind.
            double paramericLength = ParamericLengthVector(ped, ged, gearingType, typeObject, domainDefinition, parameter);
            double[,] pointsNominal = new double[1, 2];
            double[,] pointsLeftUp = new double[1, 2];
            double[,] pointsLeftDown = new double[1, 2];

            pointsNominal = Evolventa.Coordinates(ped, ged, gearingType, typeObject, typeRotation, rotationAngle, paramericLength);
            pointsLeftUp = Evolventa.Coordinates(ped, ged, gearingType, typeObject, typeRotation, rotationAngle, (paramericLength + deltaFind));
            pointsLeftDown = Evolventa.Coordinates(ped, ged, gearingType, typeObject, typeRotation, rotationAngle, (paramericLength - deltaFind));
            // Y serves as the function value u and X as the abscissa; the two X steps may differ
            // in size, and the derivative formulas take each step separately.
            double uPlus = pointsLeftUp[0, 1];
            double uNominal = pointsNominal[0, 1];
            double uMinus = pointsLeftDown[0, 1];
            double deltaPlus = pointsLeftUp[0, 0] - pointsNominal[0, 0];
            double deltaMinus = pointsNominal[0, 0] - pointsLeftDown[0, 0];
            evolParam.CoordinateX = pointsNominal[0, 0];
            evolParam.CoordinateY = pointsNominal[0, 1];
            evolParam.FirstDerivative = CalculateFirstDerivative(uPlus, uMinus, deltaPlus, deltaMinus);
            evolParam.SecondDerivative = CalculateSecondDerivative(uPlus, uNominal, uMinus, deltaPlus, deltaMinus);
            return evolParam;
        }

        /// <summary>
        /// Вычисление первой производной по центральной формуле разности
        /// </summary>
        public static double CalculateFirstDerivative(double uPlus, double uMinus, double deltaPlus, double deltaMinus)
        {
            // Slope over the whole span from the minus point to the plus point. For example, u
            // values 1 and 3 with steps 0.5 and 0.5 give (3 − 1)/1 = 2.
            double firstDerivative = (uPlus - uMinus) / (deltaPlus + deltaMinus);
            return firstDerivative;
        }

        /// <summary>
        /// Вычисление второй производной по центральной формуле разности
        /// </summary>
        public static double CalculateSecondDerivative(double uPlus, double uNominal, double uMinus, double deltaPlus, double deltaMinus)
        {
            // The difference of the two one-sided slopes, divided by the total span. With u = 3,
            // 2, 1 and equal steps of 1, both slopes are 1 and the result is 0.
            double secondDerivative = ((uPlus - uNominal) / deltaPlus - (uNominal - uMinus) / deltaMinus) / (deltaPlus + deltaMinus);
            return secondDerivative;
        }

        /// <summary>
        /// Вычисление длины эвольвенты зубчатого колеса.
        /// В данном методе 1000 отрезков, 1001 точка.
        /// </summary>
        public static double[] CalculateLengthEvol(PinionEvolInputData ped, GearEvolInputData ged, Plugin.Type gearingType, AnalysisType typeObject, DomainDefinition domainDefinition)
        {
            // Element i holds the straight-line distance between radius samples i and i+1, taken
            // with rotation Left and angle 0.
            double[] partOfEvol = new double[numberCalculationPoint];
            double[,] pointsLeftNominal = new double[1, 2];
            double[,] pointsLeftUp = new double[1, 2];
            double[] cumulativeLength = new double[numberCalculationPoint];
            double[] radiusVectorArray = new double[numberCalculationPoint + 1];
            radiusVectorArray = CalculateRadiusVectorArray(ped, ged, gearingType, typeObject, domainDefinition);
            for (int i = 0; i < numberCalculationPoint; i++)
            {
                pointsLeftNominal = Evolventa.Coordinates(ped, ged, gearingType, typeObject, TypeRotation.Left, 0, radiusVectorArray[i]);
                pointsLeftUp = Evolventa.Coordinates(ped, ged, gearingType, typeObject, TypeRotation.Left, 0, radiusVectorArray[i + 1]);
                partOfEvol[i] = Math.Sqrt(Math.Pow(pointsLeftNominal[0, 0] - pointsLeftUp[0, 0], 2) + Math.Pow(pointsLeftNominal[0, 1] - pointsLeftUp[0, 1], 2));
            }
            // Running sum: cumulativeLength[i] is the length from the first sample to sample i+1,
            // so the last element is the whole flank length.
            cumulativeLength[0] = partOfEvol[0];
            for (int i = 1; i < numberCalculationPoint; i++)
            {
                cumulativeLength[i] = cumulativeLength[i - 1] + partOfEvol[i];
            }
            return cumulativeLength;
        }

        /// <summary>
        /// Вычисление длин векторов для эвольвентной части внешнего и внутренних зацеплений.
        /// В данном методе 1000 отрезков, 1001 точек.
        /// </summary>
        public static double[] CalculateRadiusVectorArray(PinionEvolInputData ped, GearEvolInputData ged, Plugin.Type gearingType, AnalysisType typeObject, DomainDefinition domainDefinition)
        {
            // The ends are set first: element 0 is RadiusIntersectionETPinion or
            // RadiusIntersectionETGear, and element 1000 is half of Da. Other analysis types leave
            // both ends at 0.
            double[] radiusVectorArray = new double[numberCalculationPoint + 1];
            double mulitiplierFromInternal = 1;
            if (typeObject == AnalysisType.Pinion)
            {
                radiusVectorArray[0] = domainDefinition.RadiusIntersectionETPinion;
                radiusVectorArray[numberCalculationPoint] = ped.Da / 2;
            }
            else if (typeObject == AnalysisType.Gear)
            {
                radiusVectorArray[0] = domainDefinition.RadiusIntersectionETGear;
                radiusVectorArray[numberCalculationPoint] = ged.Da / 2;

                // For the gear of an internal pair the steps are negative, so the radii decrease
                // from the start value.
                if (gearingType == Plugin.Type.Internal)
                {
                    mulitiplierFromInternal = -1;
                }
            }

            // Each step is one thousandth of the absolute gap between the ends. For example, ends
            // 20 and 22 give steps of 0.002, filling 20.002 to 21.998 before the preset 22.
            double deltaRadiusVector = Math.Abs(radiusVectorArray[0] - radiusVectorArray[numberCalculationPoint]);
            for (int i = 1; i < numberCalculationPoint; i++)
            {
                radiusVectorArray[i] = radiusVectorArray[i - 1] + mulitiplierFromInternal * deltaRadiusVector / numberCalculationPoint;
            }
            return radiusVectorArray;
        }

        /// <summary>
        /// Приведение векторных радиусов к параметрам (от 0 до 1).
        /// </summary>
        public static double ParamericLengthVector(PinionEvolInputData ped, GearEvolInputData ged, Plugin.Type gearingType, AnalysisType typeObject, DomainDefinition domainDefinition, double parameter)
        {
            double[] radiusVectorArray = new double[numberCalculationPoint + 1];
            radiusVectorArray = CalculateRadiusVectorArray(ped, ged, gearingType, typeObject, domainDefinition);
            double[] cumulativeLength = CalculateLengthEvol(ped, ged, gearingType, typeObject, domainDefinition);
            // The last cumulative value is the full flank length, used to bring partial lengths
            // into the range 0 to 1.
            double allLength = cumulativeLength[numberCalculationPoint - 1];
            double paramericLength = 0;
            // Parameters 0 and 1 map exactly to the end radii; any value outside 0 to 1 leaves the
            // result at 0.
            if (parameter == 0)
            { paramericLength = radiusVectorArray[0]; }
            else if (parameter == 1)
            { paramericLength = radiusVectorArray[numberCalculationPoint]; }
            else if (parameter > 0 && parameter < 1)
            {
                double[] partOfEvol = new double[numberCalculationPoint];
                partOfEvol[0] = 0;
                for (int i = 1; i < numberCalculationPoint; i++)
                {
                    partOfEvol[i] = CalculateLengthEvol(ped, ged, gearingType, typeObject, domainDefinition)[i];
                    // Stops at the first sample whose normalized cumulative length reaches the
                    // parameter, then interpolates the radius linearly between that sample and the
                    // previous one with HardnessConversion.LinearInterpolation.
                    if ((partOfEvol[i] / allLength) >= parameter)
                    {
                        paramericLength = HardnessConversion.LinearInterpolation((partOfEvol[i - 1] / allLength), (partOfEvol[i] / allLength), radiusVectorArray[i - 1], radiusVectorArray[i], parameter);
                        break;
                    }
                }
            }
            return paramericLength;
        }
    }
}
