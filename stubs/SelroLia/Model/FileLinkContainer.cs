// Stand-in for the SelroLia CAD host API (not the real host): the links of a document to files.

using System.Collections.Generic;
using System.Linq;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;

namespace SelroLia.Model
{
    /// <summary>
    /// Ссылки документа на файлы (файлы его фрагментов).
    /// </summary>
    public class FileLinkContainer
    {
        private readonly Document _document;

        internal FileLinkContainer(Document document)
        {
            _document = document;
        }

        public IList<FileLink> Links => _document.GetObjects()
            .Select(obj => obj is Fragment3D fragment3D ? fragment3D.FileLink : (obj as Fragment)?.FileLink)
            .Where(link => link != null).ToList();

        /// <summary>
        /// Обновляет устаревшие ссылки. Фрагменты здесь читают свои файлы при каждом обращении, поэтому устаревших нет.
        /// </summary>
        public void RefreshNonActual()
        {
        }
    }
}
