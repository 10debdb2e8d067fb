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
        public ModelSurface Surface { get; }

        public GeometryData Geometry { get; }

        /// <summary>
        /// Рёбра грани.
        /// </summary>
        public IList<ModelEdge> Edges { get; } = new List<ModelEdge>();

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
