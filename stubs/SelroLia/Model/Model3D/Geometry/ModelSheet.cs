// Stand-in for the SelroLia CAD host API (not the real host): a sheet (open surface) of a 3D object.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Лист (незамкнутая поверхность) 3D объекта.
    /// </summary>
    public class ModelSheet
    {
        public ModelSheet(Object3D owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// 3D объект, которому принадлежит лист.
        /// </summary>
        public Object3D Owner { get; }
    }
}
