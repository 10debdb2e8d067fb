// Stand-in for the SelroLia CAD host API (not the real host): a contour of the model geometry.

using System.Collections.Generic;

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Контур геометрии модели (цепочка рёбер).
    /// </summary>
    public class ModelContour
    {
    }
}
