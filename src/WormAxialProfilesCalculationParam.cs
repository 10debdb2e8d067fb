using SelroLia.Drawing;
using SelroLia.Model.Model3D.Geometry;



namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Входящие и выходящие параметры, связанные с расчетом профилей червяка в данном шаге
    /// </summary>
    internal class WormAxialProfilesCalculationParam
    {
        /// <summary>
        /// Координаты точки червяка на осевом профиле. Формула 8, 9
        /// </summary>
        public WormProfileCoordinateParam XYAxialProfileCoordinateWorm
        {
            // Emx1ByOffset reads only X from this, once per flank, to form the width between
            // flanks.
            get;
            set;
        } = new WormProfileCoordinateParam();
        /// <summary>
        /// Координаты точки точки исходного червяка на осевом профиле. Формула 29
        /// </summary>
        public Point XYGCoordinateByTool_XYG
        {
            // Starts at the origin rather than null, so it can be read before it is computed.
            get;
            set;
        } = new Point(0.0, 0.0);
        /// <summary>
        /// Значение функции alfaG(j) в данной точке. В данной точке j=J, в соответствии с формулами 62 и 69
        /// </summary>
        public double PressureAngleByTool_alfaG
        {
            // The scalar results start at 0.0. A zero can mean the step has not run yet.
            get;
            set;
        }
        /// <summary>
        /// Текущее значение комплексного коэффициента c2 в данной точке
        /// </summary>
        public double Coefficient_c2
        {
            get;
            set;
        }
        /// <summary>
        /// Текущее значение параметра c3 в данной точке
        /// </summary>
        public double Coefficient_c3
        {
            get;
            set;
        }
        /// <summary>
        /// Значение угла поворота червячной фрезы в данной точке. Формула 30
        /// </summary>
        public double ToolRotationAngle_epsilonG
        {
            get;
            set;
        }
        /// <summary>
        /// Координаты точки, которые сопоставлении необходимы для получения координат точки рабочего профиля червячного колеса в рабочей системе. 
        /// В вершине такая точка сопоставлена с точкой червяка с координатами (u; x(0), y(0),-z,0) Формула 27~
        /// </summary>
        public Point3D XYZWormSurfaceCoordinate_xyzcuw
        {
            // Also starts at the zero point so readers never meet null.
            get;
            set;
        } = new Point3D(0.0, 0.0, 0.0);

    }
}
