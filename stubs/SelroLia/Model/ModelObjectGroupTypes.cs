// Stand-in for the SelroLia CAD host API (not the real host): names of object groups.

namespace SelroLia.Model
{
    /// <summary>
    /// Имена групп модельных объектов (значения <see cref="ObjectType"/>).
    /// </summary>
    public static class ModelObjectGroupTypes
    {
        /// <summary>
        /// Операция приложения, строящая 3D модель.
        /// </summary>
        public const ObjectType Operation3D = ObjectType.Operation3D;
    }
}
