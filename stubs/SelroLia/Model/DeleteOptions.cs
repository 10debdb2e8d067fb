// Stand-in for the SelroLia CAD host API (not the real host): options of the deletion of objects.

namespace SelroLia.Model
{
    /// <summary>
    /// Параметры удаления объектов.
    /// </summary>
    public class DeleteOptions
    {
        public DeleteOptions()
        {
        }

        public DeleteOptions(bool silent)
        {
            Silent = silent;
        }

        /// <summary>
        /// Удалять без вопросов пользователю.
        /// </summary>
        public bool Silent { get; set; }

        /// <summary>
        /// Удалять только указанные объекты (без зависимых).
        /// </summary>
        public bool Exclude { get; set; }

        /// <summary>
        /// Не запускать макросы умных фрагментов.
        /// </summary>
        public bool DisableMacrosSmartFragments { get; set; }
    }
}
