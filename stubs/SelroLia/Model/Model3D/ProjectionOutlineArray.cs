// Stand-in for the SelroLia CAD host API (not the real host): the outlines of a drawing projection.

using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Линии проекции.
    /// </summary>
    public class ProjectionOutlineArray : IEnumerable<ProjectionOutline>
    {
        private readonly SimpleDrawingProjection _projection;

        public ProjectionOutlineArray(SimpleDrawingProjection projection)
        {
            _projection = projection;
        }

        public IEnumerator<ProjectionOutline> GetEnumerator() =>
            _projection.Document.GetObjects().OfType<ProjectionOutline>().Where(outline => outline.Projection == _projection).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
