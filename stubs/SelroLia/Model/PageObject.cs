// Stand-in for the SelroLia CAD host API (not the real host): the base of the objects placed on a page.

using System.Collections.Generic;

namespace SelroLia.Model
{
    /// <summary>
    /// Объект, лежащий на странице (2D объект).
    /// </summary>
    public abstract class PageObject : ModelObject
    {
        protected PageObject(Document document) : base(document)
        {
        }

        /// <summary>
        /// Страница объекта.
        /// </summary>
        public Page Page { get; set; }

        /// <summary>
        /// Слой объекта.
        /// </summary>
        public Layer Layer { get; set; }

        /// <summary>
        /// Цвет (номер цвета).
        /// </summary>
        public int Color { get; set; }

        /// <summary>
        /// Приоритет отрисовки.
        /// </summary>
        public Parameter Priority { get; set; } = new Parameter(0);

        protected override IEnumerable<ModelObject> GetParentObjects()
        {
            yield return Page;
            yield return Layer;
        }
    }
}
