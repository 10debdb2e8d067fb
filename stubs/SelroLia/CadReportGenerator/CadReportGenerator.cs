// Stand-in for the SelroLia CAD host API (not the real host): the report generator of product structures.

using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model;

namespace SelroLia.CadReportGenerator
{
    /// <summary>
    /// Генератор отчёта по структуре изделия. Перед формированием вызывает подписчиков
    /// <see cref="OnInitializeContext"/> и <see cref="OnBeforeGeneration"/>, которые настраивают контексты.
    /// </summary>
    public class CadReportGenerator
    {
        internal CadReportGenerator(ProductStructure productStructure)
        {
            ProductStructure = productStructure;
        }

        /// <summary>
        /// Вызывается при создании контекста генерации.
        /// </summary>
        public static event Action<CadReportGenerator, GenerContext> OnInitializeContext;

        /// <summary>
        /// Вызывается перед формированием отчёта.
        /// </summary>
        public static event Action<CadReportGenerator, ReportGenerationContext> OnBeforeGeneration;

        public ProductStructure ProductStructure { get; }

        /// <summary>
        /// Свойства отчёта.
        /// </summary>
        public GeneratorProperties Props { get; } = new GeneratorProperties();

        /// <summary>
        /// Прямоугольник страницы, в который выводится отчёт.
        /// </summary>
        public TextRectangle CurrentPageOverrideRectangle { get; set; }

        public GenerContext Context { get; private set; }

        public ReportGenerationContext GenerationContext { get; private set; }

        /// <summary>
        /// Строки отчёта: элементы структуры изделия на момент формирования.
        /// </summary>
        public IList<ProductStructureUpdatingEventArgs.ElementInfo> Rows { get; private set; }

        /// <summary>
        /// Свойства отчёта.
        /// </summary>
        public class GeneratorProperties
        {
            /// <summary>
            /// Атрибуты отчёта (фильтры шаблона).
            /// </summary>
            public GenerAttributes Attributes { get; } = new GenerAttributes();
        }

        internal void Run()
        {
            Context = new GenerContext();
            OnInitializeContext?.Invoke(this, Context);
            GenerationContext = new ReportGenerationContext();
            OnBeforeGeneration?.Invoke(this, GenerationContext);
            Rows = ProductStructure.Elements.ToList();
        }
    }
}
