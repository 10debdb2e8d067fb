// Stand-in for the SelroLia CAD host API (not the real host): the settings of the CAD application.

namespace SelroLia
{
    /// <summary>
    /// Настройки приложения САПР.
    /// </summary>
    public class ApplicationSettings
    {
        /// <summary>
        /// Настройки спецификаций.
        /// </summary>
        public SpecificationSettings Specification { get; } = new SpecificationSettings();

        /// <summary>
        /// Настройки спецификаций (структур изделия).
        /// </summary>
        public class SpecificationSettings
        {
            /// <summary>
            /// Папка схем структур изделия (относительно папки программы).
            /// </summary>
            public string PSSchemeFolder { get; set; } = "Specification";
        }
    }
}
