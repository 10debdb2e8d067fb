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

        /// <summary>
        /// Меню создано как всплывающее.
        /// </summary>
        public bool IsPopup { get; private set; }

        public IList<MenuItem> Items => _items.AsReadOnly();

        public void CreatePopup()
        {
            IsPopup = true;
        }

        /// <summary>
        /// Добавляет подменю.
        /// </summary>
        public Menu AppendSubMenu(string text)
        {
            var subMenu = new Menu();
            subMenu.CreatePopup();
            _items.Add(new MenuItem(0, text, null, subMenu));
            return subMenu;
        }

        /// <summary>
        /// Добавляет пункт команды приложения.
        /// </summary>
        public void Append(int commandId, string text, Plugin plugin)
        {
            _items.Add(new MenuItem(commandId, text, plugin, null));
        }

        /// <summary>
        /// Пункт меню.
        /// </summary>
        public class MenuItem
        {
            internal MenuItem(int commandId, string text, Plugin plugin, Menu subMenu)
            {
                CommandId = commandId;
                Text = text;
                Plugin = plugin;
                SubMenu = subMenu;
            }

            public int CommandId { get; }

            public string Text { get; }

            public Plugin Plugin { get; }

            public Menu SubMenu { get; }
        }
    }
}
