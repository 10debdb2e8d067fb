// Stand-in for the SelroLia CAD host API (not the real host): a circle curve of the model geometry.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Окружность геометрии модели (ребро).
    /// </summary>
    public class ModelCircleCurve : CircleCurve
    {
    }
}
