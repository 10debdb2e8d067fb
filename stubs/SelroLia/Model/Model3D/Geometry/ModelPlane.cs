// Stand-in for the SelroLia CAD host API (not the real host): a plane of the model geometry.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Плоскость геометрии модели.
    /// </summary>
    public class ModelPlane
    {
        public ModelPlane(BasePoint3D origin, BaseDirection normal)
        {
            Origin = new Point3D(origin);
            Normal = normal.NormalizedVector();
        }

        public Point3D Origin { get; }

        /// <summary>
        /// Единичная нормаль плоскости.
        /// </summary>
        public BaseDirection Normal { get; }

        /// <summary>
        /// Проекция точки на плоскость.
        /// </summary>
        public Point3D PointProjection(BasePoint3D point)
        {
            double distance = (point - Origin) * Normal;
            return new Point3D(point.X - Normal.X * distance, point.Y - Normal.Y * distance, point.Z - Normal.Z * distance);
        }
    }
}
