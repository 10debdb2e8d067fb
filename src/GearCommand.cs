/*
 * Runs an interactive command for setting up a pinion and gear pair. On initialize it builds the
 * properties window and a ControlsHandler that holds the GearPair, and from then on key, selection
 * and header-button events drive the command. The State property records which binding slot the
 * user is picking (pinion or gear, object or LCS), and every assignment to it clears and rebuilds
 * the document selection. Enter passes the pick through OnPreSelectBindingObject, which also fills
 * depths and center distance, before the reference is stored. Selector decides what may be
 * preselected or selected in each state, and finishing and preview are virtual hooks for
 * subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Command;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;
using SelroLia.Model.Units;
using KeyEventArgs = SelroLia.Command.KeyEventArgs;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Класс - команда плагина.
	/// </summary>
	internal abstract class GearCommand : PluginCommand
	{
		/// <summary>
		/// Default means no binding is being picked. Each other value names the reference slot that
		/// the next Enter press fills, and it sets which object kinds Selector admits.
		/// </summary>
		internal enum InputState
		{
			Default,
			PinionObjectSelection,
			PinionLcsSelection,
			GearObjectSelection,
			GearLcsSelection,
		}

		/// <summary>
		/// The constructor only wires handlers and loaders. The properties window and
		/// _controlsHandler are created later in OnCommandInitialize, so code that uses them must
		/// run after Initialize.
		/// </summary>
		public GearCommand(SelroLia.Plugin OwnerPlugin, Document document) : base(OwnerPlugin)
		{
			_document = document;

			Select += GearCommand_Select;
			KeyPressed += GearCommand_KeyPressed;
			Initialize += OnCommandInitialize;
			Exit += OnCommandExit;

			// Defaults and materials are read from this document, while standardValuesLoader is
			// the shared Instance.
			gearPairDefaults = new GearPairDocumentDefault(_document);
			standardValuesLoader = StandardValuesLoader.Instance;
			materialLoader = new MaterialLoader(_document);
		}

		/// <summary>
		/// Добавляет модельный объект к текущему выделению в дереве модели.
		/// Если модельный объект равен null, ничего не происходит.
		/// </summary>
		/// <param name="obj">Модельный объект для выделения.</param>
		private void SelectObject(ModelObject obj)
		{
			if (obj != null)
			{
				_document.Selection.Select(obj);
			}
		}

		/// <summary>
		/// Обработчик события OnExit для окна команды. Освобождает ресурсы обработчика контролов.
		/// </summary>
		/// <param name="sender">Источник события.</param>
		/// <param name="e">Данные события.</param>
		private void OnCommandExit(object sender, ExitEventArgs e)
		{
			// The null-conditional covers the case where CreatePropertiesWindow got a null handler
			// and terminated.
			_controlsHandler?.Cleanup();
		}

		/// <summary>
		/// Обработчик события OnInitialize для окна команды. Создает окно свойств плагина,
		/// регистрирует обработчик изменения значений в контроле ввода и при старте
		/// инициализирует связь контрола ввода с параметрами плагина.
		/// </summary>
		/// <param name="sender">Источник события.</param>
		/// <param name="e">Данные события.</param>
		private void OnCommandInitialize(object sender, InitializeEventArgs e)
		{
			// This assignment goes through the State setter, which calls UpdateSelection. Because
			// _controlsHandler is still null at this point, that call only deselects everything.
			State = InputState.Default;

			CreatePropertiesWindow();

			// gearsPropertiesWindow is assigned before the handler is created, so it is set here
			// even when handler creation failed. UpdateSelection then reselects the bound objects.
			gearsPropertiesWindow.RedrawPreview();
			UpdateSelection();
		}

		/// <summary>
		/// Проверяет корректность да предварительно выделенных объектов связи.
		/// </summary>
		/// <param name="pinionSelectedObject">Объект, выделенный в курсоре для шестерни.</param>
		/// <param name="gearSelectedObject">Объект, выделенный в курсоре для колеса.</param>
		/// <returns>true - подходят, можно продолжать, false - не подходят, продолжать нельзя.</returns>
		private bool OnPreSelectBindingObject(Object3D pinionSelectedObject, Object3D gearSelectedObject)
		{
			// The pinion side uses the new pick if there is one, otherwise the bound object,
			// otherwise the bound LCS. Depth is updated only when that object is a face reference
			// for which TryGetCylinderFaceDepth succeeds, and its unit falls back to millimeters.
			var parameters = _controlsHandler.GearPair.Parameters;
			var pinionObject = pinionSelectedObject ?? _controlsHandler.GearPair.PinionObject.Value ?? _controlsHandler.GearPair.PinionLCS.Value;
			var topolReference = pinionObject as TopolReference;
			var pinionTopology = topolReference?.Topol as ModelFace;
			var pinionDepthUnit = parameters.PinionDepth.Unit ?? StandardUnits.Length.Millimeter;
			if (SelroLiaUtils.TryGetCylinderFaceDepth(pinionTopology, pinionDepthUnit, out var pinionDepth))
			{
				parameters.PinionDepth.Set(pinionDepth, null);
			}

			// A pinion pick passes null here, so the gear side falls back to its existing binding
			// and its depth may also be refreshed.
			var gearObject = gearSelectedObject ?? _controlsHandler.GearPair.GearObject.Value ?? _controlsHandler.GearPair.GearLCS.Value;
			var gearTopolReference = gearObject as TopolReference;
			var gearTopology = gearTopolReference?.Topol as ModelFace;
			var gearDepthUnit = parameters.GearDepth.Unit ?? StandardUnits.Length.Millimeter;
			if (SelroLiaUtils.TryGetCylinderFaceDepth(gearTopology, gearDepthUnit, out var gearDepth))
			{
				parameters.GearDepth.Set(gearDepth, null);
			}

			// With only one side known there is nothing to compare, so the pick is accepted after
			// the depth updates.
			if (pinionObject == null || gearObject == null)
			{
				return true;
			}

			// The axes are compared only when both normals resolve, and a null normal skips the
			// check. Non-colinear axes show an error and return false, so the caller keeps the old
			// reference.
			var pinionNorm = SelroLiaUtils.GetNormal(pinionObject);
			if (pinionNorm != null)
			{
				var gearNorm = SelroLiaUtils.GetNormal(gearObject);
				if (gearNorm != null && !pinionNorm.Colinear(gearNorm))
				{
					AlertUtils.ShowError(Resources.IDS_AxisYNotParallel);
					return false;
				}
			}

			// Every accepted pick with both sides present recomputes the center distance, in the
			// parameter's unit or in millimeters.
			var centerDistanceUnit = parameters.CenterDistance.Unit ?? StandardUnits.Length.Millimeter;
			var centerDistance = SelroLiaUtils.CalcDistanceByYParallel(pinionObject, gearObject, centerDistanceUnit);
			parameters.UpdateCenterDistance(centerDistance);

			return true;
		}

		/// <summary>
		/// Обработчик события OnKeyPressed. Обрабатывает нажатия на горячие клавиши окна команды.
		/// </summary>
		/// <param name="sender">Источник события.</param>
		/// <param name="e">Данные события.</param>
		private void GearCommand_KeyPressed(object sender, KeyEventArgs e)
		{
			var selected = e.SelectedObject;
			// A topology reference is replaced by a new reference created from its Topol. If Topol
			// is null or CreateReference yields null, the original object is kept.
			if (selected is TopolReference temp)
			{
				selected = temp.Topol?.CreateReference() ?? selected;
			}
			switch (e.Code)
			{
				case KeyCode.ENTER:
				case KeyCode.ENTER_GR:
					// In Default state Enter stores nothing and only refreshes the window and the
					// automenu.
					if (State != InputState.Default)
					{
						var selectedObject = selected as Object3D;
						switch (State)
						{
							case InputState.PinionObjectSelection:
								if (OnPreSelectBindingObject(selectedObject, null))
								{
									_controlsHandler.GearPair.PinionObject.SetReference(selectedObject);
								}
								break;
							case InputState.PinionLcsSelection:
								if (OnPreSelectBindingObject(selectedObject, null))
								{
									_controlsHandler.GearPair.PinionLCS.SetReference(selectedObject as LCS);
								}
								break;
							case InputState.GearObjectSelection:
								if (OnPreSelectBindingObject(null, selectedObject))
								{
									_controlsHandler.GearPair.GearObject.SetReference(selectedObject);
								}
								break;
							case InputState.GearLcsSelection:
								if (OnPreSelectBindingObject(null, selectedObject))
								{
									_controlsHandler.GearPair.GearLCS.SetReference(selectedObject as LCS);
								}
								break;
						}
					}
					// The window is refreshed even when a pick was rejected, and the return to
					// Default also reruns UpdateSelection.
					gearsPropertiesWindow.UpdateFromModel(_controlsHandler.GearPair);
					State = InputState.Default;
					UpdateAutomenu();
					break;

				case KeyCode.ESCAPE:
				case KeyCode.ESCAPE_GR:
					// Escape closes the command only from Default. In a picking state it just
					// cancels the pick and leaves the existing bindings untouched.
					switch (State)
					{
						case InputState.Default:
							Terminate();
							break;
						case InputState.PinionObjectSelection:
						case InputState.PinionLcsSelection:
						case InputState.GearObjectSelection:
						case InputState.GearLcsSelection:
							State = InputState.Default;
							break;
					}
					UpdateAutomenu();
					e.Handled = true;
					break;
				case KeyCode.KEY_P:
				{
					// Intermediate values are recalculated first so that the dialog opens with
					// current data. A second handler is built on the same GearPair over the
					// dialog's controls. The dialog is shown only if that handler exists, and the
					// main controls are refreshed only when the dialog is confirmed.
					_controlsHandler.RecalculateIntermediateParameters();
					var progress = new MainProgress(1, 2);
					progress.Step(Resources.IDS_OpenModalWindowMessage);
					var generalDialog = new GeneralDialog(_controlsHandler.GearPair, standardValuesLoader);
					var modalDialogControls = generalDialog.ModalDialogControls.Controls;
					progress.Step(Resources.IDS_PreviewBuildingMessage);
					var controlsHandler = ControlsHandler.NewInstance(_controlsHandler.GearPair, modalDialogControls, Owner, _document,
						materialLoader, standardValuesLoader, gearPairDefaults);
					progress.Dispose();
					if (controlsHandler != null && generalDialog.ShowDialog())
					{
						_controlsHandler.UpdateControlsFromModel();
						_controlsHandler.RecalculateIntermediateParameters();
					}
					// The temporary handler is cleaned up whether or not the dialog ran or was
					// confirmed.
					controlsHandler?.Cleanup();
					UpdateAutomenu();
					break;
				}
				case KeyCode.KEY_R:
					_controlsHandler.RebuildPreviewModelAndPlots();
					break;
				case KeyCode.F9:
					// F9 finishes only outside picking states, so a pending pick must be ended
					// first.
					if (State == InputState.Default)
					{
						GearingFinishedEditing(_document);
					}
					break;
				case KeyCode.KEY_F:
					PreviewGearing(_document);
					break;
			};
		}

		/// <summary>
		/// Обработчик события OnSelect. Обрабатывает события выделения объектов в окне команды.
		/// </summary>
		/// <param name="sender">Источник события.</param>
		/// <param name="e">Данные события.</param>
		private void GearCommand_Select(object sender, SelectEventArgs e)
		{
			// A new Selector is built from the current state on each event. In Default both flags
			// are false, so nothing is preselected or selected.
			var objectBinding = State == InputState.PinionObjectSelection || State == InputState.GearObjectSelection;
			var lcsBinding = State == InputState.PinionLcsSelection || State == InputState.GearLcsSelection;
			Selector selector = new Selector(objectBinding, lcsBinding);
			selector.Select(e);
		}

		/// <summary>
		/// Создает окно параметров плагина.
		/// </summary>
		protected void CreatePropertiesWindow()
		{
			// The progress has two steps, interface loading and preview building, and the using
			// block disposes it even on the early return.
			using (var progress = new MainProgress(1, 2))
			{
				progress.Step(Resources.IDS_InterfaceLoadingMessage);
				gearsPropertiesWindow = new GearsPropertiesWindow(standardValuesLoader);
				gearsPropertiesWindow.PropertiesHeaderType = PropertiesWindow.HeaderType.WithoutPictures;
				gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.ExecuteMain);
				gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Preview);
				gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.ExecuteCurrent);
				gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Cancel);
				gearsPropertiesWindow.HeaderButtonPressed += OnHeaderButtonPressed;
				var controls = gearsPropertiesWindow.PropertiesControls.Controls;
				// Each selection control maps to its own InputState through UpdateState.
				controls.BindingGridControl.Pinion.ObjectSelectControl.StateUpdated += OnPinionSelectionStateUpdated;
				controls.BindingGridControl.Pinion.LcsSelectControl.StateUpdated += OnPinionLcsSelectionStateUpdated;
				controls.BindingGridControl.Gear.ObjectSelectControl.StateUpdated += OnGearObjectSelectionStateUpdated;
				controls.BindingGridControl.Gear.LcsSelectControl.StateUpdated += OnGearLcsSelectionStateUpdated;

				PropertiesWindow = gearsPropertiesWindow;

				progress.Step(Resources.IDS_PreviewBuildingMessage);
				// The GearPair property is passed as it stands. If NewInstance returns null the
				// command terminates and OnRecalculate is never subscribed.
				_controlsHandler = ControlsHandler.NewInstance(GearPair, controls, Owner, _document, materialLoader, standardValuesLoader, gearPairDefaults);
				if (_controlsHandler == null)
				{
					Terminate();
					return;
				}
				_controlsHandler.OnRecalculate += OnRecalculate;
			}
		}

		private void OnGearLcsSelectionStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
		{
			UpdateState(e, InputState.GearLcsSelection);
		}

		private void OnGearObjectSelectionStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
		{
			UpdateState(e, InputState.GearObjectSelection);
		}

		private void OnPinionLcsSelectionStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
		{
			UpdateState(e, InputState.PinionLcsSelection);
		}

		private void OnPinionSelectionStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
		{
			UpdateState(e, InputState.PinionObjectSelection);
		}

		private void UpdateState(ObjectSelectControlStateUpdateEventArgs e, InputState newState)
		{
			// The start of an edit enters the picking state. Any other update copies the control
			// values into the gear pair and reselects, without changing State.
			if (e.HasNewEditBegun)
			{
				State = newState;
			}
			else
			{
				_controlsHandler.SyncGearPairWithControls();
				UpdateSelection();
			}
		}

		/// <summary>
		/// Обработчик события OnRecalculate. Меняет доступность кнопок заключения и с учетом того,
		/// можно ли заключить.
		/// </summary>
		/// <param name="message">
		/// Сообщение о том, что можно заключить.
		/// </param>
		private void OnRecalculate(ResultMessage message)
		{
			// The ExecuteMain header button and the F9 automenu button are both disabled or
			// enabled from the same LockCalculation flag.
			if (message.LockCalculation)
			{
				gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.ExecuteMain, false);
			}
			else
			{
				gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.ExecuteMain);
			}
			UpdateAutomenu(message.LockCalculation);
		}

		/// <summary>
		/// Выделяет модельные объекты фрагментов для шестерни и/или зубчатого колеса.
		/// </summary>
		/// <param name="pair">Зубчатая пара.</param>
		protected void SelectFragments3D(GearPair pair)
		{
			// Each side is selected only for its 3D build type, and a null result is ignored by
			// SelectObject.
			if (pair.Parameters.HasPinion3DBuildType())
			{
				SelectObject(SelroLiaUtils.GetSelectObject(pair.Pinion.Value));
			}

			if (pair.Parameters.HasGear3DBuildType())
			{
				SelectObject(SelroLiaUtils.GetSelectObject(pair.Gear.Value));
			}
		}

		/// <summary>
		/// Обновляет кнопки автоменю.
		/// </summary>
		protected virtual void UpdateAutomenu(bool lockOk = false)
		{
			List<Button> buttons = new List<Button>();
			// Any call without an argument, such as those from the key handler, shows Ok enabled
			// with Store style, whatever the last OnRecalculate reported.
			buttons.Add(new DefaultButton(DefaultButton.Kind.Ok, KeyCode.F9, lockOk ? Button.Style.Disabled : Button.Style.Store));
			buttons.Add(new DefaultButton(DefaultButton.Kind.Cancel));
			buttons.Add(new SeparatorButton());
			// Buttons 0 and 1 use KEY_R and KEY_F, which the key handler maps to preview rebuild
			// and PreviewGearing.
			buttons.Add(new SingleButton(0, KeyCode.KEY_R, Button.Style.Normal));
			buttons.Add(new SingleButton(1, KeyCode.KEY_F, Button.Style.Normal));
			buttons.Add(new SeparatorButton());
			// The last button shows Menu in Default and Current while a pick is in progress.
			buttons.Add(new DefaultButton(State == InputState.Default ? DefaultButton.Kind.Menu : DefaultButton.Kind.Current));
			Automenu = new Automenu(buttons.ToArray());
		}

		/// <summary>
		/// В данной команде ничего не делает. В унаследованных сопровождает заключение в документ.
		/// </summary>
		/// <param name="document">Документ для заключения расчета.</param>
		protected virtual void EditDocumentGearing(SelroLia.Model.Document document)
		{
			return;
		}

		/// <summary>
		/// В данной команде ничего не делает. В унаследованных завершает ввод и заключение расчета в документ.
		/// </summary>
		/// <param name="document">Документ для заключения расчета.</param>
		protected virtual void GearingFinishedEditing(SelroLia.Model.Document document)
		{
			// ExecuteMain and F9 both reach this hook.
			return;
		}

		/// <summary>
		/// В данной команде ничего не делает. В унаследованных сопровождает построения 3D представления.
		/// </summary>
		/// <param name="document">Документ для построения 3D представления.</param>
		protected virtual void PreviewGearing(SelroLia.Model.Document document)
		{
			return;
		}

		/// <summary>
		/// При нажатии кнопок окна свойств.
		/// </summary>
		/// <param name="sender">Источник события.</param>
		/// <param name="e">Данные события.</param>
		protected virtual void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
		{
			// ExecuteCurrent and Redraw rebuild the preview and plots, the same as the R key.
			// Buttons not listed are ignored.
			switch (e.Button)
			{
				case PropertiesWindowHeaderButton.ExecuteMain:
					GearingFinishedEditing(_document);
					break;
				case PropertiesWindowHeaderButton.Cancel:
					Terminate();
					break;
				case PropertiesWindowHeaderButton.ExecuteCurrent:
				case PropertiesWindowHeaderButton.Redraw:
					_controlsHandler.RebuildPreviewModelAndPlots();
					break;
				case PropertiesWindowHeaderButton.Preview:
					PreviewGearing(_document);
					break;
			}
		}

		/// <summary>
		/// Обновляет текущие выделение.
		/// </summary>
		protected virtual void UpdateSelection()
		{
			// Clearing first drops earlier picks, and then up to four bound references are
			// selected, with nulls skipped.
			_document.Selection.DeselectAll();
			if (_controlsHandler != null)
			{
				SelectObject(_controlsHandler.GearPair.PinionObject.Value);
				SelectObject(_controlsHandler.GearPair.PinionLCS.Value);
				SelectObject(_controlsHandler.GearPair.GearObject.Value);
				SelectObject(_controlsHandler.GearPair.GearLCS.Value);
			}
		}

		private InputState _state;

		/// <summary>
		/// Текущее состояние ввода для окна команды. При смене состояния
		/// автоматически обновляется текущее выделения в модели (через UpdateSelection()).
		/// </summary>
		public InputState State
		{
			get => _state;
			// Every assignment, even one with the same value, rebuilds the selection.
			set
			{
				_state = value;
				UpdateSelection();
			}
		}

		/// <summary>
		/// Read only when the handler is created. After that the code works through
		/// _controlsHandler.GearPair.
		/// </summary>
		internal GearPair GearPair { get; set; }
		protected GearsPropertiesWindow gearsPropertiesWindow;

		protected readonly Document _document;
		protected readonly GearPairDocumentDefault gearPairDefaults;
		protected readonly MaterialLoader materialLoader;
		protected readonly StandardValuesLoader standardValuesLoader;
		protected ControlsHandler _controlsHandler;
	}

	/// <summary>
	/// Sets e.Result from the binding flags. Object binding admits whole 3D objects, cylindrical
	/// faces, and planar faces with a circular edge. LCS binding admits only LCS objects.
	/// </summary>
	class Selector
	{
		private bool objectBinding;
		private bool lcsBinding;

		public Selector(bool objectBinding, bool lcsBinding)
		{
			this.objectBinding = objectBinding;
			this.lcsBinding = lcsBinding;
		}

		public void Select(SelroLia.Command.SelectEventArgs e)
		{
			var result = false;
			if (e.Mode == SelroLia.Command.SelectEventArgs.SelectMode.Preselect)
			{
				// The pattern 'is A or B' binds tighter than &&, so this reads as (objectBinding
				// and a 3D object or topology) or (lcsBinding and an LCS).
				if (objectBinding && e.GroupType is SelroLia.Model.ObjectType.Model3DObject or SelroLia.Model.ObjectType.Model3DTopol
                                  || lcsBinding && e.GroupType == SelroLia.Model.ObjectType.Lcs)
				{
					result = true;
				}
			}

			if (e.Mode == SelroLia.Command.SelectEventArgs.SelectMode.Select && e.Object != null)
			{
				if (objectBinding)
				{
					if (e.Object.GroupType == SelroLia.Model.ObjectType.Model3DObject)
					{
						result = true;
					}
					else if (e.Object.GroupType == SelroLia.Model.ObjectType.Model3DTopol)
					{
						if (e.Object is TopolReference reference)
						{
							if (reference.Topol is ModelFace face)
							{
								if (face.Surface is PlaneSurface)
								{
									// For example, the flat end of a shaft bounded by a circle is
									// accepted, while a rectangular flat face with only line edges
									// is rejected. Null edges and geometry count as non-matching.
									result = face.Edges.OfType<ModelEdge>().Any(edge => edge?.Geometry?.Curve is ModelCircleCurve);
								}
								else if (face.Surface is CylinderSurface)
								{
									result = true;
								}
							}
						}
					}
				}
				else
				{
					// This check is reached only when objectBinding is false.
					if (lcsBinding && e.Object.GroupType == SelroLia.Model.ObjectType.Lcs)
					{
						result = true;
					}
				}
			}

			// The result is always written, so anything not matched above is rejected.
			e.Result = result;
		}
	}

	/// <summary>
	/// The class <c>GeometricParameters</c> parameters that are on the Geometric Calculation tab.
	/// </summary>
	class GeometricParameters
	{
		/// <summary>
		/// Only ContourInput starts as a new instance. Every other property holds its type's
		/// default until assigned.
		/// </summary>
		public ContourInput ContourInput { get; set; } = new ContourInput();

        public TeethType TeethType { get; set; }

		public double HelicalAngle { get; set; }

		public Type MeshingType { get; set; }

		public double GearRatio { get; set; }

		public double CenterDistance { get; set; }

		public double Module { get; set; }

		public double MeshingAngle { get; set; }

		public ManufacturingVariant manufacturingVariant { get; set; }

		public double PinionTeethNumber { get; set; }

		public double GearTeethNumber { get; set; }

		public double PinionReferenceDiameter { get; set; }

		public double GearReferenceDiameter { get; set; }

		public double PinionWorkingPitchDiameter { get; set; }

		public double GearWorkingPitchDiameter { get; set; }

		public double EqualizationShiftCoefficient { get; set; }

		public double PinionTipDiameter { get; set; }

		public double GearTipDiameter { get; set; }

		public double PinionRootFormDiameter { get; set; }

		public double GearRootFormDiameter { get; set; }

		public double t { get; set; }

		public double PinionShiftCoefficient { get; set; }

		public double GearShiftCoefficient { get; set; }
	}
}
