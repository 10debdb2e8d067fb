/*
 * Shows a table of cutter head diameter rows together with its header values, and closes itself as
 * soon as it loses activation or the selected cells change. A single flag makes sure that only the
 * first of these two triggers calls Close. The view model exposes the table's rows and header
 * values, a change-notifying selected row, and fixed parameter-name entries for the column
 * headers.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SelroLia.Gears.Plugin.Integration.Windows;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Interface.Bevel
{
    /// <summary>
    /// Логика взаимодействия для GostCutterHeadDiameterTableWindow.xaml
    /// </summary>
    public partial class GostCutterHeadDiameterTableWindow : Window
    {
        /// <summary>
        /// Set just before Close is called and never reset, so Close is requested at most once per
        /// window.
        /// </summary>
        bool _isClosed;

        /// <summary>
        /// The view model is stored as the DataContext; the getter yields null if the DataContext
        /// holds any other type.
        /// </summary>
        internal GostCutterHeadDiameterTableWindowVM VM
        {
            get { return DataContext as GostCutterHeadDiameterTableWindowVM; }
            set { DataContext = value; }
        }

        public GostCutterHeadDiameterTableWindow()
        {
            InitializeComponent();
            Utils.SetSelroLiaDefaultOwner(this);
            // Dialog preparation is deferred until the Loaded event, when the window has been
            // shown and laid out.
            Loaded += (a, b) => { this.PrepareDialogWindow(); };
        }

        /// <summary>
        /// Losing activation, for example when the user clicks elsewhere, dismisses the window like
        /// a popup.
        /// </summary>
        protected override void OnDeactivated(System.EventArgs e)
        {
            base.OnDeactivated(e);
            if (!_isClosed)
            {
                _isClosed = true;
                this.Close();
            }
        }

        /// <summary>
        /// Any change of the selected cells dismisses the window, so a single click both picks a
        /// row and closes the table.
        /// </summary>
        void SelectedRowChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            if (!_isClosed)
            {
                _isClosed = true;
                this.Close();
            }
        }
    }

    class GostCutterHeadDiameterTableWindowVM : BaseVM
    {
        public IEnumerable<BevelStandardGeometricalParameters.GostCutterHeadDiameterTable.GostCutterHeadDiameterTableRow> Items { get; private set; }
        public BevelStandardGeometricalParameters.GostCutterHeadDiameterTable.TableHeaderValues HeaderWtihValues { get; private set; }
        public TableHeaderSymbols HeaderSymbols { get; private set; } = new TableHeaderSymbols();
        BevelStandardGeometricalParameters.GostCutterHeadDiameterTable.GostCutterHeadDiameterTableRow _selectedItem;
        public BevelStandardGeometricalParameters.GostCutterHeadDiameterTable.GostCutterHeadDiameterTableRow SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                // Raises a change notification so that bindings on SelectedItem refresh when it is
                // set from code.
                RaiseChanged(nameof(SelectedItem));
            }
        }

        /// <summary>
        /// Rows and header values are taken from the table without copying, and the table argument
        /// must be non-null.
        /// </summary>
        public GostCutterHeadDiameterTableWindowVM(BevelStandardGeometricalParameters.GostCutterHeadDiameterTable table)
        {
            Items = table.TableRows;
            HeaderWtihValues = table.HeaderWtihValues;
        }

        /// <summary>
        /// Each property is fixed at construction to one BevelNominal parameter-name entry used to
        /// label a column.
        /// </summary>
        internal class TableHeaderSymbols
        {
            public Constants.ParameterNameInfo MeanSpiraleAngle { get; private set; } = Constants.BevelNominal.MeanSpiralAngle;
            public Constants.ParameterNameInfo LimitConeDistance { get; private set; } = Constants.BevelNominal.MeanPitchConeDistance;
            public Constants.ParameterNameInfo CutterDiameter { get; private set; } = Constants.BevelNominal.GostCutterHeadDiameter;
            public Constants.ParameterNameInfo OuterToothDepth { get; private set; } = Constants.BevelNominal.OuterWholeDepth;
            public Constants.ParameterNameInfo FaceWidth { get; private set; } = Constants.BevelNominal.FaceWidth;
            public Constants.ParameterNameInfo NormalModule { get; private set; } = Constants.BevelNominal.MeanNormalModule;
        }
    }
}
