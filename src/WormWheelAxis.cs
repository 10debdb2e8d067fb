using SelroLia.Model.Model3D.Geometry;


namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Координаты двух узлов оси червячного колеса
    /// </summary>
    internal class WormWheelAxis
    {
        /// <summary>
        /// Координаты узла оси, который соответствует левому торцу червячного колеса
        /// </summary>
        public Point3D AxisNode1
        {
            // Both nodes start at the same point (0, -1, 0), so the axis has zero length and no
            // direction until at least one node is set.
            get;
            set;
        } = new Point3D(0.0, -1.0, 0.0);
        /// <summary>
        /// Координаты узла оси, который соответствует правому торцу червячного колеса
        /// </summary>
        public Point3D AxisNode2
        {
            get;
            set;
        } = new Point3D(0.0, -1.0, 0.0);

    }
}
