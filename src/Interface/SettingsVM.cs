/*
 * View model for the plug-in settings window: it hands the settings and the contour parameter list
 * to a ProductStructureSettingsVM, which edits a clone of the settings.
 */
namespace SelroLia.Gears.Plugin.Interface
{
    /// <summary>
    /// Модель представления окна настроек плагина.
    /// </summary>
    public class SettingsVM : BaseVM
    {
        public ProductStructureSettingsVM ProductStructureVM { get; }

        internal SettingsVM(ProductStructureSettings productStructure)
        {
            ProductStructureVM = new ProductStructureSettingsVM(productStructure, GostDrawingTable.GetContourChosenParameters());
        }
    }
}
