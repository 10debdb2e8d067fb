/*
 * Builds the standardized operating analysis panel: a strength standard selector above a GOST
 * panel and a shared ISO/DIN panel, only one of which is visible at a time. Load, save and
 * intermediate-result calls on the outer group are passed to both panels, while the availability
 * refresh goes only to the visible one. Base classes supply the three-tab layout, the coefficients
 * and results buttons, a sync event, and helpers that build labelled value-with-units rows for tab
 * content.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
	class StandardizedOperatingGroup : GroupControl
	{
		public OperatingStandardSelectControl StandardSelectControl { get; private set; }
		public OperationalGostAnalysisControls GostAnalysis { get; private set; }

		public OperationalIsoAnalysisControls IsoDinAnalysis { get; private set; }

		public StandardizedOperatingGroup(StandardValuesLoader loader, IControlsData controlsData)
		{
			Label = Resources.IDS_StandardizedAnalysis;
			StandardSelectControl = Add(new OperatingStandardSelectControl());
			GostAnalysis = Add(new OperationalGostAnalysisControls(loader, controlsData));
			IsoDinAnalysis = Add(new OperationalIsoAnalysisControls(loader, controlsData));

			// Only user changes of the standard reach the controls data, because LoadData
			// suppresses this event.
			StandardSelectControl.SelectedItemChanged += delegate (object sender,  SelectControlItemChangedEventArgs args) {
				controlsData.UpdateAvailability();
			};
		}

		internal void LoadData(DialogData data)
		{
			using (StandardSelectControl.SuppressEvents())
			{
				// The chosen standard is kept on the GOST operating parameters even when ISO or
				// DIN is selected. It is set without events, so loading does not trigger an
				// availability refresh.
				StandardSelectControl.SelectedEnum = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard;
			}
			GostAnalysis.LoadData(data);
			IsoDinAnalysis.LoadData(data);
		}

		internal void LoadDialogDataFromControls(DialogData data)
		{
			data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard = StandardSelectControl.SelectedEnum;
			GostAnalysis.LoadDialogDataFromControls(data);
			IsoDinAnalysis.LoadDialogDataFromControls(data);
		}

		internal void LoadFromIntermediate(GearData gearData, DialogData dialogData)
		{
			GostAnalysis.LoadFromIntermediate(gearData);
			IsoDinAnalysis.LoadfromIntermediate(gearData, dialogData);
		}

		internal virtual void UpdateAvailability()
		{
			// Gost213254 shows the GOST panel; Iso6336 and Din3990 both show the ISO/DIN panel.
			// Only the visible panel refreshes its own availability.
			bool gostVisible = StandardSelectControl.SelectedEnum == StandaridizedOperatingStandard.Gost213254;
			this.GostAnalysis.IsVisible = gostVisible;
			this.IsoDinAnalysis.IsVisible = !gostVisible;
			if (gostVisible)
				this.GostAnalysis.UpdateAvailability();
			else
				this.IsoDinAnalysis.UpdateAvailability();
		}
	}

	class OperatingStandardSelectControl: EnumSelectControl<StandaridizedOperatingStandard>
	{
		public OperatingStandardSelectControl()
		{
			AddItem(StandaridizedOperatingStandard.Gost213254, Resources.IDS_Gost213254);
			AddItem(StandaridizedOperatingStandard.Iso6336, Resources.IDS_Iso6336);
			AddItem(StandaridizedOperatingStandard.Din3990, Resources.IDS_Din3990);
			this.Label = Resources.IDS_StrengthStandard;
		}
	}

	class BaseOperationalAnalysisControls : GroupControl
	{
		protected readonly StandardValuesLoader _standardValuesLoader;
		protected readonly IControlsData _controlsData;

		protected readonly TabControl tabs;
		protected readonly Tab pinionTab;
		protected readonly Tab gearTab;
		protected readonly Tab gearingTab;


		public ButtonControl ShowCoefficientsButton { get; private set; }
		public ButtonControl ShowResultsButton { get; private set; }

		/// <summary>
		/// Raised when the gear tab becomes selected, or when a subclass routes a gear group's
		/// check change to OnGearOperatingGroupChecked.
		/// </summary>
		public event EventHandler OnControlsSync;

		public BaseOperationalAnalysisControls(StandardValuesLoader loader, IControlsData controlsData)
		{
			_standardValuesLoader = loader;
			_controlsData = controlsData;
			// Tabs are added in the order gearing, pinion, gear.
			tabs = this.Add(new TabControl());

			gearingTab = new Tab();
			tabs.Tabs.Add(gearingTab);

			pinionTab = new Tab();
			tabs.Tabs.Add(pinionTab);

			gearTab = new Tab();
			tabs.Tabs.Add(gearTab);

			tabs.SelectedTabChanged += OnStandardizedOperatingTabsSelectionChanged;
		}

		protected void OnStandardizedOperatingTabsSelectionChanged(object sender, TabControlSelectedTabChangedEventArgs e)
		{
			if (e.SelectedTab == gearTab)
			{
				OnControlsSync?.Invoke(this, EventArgs.Empty);
			}
		}

		protected void OnGearOperatingGroupChecked(object sender, BaseEventArgs e)
		{
			OnControlsSync?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// The base constructor does not call this, so both button properties stay null until a
		/// subclass does. The two buttons are placed side by side in one compact grid, centered.
		/// </summary>
		protected void AddButtons()
		{
			ButtonControl coefficientsButton = new ButtonControl()
			{
				Text = Properties.Resources.IDS_CoefficientsTitle
			};
			this.ShowCoefficientsButton = coefficientsButton;

			ButtonControl startCalcButton = new ButtonControl()
			{
				Text = Properties.Resources.IDS_StartStanardizedAnalysis
			};
			this.ShowResultsButton = startCalcButton;

			this.Add(SelroLiaUtils.GetCompactHorizontalGridControl(coefficientsButton, startCalcButton)).HorizontalAlignment = HorizontalAlignment.Center;
		}

		internal virtual void UpdateAvailability()
		{
		}

	}

	class BaseOperationalAnalysisTabGroup : GroupControl
	{
		protected NumericInputControl AddLockNumericControl(string label)
		{
			return GroupControlExtentions.AddLockNumericControl(this, label);
		}

		protected void AddTitle(string text)
		{
			Children.Add(new StaticTextControl()
			{
				Label = text,
				LabelPosition = LabelPosition.Top,
				LabelPadding = LabelPadding.Default
			});
		}

		protected void AddSeparator()
		{
			Children.Add(new SeparatorControl());
		}

		/// <summary>
		/// Returns a horizontal group holding the control followed by a units text; the group is
		/// not added to this one, so the caller must add it. With canLock the group gets an
		/// optional lock, starts unlocked and uses DontShowIfLocked behavior.
		/// </summary>
		protected GroupControl AddUnitsGroup(BaseControl control, string label, string hint, string units, bool canLock = false)
		{
			GroupControl gr = new GroupControl()
			{
				Label = label,
				HintText = hint,
				LabelPosition = LabelPosition.Top,
				Orientation = GroupControlOrientation.Horizontal
			};
			if (canLock)
			{
				gr.LockMode = ToolVisibility.Optional;
				gr.LockState = SelroLia.Dialogs.CheckState.Unchecked;
				gr.LockBehavior = ControlLockBehavior.DontShowIfLocked;
			}
			gr.Children.Add(control);
			gr.Children.Add(new StaticTextControl() { Text = units });
			return gr;
		}

		/// <summary>
		/// Same row, but with no hint text and no lock.
		/// </summary>
		protected GroupControl AddUnitsGroup(BaseControl control, string label, string units)
		{
			return AddUnitsGroup(control, label, "", units, false);
		}

		internal virtual void UpdateAvailability()
		{
		}

		internal virtual void LoadFromIntermediate(GearData gearData)
		{
		}
	}
}
