// Stand-in for the SelroLia CAD host API (not the real host): the core of every model object.

using SelroLia.Model;

namespace SelroLia
{
    /// <summary>
    /// Основа модельных объектов.
    /// </summary>
    public abstract class ModelObjectCore
    {
        /// <summary>
        /// Имена групп объектов (значения <see cref="ObjectType"/>), которыми пользуются сборочные операции.
        /// </summary>
        public static class ModelObjectGroupType
        {
            /// <summary>
            /// Сборочная операция (операция приложения, строящая 3D модель).
            /// </summary>
            public const ObjectType AssemblyOperation = ObjectType.Operation3D;
        }
    }
}
