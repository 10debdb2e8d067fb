// Stand-in for the SelroLia CAD host API (not the real host): a menu (main menu part, popup or context menu).

using System.Collections.Generic;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Меню: пункты команд и подменю.
    /// </summary>
    public class Menu
    {
        private readonly List<MenuItem> _items = new List<MenuItem>();

        public IList<MenuItem> Items => _items.AsReadOnly();

        public void CreatePopup()
        {
        }

        /// <summary>
        /// Добавляет подменю.
        /// </summary>
        public Menu AppendSubMenu(string text)
        {
            var subMenu = new Menu();
            subMenu.CreatePopup();
            _items.Add(new MenuItem(0));
            return subMenu;
        }

        /// <summary>
        /// Добавляет пункт команды приложения.
        /// </summary>
        public void Append(int commandId, string text, Plugin plugin)
        {
            _items.Add(new MenuItem(commandId));
        }

        /// <summary>
        /// Пункт меню.
        /// </summary>
        public class MenuItem
        {
            internal MenuItem(int commandId)
            {
                CommandId = commandId;
            }

            public int CommandId { get; }
        }
    }
}
