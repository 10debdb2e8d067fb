// Stand-in for the SelroLia CAD host API (not the real host): names of operation groups.

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Группы 3D операций (значения <see cref="ObjectType"/>).
    /// </summary>
    public static class OperationGroup
    {
        /// <summary>
        /// Внешняя операция (операция приложения).
        /// </summary>
        public const ObjectType External = ObjectType.Operation3D;
    }
}
