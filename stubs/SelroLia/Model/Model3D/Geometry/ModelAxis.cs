// Stand-in for the SelroLia CAD host API (not the real host): an axis of the model geometry.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Ось геометрии модели.
    /// </summary>
    public class ModelAxis
    {
        public ModelAxis(ModelDirection direction)
        {
            Direction = direction;
        }

        public ModelDirection Direction { get; }
    }
}
