using System.Windows.Controls;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Панель сообщения о результате расчета (диагностика диалога передачи)
    /// </summary>
    public partial class CalculationMessage : UserControl
    {
        public CalculationMessageVM VM
        {
            // Yields null when DataContext holds anything other than a CalculationMessageVM.
            get => DataContext as CalculationMessageVM;
            set => DataContext = value;
        }

        public CalculationMessage()
        {
            InitializeComponent();
        }
    }
}
