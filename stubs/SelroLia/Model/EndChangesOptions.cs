// Stand-in for the SelroLia CAD host API (not the real host): options of the end of a block of changes.

namespace SelroLia.Model
{
    /// <summary>
    /// Параметры завершения блока изменений.
    /// </summary>
    public class EndChangesOptions
    {
        /// <summary>
        /// Перестроить документ.
        /// </summary>
        public bool Regenerate { get; set; } = true;
    }
}
