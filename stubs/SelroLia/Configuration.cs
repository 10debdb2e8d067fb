// Stand-in for the SelroLia CAD host API (not the real host): enumerations of the configuration of the CAD system.

namespace SelroLia
{
    /// <summary>
    /// Перечисления настроек САПР.
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// Представление толщины линий.
        /// </summary>
        public enum LineThicknessRepresentation
        {
            Physical,
            Logical
        }
    }
}
