using System;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using System.Resources;
using System.Windows.Forms;
using Line = SelroLia.Model.Model2D.Line;
using TextAlignment = SelroLia.Model.Model2D.TextAlignment;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Finds the radius at which the right-hand evolvent flank reaches the circle of the measuring
    /// plane.
    /// </summary>
    class IntersectionEvolAndWPlane
    {
        /// <summary>
        /// Нахождение разности ординат пересечений эвольвенты с плоскостью измерения в различных точках
        /// </summary>
        /// <param name="ped">Ввод эвольвентного профиля для шестерни</param>
        /// <param name="ged">Ввод эвольвентного профиля для колеса</param>
        /// <param name="gearingType">Тип зацепления</param>
        /// <param name="analysisType">Анализ для шестерни или колеса</param>
        /// <param name="diameterIntersectionPlane">Диаметр окружности, по которой плоскость расчета пересекает профили</param>
        /// <returns></returns>
        public static double DifferentY(PinionEvolInputData ped, GearEvolInputData ged, Type gearingType, AnalysisType analysisType,
            double diameterIntersectionPlane, double rotationAngle, double radius)
        {
            double[,] coordinateIntersectionRight;
            coordinateIntersectionRight = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, rotationAngle, radius);
            // Zero when the first intersection point lies exactly on the plane circle of the given
            // diameter.
            double differenceYi = coordinateIntersectionRight[0, 1] - diameterIntersectionPlane / 2;
            return differenceYi;
        }

        public static double CalcRadius(PinionEvolInputData ped, GearEvolInputData ged, Type gearingType, AnalysisType analysisType,
            DomainDefinition domainDefinition, double diameterIntersectionPlane, double rotationAngle)
        {
            double radDefault = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                // The start guess is the midpoint between the tip radius and the stored
                // intersection radius. For any other analysis type it stays 0.
                radDefault = (ped.Da / 2 + domainDefinition.RadiusIntersectionETPinion) / 2;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                radDefault = (ged.Da / 2 + domainDefinition.RadiusIntersectionETGear) / 2;
            }

            //начальные параметры для метода Ньютона-Рафсона
            int maxIteration = 1000;
            //Это будет возможная ошибка, когда оно закончит цикл
            double errorBounds = 1e-10;
            double initialGuess = radDefault;
            double step = 0.000001;

            //оценка начальной производной вблизи начального предположения
            double tangent = (DifferentY(ped, ged, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, initialGuess)
                - DifferentY(ped, ged, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, initialGuess - step)) / step;

            double[] x = new double[maxIteration];
            double absX = 1;
            // Начальный выбор
            x[0] = initialGuess;
            // Apply Newton-Raphson algorithm
            x[1] = x[0] - DifferentY(ped, ged, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, x[0]) / tangent;
            // Use 1 iteration
            int i = 2;
            // After the first step the iteration switches to the secant method on the two previous
            // iterates. The index limit keeps x[i] inside the 1000-element array.
            while ((absX > errorBounds) && (i <= maxIteration - 2))
            {
                x[i] = x[i - 1] - DifferentY(ped, ged, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, x[i - 1])
                    * ((x[i - 1] - x[i - 2]) / (DifferentY(ped, ged, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, x[i - 1])
                        - DifferentY(ped, ged, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, x[i - 2])));
                absX = Math.Abs(DifferentY(ped, ged, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, x[i]));
                i++;
            }
            // Returns the last iterate whether or not |f| fell below 1e-10.
            return x[i - 1];
        }
    }
}
