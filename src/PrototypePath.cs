using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Путь к прототипу.
    /// </summary>
    class PrototypePath
    {
        /// <summary>
        /// This value is used only when FileLink is null. The link constructor leaves it null.
        /// </summary>
        private string _filePath;

        /// <summary>
        /// Данные о пути прототипа в базе.
        /// </summary>
        internal FileLink FileLink { get; private set; }

        /// <summary>
        /// Путь к прототипу. При наличии пути прототипа в базе возвращает путь этой ссылки.
        /// </summary>
        internal string Path => FileLink?.FullFilePath ?? _filePath;


        /// <summary>
        /// Конструктор без ссылки на путь в базе - абсолютный путь.
        /// </summary>
        public PrototypePath(string filepath)
        {
            _filePath = filepath;
        }

        /// <summary>
        /// Конструктор со ссылкой на путь в базе - физический путь.
        /// </summary>
        public PrototypePath(FileLink fileLink)
        {
            FileLink = fileLink;
        }

        /// <summary>
        /// Обновить ссылку.
        /// </summary>
        /// <param name="fileLink">Ссылка на файл прототипа в базе.</param>
        internal void UpdateLink(FileLink fileLink)
        {
            // Replacing the link changes Path at once. Passing null makes Path fall back to the
            // constructor file path, which is null for instances built from a link.
            FileLink = fileLink;
        }
    }
}
