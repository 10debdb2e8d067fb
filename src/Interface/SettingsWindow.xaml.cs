/*
 * Settings dialog code-behind whose view model is stored in DataContext. OK is always enabled and
 * sets DialogResult to true, while Cancel sets it to false.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace SelroLia.Gears.Plugin.Interface
{
    public partial class SettingsWindow : Window
    {
        public SettingsVM VM
        {
            get => DataContext as SettingsVM;
            set => DataContext = value;
        }

        public SettingsWindow()
        {
            InitializeComponent();

            Utils.SetSelroLiaDefaultOwner(this);

            Loaded += (a, b) => this.PrepareDialogWindow();
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            e.Handled = true;
        }

        private void OnCanOkExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;
            e.CanExecute = true;
        }

        private void OnOkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
            DialogResult = true;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // This handler runs on each close, whether by OK, Cancel or the title bar, and lets
            // the product structure view model react. It is skipped when DataContext holds no
            // SettingsVM.
            VM?.ProductStructureVM.OnClosing();
        }
    }
}
