// Stand-in for the SelroLia CAD host API (not the real host): a direction of the model geometry.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Направление геометрии модели.
    /// </summary>
    public class ModelDirection : BaseDirection
    {
        public ModelDirection(double x, double y, double z) : base(x, y, z)
        {
        }
    }
}
