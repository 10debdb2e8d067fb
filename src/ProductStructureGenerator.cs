/*
 * Builds and refreshes a product structure that lists gear-pair parameters. The structure is
 * identified by SCHEME_ID and created from a scheme file in the configured scheme folder. Generate
 * creates the structure when the document has none and stores the product-structure settings in it
 * as a Base64 text attribute. It then refreshes and shows the structure and lets the user edit
 * those settings in a dialog. UpdateStructure is the refresh handler: it reads the settings back
 * from that attribute and turns each pinion and gear row of every gear pair of this plugin into a
 * structure element.
 */
namespace SelroLia.Gears.Plugin
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using SelroLia;
    using SelroLia.Command;
    using SelroLia.Drawing;
    using SelroLia.Gears.Plugin.Interface;
    using SelroLia.Model;
    using SelroLia.Model.Model2D;
    using SelroLia.Model.Model3D;
    using Application = SelroLia.Application;
    using Document = SelroLia.Model.Document;
    using ModelObject = SelroLia.Model.ModelObject;

    class ProductStructureGenerator
    {
        /// <summary>
        /// Attribute names put on generated elements whose parameter is a source contour input, or
        /// is the source contour standard itself; see MapPsTableParameter.
        /// </summary>
        public static readonly string ContourInputAttr = "ContourInput";
        public static readonly string ContourInputStandardAttr = "ContourInputStandard";
        /// <summary>
        /// Name of the text attribute on the structure that holds the settings serialized with
        /// ToBase64String.
        /// </summary>
        private static readonly string PsSavedSettingsAttrib = "PsSettings";

        /// <summary>
        /// SCHEME_ID picks this plugin's structure out of the document's product structures and
        /// filters refresh events in UpdateStructure.
        /// </summary>
        public static readonly Guid SCHEME_ID = Guid.Parse("b051974f-3379-4e1a-993f-c834a60b96d6");
        public static readonly Guid ROOT_NODE_ID = Guid.Parse("0D337CA3-9281-4147-9AEA-852D00FDCD41");
        public static readonly string ParameterId = "GearsPsParameterId";

        private readonly TFGearsPlugin _plugin;
        private readonly SelroLia.Model.Document _document;
        public ProductStructureGenerator(TFGearsPlugin tFGearsPlugin, Document document)
        {
            this._plugin = tFGearsPlugin;
            this._document = document;
        }

        /// <summary>
        /// Resolves the configured scheme folder through Application.FindPathName and appends the
        /// file name.
        /// </summary>
        private string GetSchemePath(string fileName)
        {
            return Path.Combine(Application.FindPathName(Application.Settings.Specification.PSSchemeFolder), fileName);
        }
        /// <summary>
        /// Создания структуры изделия
        /// </summary>
        private ProductStructure CreateProductStructure()
        {
            // The file link is disposed as soon as CreateProductStructure returns.
            using (var linkSceme = new FileLink(_document, GetSchemePath(Constants.ProductStructureSchemeName)))
            {
                return ProductStructure.CreateProductStructure(_document, linkSceme);
            }
        }

        /// <summary>
        /// Генератор структуры изделия
        /// </summary>
        internal void Generate()
        {
            var scemePath = GetSchemePath(Constants.ProductStructureSchemeName);
            // Returns before any document change is started when the scheme file is absent.
            if (!File.Exists(scemePath))
            {
                AlertUtils.ShowError(string.Format(Properties.Resources.IDS_SchemeNotFound, scemePath));
                return;
            }

            // FirstOrDefault yields null when no structure uses SCHEME_ID, and that null selects
            // the create branch.
            var structure = _document.GetProductStructures().Where(item => item.SchemeId == SCHEME_ID).FirstOrDefault();
            if (structure == null)
            {
                _document.BeginChanges(Properties.Resources.IDS_ActionFillProductStructure);
                structure = CreateProductStructure();
                // A new structure receives the current global settings, so the dialog below has
                // saved settings to start from.
                structure.GetAttributes().SetTextAttribute(PsSavedSettingsAttrib, Settings.Instance.ProductStructure.ToBase64String());
            }
            else
            {
                _document.BeginChanges(Properties.Resources.IDS_RefreshProductStructureAction);
            }

            // The refresh, the display and EndChanges fall inside the single change block begun in
            // either branch above.
            structure.UpdateStructure();
            structure.ShowInProductStructureWindow();
            _document.EndChanges();

            var win = new PsSettingsDocumentWindow();

            var psSavedSettingsString = structure.GetAttributes().GetTextAttribute(PsSavedSettingsAttrib);

            // An existing structure without a settings attribute skips the dialog entirely.
            if (string.IsNullOrEmpty(psSavedSettingsString))
            {
                return;
            }

            var savedSettings = ProductStructureSettings.FromBase64String(psSavedSettingsString);

            win.VM = new PsSettingsDocumentWindowVM(savedSettings);
                
            if (win.ShowDialog() == true)
            {
                var vmProductStructureSettingsBase64 = win.VM.ProductStructureVM.ProductStructureSettings.ToBase64String();
                // Comparing the Base64 strings avoids a second change block when the user confirms
                // without changing anything.
                if(psSavedSettingsString != vmProductStructureSettingsBase64)
                {
                    _document.BeginChanges(Properties.Resources.IDS_SaveDocSettingsAction);
                    structure.GetAttributes().SetTextAttribute(PsSavedSettingsAttrib, vmProductStructureSettingsBase64);
                    _document.EndChanges();
                }
            }
        }

        /// <summary>
        /// Assigns intermediate parameters from the pair's calculation variants and computes the
        /// GOST standardized data. It then builds the GOST drawing table using the given settings.
        /// </summary>
        private GostDrawingTable CalculateData(GearPair gearPair, ProductStructureSettings productStructureSettings)
        {
            //Метод расчета параметров с Гост
            var calculationVariants = CalculationVariants.GetItems(gearPair);

            DialogData dialogData = gearPair.Parameters;
            dialogData.AssignIntermediateParameters(calculationVariants);

            GostStanardizedAnalysisData gostStanardizedAnalysisData = StandardParametersGost.CalculateParam(dialogData,
                calculationVariants);

            return GostDrawingTable.CalculateGostTable(dialogData, calculationVariants, gostStanardizedAnalysisData, productStructureSettings);
        }

        /// <summary>
        /// Events for other schemes are ignored. Settings come from the structure's own attribute
        /// and fall back to Settings.Instance.ProductStructure when that attribute is empty.
        /// </summary>
        internal void UpdateStructure(ProductStructureUpdatingEventArgs args)
        {
            if (args.ProductStructure.SchemeId != SCHEME_ID)
                return;

            var psSavedSettingsString = args.ProductStructure.GetAttributes().GetTextAttribute(PsSavedSettingsAttrib);

            var psSettings = string.IsNullOrEmpty(psSavedSettingsString)
                ? Settings.Instance.ProductStructure
                : ProductStructureSettings.FromBase64String(psSavedSettingsString);


            foreach (var operation in Document3D.GetOperations(_document))
            {
                // Only external operations whose PluginGuid matches this plugin and whose
                // ConstObject is a GearPair add rows.
                if (operation.GroupType != OperationGroup.External)
                    continue;

                ExternalOperation externalOperation = operation as ExternalOperation;

                if (externalOperation.PluginGuid != _plugin.ID)
                    continue;

                if (!(externalOperation.ConstObject is GearPair gearPair))
                    continue;

                // The table is computed once per gear pair and then split into pinion rows and
                // gear rows; a side whose Value is null adds nothing.
                var gostTable = CalculateData(gearPair, psSettings);

                if (gearPair.Pinion.Value != null)
                    AddElementInfo(args, operation, gostTable.Pinion, Constants.PinionPsIdSuffix, Constants.PinionPsNameSuffix);

                if (gearPair.Gear.Value != null)
                    AddElementInfo(args, operation, gostTable.Gear, Constants.GearPsIdSuffix, Constants.GearPsNameSuffix);
            }
        }

        private void AddElementInfo(ProductStructureUpdatingEventArgs args, Operation operation, List<PsTableValueParameter> rows, string psId, string psName)
        {
            // Elements are created lazily and appended to args.AppAddedElements, one per row; an
            // empty row list adds nothing.
            var elements = rows.Select(row => MapPsTableParameter(row, operation, psId, psName));
            foreach(var element in elements)
            {
                args.AppAddedElements.Add(element);
            }
        }

        private ProductStructureUpdatingEventArgs.ElementInfo MapPsTableParameter(PsTableValueParameter parameter, ModelObject modelObject, string psId, string psName)
        {
            // The element id has the form object id, side suffix, parameter id joined by
            // underscores. This keeps ids distinct per operation, side and parameter, as long as
            // parameter ids are unique within one table.
            var element = new ProductStructureUpdatingEventArgs.ElementInfo($"{modelObject.ObjectId}_{psId}_{parameter.Id}");
            element.ConnectedModelObjects.Add(modelObject.ObjectId);
            element.Values[PsParameters.GearingName] = modelObject.DisplayName;
            element.Values[PsParameters.GearType] = psName;
            element.Values[PsParameters.ParameterName] = parameter.Name;
            element.Values[PsParameters.ParameterSymbol] = parameter.Symbol;
            element.Values[PsParameters.ParameterValue] = parameter.Value;
            element.Values[PsParameters.IsRequired] = parameter.IsRequired;
            element.Values[PsParameters.IsControlParameter] = parameter.IsControlParameter;
            element.Values[PsParameters.IsReferenceParameter] = parameter.IsReferenceParameter;
            element.Values[PsParameters.IncludeInReport] = parameter.IncludeInReport;
            // Parameters that GostDrawingTable lists as contour inputs are tagged with
            // ContourInputAttr, with the parameter id as the value; the source contour standard
            // gets its own attribute below.
            if (GostDrawingTable.GetContourInputParameters().Any(param => param.Id == parameter.Id))
            {
                element.Attributes.Add(ContourInputAttr, parameter.Id);
            }

            if (parameter.Id == PsTableParameter.SourceContourStandard.Id)
            {
                element.Attributes.Add(ContourInputStandardAttr, parameter.Id);
            }

            return element;
        }
    }
}
