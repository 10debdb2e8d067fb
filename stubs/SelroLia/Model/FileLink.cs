// Stand-in for the SelroLia CAD host API (not the real host): a link of a document to a file.

using System;

namespace SelroLia.Model
{
    /// <summary>
    /// Ссылка документа на файл.
    /// </summary>
    public class FileLink : IDisposable
    {
        public FileLink(Document document, string filePath)
        {
            Document = document;
            FilePath = filePath;
        }

        public Document Document { get; }

        /// <summary>
        /// Путь, как он задан (полный или относительно папки документа).
        /// </summary>
        public string FilePath { get; }

        /// <summary>
        /// Полный путь файла.
        /// </summary>
        public string FullFilePath => DocumentFile.ResolvePath(Document, FilePath);

        public void Dispose()
        {
        }
    }
}
