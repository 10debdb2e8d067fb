// Stand-in for the SelroLia CAD host API (not the real host): arguments of the opening of the help window.

using System;

namespace SelroLia
{
    /// <summary>
    /// Аргументы открытия окна справки: выбранная команда и файл/раздел справки, которые задаёт приложение.
    /// </summary>
    public class HelpWindowOpeningEventArgs : EventArgs
    {
        public HelpWindowOpeningEventArgs(Guid selectedCommandAppId, int selectedCommandId)
        {
            SelectedCommandAppId = selectedCommandAppId;
            SelectedCommandId = selectedCommandId;
        }

        /// <summary>
        /// Идентификатор приложения выбранной команды.
        /// </summary>
        public Guid SelectedCommandAppId { get; }

        /// <summary>
        /// Идентификатор выбранной команды (0, если команда не выбрана).
        /// </summary>
        public int SelectedCommandId { get; }

        /// <summary>
        /// Файл справки.
        /// </summary>
        public string HelpFilePath { get; set; }

        /// <summary>
        /// Раздел справки.
        /// </summary>
        public IntPtr HelpTopic { get; set; }
    }
}
