using System.Reflection;
using System.Runtime.Serialization;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Привязка типов при чтении параметров объектов плагина из документа: данные объектов состоят только
    /// из типов плагина (и простых значений), любой другой тип в потоке отклоняется и не создаётся.
    /// </summary>
    class DocumentSerializationBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            Assembly plugin = typeof(DocumentSerializationBinder).Assembly;
            System.Type type = plugin.GetType(typeName);
            if (type == null || type.IsGenericType || new AssemblyName(assemblyName).Name != plugin.GetName().Name)
                throw new SerializationException(string.Format("{0}, {1}", typeName, assemblyName));
            return type;
        }
    }
}
