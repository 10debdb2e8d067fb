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
    }
}
