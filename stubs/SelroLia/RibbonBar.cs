// Stand-in for the SelroLia CAD host API (not the real host): the ribbon of the main window.

using System.Collections.Generic;
using System.IO;

namespace SelroLia
{
    /// <summary>
    /// Лента главного окна.
    /// </summary>
    public class RibbonBar
    {
        private readonly List<string> _tabFiles = new List<string>();

        /// <summary>
        /// Файлы, из которых загружены вкладки.
        /// </summary>
        public IList<string> TabFiles => _tabFiles.AsReadOnly();

        /// <summary>
        /// Загружает вкладки ленты из файла; возвращает <c>false</c>, если файла нет.
        /// </summary>
        public bool LoadTabsFromFile(string fileName)
        {
            if (!File.Exists(fileName))
                return false;
            _tabFiles.Add(fileName);
            return true;
        }
    }
}
