// Stand-in for the SelroLia CAD host API (not the real host): the factory through which the CAD system creates a plug-in.

using System;

namespace SelroLia
{
    /// <summary>
    /// Фабрика приложения: через неё САПР создаёт приложение при загрузке.
    /// </summary>
    public abstract class PluginFactory
    {
        /// <summary>
        /// Создаёт экземпляр приложения.
        /// </summary>
        public abstract Plugin CreateInstance();

        /// <summary>
        /// Идентификатор приложения.
        /// </summary>
        public abstract Guid ID { get; }

        /// <summary>
        /// Имя приложения.
        /// </summary>
        public abstract string Name { get; }
    }
}
