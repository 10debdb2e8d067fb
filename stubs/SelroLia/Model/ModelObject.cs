// Stand-in for the SelroLia CAD host API (not the real host): the base of the objects a document holds.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SelroLia.Model
{
    /// <summary>
    /// Модельный объект документа.
    /// </summary>
    public abstract class ModelObject : ModelObjectCore
    {
        private static int _lastHandle;
        private static readonly Dictionary<IntPtr, WeakReference> Handles = new Dictionary<IntPtr, WeakReference>();

        private readonly ModelAttributes _attributes;
        private string _name;

        protected ModelObject(Document document)
        {
            Document = document ?? throw new ArgumentNullException(nameof(document));
            _attributes = new ModelAttributes();
            Handle = new IntPtr(++_lastHandle);
            Handles[Handle] = new WeakReference(this);
            document.AddObject(this);
        }

        /// <summary>
        /// Ссылка на модельный объект.
        /// </summary>
        public class Reference
        {
            public Reference(ModelObject obj) : this(obj, 0)
            {
            }

            internal Reference(ModelObject obj, int type)
            {
                Object = obj;
                Type = type;
            }

            /// <summary>
            /// Объект, на который указывает ссылка.
            /// </summary>
            public ModelObject Object { get; }

            /// <summary>
            /// Вид связи с объектом (для родителей).
            /// </summary>
            public int Type { get; }
        }

        /// <summary>
        /// Документ, которому принадлежит объект.
        /// </summary>
        public Document Document { get; }

        /// <summary>
        /// Идентификатор объекта в документе.
        /// </summary>
        public ObjectId ObjectId { get; internal set; }

        /// <summary>
        /// Имя объекта.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Имя, под которым объект показывается пользователю.
        /// </summary>
        public virtual string DisplayName => string.IsNullOrEmpty(Name) ? GetType().Name + "_" + ObjectId : Name;

        /// <summary>
        /// Тип (группа) объекта.
        /// </summary>
        public virtual ObjectType GroupType => ObjectType.Unknown;

        /// <summary>
        /// Объект удалён из документа.
        /// </summary>
        internal bool Deleted { get; set; }

        internal IntPtr Handle { get; }

        /// <summary>
        /// Родители объекта: объекты, от которых он зависит.
        /// </summary>
        public IEnumerable<Reference> Parents => GetParentObjects().Where(obj => obj != null && !obj.Deleted).Select(obj => new Reference(obj, obj is Page ? 6599 : 0));

        public ModelAttributes GetAttributes() => _attributes;

        /// <summary>
        /// Перестраивает объект.
        /// </summary>
        public virtual void Regenerate(bool full)
        {
        }

        protected virtual IEnumerable<ModelObject> GetParentObjects() => Enumerable.Empty<ModelObject>();

        /// <summary>
        /// Записывает данные объекта в элемент файла документа (сверх сохраняемых свойств).
        /// </summary>
        internal virtual void WriteData(XElement element)
        {
        }

        /// <summary>
        /// Читает данные объекта из элемента файла документа (сверх сохраняемых свойств).
        /// </summary>
        internal virtual void ReadData(XElement element)
        {
        }

        internal XElement ToXml()
        {
            var element = new XElement(GetType().Name, new XAttribute("id", ObjectId.Value));
            DocumentFile.WriteProperties(this, element);
            if (_attributes.HaveAny)
                element.Add(_attributes.ToXml());
            WriteData(element);
            return element;
        }

        internal void FromXml(XElement element)
        {
            DocumentFile.ReadProperties(this, element);
            _attributes.FromXml(element.Element("Attributes"));
            ReadData(element);
        }

        internal static ModelObject FromHandle(IntPtr handle)
        {
            return Handles.TryGetValue(handle, out var reference) ? reference.Target as ModelObject : null;
        }

        public override string ToString() => DisplayName;
    }
}
