// Stand-in for the SelroLia CAD host API (not the real host): arguments of the update of a product structure.

using System;
using System.Collections.Generic;

namespace SelroLia.Model
{
    /// <summary>
    /// Аргументы обновления структуры изделия: приложения добавляют свои элементы.
    /// </summary>
    public class ProductStructureUpdatingEventArgs : EventArgs
    {
        public ProductStructureUpdatingEventArgs(Document document, ProductStructure productStructure)
        {
            Document = document;
            ProductStructure = productStructure;
        }

        public Document Document { get; }

        public ProductStructure ProductStructure { get; }

        /// <summary>
        /// Элементы, добавленные приложениями.
        /// </summary>
        public IList<ElementInfo> AppAddedElements { get; } = new List<ElementInfo>();

        /// <summary>
        /// Элемент структуры изделия.
        /// </summary>
        public class ElementInfo
        {
            public ElementInfo(string id)
            {
                Id = id;
            }

            public string Id { get; }

            /// <summary>
            /// Объекты модели, с которыми связан элемент.
            /// </summary>
            public IList<ObjectId> ConnectedModelObjects { get; } = new List<ObjectId>();

            /// <summary>
            /// Значения граф элемента.
            /// </summary>
            public IDictionary<Guid, object> Values { get; } = new Dictionary<Guid, object>();

            /// <summary>
            /// Атрибуты элемента.
            /// </summary>
            public IDictionary<string, string> Attributes { get; } = new Dictionary<string, string>();
        }
    }
}
