/*
 * Runs the bevel gear pair command: it builds a tabbed properties window over a
 * BevelControlsHandler and lets the user pick a binding face or local coordinate system for the
 * pinion and for the wheel. The State property drives the pick. Setting it re-highlights the
 * current bindings and narrows the visible selection filter. OnSelect vetoes candidates, and
 * OnObjectSelected stores the chosen object in the matching binding reference of the shared
 * _bevelGear. Every binding change follows the same order: SaveInput, change the pair, LoadInput,
 * CalcIntermediate, reset State. This keeps the window and the pair in step. The pair is created
 * in OnCommandPreInitialize and must exist before CreatePropertiesWindow, because the handler
 * captures it. Subclasses supply the pair, the controls, the Ok action and the preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using SelroLia.Command;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;

// ReSharper disable LocalizableElement

namespace SelroLia.Gears.Plugin.Bevel
{
	/// <summary>Диалог конических передач</summary>
	internal class BaseBevelGearingCommand : BaseCommand, IIntermediateRecalculation
	{
		#region Состояния ввода в диалоге

		/// <summary>
		/// Static, so one filter state is shared by every instance of this command. It is loaded in
		/// the constructor and saved on exit, which carries the face/LCS filter settings from one
		/// run of the command to the next.
		/// </summary>
		protected static readonly SelectionFilterState _selectionFilterState = new SelectionFilterState(
			new[] { ObjectType.LocalCoordinateSystem3D, ObjectType.Face }
		);

		/// <summary>
		/// Each value other than Default routes the next pick into one of the pair's four binding
		/// references. Default means no pick is in progress, and OnSelect then rejects everything.
		/// </summary>
		internal enum InputState
		{
			/// <summary>Ввод не ведется.</summary>
			Default,
			PinionObjectSelection,
			PinionLcsSelection,
			WheelObjectSelection,
			WheelLcsSelection
		}

		private InputState _state;

		/// <summary>
		/// Every assignment, even of the same value, redoes the highlighting and the filter. That
		/// is why code below can set Default unconditionally.
		/// </summary>
		public InputState State
		{
			get => _state;
			set
			{
				_state = value;
				UpdateSelection();
				UpdateFilter();
			}
		}

		#endregion

		private const string GeometricParametersGroupId = "SelroLiaGearsPluginBevelGeometricParameters";
		private const string MainGearingGroupId = "SelroLiaGearsPluginBevelMainGearing";
		private const string StandardizedParametersGroupId = "SelroLiaGearsPluginBevelStandardizedParameters";
		private const string ToolParametersGroupId = "SelroLiaGearsPluginBevelToolParameters";
		private const string PrecisionParametersGroupId = "SelroLiaGearsPluginBevelPrecisionParameters";
		private const string NominalParametersGroupId = "SelroLiaGearsPluginBevelNominalParameters";
		private const string BindingParametersGroupId = "SelroLiaGearsPluginBevelBindingParameters";
		private const string CorrectionParametersGroupId = "SelroLiaGearsPluginBevelCorrectionParameters";
		private const string GeometryAnalysisGroupId = "SelroLiaGearsPluginBevelGeometryAnalysis";
		private const string OperatingParamsGroupId = "SelroLiaGearsPluginBevelOperatingParams";
		private const string StrengthParamsGroupId = "SelroLiaGearsPluginBevelStrengthParams";
		private const string AccuracyParamsGroupId = "SelroLiaGearsPluginBevelAccuracyParams";

		private const KeyCode OkShortcutKey = (KeyCode)1014;

		public override int ID => 2;

		/// <summary>
		/// These fields are filled after construction. _bevelGear is set in OnCommandPreInitialize,
		/// and _controls and _propWindowHandler are set in CreatePropertiesWindow.
		/// </summary>
		[NotNull] protected GearingDialog _controls = default!;
		[NotNull] protected BevelControlsHandler _propWindowHandler = default!;
		[NotNull] protected BevelGearPair _bevelGear = default!;

		public BaseBevelGearingCommand(TFGearsPlugin gearsPlugin, Document document) : base(gearsPlugin, document)
		{
			Select += OnSelect;
			_selectionFilterState.LoadState(this);
		}

		/// <summary>
		/// Sets e.Result for a pick candidate. In Browse mode only the type is checked: topological
		/// references while picking objects, LCS while picking an LCS. In Select mode the candidate
		/// must also qualify geometrically. If the other gear is already bound, the two axes must
		/// intersect. For example, when picking the pinion while the wheel is bound to an LCS, mate
		/// is that LCS, and a null RayIntersection rejects the face.
		/// </summary>
		private void OnSelect(object sender, SelectEventArgs e)
		{
			var isPinionObjectSelection = State == InputState.PinionObjectSelection;
			var isPinionLcsSelection = State == InputState.PinionLcsSelection;
			var isWheelObjectSelection = State == InputState.WheelObjectSelection;
			var isWheelLcsSelection = State == InputState.WheelLcsSelection;
			var isObjectSelection = isPinionObjectSelection || isWheelObjectSelection;

			// Topological references are checked against the Face entry, because the filter lists
			// faces, not references.
			if (!_selectionFilterState.CanSelect(this, e.GroupType == ObjectType.TopolReference ? ObjectType.Face : e.GroupType))
			{
				e.Result = false;
				return;
			}

			bool canSelect = false;
			if (e.Mode == SelectEventArgs.SelectMode.Browse)
			{
				if (isObjectSelection && e.GroupType == ObjectType.TopolReference)
					canSelect = true;
				else if ((isPinionLcsSelection || isWheelLcsSelection) && e.GroupType == ObjectType.LocalCoordinateSystem3D)
					canSelect = true;
			}
			
			else if (e.Mode == SelectEventArgs.SelectMode.Select && e.Object != null)
			{
				if (isObjectSelection && e.Object.GroupType == ObjectType.TopolReference)
				{
					// Only planar faces with at least one edge lying on a circle qualify. Other
					// faces leave canSelect false.
					if (e.Object is TopolReference tr && tr.Topol is ModelFace mf
					                                  && mf.Surface is PlaneSurface)
					{
						canSelect = mf.Edges.OfType<ModelEdge>().Any(edge => edge.Curve is CircleCurve);
					}
				}

				if (isPinionLcsSelection || isWheelLcsSelection)
				{
					if (e.Object.GroupType == ObjectType.LocalCoordinateSystem3D)
						canSelect = true;
				}

				if (canSelect)
				{
					var validator = new BevelBindingAngleCalculation(_bevelGear, Document);
					var axis = validator.GetAxis(e.Object);

					// The mate is the other gear's binding, taking the bound object first and the
					// LCS only when no object is bound.
					ModelObject? mate = null;
					if (State == InputState.PinionObjectSelection || State == InputState.PinionLcsSelection)
						mate = _bevelGear.WheelBindingObject.Value ?? _bevelGear.WheelBindingLCS.Value;
					else
					if (State == InputState.WheelObjectSelection || State == InputState.WheelLcsSelection)
						mate = _bevelGear.PinionBindingObject.Value ?? _bevelGear.PinionBindingLCS.Value;

					if (mate != null)
					{
						var mateAxis = validator.GetAxis(mate);
						// If no axis can be got from the mate, the candidate stays accepted.
						if (mateAxis != null)
							canSelect = mateAxis.RayIntersection(axis) != null;
					}
				}
			}

			e.Result = canSelect;
		}

		/// <summary>
		/// Filter state is saved before the handler is cleaned up, so the next run starts from
		/// these filter settings.
		/// </summary>
		protected override void OnCommandExit(object? sender, ExitEventArgs e)
		{
			base.OnCommandExit(sender, e);
			_selectionFilterState.SaveState(this);
			_propWindowHandler?.Cleanup();
		}

		protected override PropertiesWindow CreatePropertiesWindow()
		{
			_controls = NewControls();
			// Passing this as IntermediateRecalculation makes the handler call
			// OnParametersRecalculated after its recalculations. Tabs appear in the order of the
			// AppendTab calls below.
			_propWindowHandler = new BevelControlsHandler(_controls, _bevelGear, Document, this) { IntermediateRecalculation = this };
			var propertyWindow = new PropertiesWindow();

			propertyWindow.AppendTab(GeometricParametersGroupId, _controls.GeomCalcParametersGroup,
				Resources.IDS_GeomParamsDlg);
			propertyWindow.AppendTab(MainGearingGroupId, _controls.MainGearingParametersGroup,
				Resources.IDS_MainParamsGridLbl);
			propertyWindow.AppendTab(NominalParametersGroupId, _controls.NominalParametersParent,
				Resources.IDS_NominalGeneralParams, true);
			propertyWindow.AppendTab(StandardizedParametersGroupId, _controls.StandardizedParametersGroup,
				Resources.IDS_StandartizedParameters);
			propertyWindow.AppendTab(BindingParametersGroupId, _controls.BindingParamsParent, Resources.IDS_Binding_Title);
			propertyWindow.AppendTab(CorrectionParametersGroupId, _controls.CorrectionParametersParent,
				Resources.IDS_BevelGearing_Correction);
			propertyWindow.AppendTab(ToolParametersGroupId, _controls.ToolParametersGroup, Resources.IDS_ToolTabName);
			propertyWindow.AppendTab(AccuracyParamsGroupId, _controls.AccuracyParamsParent, Resources.IDS_BevelAccuracy_Title);
			propertyWindow.AppendTab(GeometryAnalysisGroupId, _controls.GeometricAnalysisParent,
				Resources.IDS_BevelGearing_GeometryAnalysis);
			propertyWindow.AppendTab(OperatingParamsGroupId, _controls.OperatingParamsParent, Resources.IDS_BevelOperating_Title);
			propertyWindow.AppendTab(StrengthParamsGroupId, _controls.StrengthParamsParent, Resources.IDS_BevelStrength_Title);
			propertyWindow.AppendTab(PrecisionParametersGroupId, _controls.PrecisionParametersParent,
				Resources.IDS_BevelPrecision_Title);
			return propertyWindow;
		}

		[NotNull]
		virtual protected GearingDialog NewControls() => new GearingDialog();

		/// <summary>
		/// The modal dialog uses a second control set and handler over the same _bevelGear. The
		/// current window is saved into the pair first, so the dialog starts from it. On Ok the
		/// dialog writes back and the window reloads. On cancel the pair keeps the values saved
		/// before the dialog. The dialog handler is cleaned up either way.
		/// </summary>
		protected override void OnParametersButtonPressed()
		{
			// Сохраняем текущее состояние
			_propWindowHandler.SaveInput();
			var dialog = NewControls();
			var windowHandler = new BevelControlsHandler(dialog, _bevelGear, Document, null);

			if (dialog.MakeDialog().ShowDialog())
			{
				windowHandler.SaveInput();
				_propWindowHandler.LoadInput();
			}

			windowHandler.Cleanup();
		}

		public virtual BevelGearPair CreateNewGearPair() => new BevelGearPair();
		protected override void OnOk()
		{
		}

		protected override bool CanExecuteOk() => _propWindowHandler.CanOk();

		protected override void CreateAutoMenu()
		{
			// Ok and the F preview button share one enabledness, computed once each time the
			// automenu is built.
			var okEnabledness = CanExecuteOk() ? Button.Style.None : Button.Style.Disabled;

			var buttons = new List<Button>
			{
				new DefaultButton(DefaultButton.Kind.Ok, OkShortcutKey, okEnabledness),
				new DefaultButton(DefaultButton.Kind.Parameters, Button.Style.None),
				new SeparatorButton(),
				new SingleButton(1, KeyCode.F, okEnabledness),
				new SeparatorButton(),
				new DefaultButton(DefaultButton.Kind.Cancel)
			};

			Automenu = new Automenu(buttons.ToArray());
		}

		protected override void OnCommandPreInitialize(object? sender, InitializeEventArgs e)
		{
			base.OnCommandPreInitialize(sender, e);
			// The pair is created here, ahead of CreatePropertiesWindow, which hands it to the
			// handler.
			_bevelGear = CreateNewGearPair();
		}

		protected override void OnCommandKeyPressed(object? sender, KeyEventArgs e)
		{
			base.OnCommandKeyPressed(sender, e);
			// F triggers the preview only when the base handler did not consume the key.
			if (!e.Handled && e.Code == KeyCode.F)
			{
				PreviewGearing();
				e.Handled = true;
			}
		}

		protected virtual void PreviewGearing()
		{
		}

		/// <summary>
		/// Called back by the handler after a recalculation. It rebuilds the automenu so Ok follows
		/// CanExecuteOk, and ends any pick in progress.
		/// </summary>
		public void OnParametersRecalculated()
		{
			ReinitAutomenuAndButtons();

			// Необходимо сбросить состояние абстрактного ввода
			if (State != InputState.Default)
			{
				State = InputState.Default;
			}
		}

		/// <summary>
		/// A topological reference is replaced by a fresh reference from its topol, or kept if none
		/// is made. During a pick, the object is stored only if it is an Object3D and the setter
		/// allows it. In every case the window is reloaded, recalculated and returned to Default.
		/// </summary>
		protected override void OnObjectSelected(ModelObject? selectedObject)
		{
			if (selectedObject is TopolReference tr)
			{
				selectedObject = tr.Topol?.CreateReference() ?? selectedObject;
			}

			if (State != InputState.Default)
			{
				_propWindowHandler.SaveInput();
				var setter = new BevelGearBindingParametersSetter();
				if (selectedObject is Object3D o)
				{
					switch (State)
					{
						case InputState.PinionObjectSelection:
							if (setter.CanBindPinion(o))
							{
								_bevelGear.PinionBindingObject.SetReference(o);
								State = InputState.Default;
							}

							break;
						case InputState.PinionLcsSelection:
							if (setter.CanBindPinion(o))
							{
								// In the LCS states OnSelect admits only LCS objects, so the cast
								// stores the picked LCS.
								_bevelGear.PinionBindingLCS.SetReference(o as LCS);
								State = InputState.Default;
							}

							break;
						case InputState.WheelObjectSelection:
							if (setter.CanBindWheel(o))
							{
								_bevelGear.WheelBindingObject.SetReference(o);
								State = InputState.Default;
							}

							break;
						case InputState.WheelLcsSelection:
							if (setter.CanBindWheel(o))
							{
								_bevelGear.WheelBindingLCS.SetReference(o as LCS);
								State = InputState.Default;
							}

							break;
					}
				}

				_propWindowHandler.LoadInput();
				_propWindowHandler.CalcIntermediate(BevelCalcOptions.None);
				State = InputState.Default;
			}

			ReinitAutomenuAndButtons();
		}
    
		#region Методы для корректного сброса значений при нажатии на кнопку Cancel в параметрах выбора объектов

		/// <summary>
		/// Clears one binding with the same save, change, load, recalculate and reset order that
		/// OnObjectSelected uses.
		/// </summary>
		internal void OnPinionBindingObjectRemoved()
		{
			_propWindowHandler.SaveInput();
			_bevelGear.PinionBindingObject.SetReference(null);
			_propWindowHandler.LoadInput();
			_propWindowHandler.CalcIntermediate(BevelCalcOptions.None);
			State = InputState.Default;
		}
		internal void OnPinionBindingLCSRemoved()
		{
			_propWindowHandler.SaveInput();
			_bevelGear.PinionBindingLCS.SetReference(null);
			_propWindowHandler.LoadInput();
			_propWindowHandler.CalcIntermediate(BevelCalcOptions.None);
			State = InputState.Default;
		}
    
		internal void OnWheelBindingObjectRemoved()
		{
			_propWindowHandler.SaveInput();
			_bevelGear.WheelBindingObject.SetReference(null);
			_propWindowHandler.LoadInput();
			_propWindowHandler.CalcIntermediate(BevelCalcOptions.None);
			State = InputState.Default;
		}

		internal void OnWheelBindingLCSRemoved()
		{
			_propWindowHandler.SaveInput();
			_bevelGear.WheelBindingLCS.SetReference(null);
			_propWindowHandler.LoadInput();
			_propWindowHandler.CalcIntermediate(BevelCalcOptions.None);
			State = InputState.Default;
		}
    
		#endregion

		/// <summary>
		/// Deselecting everything first makes the highlighted set equal to the current bindings.
		/// </summary>
		protected override void UpdateSelection()
		{
			base.UpdateSelection();
			Document.Selection.DeselectAll();
			SelectBindings();
		}

		private void UpdateFilter()
		{
			// The LCS states show only the LCS filter, the object states show only the face
			// filter, and Default shows none.
			bool isLcsSelection = State == InputState.PinionLcsSelection || State == InputState.WheelLcsSelection;
			bool isObjectSelection = State == InputState.PinionObjectSelection || State == InputState.WheelObjectSelection;

			if (isLcsSelection)
				_selectionFilterState.SetVisibleFilters(this, new[] { ObjectType.LocalCoordinateSystem3D });
			else if (isObjectSelection)
				_selectionFilterState.SetVisibleFilters(this, new[] { ObjectType.Face });
			else
				_selectionFilterState.SetVisibleFilters(this, Enumerable.Empty<ObjectType>());
		}

		private void SelectBindings()
		{
			// Highlights all four binding references of the pair.
			SafeSelectObject(_bevelGear.PinionBindingLCS.Value);
			SafeSelectObject(_bevelGear.PinionBindingObject.Value);
			SafeSelectObject(_bevelGear.WheelBindingObject.Value);
			SafeSelectObject(_bevelGear.WheelBindingLCS.Value);
		}
  }
}
