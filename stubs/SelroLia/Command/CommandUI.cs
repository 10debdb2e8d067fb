// Stand-in for the SelroLia CAD host API (not the real host): the state of a plug-in command's menu item or button, asked for by the host.

using SelroLia.Model;

namespace SelroLia.Command
{
    public class CommandUI
    {
        public CommandUI(Document document, int commandId)
        {
            Document = document;
        }

        public Document Document { get; }

        /// <summary>Оставил ли плагин команду доступной (задаётся через <see cref="Enable"/>).</summary>
        public bool IsEnabled { get; private set; } = true;

        public void Enable(bool enable)
        {
            IsEnabled = enable;
        }
    }
}
