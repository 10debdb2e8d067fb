// Stand-in for the SelroLia CAD host API (not the real host): a product structure of a document.
//
// A product structure follows a scheme file. Scheme file (plain XML): <ProductStructureScheme id="{guid}" name="..." />;
// "id" is the scheme's identifier (SchemeId).

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using SelroLia.CadReportGenerator;

namespace SelroLia.Model
{
    /// <summary>
    /// Структура изделия документа: элементы, которые ей дают приложения документа.
    /// </summary>
    public class ProductStructure : ModelObject
    {
        private readonly List<ProductStructureUpdatingEventArgs.ElementInfo> _elements = new List<ProductStructureUpdatingEventArgs.ElementInfo>();
        private readonly List<CadReportGenerator.CadReportGenerator> _reports = new List<CadReportGenerator.CadReportGenerator>();

        internal ProductStructure(Document document) : base(document)
        {
        }

        /// <summary>
        /// Создаёт структуру изделия документа по схеме.
        /// </summary>
        public static ProductStructure CreateProductStructure(Document document, FileLink scheme)
        {
            return new ProductStructure(document) { SchemeFile = scheme.FullFilePath };
        }

        /// <summary>
        /// Файл схемы.
        /// </summary>
        public string SchemeFile { get; set; }

        /// <summary>
        /// Идентификатор схемы (из файла схемы; пустой, если файла нет).
        /// </summary>
        public Guid SchemeId
        {
            get
            {
                if (!File.Exists(SchemeFile))
                    return Guid.Empty;
                string id = (string)XDocument.Load(SchemeFile).Root?.Attribute("id");
                return id == null ? Guid.Empty : new Guid(id);
            }
        }

        /// <summary>
        /// Элементы структуры (после последнего обновления).
        /// </summary>
        public IList<ProductStructureUpdatingEventArgs.ElementInfo> Elements => _elements.AsReadOnly();

        /// <summary>
        /// Отчёты, сформированные по структуре.
        /// </summary>
        public IList<CadReportGenerator.CadReportGenerator> Reports => _reports.AsReadOnly();

        public override ObjectType GroupType => ObjectType.ProductStructure;

        /// <summary>
        /// Обновляет структуру: собирает элементы от приложений, подключённых к документу.
        /// </summary>
        public void UpdateStructure()
        {
            var args = new ProductStructureUpdatingEventArgs(Document, this);
            foreach (var plugin in Document.AttachedPlugins)
                plugin.RaiseProductStructureUpdating(args);
            _elements.Clear();
            _elements.AddRange(args.AppAddedElements);
        }

        public void ShowInProductStructureWindow()
        {
        }

        /// <summary>
        /// Формирует отчёт по структуре: генератор отчёта получает контексты, которые настраивают подписчики.
        /// </summary>
        public void RunReportGeneration(Guid reportId, ProductStructureReportOptions options)
        {
            var generator = new CadReportGenerator.CadReportGenerator(this);
            generator.Run();
            _reports.Add(generator);
        }
    }
}
