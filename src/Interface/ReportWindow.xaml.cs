/*
 * Shows a dialog for picking one entry from a list of names, with a file type and report chapters
 * alongside. OK can run only while an entry is selected, and Cancel closes the dialog with a false
 * result. Every view model shares a single static chapters object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Interface
{
	/// <summary>
	/// Логика взаимодействия для ReportWindow.xaml
	/// </summary>
	public partial class ReportWindow : Window
	{
		internal ReportWindowVM VM
		{
			get => DataContext as ReportWindowVM;
			set => DataContext = value;
		}

		public ReportWindow()
		{
			InitializeComponent();
			Utils.SetSelroLiaDefaultOwner(this);
			Loaded += (a, b) => { this.PrepareDialogWindow(); };
		}

		private void OnCancelClicked(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			e.Handled = true;
		}

		private void OnCanOkExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.Handled = true;
			// Stays disabled when the list was empty, because the initial selection is then null.
			e.CanExecute = VM?.SelectedItem != null;
		}

		private void OnOkExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			e.Handled = true;
			DialogResult = true;
		}
	}

	class ReportWindowVM : BaseVM
	{
		public IEnumerable<string> Items { get; private set; }
		public string SelectedItem { get; set; }
		public ReportFileType FileType { get; set; }
		public ReportChapters ReportChapters { get; set; }
		/// <summary>
		/// A single instance is shared by every view model, so chapter choices made in one report
		/// window appear in the next window of the same process.
		/// </summary>
		static ReportChapters SavedChapters { get; } = new ReportChapters();

		public ReportWindowVM(IEnumerable<string> items)
		{
			Items = items;
			// The first entry is preselected, so OK is available at once whenever the list is not
			// empty.
			SelectedItem = Items.FirstOrDefault();
			ReportChapters = SavedChapters;
		}
	}
}
