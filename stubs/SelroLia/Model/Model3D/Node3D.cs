// Stand-in for the SelroLia CAD host API (not the real host): a 3D node (point) of a model.

using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// 3D узел.
    /// </summary>
    public abstract class Node3D : Object3D
    {
        protected Node3D(Document document) : base(document)
        {
        }

        public override ObjectType GroupType => ObjectType.Node3D;

        /// <summary>
        /// Геометрия узла.
        /// </summary>
        public GeometryData Geometry => new GeometryData(GetPoint());

        protected abstract ModelPoint3D GetPoint();

        /// <summary>
        /// Геометрия узла.
        /// </summary>
        public class GeometryData
        {
            internal GeometryData(ModelPoint3D point)
            {
                Point = point;
            }

            /// <summary>
            /// Положение узла.
            /// </summary>
            public ModelPoint3D Point { get; }
        }
    }
}
