// Stand-in for the SelroLia CAD host API (not the real host): the base class of a plug-in, with the host's acts on it.

using System;
using System.Collections.Generic;
using System.Drawing;
using SelroLia.Command;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia
{
    /// <summary>
    /// Приложение САПР. Регистрации команд, меню и панелей запоминаются в списках; открытые методы без префикса On
    /// — действия самой САПР над приложением (инициализация, создание инструментов, события документов, выбор команды).
    /// </summary>
    public abstract class Plugin
    {
        private readonly List<CommandRegistration> _commands = new List<CommandRegistration>();
        private readonly List<CommandRegistration> _objectCommands = new List<CommandRegistration>();
        private readonly List<CommandRegistration> _automenuCommands = new List<CommandRegistration>();
        private readonly Dictionary<int, Icon> _objectTypeIcons = new Dictionary<int, Icon>();
        private readonly List<SubMenuRegistration> _subMenus = new List<SubMenuRegistration>();
        private readonly Dictionary<string, int[]> _toolbars = new Dictionary<string, int[]>();
        private readonly List<MainBarPanelRegistration> _mainBarPanels = new List<MainBarPanelRegistration>();

        protected Plugin(PluginFactory factory)
        {
            Factory = factory ?? throw new ArgumentNullException(nameof(factory));
        }

        /// <summary>
        /// Зарегистрированная команда.
        /// </summary>
        public class CommandRegistration
        {
            internal CommandRegistration(int id, string name)
            {
                Id = id;
                Name = name;
            }

            public int Id { get; }

            public string Name { get; }
        }

        /// <summary>
        /// Подменю, добавленное в главное меню.
        /// </summary>
        public class SubMenuRegistration
        {
            internal SubMenuRegistration(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }

        /// <summary>
        /// Панель главной инструментальной панели.
        /// </summary>
        public class MainBarPanelRegistration
        {
            internal MainBarPanelRegistration(string name, Guid appId)
            {
                Name = name;
                AppId = appId;
            }

            public string Name { get; }

            public Guid AppId { get; }
        }

        /// <summary>
        /// Фабрика, создавшая приложение.
        /// </summary>
        public PluginFactory Factory { get; }

        /// <summary>
        /// Идентификатор приложения.
        /// </summary>
        public Guid ID => Factory.ID;

        /// <summary>
        /// Лента главного окна.
        /// </summary>
        public RibbonBar RibbonBar { get; } = new RibbonBar();

        public IList<CommandRegistration> RegisteredCommands => _commands.AsReadOnly();

        public IList<CommandRegistration> RegisteredObjectCommands => _objectCommands.AsReadOnly();

        public IList<CommandRegistration> RegisteredAutomenuCommands => _automenuCommands.AsReadOnly();

        public IDictionary<int, Icon> ObjectTypeIcons => _objectTypeIcons;

        public IList<SubMenuRegistration> SubMenus => _subMenus.AsReadOnly();

        public IDictionary<string, int[]> Toolbars => _toolbars;

        public IList<MainBarPanelRegistration> MainBarPanels => _mainBarPanels.AsReadOnly();

        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnCreateTools()
        {
        }

        protected virtual void OnCommand(Document document, int cmdId)
        {
        }

        protected virtual void OnUpdateCommand(CommandUI cmdUI)
        {
        }

        protected virtual ProxyObject CreateObject(Document Document, IntPtr OwnerHandle, int TypeID)
        {
            return null;
        }

        protected virtual void DocumentOpenEventHandler(DocumentEventArgs args)
        {
        }

        protected virtual void NewDocumentCreatedEventHandler(DocumentEventArgs args)
        {
        }

        protected virtual void DeletingObjectParentsEventHandler(DeletingObjectParentsEventArgs args)
        {
        }

        protected virtual void ProductStructureUpdatingEventHandler(ProductStructureUpdatingEventArgs args)
        {
        }

        protected void RegisterCommand(int id, string name, Icon icon, Icon smallIcon)
        {
            _commands.Add(new CommandRegistration(id, name));
        }

        protected void RegisterObjectCommand(int id, string name, Icon icon, Icon smallIcon)
        {
            _objectCommands.Add(new CommandRegistration(id, name));
        }

        protected void RegisterAutomenuCommand(int id, string name, Icon icon)
        {
            _automenuCommands.Add(new CommandRegistration(id, name));
        }

        protected void RegisterObjectTypeIcon(int iconId, Icon icon)
        {
            _objectTypeIcons[iconId] = icon;
        }

        protected void CreateSubMenu(Menu menu, string name, int position)
        {
            _subMenus.Add(new SubMenuRegistration(name));
        }

        protected void CreateToolbar(string name, int[] commands)
        {
            _toolbars[name] = commands;
        }

        protected void CreateMainBarPanel(string name, int[] commands, Guid appId, bool visible)
        {
            _mainBarPanels.Add(new MainBarPanelRegistration(name, appId));
        }

        /// <summary>
        /// САПР инициализирует приложение.
        /// </summary>
        public void Initialize()
        {
            Application.RegisterPlugin(this);
            OnInitialize();
        }

        /// <summary>
        /// САПР просит приложение создать свои команды, меню и панели.
        /// </summary>
        public void CreateTools() => OnCreateTools();

        /// <summary>
        /// Пользователь выбрал команду приложения.
        /// </summary>
        public void ExecuteCommand(Document document, int cmdId) => OnCommand(document, cmdId);

        /// <summary>
        /// САПР спрашивает состояние пункта команды (доступна ли команда).
        /// </summary>
        public void UpdateCommand(CommandUI cmdUI) => OnUpdateCommand(cmdUI);

        /// <summary>
        /// САПР воссоздаёт объект приложения (при чтении документа) по типу.
        /// </summary>
        public ProxyObject CreateProxyObject(Document document, IntPtr ownerHandle, int typeId) => CreateObject(document, ownerHandle, typeId);

        /// <summary>
        /// Документ открыт.
        /// </summary>
        public void RaiseDocumentOpen(Document document) => DocumentOpenEventHandler(new DocumentEventArgs(document));

        /// <summary>
        /// Создан новый документ.
        /// </summary>
        public void RaiseNewDocumentCreated(Document document) => NewDocumentCreatedEventHandler(new DocumentEventArgs(document));

        /// <summary>
        /// САПР спрашивает родителей удаляемого объекта.
        /// </summary>
        public void RaiseDeletingObjectParents(DeletingObjectParentsEventArgs args) => DeletingObjectParentsEventHandler(args);

        /// <summary>
        /// Обновляется структура изделия.
        /// </summary>
        public void RaiseProductStructureUpdating(ProductStructureUpdatingEventArgs args) => ProductStructureUpdatingEventHandler(args);
    }
}
