// Stand-in for the SelroLia CAD host API (not the real host): the values read from the data of an older version of a
// plug-in object, which the plug-in takes over when it upgrades the object to its current version.

using System.Collections.Generic;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Данные обновления объекта плагина со старой версии: значения параметров, прочитанные из данных старой версии,
    /// по имени параметра и объекту, которому он принадлежал.
    /// </summary>
    public class ProxyUpgradeArgs
    {
        private readonly Dictionary<(string Name, object Parent), object> _values = new Dictionary<(string Name, object Parent), object>();

        /// <summary>
        /// Запоминает значение параметра <paramref name="name"/> объекта <paramref name="parent"/>, прочитанное из данных старой версии.
        /// </summary>
        public void Add(string name, object parent, object value)
        {
            _values[(name, parent)] = value;
        }

        /// <summary>
        /// Значение параметра <paramref name="name"/> объекта <paramref name="parent"/> из данных старой версии
        /// (<c>null</c>, если его там нет или оно другого типа).
        /// </summary>
        public T GetByName<T>(string name, object parent) where T : class
        {
            return _values.TryGetValue((name, parent), out var value) ? value as T : null;
        }
    }
}
