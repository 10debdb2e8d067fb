/*
 * Code-behind for the PsReportDialog window. Its view model lives in DataContext, and OK is
 * enabled only while at least one page is selected. OK sets DialogResult to true and Cancel sets
 * it to false; for a window shown with ShowDialog, either setting closes it.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SelroLia.Gears.Plugin.Interface
{
    /// <summary>
    /// Interaction logic for PsReportDialog.xaml
    /// </summary>
    public partial class PsReportDialog : Window
    {
        internal PsReportDialogVm VM
        {
            get => DataContext as PsReportDialogVm;
            set => DataContext = value;
        }

        public PsReportDialog()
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
            // Comparing with true turns a null view model into false, so OK stays disabled until
            // the DataContext holds a PsReportDialogVm with a selected page.
            e.CanExecute = VM?.Pages.Any(page => page.IsSelected) == true;
            e.Handled = true;
        }

        private void OnOkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            DialogResult = true;
            e.Handled = true;
        }

        private void ToggleFragmentSelection(object sender, RoutedEventArgs e)
        {
            VM?.ToggleFragmentSelection();
        }
    }
}
