// Stand-in for the SelroLia CAD host API (not the real host): the CAD application (documents, plug-ins, resources, licences).

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroLia.Model;
using SelroLia.Model.Units;

namespace SelroLia
{
    /// <summary>
    /// Приложение САПР.
    /// </summary>
    public static class Application
    {
        private static readonly List<Document> OpenDocuments = new List<Document>();
        private static readonly List<Plugin> LoadedPlugins = new List<Plugin>();
        private static readonly List<string> ResourceFiles = new List<string>();

        /// <summary>
        /// Активный документ (последний созданный или открытый).
        /// </summary>
        public static Document ActiveDocument { get; set; }

        /// <summary>
        /// Главное окно приложения (нет, пока приложение работает без окна).
        /// </summary>
        public static IWin32Window ActiveMainWindow { get; set; }

        /// <summary>
        /// Единицы измерения.
        /// </summary>
        public static UnitList Units { get; } = new UnitList();

        /// <summary>
        /// Настройки приложения.
        /// </summary>
        public static ApplicationSettings Settings { get; } = new ApplicationSettings();

        /// <summary>
        /// Папка программы: пути настроек ищутся относительно неё.
        /// </summary>
        public static string ProgramDirectory { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Создаёт новый документ.
        /// </summary>
        public static Document NewDocument(bool Visible = true, bool Prototype = false)
        {
            var document = new Document(null);
            AddDocument(document, Visible);
            foreach (var plugin in LoadedPlugins.ToList())
                plugin.RaiseNewDocumentCreated(document);
            return document;
        }

        /// <summary>
        /// Открывает документ из файла (уже открытый документ этого файла возвращается как есть);
        /// при неудаче возвращает <c>null</c>.
        /// </summary>
        public static Document OpenDocument(string FileName, bool Visible = true, bool ReadOnly = false)
        {
            string fullPath = string.IsNullOrEmpty(FileName) ? null : Path.GetFullPath(FileName);
            var open = OpenDocuments.FirstOrDefault(d => d.FilePath == fullPath);
            if (open != null)
            {
                if (Visible)
                    ActiveDocument = open;
                return open;
            }
            var document = Open(FileName);
            if (document == null)
                return null;
            AddDocument(document, Visible);
            foreach (var plugin in LoadedPlugins.ToList())
                plugin.RaiseDocumentOpen(document);
            return document;
        }

        public static Document OpenDocument(FileLink Link, bool Visible = true, bool ReadOnly = false)
        {
            return OpenDocument(Link?.FullFilePath, Visible, ReadOnly);
        }

        /// <summary>
        /// Открывает документ фрагмента для изменения без окна.
        /// </summary>
        public static Document OpenFragmentDocument(string FileName, bool Control = true, bool NotifyOpen = true)
        {
            var document = Open(FileName);
            if (document == null)
                return null;
            OpenDocuments.Add(document);
            if (NotifyOpen)
            {
                foreach (var plugin in LoadedPlugins.ToList())
                    plugin.RaiseDocumentOpen(document);
            }
            return document;
        }

        /// <summary>
        /// Подключает файл ресурсов (перевода) приложения.
        /// </summary>
        public static void AddResourceFile(string directory, string name)
        {
            string path = Path.Combine(directory ?? "", name);
            if (!ResourceFiles.Contains(path))
                ResourceFiles.Add(path);
        }

        /// <summary>
        /// Полный путь по пути, заданному относительно папки программы.
        /// </summary>
        public static string FindPathName(string path)
        {
            if (string.IsNullOrEmpty(path))
                return ProgramDirectory;
            return Path.IsPathRooted(path) ? path : Path.GetFullPath(Path.Combine(ProgramDirectory, path));
        }

        /// <summary>
        /// Состояние пользовательской лицензии. Стоит на месте сервера лицензий, которого здесь нет:
        /// лицензия не подтверждается никогда.
        /// </summary>
        public static bool GetCustomLicenseStatus(int LicenseID)
        {
            return false;
        }

        /// <summary>
        /// Запрашивает пользовательскую лицензию у сервера лицензий (здесь его нет: состояние лицензии не меняется).
        /// </summary>
        public static void InitializeCustomLicense(int LicenseID)
        {
        }

        /// <summary>
        /// Загружает приложение через его фабрику и инициализирует его (как при запуске САПР).
        /// </summary>
        public static Plugin LoadPlugin(PluginFactory factory)
        {
            var plugin = factory.CreateInstance();
            if (plugin == null)
                return null;
            plugin.Initialize();
            plugin.CreateTools();
            return plugin;
        }

        /// <summary>
        /// Выгружает приложение: оно больше не получает событий документов.
        /// </summary>
        public static void UnloadPlugin(Plugin plugin)
        {
            LoadedPlugins.Remove(plugin);
        }

        internal static void RegisterPlugin(Plugin plugin)
        {
            if (!LoadedPlugins.Contains(plugin))
                LoadedPlugins.Add(plugin);
        }

        internal static Plugin FindPlugin(Guid id) => LoadedPlugins.FirstOrDefault(plugin => plugin.ID == id);

        internal static void RemoveDocument(Document document)
        {
            OpenDocuments.Remove(document);
            if (ActiveDocument == document)
                ActiveDocument = OpenDocuments.LastOrDefault();
        }

        private static void AddDocument(Document document, bool visible)
        {
            OpenDocuments.Add(document);
            if (visible)
                ActiveDocument = document;
        }

        private static Document Open(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return null;
            var document = new Document(Path.GetFullPath(fileName));
            try
            {
                DocumentFile.Load(document, fileName);
            }
            catch (Exception e) when (e is System.Xml.XmlException || e is InvalidDataException)
            {
                return null;
            }
            return document;
        }
    }
}
