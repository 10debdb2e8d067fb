namespace SelroLia.Gears.Plugin.Interface
{
    /// <summary>
    /// Модель представления окна настроек структуры изделия текущего документа.
    /// </summary>
    public class PsSettingsDocumentWindowVM : BaseVM
    {
        public ProductStructureSettingsVM ProductStructureVM { get; }

        internal PsSettingsDocumentWindowVM(ProductStructureSettings productStructure)
        {
            // Always uses the GOST contour parameters, unlike SpurPSSettingsVM, which picks GOST
            // or ISO by language version.
            ProductStructureVM = new ProductStructureSettingsVM(productStructure, GostDrawingTable.GetContourChosenParameters());
        }
    }
}
