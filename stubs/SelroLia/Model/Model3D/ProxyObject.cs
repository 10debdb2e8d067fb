// Stand-in for the SelroLia CAD host API (not the real host): the base of the objects a plug-in keeps in a document.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Объект приложения в документе. Его держит операция документа (<see cref="Owner"/>); САПР сохраняет его
    /// через <see cref="Write"/> и воссоздаёт через <c>Plugin.CreateObject</c> и <see cref="Read"/>.
    /// </summary>
    public abstract class ProxyObject
    {
        protected ProxyObject()
        {
        }

        protected ProxyObject(IntPtr OwnerHandle)
        {
            Owner = ModelObject.FromHandle(OwnerHandle) as ExternalOperation;
        }

        /// <summary>
        /// Что изменилось при редактировании свойств объекта.
        /// </summary>
        public class PropertyChange
        {
            /// <summary>
            /// Ничего не изменилось.
            /// </summary>
            public static PropertyChange None { get; } = new PropertyChange();
        }

        /// <summary>
        /// Действие отмены.
        /// </summary>
        public enum UndoActionType
        {
            Undo,
            Redo
        }

        /// <summary>
        /// Операция документа, которая держит объект.
        /// </summary>
        public ExternalOperation Owner { get; internal set; }

        /// <summary>
        /// Приложение объекта.
        /// </summary>
        public Plugin Plugin => Owner?.Plugin;

        /// <summary>
        /// Тип объекта (по нему приложение воссоздаёт объект).
        /// </summary>
        protected virtual int TypeID => 0;

        /// <summary>
        /// Имя типа объекта.
        /// </summary>
        protected virtual string TypeName => GetType().Name;

        /// <summary>
        /// Номер значка типа объекта.
        /// </summary>
        protected virtual int IconID => 0;

        /// <summary>
        /// Версия данных объекта (передаётся в <see cref="Read"/>).
        /// </summary>
        protected virtual int Version => 1;

        protected virtual void Read(Stream stream, int Version)
        {
        }

        protected virtual void Write(Stream stream)
        {
        }

        protected virtual bool Equals(ProxyObject obj) => ReferenceEquals(this, obj);

        protected virtual bool Edit(View v) => false;

        protected virtual PropertyChange EditProperties() => PropertyChange.None;

        protected virtual bool GetContextMenu(Menu Menu) => false;

        protected virtual bool OnCommand(int commandID, View view) => false;

        protected virtual void OnUndoAction(UndoActionType type)
        {
        }

        protected virtual IEnumerable<ModelObject> GetMarkObjects() => Enumerable.Empty<ModelObject>();

        /// <summary>
        /// Создаёт копию объекта для операции <paramref name="OwnerHandle"/>: новый объект того же типа от приложения
        /// с данными этого объекта.
        /// </summary>
        protected virtual ProxyObject Clone(IntPtr OwnerHandle)
        {
            var clone = Plugin?.CreateProxyObject(Owner.Document, OwnerHandle, TypeID)
                        ?? (ProxyObject)Activator.CreateInstance(GetType(), OwnerHandle);
            using (var stream = new MemoryStream())
            {
                Write(stream);
                stream.Position = 0;
                clone.Read(stream, Version);
            }
            return clone;
        }

        internal int ObjectTypeId => TypeID;

        internal string ObjectTypeName => TypeName;

        internal int DataVersion => Version;

        internal void ReadData(Stream stream, int version) => Read(stream, version);

        internal void WriteData(Stream stream) => Write(stream);

        internal bool RunEdit(View view) => Edit(view);

        internal PropertyChange RunEditProperties() => EditProperties();

        internal bool FillContextMenu(Menu menu) => GetContextMenu(menu);

        internal bool RunCommand(int commandId, View view) => OnCommand(commandId, view);

        internal void NotifyUndo(UndoActionType type) => OnUndoAction(type);

        internal IEnumerable<ModelObject> MarkObjects => GetMarkObjects();

        internal ProxyObject MakeClone(IntPtr ownerHandle) => Clone(ownerHandle);
    }
}
