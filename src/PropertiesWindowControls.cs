/*
 * Builds the property-window panels for a gear pair and refreshes them from a GearPair model. A
 * single shared Controls instance supplies each child control, and the constructor wraps each one
 * in a captioned ControlsWindowForm. Eight of the twelve panels start collapsed. Two panels hold a
 * TabControl that pairs a control with a standardized counterpart and can float under a fixed
 * string id. UpdateFromModel loads data into the same control instances the panels hold, so the
 * panels are never rebuilt.
 */
using SelroLia.Command;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
	internal class PropertiesWindowControls
	{
		/// <summary>
		/// Every panel below adds members of this one object, so the panels and UpdateFromModel
		/// share the same control instances.
		/// </summary>
		public Controls Controls { get; private set; }

		public ControlsWindowForm MainGroup { get; private set; }

		public ControlsWindowForm MainGearParametersGroup { get; private set; }

		public ControlsWindowForm BindingGroup { get; private set; }

		public ControlsWindowForm StandartizedParametersGroup { get; private set; }

		public ControlsWindowForm ToolGroup { get; private set; }

		public ControlsWindowForm ResultMessageGroup { get; private set; }

		public ControlsWindowForm GearingAnalysisGroup { get; private set; }

		public ControlsWindowForm OperatingCharacteristicsGroup { get; private set; }

		public ControlsWindowForm PrecisionAnalysisGroup { get; private set; }

		public ControlsWindowForm PlotGroup { get; private set; }

		public ControlsWindowForm PrecisionParametersGroup { get; private set; }

		public ControlsWindowForm CorrectionParametersGroup { get; private set; }

		public PropertiesWindowControls( StandardValuesLoader standardValuesLoader )
		{
			// Must be created before any panel, since each panel's Add call reads a member of it.
			Controls = new Controls( standardValuesLoader );

			MainGroup = new ControlsWindowForm
			{
				Caption = Properties.Resources.IDS_GeomParamsDlg
			};

			MainGroup.Controls.Add( Controls.GeometricParametersGroup );

			MainGearParametersGroup = new ControlsWindowForm
			{
				Caption = Properties.Resources.IDS_MainParamsGridLbl
			};
			MainGearParametersGroup.Controls.Add( Controls.MainParametersGroup );


			BindingGroup = new ControlsWindowForm
			{
				Caption = Properties.Resources.IDS_BindingLabel
			};
			BindingGroup.Controls.Add( Controls.BindingGridControl );

			// Collapsed state is set through the PropertiesWindowFormBase cast after construction
			// rather than in the initializer; panels that skip this step keep the base default.
			this.StandartizedParametersGroup = new ControlsWindowForm
			{
				Caption = Properties.Resources.IDS_StandartizedParameters
			};
			( (PropertiesWindowFormBase)this.StandartizedParametersGroup ).Expanded = false;
			this.StandartizedParametersGroup.Controls.Add( this.Controls.ContourInputGroupControl );

			this.ToolGroup = new ControlsWindowForm
			{
				Caption = Properties.Resources.IDS_ToolTabName
			};
			( (PropertiesWindowFormBase)this.ToolGroup ).Expanded = false;
			this.ToolGroup.Controls.Add( this.Controls.ToolGroup );

			this.ResultMessageGroup = new ControlsWindowForm
			{
				Caption = Properties.Resources.IDS_Diagnostics
			};
			( (PropertiesWindowFormBase)this.ResultMessageGroup ).Expanded = false;
			this.ResultMessageGroup.Controls.Add( this.Controls.MessageControl );

			// Tabs appear in the order they are added, with the gearing analysis control first and
			// the standardized analysis grid second.
			TabControl gearingAnalysisTabControl = new TabControl();
			gearingAnalysisTabControl.Tabs.Add( new Tab { Control = Controls.GearingAnalysisGroup } );
			gearingAnalysisTabControl.Tabs.Add( new Tab { Control = Controls.StandardizedAnalysisGrid } );

			// The id overload ties the floating window to AnalysisFloatingWindowId. Static
			// readonly fields are initialized before any instance constructor runs, so the id is
			// already set here.
			GearingAnalysisGroup = new ControlsWindowForm( AnalysisFloatingWindowId )
			{
				Caption = Properties.Resources.IDS_GearingAnalysis,
				SupportsFloatingWindow = true
			};
			( (PropertiesWindowFormBase)GearingAnalysisGroup ).Expanded = false;
			GearingAnalysisGroup.Controls.Add( gearingAnalysisTabControl );

			OperatingCharacteristicsGroup = new ControlsWindowForm
			{
				Caption = Properties.Resources.IDS_OperatingCharacteristics
			};
			( (PropertiesWindowFormBase)OperatingCharacteristicsGroup ).Expanded = false;
			OperatingCharacteristicsGroup.Controls.Add( Controls.DriveParametersControl );
			OperatingCharacteristicsGroup.Controls.Add( Controls.GearMaterialGroup );

			// Unlike most panels, this one is not collapsed, and it has a minimum width of 350.
			PlotGroup = new ControlsWindowForm( PlotFloatingWindowId )
			{
				Caption = Properties.Resources.IDS_StrengthAnalysis,
				MinWidth = 350.0,
				SupportsFloatingWindow = true
			};
			// This mirrors the analysis panel: the plot control is the first tab and the
			// standardized operating group is the second.
			var plotTabControl = new TabControl();
			var tabControl = new Tab { Control = Controls.PlotGroupControl };
			plotTabControl.Tabs.Add( tabControl );
			plotTabControl.Tabs.Add( new Tab { Control = Controls.StandardizedOperatingGroup } );
			PlotGroup.Controls.Add( plotTabControl );

			PrecisionAnalysisGroup = new ControlsWindowForm
			{
				Caption = Properties.Resources.IDS_PrecisionParameters
			};
			( (PropertiesWindowFormBase)PrecisionAnalysisGroup ).Expanded = false;
			PrecisionAnalysisGroup.Controls.Add( Controls.AccuracyAnalysisControl );

			this.PrecisionParametersGroup = new ControlsWindowForm
			{
				Caption = Properties.Resources.IDS_PrecisionParameters
			};
			( (PropertiesWindowFormBase)this.PrecisionParametersGroup ).Expanded = false;
			this.PrecisionParametersGroup.Controls.Add( this.Controls.PrecisionParametersGroupControl );

			this.CorrectionParametersGroup = new ControlsWindowForm
			{
				Caption = Properties.Resources.IDS_ParameterCorrection
			};
			( (PropertiesWindowFormBase)this.CorrectionParametersGroup ).Expanded = false;
			this.CorrectionParametersGroup.Controls.Add( this.Controls.CorrectionParametersGroup );
		}

		/// <summary>
		/// Each call goes through the shared Controls object. UpdateAvailability runs last, so it
		/// acts on the values the two loads have just set.
		/// </summary>
		internal void UpdateFromModel( GearPair gearPair )
		{
			Controls.LoadDialogData( gearPair );
			Controls.LoadData( gearPair );
			Controls.UpdateAvailability();
		}

		/// <summary>
		/// These ids are fixed strings rather than generated ones, so every instance of this class
		/// uses the same floating-window ids.
		/// </summary>
		static readonly string AnalysisFloatingWindowId = "SelroLiaGearsPluginGearingAnalysisGroup";

		static readonly string PlotFloatingWindowId = "SelroLiaGearsPluginGearingPlotGroup";
	}
}
