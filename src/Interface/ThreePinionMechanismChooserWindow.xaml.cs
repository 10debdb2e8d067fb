/*
 * Chooser dialog code-behind around a ThreeGearChooserVM held in DataContext. OK sets DialogResult
 * to true and Cancel sets it to false; for a window shown with ShowDialog, setting it closes the
 * window.
 */
using System.Windows;
using System.Windows.Input;

namespace SelroLia.Gears.Plugin.Interface
{
    /// <summary>
    /// Interaction logic for ThreePinionMechanismChooserWindow.xaml
    /// </summary>
    public partial class ThreePinionMechanismChooserWindow : Window
    {
        internal ThreeGearChooserVM VM
        {
            get => DataContext as ThreeGearChooserVM;
            set => DataContext = value;
        }

        public ThreePinionMechanismChooserWindow()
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
            // OK is enabled only while the view model exists and has a selected item, so OK cannot
            // be pressed before a selection is made.
            e.CanExecute = VM?.SelectedItem != null;
            e.Handled = true;
        }

        private void OnOkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            DialogResult = true;
            e.Handled = true;
        }
    }
}
