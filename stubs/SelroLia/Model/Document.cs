// Stand-in for the SelroLia CAD host API (not the real host): a CAD document with its objects, changes and file.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;

namespace SelroLia.Model
{
    /// <summary>
    /// Документ САПР: модельные объекты (2D и 3D), переменные, страницы, слои, атрибуты, выделение, диагностика.
    /// </summary>
    public class Document : IDisposable
    {
        private readonly List<ModelObject> _objects = new List<ModelObject>();
        private readonly List<Plugin> _plugins = new List<Plugin>();
        private readonly ModelAttributes _attributes;
        private int _lastId;
        private int _changesDepth;
        private ChangesSnapshot _snapshot;

        internal Document(string filePath)
        {
            FilePath = filePath;
            _attributes = new ModelAttributes();
            Selection = new SelectionContainer();
            Diagnostics = new DiagnosticsContainer();
            ActiveView = new View();
        }

        /// <summary>
        /// Полный путь файла документа (пустой, пока документ не сохранён).
        /// </summary>
        public string FilePath { get; private set; }

        public SelectionContainer Selection { get; }

        public DiagnosticsContainer Diagnostics { get; }

        /// <summary>
        /// Активное окно документа.
        /// </summary>
        public View ActiveView { get; }

        /// <summary>
        /// Документ закрыт.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Приложения, подключённые к документу.
        /// </summary>
        public IList<Plugin> AttachedPlugins => _plugins.AsReadOnly();

        public ModelAttributes GetAttributes() => _attributes;

        public IList<ModelObject> GetObjects() => _objects.ToList();

        public IList<Variable> GetVariables() => _objects.OfType<Variable>().ToList();

        public IList<Page> GetPages() => _objects.OfType<Page>().ToList();

        public IList<Layer> GetLayers() => _objects.OfType<Layer>().ToList();

        public IList<Area> GetAreas() => _objects.OfType<Area>().ToList();

        public IList<ModelObject> GetConstructions() => _objects.Where(obj => obj is LineConstruction || obj is CircleConstruction || obj is SplineConstruction).ToList();

        public IList<Operation> GetOperations() => _objects.OfType<Operation>().ToList();

        public IList<ProductStructure> GetProductStructures() => _objects.OfType<ProductStructure>().ToList();

        /// <summary>
        /// Находит объект по имени.
        /// </summary>
        public ModelObject GetObjectByName(string name) => _objects.FirstOrDefault(obj => obj.Name == name);

        /// <summary>
        /// Находит объект по идентификатору.
        /// </summary>
        public ModelObject GetObjectById(ObjectId id) => _objects.FirstOrDefault(obj => obj.ObjectId == id);

        /// <summary>
        /// Подключает приложение к документу.
        /// </summary>
        public void AttachPlugin(Plugin plugin)
        {
            if (plugin != null && !_plugins.Contains(plugin))
                _plugins.Add(plugin);
        }

        /// <summary>
        /// Начинает блок изменений.
        /// </summary>
        public void BeginChanges(string name)
        {
            if (_changesDepth++ == 0)
                _snapshot = new ChangesSnapshot(this);
        }

        public ChangesResult EndChanges() => EndChanges(new EndChangesOptions());

        public ChangesResult EndChanges(bool Regenerate, bool Merge = false) => EndChanges(new EndChangesOptions { Regenerate = Regenerate });

        /// <summary>
        /// Завершает блок изменений.
        /// </summary>
        public ChangesResult EndChanges(EndChangesOptions options)
        {
            if (_changesDepth == 0)
                throw new InvalidOperationException("EndChanges without BeginChanges");
            if (--_changesDepth == 0)
            {
                if (options?.Regenerate ?? true)
                    Regenerate(new RegenerateOptions());
            }
            return new ChangesResult();
        }

        /// <summary>
        /// Отменяет текущий блок изменений (или, вне блока, последний завершённый блок).
        /// </summary>
        public void CancelChanges()
        {
            if (_snapshot == null)
                return;
            _snapshot.Restore();
            _snapshot = null;
            _changesDepth = 0;
        }

        /// <summary>
        /// Перестраивает объекты документа в порядке их создания.
        /// </summary>
        public void Regenerate(RegenerateOptions options)
        {
            foreach (var obj in _objects.ToList())
            {
                if (!obj.Deleted)
                    obj.Regenerate(options?.Full ?? true);
            }
        }

        /// <summary>
        /// Перестраивает 3D модель.
        /// </summary>
        public void Regenerate3D()
        {
            foreach (var obj in _objects.OfType<Object3D>().ToList())
            {
                if (!obj.Deleted)
                    obj.Regenerate(true);
            }
        }

        /// <summary>
        /// Удаляет объекты из документа.
        /// </summary>
        public void DeleteObjects(ObjectArray objects, DeleteOptions options)
        {
            foreach (var obj in objects.Where(obj => obj != null && obj.Document == this && !obj.Deleted).ToList())
            {
                obj.Deleted = true;
                _objects.Remove(obj);
                Selection.Deselect(obj);
            }
        }

        /// <summary>
        /// Сохраняет документ в его файл. Документ без файла не сохраняется.
        /// </summary>
        public void Save()
        {
            if (!string.IsNullOrEmpty(FilePath))
                DocumentFile.Save(this, FilePath);
        }

        /// <summary>
        /// Сохраняет документ в указанный файл (команда «Сохранить как»).
        /// </summary>
        public void Save(string filePath)
        {
            FilePath = Path.GetFullPath(filePath);
            Save();
        }

        /// <summary>
        /// Закрывает документ.
        /// </summary>
        public void Close()
        {
            if (IsDisposed)
                return;
            IsDisposed = true;
            Application.RemoveDocument(this);
        }

        public void Dispose() => Close();

        internal void AddObject(ModelObject obj)
        {
            obj.ObjectId = new ObjectId(++_lastId);
            _objects.Add(obj);
        }

        internal void SetObjectId(ModelObject obj, int id)
        {
            obj.ObjectId = new ObjectId(id);
            _lastId = Math.Max(_lastId, id);
        }

        internal void ClearObjects()
        {
            foreach (var obj in _objects)
                obj.Deleted = true;
            _objects.Clear();
            _lastId = 0;
        }

        /// <summary>
        /// Состояние документа перед блоком изменений (для их отмены).
        /// </summary>
        private class ChangesSnapshot
        {
            private readonly Document _document;
            private readonly List<ModelObject> _objects;
            private readonly Dictionary<ModelObject, XElement> _states = new Dictionary<ModelObject, XElement>();
            private readonly XElement _attributes;

            public ChangesSnapshot(Document document)
            {
                _document = document;
                _objects = document._objects.ToList();
                _attributes = document._attributes.ToXml();
                foreach (var obj in _objects)
                {
                    try
                    {
                        _states[obj] = obj.ToXml();
                    }
                    catch (Exception)
                    {
                        // Состояние объекта, которое не записывается, при отмене не восстанавливается.
                    }
                }
            }

            public void Restore()
            {
                foreach (var obj in _document._objects.Except(_objects))
                    obj.Deleted = true;
                _document._objects.Clear();
                _document._objects.AddRange(_objects);
                _document._attributes.FromXml(_attributes);
                foreach (var obj in _objects)
                {
                    obj.Deleted = false;
                    if (_states.TryGetValue(obj, out var state))
                        obj.FromXml(state);
                }
            }
        }
    }
}
