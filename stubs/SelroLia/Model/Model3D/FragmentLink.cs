// Stand-in for the SelroLia CAD host API (not the real host): the file of a fragment and the values the fragment gives to the variables of that file.

using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Файл фрагмента и значения, которые фрагмент задаёт переменным этого файла.
    /// </summary>
    internal class FragmentLink
    {
        private readonly ModelObject _owner;
        private readonly Dictionary<string, double> _values = new Dictionary<string, double>();

        public FragmentLink(ModelObject owner, string filePath)
        {
            _owner = owner;
            FilePath = filePath;
        }

        /// <summary>
        /// Путь файла, как он задан (полный или относительно папки документа).
        /// </summary>
        public string FilePath { get; private set; }

        public string FullFilePath => DocumentFile.ResolvePath(_owner.Document, FilePath);

        /// <summary>
        /// Открывает файл фрагмента без окна (<c>null</c>, если файла нет).
        /// </summary>
        public Document OpenFile()
        {
            string path = FullFilePath;
            if (!File.Exists(path))
                return null;
            var document = new Document(path);
            DocumentFile.Load(document, path);
            return document;
        }

        public void Write(XElement element)
        {
            element.SetAttributeValue("File", FilePath);
            foreach (var pair in _values)
                element.Add(new XElement("Value", new XAttribute("name", pair.Key), new XAttribute("value", pair.Value.ToString("R", CultureInfo.InvariantCulture))));
        }

        public void Read(XElement element)
        {
            FilePath = (string)element.Attribute("File");
            _values.Clear();
            foreach (var value in element.Elements("Value"))
                _values[(string)value.Attribute("name")] = double.Parse((string)value.Attribute("value"), CultureInfo.InvariantCulture);
        }
    }
}
