// Stand-in for the SelroLia CAD host API (not the real host): the base of the geometry values of the model.

namespace SelroLia.Model
{
    /// <summary>
    /// Геометрия модели: значение, которое может принадлежать объекту модели и быть неопределённым.
    /// </summary>
    public abstract class Geometry
    {
        /// <summary>
        /// Объект, которому принадлежит геометрия (<c>null</c> для свободного значения).
        /// </summary>
        public virtual ModelObject Owner => null;

        /// <summary>
        /// Геометрия определена.
        /// </summary>
        public virtual bool Valid => true;
    }
}
