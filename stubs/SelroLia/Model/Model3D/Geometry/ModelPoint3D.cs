// Stand-in for the SelroLia CAD host API (not the real host): a point of the model geometry.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Точка геометрии модели (принадлежит объекту модели).
    /// </summary>
    public class ModelPoint3D : BasePoint3D
    {
        public ModelPoint3D(double x, double y, double z, ModelObject owner = null) : base(x, y, z)
        {
        }

        /// <summary>
        /// Точка определена.
        /// </summary>
        public bool Valid => !double.IsNaN(X) && !double.IsNaN(Y) && !double.IsNaN(Z);
    }
}
