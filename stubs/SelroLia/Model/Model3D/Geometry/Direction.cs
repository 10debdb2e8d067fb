// Stand-in for the SelroLia CAD host API (not the real host): a 3D direction value.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Направление (вектор) в пространстве.
    /// </summary>
    public class Direction : BaseDirection
    {
        public Direction(double x, double y, double z) : base(x, y, z)
        {
        }
    }
}
