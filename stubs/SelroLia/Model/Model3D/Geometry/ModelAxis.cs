// Stand-in for the SelroLia CAD host API (not the real host): an axis of the model geometry.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Ось геометрии модели.
    /// </summary>
    public class ModelAxis
    {
        public ModelAxis(ModelPoint3D origin, ModelDirection direction)
        {
            Origin = origin;
            Direction = direction;
        }

        public ModelPoint3D Origin { get; }

        public ModelDirection Direction { get; }

        /// <summary>
        /// Проекция точки на ось.
        /// </summary>
        public Point3D PointProjection(BasePoint3D point) => new Axis(this).PointProjection(point);
    }
}
