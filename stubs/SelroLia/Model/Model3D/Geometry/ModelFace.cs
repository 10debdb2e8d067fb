// Stand-in for the SelroLia CAD host API (not the real host): a face of a body.

using System.Collections.Generic;
using System.Linq;

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Грань тела.
    /// </summary>
    public class ModelFace : ModelTopol
    {
        public ModelFace(ModelSurface surface, GeometryData geometry)
        {
            Surface = surface;
            Geometry = geometry;
        }

        public ModelSurface Surface { get; }

        public GeometryData Geometry { get; }

        /// <summary>
        /// Рёбра грани.
        /// </summary>
        public IList<ModelEdge> Edges { get; } = new List<ModelEdge>();

        /// <summary>
        /// Окружности цилиндрической грани, соосные с цилиндром (пусто для другой поверхности).
        /// </summary>
        public IEnumerable<ModelEdge> GetCylindricalSurfaceCircleEdges()
        {
            if (!(Surface is CylinderSurface))
                return Enumerable.Empty<ModelEdge>();
            var axis = Geometry?.Direction;
            return Edges.Where(edge => edge.Curve != null && edge.Geometry.CurvePoint != null
                                       && (axis == null || edge.Geometry.Direction == null || axis.Colinear(edge.Geometry.Direction))).ToList();
        }

        /// <summary>
        /// Наибольшая окружность плоской грани (<c>null</c> для другой поверхности или грани без окружностей).
        /// </summary>
        public ModelEdge GetPlaneSurfaceCircleEdge()
        {
            return Surface is PlaneSurface
                ? Edges.Where(edge => edge.Curve != null).OrderByDescending(edge => edge.Curve.Radius).FirstOrDefault()
                : null;
        }

        /// <summary>
        /// Геометрия грани.
        /// </summary>
        public class GeometryData
        {
            /// <summary>
            /// Направление грани (нормаль плоскости, ось цилиндра).
            /// </summary>
            public ModelDirection Direction { get; set; }
        }
    }
}
