/*
 * Dialog for picking a mechanism variant: OK is enabled only while the view model has a selected
 * item, and the dialog result tells the caller whether the choice was confirmed or cancelled.
 */
using System.Windows;
using System.Windows.Input;

namespace SelroLia.Gears.Plugin.Interface
{
    /// <summary>
    /// Окно выбора варианта однорядного планетарного механизма (Interaction logic for MechanismChooserWindow.xaml)
    /// </summary>
    public partial class MechanismChooserWindow : Window
    {
        internal MechanismChooserWindowVM VM
        {
            // Gives null when DataContext is not a MechanismChooserWindowVM, which the OK check
            // treats as no selection.
            get => DataContext as MechanismChooserWindowVM;
            set => DataContext = value;
        }

        public MechanismChooserWindow()
        {
            InitializeComponent();
            Utils.SetSelroLiaDefaultOwner(this);

            // Dialog preparation is deferred to Loaded, after the window content has been built.
            Loaded += (a, b) => this.PrepareDialogWindow();
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog.
            DialogResult = false;
            e.Handled = true;
        }

        private void OnCanOkExecute(object sender, CanExecuteRoutedEventArgs e)
        {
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
