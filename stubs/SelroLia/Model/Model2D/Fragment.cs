// Stand-in for the SelroLia CAD host API (not the real host): a 2D fragment: a document file inserted into a drawing.

using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using SelroLia.Model.Model3D;

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// 2D фрагмент: файл документа, вставленный в чертёж, с значениями переменных файла.
    /// </summary>
    public class Fragment : PageObject
    {
        private readonly FragmentLink _link;
        private Page _fragmentDocumentPage;

        internal Fragment(Document document) : base(document)
        {
            _link = new FragmentLink(this, null);
        }

        public Fragment(Document document, string filePath) : base(document)
        {
            _link = new FragmentLink(this, filePath);
        }

        public override string DisplayName => string.IsNullOrEmpty(Name) ? Path.GetFileNameWithoutExtension(_link.FilePath ?? "") : Name;

        public override ObjectType GroupType => ObjectType.Fragment;

        /// <summary>
        /// Точка привязки фрагмента на странице, мм.
        /// </summary>
        public double? StartX { get; set; } = 0;

        public double? StartY { get; set; } = 0;

        /// <summary>
        /// Угол поворота фрагмента, градусы.
        /// </summary>
        public double? Angle { get; set; } = 0;

        /// <summary>
        /// Страница файла фрагмента, которая вставлена.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Page FragmentDocumentPage
        {
            get => _fragmentDocumentPage;
            set
            {
                _fragmentDocumentPage = value;
            }
        }

        internal override void WriteData(XElement element) => _link.Write(element);

        internal override void ReadData(XElement element) => _link.Read(element);
    }
}
