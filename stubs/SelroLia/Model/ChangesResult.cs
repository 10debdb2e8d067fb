// Stand-in for the SelroLia CAD host API (not the real host): the result of a block of changes.

namespace SelroLia.Model
{
    /// <summary>
    /// Результат завершения блока изменений.
    /// </summary>
    public class ChangesResult
    {
        internal ChangesResult()
        {
        }
    }
}
