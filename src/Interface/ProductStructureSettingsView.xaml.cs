using System.Windows.Controls;

namespace SelroLia.Gears.Plugin.Interface
{
    /// <summary>
    /// Представление настроек таблицы параметров в структуре изделия (шаблон для <see cref="ProductStructureSettingsVM"/>).
    /// </summary>
    public partial class ProductStructureSettingsView : UserControl
    {
        /// <summary>
        /// No logic here. State and behaviour come from the bound ProductStructureSettingsVM.
        /// </summary>
        public ProductStructureSettingsView()
        {
            InitializeComponent();
        }
    }
}
