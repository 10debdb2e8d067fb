using SelroLia.Drawing;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс выходных параметров, необходимых для построения двух сечений, определяемых на левой половине червячного колеса
    /// </summary>
    internal class WormWheelDSectionParam
    {
        /// <summary>
        /// Координаты контактной линии на червячном колесе
        /// </summary>
        public Point XYContactPathCoordinate_xylD
        {
            // Has no initializer, unlike CoordinateByReferenceDm2 and XYTrochoidCoordinates_TD, so
            // it starts at the type's default value.
            get;
            set;
        }
        /// <summary>
        /// Первая часть уравнения 93
        /// </summary>
        public double FirstPartFormula93
        {
            get;
            set;
        }
        /// <summary>
        /// Координаты осевого профиля червячного колеса в данном сечении в данной точке
        /// </summary>
        public Point XYRDAxialProfileWheelCoordinate_xyRD
        {
            // Also has no initializer and starts at the type's default.
            get;
            set;
        }
        /// <summary>
        /// Радиус впадины червяка в обеих точках сечения
        /// </summary>
        public double RootWormRadius_rf2D
        {
            // The scalar outputs start at 0.0 until the section calculation stores them.
            get;
            set;
        }
        /// <summary>
        /// Выходной параметр, угол параллельного смещения точки, полученной по уравнению огибающей, формула 92
        /// </summary>
        public double TrochoidAngle_Theta_t2D
        {
            get;
            set;
        }
        /// <summary>
        /// Радиус rt2 для точки, которая находится в центре тяжести давления на зубе червячного колеса на поверхности сечения к оси. Py
        /// </summary>
        public double Radius_rt2D_ByWorm
        {
            get;
            set;
        }
        /// <summary>
        /// Выходные координаты опорной точки исходного червяка
        /// </summary>
        public WormProfileCoordinateParam XYDAxialProfileCoordinate_xyD
        {
            // The coordinate and derivative holders are created eagerly, so their fields can be
            // written directly.
            get;
            set;
        } = new WormProfileCoordinateParam();
        /// <summary>
        /// Выходные данные, содержащие производные параметров xy этой точки. Формулы 99 и 100
        /// </summary>
        public WormProfileCoordinateParam DerivateXYDAxialProfileCoordinate_dxyD
        {
            get;
            set;
        } = new WormProfileCoordinateParam();
        /// <summary>
        /// Точка комплексной координаты для зуба червяка
        /// </summary>
        public Point CoordinateByReferenceDm2
        {
            // These complex-coordinate and trochoid points start at the origin.
            get;
            set;
        } = new Point(0.0, 0.0);
        /// <summary>
        /// Координаты трохоиды исходного червяка для зуба червяка
        /// </summary>
        public Point XYTrochoidCoordinates_TD
        {
            get;
            set;
        } = new Point(0.0, 0.0);
        /// <summary>
        /// Выходной параметр, необходимый для других вычислений
        /// </summary>
        public WormProfileCoordinateParam REpsilonTetaCircularCoordinateWheel_D
        {
            get;
            set;
        } = new WormProfileCoordinateParam();

    }
}
