/*
 * Base command for editing a worm gear pair. It builds the properties window with one tab per
 * dialog section and forwards selections to a WormDialogHandler. It also controls which model
 * objects can be picked while the worm or the wheel binding is being set. Entering a binding state
 * through State shows the feature and vertex filters and lets OnSelect accept suitable geometry,
 * which is checked against the other existing binding through WormBindingGeometry. The filter
 * state is static, loaded in the constructor and saved on exit. OnOk does nothing here.
 */
using System;
using System.Linq;
using SelroLia.Command;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin.Worm
{
	class BaseWormGearingCommand : BaseCommand
	{
		/// <summary>
		/// In Default no selection is accepted; each binding state names the binding slot a
		/// selected object fills.
		/// </summary>
		internal enum InputState
		{
			Default,
			WormBinding,
			WheelBinding
		}

		private InputState _state = InputState.Default;

		/// <summary>
		/// Setting State refreshes the document selection first and the visible filters second, so
		/// both follow the new state at once.
		/// </summary>
		public InputState State
		{
			get { return _state; }
			set 
			{ 
				_state = value;
				UpdateSelection();
				UpdateSelector();
			}
		}

		/// <summary>
		/// Static, so all worm commands share it: the state saved when one command exits is the one
		/// the next constructed command loads.
		/// </summary>
		protected static readonly SelectionFilterState _selectionFilterState = new SelectionFilterState(new ObjectType[]
		{
			ObjectType.Feature,
			ObjectType.Vertex
		});

		private const string GeometricParametersGroupId = "SelroLiaGearsPluginWormGeometricParameters";
		private const string MainGeometryParentGroupId = "SelroLiaGearsPluginWormMainGeometry";
		private const string NominalParametersParentGroupId = "SelroLiaGearsPluginWormNominal";
		private const string StandardizedParametersParentGroupId = "SelroLiaGearsPluginWormStandardized";
		private const string ToolParametersParentGroupId = "SelroLiaGearsPluginWormTool";
		private const string BindingParametersParentGroupId = "SelroLiaGearsPluginWormBinding";
		private const string CorrectionParamsParentGroupId = "SelroLiaGearsPluginWormCorrection";
		private const string PrecisionParamsParentGroupId = "SelroLiaGearsPluginWormPrecision";
		private const string AccuracyParentGroupId = "SelroLiaGearsPluginWormAccuracy";
		private const string StrengthParamsParentGroupId = "SelroLiaGearsPluginWormStrength";
		private const string StandardControllParamParentGroupId = "SelroLiaGearsPluginWormStandardControll";

		protected WormDialog _wormDialog;
		protected WormGearPair _object;
		protected WormDialogHandler _dialogHandler;

		internal BaseWormGearingCommand(TFGearsPlugin gearsPlugin, Document document) : base(gearsPlugin, document)
		{
			Select += OnSelect;
			_selectionFilterState.LoadState(this);
		}

		/// <summary>
		/// Hides the base OnSelect; the constructor subscribes this method to Select. e.Result
		/// stays false unless a case below sets isCorrect. As a result, Default state, any other
		/// select mode and a null preselect object are all rejected.
		/// </summary>
		new private void OnSelect(object sender, SelectEventArgs e)
		{
			bool isBindingState = State == InputState.WheelBinding || State == InputState.WormBinding; 
			bool isCorrect = false;
			if (e.Mode == SelectEventArgs.SelectMode.Pick)
			{
				// A picked face is checked against the Vertex filter, because the filter list
				// holds only Feature and Vertex.
				var selectedType = e.GroupType == ObjectType.Model3DFace ? ObjectType.Vertex : e.GroupType;
				if (!_selectionFilterState.CanSelect(this, selectedType))
				{
					e.Result = false;
					return;
				}
				// In a binding state, a pick accepts any face or feature without the geometry
				// check below, which runs only on preselect.
				if (isBindingState)
				{
					if (e.GroupType == ObjectType.Model3DFace || e.GroupType == ObjectType.Feature)
						isCorrect = true;
				}
			}

			if (e.Mode == SelectEventArgs.SelectMode.Preselect && !(e.Object is null))
			{
				if (isBindingState)
				{
					if (e.Object.GroupType == ObjectType.Feature)
						isCorrect = true;
					else if (e.Object.GroupType == ObjectType.Model3DFace)
					{
						// A face qualifies if it is a plane with at least one circular edge, or if
						// it is a cylinder; any other surface leaves isCorrect false.
						if (e.Object is SelroLia.Model.Model3D.TopolReference top)
						{
							if (top.Topol is SelroLia.Model.Model3D.Geometry.ModelFace modelFace)
							{
								var surface = modelFace.Surface;

								switch (surface)
								{
									case SelroLia.Model.Model3D.Geometry.PlaneSurface _:
										isCorrect = modelFace.Edges.OfType<SelroLia.Model.Model3D.Geometry.ModelEdge>()
											.Any(edge => edge.Curve is SelroLia.Model.Model3D.Geometry.CircleCurve);
										break;

									case SelroLia.Model.Model3D.Geometry.CylinderSurface _:
										isCorrect = true;
										break;
								}
							}
						}
					}
				}

				// The candidate replaces only the binding being edited, and the other keeps its
				// stored value, so the pair is validated as it would be after the pick. For
				// example, in WheelBinding state the stored worm binding is kept and e.Object
				// becomes the wheel binding.
				if (isCorrect)
				{
					ModelObject wormBinding = _object.WormBinding.Value;
					ModelObject wheelBinding = _object.WheelBinding.Value;
					switch (State)
					{
						case InputState.WormBinding:
							wormBinding = e.Object;
							break;
						case InputState.WheelBinding:
							wheelBinding = e.Object;
							break;
					}

					var bindingGeometry = new WormBindingGeometry(wormBinding, wheelBinding, Document);
					isCorrect = bindingGeometry.IsCorrect();
				}
			}

			e.Result = isCorrect;
		}

		protected override void OnCommandExit(object sender, ExitEventArgs e)
		{
			base.OnCommandExit(sender, e);
			_selectionFilterState.SaveState(this);
			// Null-conditional because the handler exists only after the properties window has
			// been created.
			_dialogHandler?.Diagnostics.ClearMessages();
		}

		protected override void OnObjectSelected(ModelObject selectedObject)
		{
			base.OnObjectSelected(selectedObject);
			_dialogHandler.OnObjectSelected(selectedObject);
			// Runs after the handler has taken the selection, so the refreshed menu and buttons
			// reflect it.
			ReinitAutomenuAndButtons();
		}

		protected override void OnCommandPreInitialize(object sender, InitializeEventArgs e)
		{
			base.OnCommandPreInitialize(sender, e);
			// The pair is created here because CreatePropertiesWindow hands _object to the dialog
			// handler.
			_object = CreateNewObject();
		}

		/// <summary>
		/// Virtual so that derived commands can preset the new pair's input; this base version
		/// returns a bare pair.
		/// </summary>
		protected virtual WormGearPair CreateNewObject()
		{
			return new WormGearPair();

		}

		/// <summary>
		/// The dialog and its handler are created together, which ties the handler to the current
		/// _object. The Nominal tab is the only one appended with the extra true argument.
		/// </summary>
		protected override PropertiesWindow CreatePropertiesWindow()
		{
			_wormDialog = new WormDialog();
			_dialogHandler = new WormDialogHandler(this, _wormDialog, _object, Document);
			PropertiesWindow propertiesWindow = new PropertiesWindow();
			propertiesWindow.AppendTab(GeometricParametersGroupId, _wormDialog.GeometricParametersParent,
				Properties.Resources.IDS_WormGearing_Geometry_Title);
			propertiesWindow.AppendTab(MainGeometryParentGroupId, _wormDialog.MainGeometryParent,
				Properties.Resources.IDS_WormGearing_Main_Title);
			propertiesWindow.AppendTab(NominalParametersParentGroupId, _wormDialog.NominalParametersParent,
				Properties.Resources.IDS_WormGearing_Nominal, true);
			propertiesWindow.AppendTab(StandardizedParametersParentGroupId, _wormDialog.StandardizedParametersParent,
				Properties.Resources.IDS_WormGearing_Standardized);
			propertiesWindow.AppendTab(BindingParametersParentGroupId, _wormDialog.BindingParams.Parent,
				Properties.Resources.IDS_WormGearing_Binding);
			propertiesWindow.AppendTab(ToolParametersParentGroupId, _wormDialog.ToolParamsParent,
				Properties.Resources.IDS_WormGearing_Tool);
			propertiesWindow.AppendTab(CorrectionParamsParentGroupId, _wormDialog.CorrectionParamsParent,
				Properties.Resources.IDS_WormGearing_Correction);
			propertiesWindow.AppendTab(AccuracyParentGroupId, _wormDialog.AccuracyDialog.Parent,
				Properties.Resources.IDS_WormGearing_Accuracy);
			propertiesWindow.AppendTab(StandardControllParamParentGroupId, _wormDialog.StandardControllDialog.Parent,
				Properties.Resources.IDS_WormGearing_StandardControll);
			propertiesWindow.AppendTab(StrengthParamsParentGroupId, _wormDialog.StrengthParams.Parent,
				Properties.Resources.IDS_WormGearing_Strength);
			propertiesWindow.AppendTab(PrecisionParamsParentGroupId, _wormDialog.PrecisionParamsParent,
				Properties.Resources.IDS_WormGearing_Precision);

			return propertiesWindow;
		}

		/// <summary>
		/// Clears the document selection, then reselects whatever the pair reports as selectable.
		/// </summary>
		protected override void UpdateSelection()
		{
			base.UpdateSelection();
			Document.Selection.DeselectAll();
			foreach (var obj in _object.GetSelectableObjects())
				SafeSelectObject(obj);
		}

		/// <summary>
		/// Empty in the base command; derived commands do the building.
		/// </summary>
		protected override void OnOk() { }

		protected override bool CanExecuteOk()
		{
			// OK stays available until a handler exists; after that, the handler decides.
			return _dialogHandler?.CanOk() ?? true;
		}

		private void UpdateSelector()
		{
			// Both binding states show the Feature and Vertex filters; every other state shows
			// none.
			if (_state == InputState.WormBinding ||_state ==InputState.WheelBinding)
			{
				_selectionFilterState.SetVisibleFilters(this, new[] { ObjectType.Feature, ObjectType.Vertex });
				return;
			}	
			_selectionFilterState.SetVisibleFilters(this, Enumerable.Empty<ObjectType>());
		}
	}
}
