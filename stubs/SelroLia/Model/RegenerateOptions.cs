// Stand-in for the SelroLia CAD host API (not the real host): options of the regeneration of a document.

namespace SelroLia.Model
{
    /// <summary>
    /// Параметры перестроения документа.
    /// </summary>
    public class RegenerateOptions
    {
        /// <summary>
        /// Полное перестроение.
        /// </summary>
        public bool Full { get; set; } = true;

        /// <summary>
        /// Перестраивать проекции.
        /// </summary>
        public bool Projections { get; set; } = true;

        /// <summary>
        /// Обновить все ссылки на файлы.
        /// </summary>
        public bool UpdateAllLinks { get; set; }

        /// <summary>
        /// Обновить спецификации.
        /// </summary>
        public bool UpdateBillOfMaterials { get; set; } = true;
    }
}
