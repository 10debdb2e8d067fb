// Stand-in for the SelroLia CAD host API (not the real host): a body.

using System.Collections.Generic;

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Тело.
    /// </summary>
    public class ModelBody
    {
        public IList<ModelEdge> Edges { get; } = new List<ModelEdge>();
    }
}
