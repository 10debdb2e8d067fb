using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс выходных параметров, содержащие производные в данном шаге 
    /// </summary>
    internal class WormWheelProfileDerivates
    {
        /// <summary>
        /// Производная комплексного коэффициента c2 в данной точке
        /// </summary>
        public double DerivateCoefficient_dc2
        {
            // All scalar derivatives start at 0.0 and are only stored here. Nothing in this class
            // derives one from another.
            get;
            set;
        }
        /// <summary>
        /// Производная параметра c3 в данной точке
        /// </summary>
        public double DerivateCoefficient_dc3
        {
            get;
            set;
        }
        /// <summary>
        /// Производная функции epsilonG(j) в данной точке. В данной точке j=J, в соответствии с формулами 62 и 69
        /// </summary>
        public double DerivateToolRotationAngle_depsilonG
        {
            get;
            set;
        }
        /// <summary>
        /// Производная координаты по оси x - XG исходного червяка по w в данной точке, работает для обоих сторон зуба.
        /// </summary>
        public double DerivateXCoordinateByTool_dXG
        {
            get;
            set;
        }
        /// <summary>
        /// Производная функции alfaG(j) в данной точке. В данной точке j=J, в соответствии с формулами 62 и 69
        /// </summary>
        public double DerivatePressureAngleByTool_dalfaG
        {
            get;
            set;
        }
        /// <summary>
        /// Вторая производная XG по w в данной точке. d2X = dk3*XG, в соответствии с формулами 44 и 45
        /// </summary>
        public double SecondDerivateXCoordinateByTool_d2XG
        {
            // The second derivatives are not computed from the first derivatives here. The
            // producer sets both.
            get;
            set;
        }
        /// <summary>
        /// Вторая производная alfaG по w в данной точке. d2alfa = dk2*alfa, в соответствии с формулами 44 и 45
        /// </summary>
        public double SecondDerivatePressureAngleByTool_d2alfaG
        {
            get;
            set;
        }
        /// <summary>
        /// Координаты производной от координат уравнения с вершиной, которая является неподвижной на осевом профиле червяка. В этом шаге j=J.
        /// Параметр x сдвигается на величину dcuw, параметр y сдвигается на величину dRw. Формула 27
        /// </summary>
        public Point3D DerivateXYZWormSurfaceCoordinate_dxyzcuw
        {
            // Starts as the zero vector rather than null.
            get;
            set;
        } = new Point3D(0.0, 0.0, 0.0);
        /// <summary>
        /// Класс выходных параметров, содержащий координаты производной вдоль осевого профиля червяка
        /// </summary>
        public WormProfileCoordinateParam DerivateXYAxialProfileCoordinate
        {
            // Created eagerly, so its X, Y and angle fields can be assigned at once.
            get;
            set;
        } = new WormProfileCoordinateParam();


    }
}
