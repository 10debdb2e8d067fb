/*
 * Generates specification reports for the pinion and gear fragments of the gear pairs this plugin
 * created in the document. It finds the product structure by its scheme id, creating the structure
 * once if it is missing. A dialog lets the user pick fragment pages and a brief or full report,
 * and the report template is run for each chosen page. For each run, two static generator events
 * are hooked to set filter attributes, place the table on the page and direct the output into the
 * opened fragment document, and they are unhooked afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.CadReportGenerator;
using SelroLia.Drawing;
using SelroLia.Gears.Plugin.Interface;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс генератора отчётов спецификаций.
    /// </summary>
    internal class PsReportGenerator
    {
        /// <summary>
        /// Идентификатор шаблона отчёта по спецификациям.
        /// </summary>
        public static readonly Guid REPORT_ID = Guid.Parse("0315388d-a592-475b-9528-cc79b0bbf2a4");

        /// <summary>
        /// These template attributes, when present, receive the page's specification name and the
        /// brief flag.
        /// </summary>
        private static readonly string DetailFilterAttribute = "DetailFilter";
        private static readonly string BriefReportFilterAttribute = "BriefReportFilter";
        /// <summary>
        /// This is the result path handed to the generator context for every run, and existing
        /// output there is overwritten.
        /// </summary>
        private static readonly string TempReportSuffix = "temp_report.grb";
        /// <summary>
        /// The margin from the page edges used to place the table, together with _tableWidth. Both
        /// are in the units of the page bounds.
        /// </summary>
        private static readonly double _tablePageOffset = 15d;

        private readonly TFGearsPlugin _plugin;
        private readonly SelroLia.Model.Document _document;
        private double _tableWidth = 110d;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="document">Текущий документ.</param>
        public PsReportGenerator(TFGearsPlugin plugin, SelroLia.Model.Document document)
        {
            _plugin = plugin;
            _document = document;
        }

        /// <summary>
        /// Возвращает "менеджер спецификаций", который отвечает за введенную спецификацию в документе.
        /// Из-за того, что спецификация, введенная плагином, существует в порядке "только для чтения" для пользователя,
        /// спецификацию необходимо искать по идентификатору ее схемы.
        /// </summary>
        /// <returns>"Менеджер спецификаций".</returns>
        private ProductStructure GetProductStructure()
        {
            // Returns the first structure whose scheme id matches, or null when none does.
            return _document.GetProductStructures()
                .Where(structure => structure.SchemeId == ProductStructureGenerator.SCHEME_ID)
                .FirstOrDefault();
        }

        /// <summary>
        /// Вызывает генерацию и сохранение отчёта.
        /// </summary>
        public void GenerateReport()
        {
            ProductStructure ps = GetProductStructure();
            // A missing structure is generated once and searched for again. If it is still
            // missing, the method returns without showing any message.
            if (ps == null)
            {
                ProductStructureGenerator generator = new ProductStructureGenerator(_plugin, _document);
                generator.Generate();
                ps = this.GetProductStructure();
                if (ps == null)
                {
                    return;
                }
            }

            PsReportDialog dialog = new PsReportDialog();
            // Each gear pair contributes up to two page items, so the dialog lists the pages of
            // all pairs together.
            var dialogVm = new PsReportDialogVm(GetDocumentGearPairs()
                .SelectMany(gearPair => GetFragmentPagesInfo(gearPair))
                .ToList());
            dialog.VM = dialogVm;
            var dialogResult = dialog.ShowDialog();
            if (dialogResult == true)
            {
                var isBriefReport = dialogVm.PsReportType == PsReportType.Brief;

                // One report run is made per selected page, and none is made if no page is
                // selected.
                foreach (var page in dialogVm.Pages.Where(page => page.IsSelected))
                {
                    GenerateReport(ps, PsReportGenerator.REPORT_ID, page, isBriefReport);
                }
            }
        }

        /// <summary>
        /// Получить пары передач в данном документе.
        /// </summary>
        /// <returns>Массив найденных пар.</returns>
        private IEnumerable<GearPair> GetDocumentGearPairs()
        {
            // Keeps only this plugin's assembly operations whose object is a GearPair. Other
            // operations and null objects are dropped.
            return SelroLia.Model.Model3D.Document3D.GetOperations(_document)
                .Where(op => op.GroupType == SelroLia.ModelObjectCore.ModelObjectGroupType.AssemblyOperation)
                .OfType<SelroLia.Model.Model3D.ExternalOperation>()
                .Where(op => op.PluginGuid == _plugin.ID)
                .Select(op => op.ConstObject as GearPair)
                .Where(gearPair => gearPair != null);
        }

        /// <summary>
        /// Запускает генерацию данного отчёта для данный страницы.
        /// </summary>
        /// <param name="ps">Схема сборки.</param>
        /// <param name="pageVM">Модель отчёта страницы.</param>
        private void GenerateReport(ProductStructure ps, Guid reportId, FragmentPageItemVm pageVM, bool isBriefReport)
        {
            // The fragment file is opened so the report can be written into it. If it cannot be
            // opened, no report is made for this page.
            var fragDoc = Application.OpenDocument(pageVM.Item.FullFragmentPath);
            if (fragDoc == null)
            {
                return;
            }

            Action<CadReportGenerator.CadReportGenerator, ReportGenerationContext> onBeforeGeneration =
                (CadReportGenerator.CadReportGenerator gener, ReportGenerationContext genCtx) =>
                {
                    GenerAttributes attrs = gener.Props.Attributes;
                    if (attrs.HasAttribute(DetailFilterAttribute))
                    {
                        // The filter receives the full specification name, which is the
                        // operation's display name followed by the pinion or gear suffix.
                        attrs[DetailFilterAttribute].Value = pageVM.Item.FullPsName;
                    }

                    if (attrs.HasAttribute(BriefReportFilterAttribute))
                    {
                        attrs[BriefReportFilterAttribute].ValueAsBool = isBriefReport;
                    }

                    genCtx.IsQuietMode = true;
                    genCtx.IdString = reportId.ToString();
                    genCtx.ReportResultPath = TempReportSuffix;
                    genCtx.RewriteExistingDoc = true;
                    
                    var pairs = GetDocumentGearPairs()
                        .Where(pair => Utils.DoublesAreEqual(pair.Parameters.ToothLeaningAngle.Value, 0))
                        .Select(pair => pair.Operation).ToList();
                    
                    Page page = fragDoc.GetPages().Where(p => p.Rank == pageVM.SelectedPageInfo.PageIndex)
                        .FirstOrDefault();
                    Rectangle bounds = pageVM.SelectedPageInfo.PageBounds;
                    // Places the table in the top right corner of the page. For example, with
                    // bounds Right 420, Top 297 and Bottom 0, and a width of 110, the corners come
                    // out at (295, 282) and (405, 15).
                    TextRectangle.Point leftTop =
                        new TextRectangle.Point(bounds.Right - _tableWidth - _tablePageOffset,
                            bounds.Top - _tablePageOffset);
                    TextRectangle.Point rightBottom = new TextRectangle.Point(bounds.Right - _tablePageOffset,
                        bounds.Bottom + _tablePageOffset);
                    gener.CurrentPageOverrideRectangle = new TextRectangle(leftTop, rightBottom, page);
                };

            Action<CadReportGenerator.CadReportGenerator, GenerContext> onInitializeContext =
                (CadReportGenerator.CadReportGenerator gener, GenerContext genCtx) => { genCtx.ReportDocumentOverride = fragDoc; };

            try
            {
                // The structure is refreshed in its own change block before generation, so the
                // report uses current data.
                _document.BeginChanges(Properties.Resources.IDS_RefreshProductStructureAction);
                ps.UpdateStructure();
                _document.EndChanges();
                // These are static events, so the finally block removes the handlers. That way
                // they act only on this run and do not pile up across pages.
                CadReportGenerator.CadReportGenerator.OnBeforeGeneration += onBeforeGeneration;
                CadReportGenerator.CadReportGenerator.OnInitializeContext += onInitializeContext;
                ps.RunReportGeneration(reportId, new ProductStructureReportOptions());
            }
            finally
            {
                CadReportGenerator.CadReportGenerator.OnInitializeContext -= onInitializeContext;
                CadReportGenerator.CadReportGenerator.OnBeforeGeneration -= onBeforeGeneration;
            }
        }

        /// <summary>
        /// Получить информацию об имеющихся в данном фрагменте листах.
        /// </summary>
        /// <param name="gearPair">Пара передач.</param>
        private IEnumerable<FragmentPageItem> GetFragmentPagesInfo(GearPair gearPair)
        {
            // A lazy iterator that yields the pinion item first and then the gear item. A missing
            // fragment, or a null item from NewInstance, is skipped.
            SelroLia.Model.Model3D.Fragment3D pinion = gearPair.Pinion.Value;
            if (pinion != null)
            {
                // The name joins the operation's display name and the pinion suffix with a space.
                var pinionPsName = $"{gearPair.Operation.DisplayName} {Constants.PinionPsNameSuffix}";
                var item = FragmentPageItem.NewInstance(pinion, pinionPsName, ToothType.Pinion);
                if (item != null)
                {
                    yield return item;
                }
            }

            SelroLia.Model.Model3D.Fragment3D gear = gearPair.Gear.Value;
            if (gear != null)
            {
                var gearPsName = $"{gearPair.Operation.DisplayName} {Constants.GearPsNameSuffix}";
                var item = FragmentPageItem.NewInstance(gear, gearPsName, ToothType.Gear);
                if (item != null)
                {
                    yield return item;
                }
            }
        }
    }
}
