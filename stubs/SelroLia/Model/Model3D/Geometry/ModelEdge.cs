// Stand-in for the SelroLia CAD host API (not the real host): an edge of a body.

using System.Collections.Generic;

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Ребро тела.
    /// </summary>
    public class ModelEdge : ModelTopol
    {
        public GeometryData Geometry { get; }

        /// <summary>
        /// Геометрия ребра.
        /// </summary>
        public class GeometryData
        {
            /// <summary>
            /// Кривая ребра (окружность; <c>null</c> для других кривых).
            /// </summary>
            public CircleCurve Curve { get; set; }

            /// <summary>
            /// Точка кривой (центр окружности).
            /// </summary>
            public ModelPoint3D CurvePoint { get; set; }

            /// <summary>
            /// Средняя точка ребра.
            /// </summary>
            public ModelPoint3D MiddlePoint { get; set; }

            /// <summary>
            /// Плоскость кривой.
            /// </summary>
            public ModelPlane Plane { get; set; }

            /// <summary>
            /// Направление (нормаль плоскости кривой).
            /// </summary>
            public ModelDirection Direction { get; set; }

            /// <summary>
            /// Ось кривой.
            /// </summary>
            public ModelAxis Axis { get; set; }
        }
    }
}
