// Stand-in for the SelroLia CAD host API (not the real host): the operation of a document that holds a plug-in's object.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Внешняя операция: операция документа, которая держит объект приложения (<see cref="ProxyOperation"/>)
    /// и его ссылки на другие объекты документа. Открытые методы без свойств — действия пользователя над операцией
    /// (редактирование, свойства, команды контекстного меню, отмена).
    /// </summary>
    public class ExternalOperation : Operation
    {
        private readonly Dictionary<int, ModelObject> _references = new Dictionary<int, ModelObject>();
        private ProxyOperation _object;
        private Plugin _plugin;
        private XElement _unreadData;

        internal ExternalOperation(Document document) : base(document)
        {
        }

        public ExternalOperation(ProxyOperation proxy, Document document, Plugin plugin) : base(document)
        {
            _plugin = plugin;
            PluginGuid = plugin?.ID ?? Guid.Empty;
            Attach(proxy);
        }

        /// <summary>
        /// Объект приложения (сохранённое состояние).
        /// </summary>
        public ProxyOperation ConstObject => _object;

        /// <summary>
        /// Объект приложения для изменения.
        /// </summary>
        public ProxyOperation VolatileObject => _object;

        /// <summary>
        /// Идентификатор приложения операции.
        /// </summary>
        public Guid PluginGuid { get; private set; }

        /// <summary>
        /// Приложение операции (если оно загружено).
        /// </summary>
        public Plugin Plugin => _plugin ?? (_plugin = Application.FindPlugin(PluginGuid));

        /// <summary>
        /// Тип объекта приложения.
        /// </summary>
        public int TypeID { get; private set; }

        public override ObjectType GroupType => ObjectType.Operation3D;

        public override string DisplayName => string.IsNullOrEmpty(Name) ? (_object?.ObjectTypeName ?? "Operation") + "_" + ObjectId : Name;

        /// <summary>
        /// Задаёт ссылку объекта приложения с кодом <paramref name="code"/>.
        /// </summary>
        public void SetReference(int code, Reference reference)
        {
            if (reference?.Object == null)
                _references.Remove(code);
            else
                _references[code] = reference.Object;
        }

        /// <summary>
        /// Ссылка объекта приложения с кодом <paramref name="code"/> (<c>null</c>, если ссылки нет или объект удалён).
        /// </summary>
        public Reference GetReference(int code)
        {
            return _references.TryGetValue(code, out var obj) && !obj.Deleted ? new Reference(obj) : null;
        }

        /// <summary>
        /// Перестраивает операцию: объект приложения строит свою геометрию.
        /// </summary>
        public override void Regenerate(bool full)
        {
            _object?.BuildGeometry();
        }

        /// <summary>
        /// Пользователь редактирует операцию.
        /// </summary>
        public bool Edit(View view) => _object?.RunEdit(view) ?? false;

        /// <summary>
        /// Пользователь открывает свойства операции.
        /// </summary>
        public ProxyObject.PropertyChange EditProperties() => _object?.RunEditProperties();

        /// <summary>
        /// Контекстное меню операции (<c>null</c>, если объект его не даёт).
        /// </summary>
        public Menu GetContextMenu()
        {
            var menu = new Menu();
            menu.CreatePopup();
            return _object != null && _object.FillContextMenu(menu) ? menu : null;
        }

        /// <summary>
        /// Пользователь выбрал команду контекстного меню операции.
        /// </summary>
        public bool ExecuteCommand(int commandId, View view) => _object?.RunCommand(commandId, view) ?? false;

        /// <summary>
        /// Пользователь отменил или вернул действие.
        /// </summary>
        public void NotifyUndo(ProxyObject.UndoActionType type) => _object?.NotifyUndo(type);

        /// <summary>
        /// Объекты, подсвечиваемые при наведении на операцию.
        /// </summary>
        public IEnumerable<ModelObject> GetMarkObjects() => _object?.MarkObjects ?? Enumerable.Empty<ModelObject>();

        /// <summary>
        /// Копирует операцию (с копией объекта приложения и его ссылками).
        /// </summary>
        public ExternalOperation Copy()
        {
            var copy = new ExternalOperation(Document) { PluginGuid = PluginGuid, _plugin = _plugin };
            foreach (var pair in _references)
                copy._references[pair.Key] = pair.Value;
            copy.Attach(_object?.MakeClone(copy.Handle) as ProxyOperation);
            return copy;
        }

        private void Attach(ProxyOperation proxy)
        {
            _object = proxy;
            if (proxy == null)
                return;
            proxy.Owner = this;
            TypeID = proxy.ObjectTypeId;
        }

        internal override void WriteData(XElement element)
        {
            if (_object == null)
            {
                if (_unreadData != null)
                    element.Add(_unreadData.Attributes().Where(a => a.Name != "id"), _unreadData.Elements("Data"));
            }
            else
            {
                element.SetAttributeValue("PluginGuid", PluginGuid.ToString("B"));
                element.SetAttributeValue("TypeID", TypeID);
                element.SetAttributeValue("Version", _object.DataVersion);
                using (var stream = new MemoryStream())
                {
                    _object.WriteData(stream);
                    element.Add(new XElement("Data", Convert.ToBase64String(stream.ToArray())));
                }
            }
            foreach (var pair in _references.Where(pair => !pair.Value.Deleted && pair.Value.Document == Document))
                element.Add(new XElement("Reference", new XAttribute("code", pair.Key), new XAttribute("object", pair.Value.ObjectId.Value)));
        }

        internal override void ReadData(XElement element)
        {
            PluginGuid = new Guid((string)element.Attribute("PluginGuid"));
            TypeID = (int)element.Attribute("TypeID");
            _references.Clear();
            foreach (var reference in element.Elements("Reference"))
            {
                var obj = Document.GetObjectById(new ObjectId((int)reference.Attribute("object")));
                if (obj != null)
                    _references[(int)reference.Attribute("code")] = obj;
            }
            if (_object == null || _object.ObjectTypeId != TypeID)
                Attach(Plugin?.CreateProxyObject(Document, Handle, TypeID) as ProxyOperation);
            if (_object == null)
            {
                _unreadData = new XElement(element);
                return;
            }
            _unreadData = null;
            using (var stream = new MemoryStream(Convert.FromBase64String((string)element.Element("Data") ?? "")))
                _object.ReadData(stream, (int?)element.Attribute("Version") ?? 1);
        }
    }
}
