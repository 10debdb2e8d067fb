// Stand-in for the SelroLia CAD host API (not the real host): a simple drawing projection (a view of the 3D model on a page).

using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Проекция 3D модели на страницу: вид по направлению с масштабом.
    /// </summary>
    public class SimpleDrawingProjection : Projection
    {
        public SimpleDrawingProjection(Document document) : base(document)
        {
        }
    }
}
