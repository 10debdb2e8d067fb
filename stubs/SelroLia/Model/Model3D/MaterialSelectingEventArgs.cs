// Stand-in for the SelroLia CAD host API (not the real host): the choice made in the material library window.

using System;
using System.Collections.Generic;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Данные выбора материала в окне библиотеки материалов.
    /// </summary>
    public class MaterialSelectingEventArgs : EventArgs
    {
        public MaterialSelectingEventArgs(Document document, IList<Material> library)
        {
            Document = document;
            Library = library;
        }

        /// <summary>
        /// Документ, для которого выбирается материал.
        /// </summary>
        public Document Document { get; }

        /// <summary>
        /// Материалы библиотеки.
        /// </summary>
        public IList<Material> Library { get; }

        /// <summary>
        /// Выбранный материал (<c>null</c> — выбор отменён).
        /// </summary>
        public Material Selected { get; set; }
    }
}
