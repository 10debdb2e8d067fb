// Stand-in for the SelroLia CAD host API (not the real host): a 3D fragment: a document file inserted into an assembly.

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// 3D фрагмент: файл документа, вставленный в сборку, с значениями переменных файла.
    /// </summary>
    public class Fragment3D : Operation
    {
        private readonly FragmentLink _link;

        internal Fragment3D(Document document) : base(document)
        {
            _link = new FragmentLink(this, null);
        }

        public Fragment3D(string filePath, Document document) : base(document)
        {
            _link = new FragmentLink(this, filePath);
        }

        /// <summary>
        /// Полный путь файла фрагмента.
        /// </summary>
        public string FullFilePath => _link.FullFilePath;

        public override string DisplayName => string.IsNullOrEmpty(Name) ? Path.GetFileNameWithoutExtension(_link.FilePath ?? "") : Name;

        /// <summary>
        /// Материал фрагмента.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Material Material { get; set; }

        /// <summary>
        /// ЛСК сборки, к которой привязан фрагмент.
        /// </summary>
        public LCS TargetLCS { get; set; }

        /// <summary>
        /// Преобразования фрагмента.
        /// </summary>
        public TransformationContainer Transformations { get; } = new TransformationContainer();

        /// <summary>
        /// Степени свободы фрагмента.
        /// </summary>
        public FreedomProperties FreedomPropertyContainer { get; } = new FreedomProperties();

        /// <summary>
        /// Геометрия фрагмента.
        /// </summary>
        public GeometryData Geometry { get; } = new GeometryData();

        /// <summary>
        /// Имя ЛСК по умолчанию файла фрагмента (первой ЛСК файла; <c>null</c>, если её нет).
        /// </summary>
        public string GetDefaultLCS() => _link.OpenFile()?.GetObjects().OfType<LCS>().FirstOrDefault()?.Name;

        /// <summary>
        /// Привязывает фрагмент его ЛСК <paramref name="fragmentLcs"/> к ЛСК сборки <paramref name="target"/>.
        /// </summary>
        public void FixByFragmentLCS(string fragmentLcs, LCS target)
        {
            TargetLCS = target;
        }

        protected override IEnumerable<ModelObject> GetParentObjects()
        {
            yield return TargetLCS;
        }

        internal override void WriteData(XElement element)
        {
            _link.Write(element);
            if (Material != null)
                element.SetAttributeValue("Material", Material.Name);
            Transformations.Write(element);
            FreedomPropertyContainer.Write(element);
        }

        internal override void ReadData(XElement element)
        {
            _link.Read(element);
            string material = (string)element.Attribute("Material");
            Material = material == null ? null : Material.GetFromLibrary(Document, material) ?? new Material(material);
            Transformations.Read(element);
            FreedomPropertyContainer.Read(element);
        }

        /// <summary>
        /// Геометрия фрагмента.
        /// </summary>
        public class GeometryData
        {
            /// <summary>
            /// Тела фрагмента.
            /// </summary>
            public ModelSolid Solid { get; set; }
        }

        /// <summary>
        /// Степени свободы фрагмента в сборке.
        /// </summary>
        public class FreedomProperties
        {
            public bool EnableRotationY { get; set; }

            internal void Write(XElement element)
            {
                var freedom = new XElement("Freedom");
                foreach (var property in GetType().GetProperties())
                    freedom.SetAttributeValue(property.Name, (bool)property.GetValue(this, null) ? "true" : "false");
                element.Add(freedom);
            }

            internal void Read(XElement element)
            {
                var freedom = element.Element("Freedom");
                if (freedom == null)
                    return;
                foreach (var property in GetType().GetProperties())
                    property.SetValue(this, (bool?)freedom.Attribute(property.Name) ?? false, null);
            }
        }
    }
}
