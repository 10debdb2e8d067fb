/*
 * Generic base for interactive commands that edit a TInput mechanism description in a properties
 * window and then build gears in the document. On Initialize it creates the default input and the
 * controls, loads one into the other, wires the control events and sets up the window and the
 * automenu. Keys, header buttons and selection-control events move the command between the
 * Default, ObjectSelection and LcsSelection states. Every state change re-runs UpdateSelection, so
 * the document highlight follows the bound objects. _input is the shared working copy: handlers
 * save control values into it before a change and reload the controls from it afterwards.
 * Subclasses supply the default input, the controls, the build step and the binding setters.
 */
using System.Collections.Generic;
using System.Windows;
using SelroLia.Command;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal abstract class CreateMechanismCommand<TInput> : PluginCommand
    {
        protected readonly SelroLia.Plugin _owner;
        protected readonly Document _document;
        protected readonly MaterialLoader _materialLoader;
        protected readonly StandardValuesLoader _standardValuesLoader;
        protected readonly BackgroundOperationHandler _backgroundOperationHandler;
        protected readonly GearPairDocumentDefault _gearPairDocumentDefault;

        /// <summary>
        /// Working copy of the mechanism parameters. Handlers save the controls into it before
        /// changing it and load it back afterwards, so the window and this object stay in step.
        /// </summary>
        protected TInput _input;
        /// <summary>
        /// Side-panel controls created on Initialize. ShowParametersDialog creates a separate
        /// instance for the modal dialog.
        /// </summary>
        protected IPropertiesData<TInput> _controls;
        private PropertiesWindow propertiesWindow;
        /// <summary>
        /// Current picking mode. Write it through State, not directly, so that the document
        /// selection is refreshed.
        /// </summary>
        private InputState state;
        protected abstract TInput GetDefaultInput();
        public abstract IPropertiesData<TInput> NewControls();

        /// <summary>
        /// Every assignment, including one to the same value, calls UpdateSelection. Overrides of
        /// that method therefore run on each mode change.
        /// </summary>
        public InputState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
                UpdateSelection();
            }
        }

        /// <summary>
        /// Only creates the helpers and hooks the events. _input and _controls stay at their
        /// default values until Initialize fires.
        /// </summary>
        public CreateMechanismCommand(SelroLia.Plugin ownerPlugin, Document document) : base(ownerPlugin)
        {
            _owner = ownerPlugin;
            _document = document;
            _materialLoader = new MaterialLoader(document);
            _standardValuesLoader = StandardValuesLoader.Instance;
            _backgroundOperationHandler = new BackgroundOperationHandler();
            _gearPairDocumentDefault = new GearPairDocumentDefault(document);

            // These handlers are added in the base constructor, before any handler a derived
            // constructor adds. CreatePinionCommand.OnInitialize reads PropertiesWindow, which
            // OnCommandInitialize assigns.
            Initialize += new InitializeEventHandler(OnCommandInitialize);
            KeyPressed += new KeyEventHandler(OnCommandKeyPressed);
            Select += new SelectEventHandler(OnSelect);
        }
        protected void OnLcsSelectionUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            UpdateState(e, InputState.LcsSelection);
        }

        protected void OnObjectSelectionStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            UpdateState(e, InputState.ObjectSelection);
        }

        /// <summary>
        /// When a selection control has just begun an edit, the command switches to the matching
        /// picking mode and stops there. Otherwise a finished change is passed through _input and
        /// back into the controls, and the highlight is refreshed.
        /// </summary>
        private void UpdateState(ObjectSelectControlStateUpdateEventArgs e, InputState newState)
        {
            if (e.HasNewEditBegun)
            {
                State = newState;
                return;
            }

            if (e.HasRemovedObjects)
            {
                _controls.GetSelectControl().ClearEnable();
            }

            // Saving and then reloading makes the controls show the binding as it is now stored in
            // _input.
            _controls.SaveFromControls(_input);
            _controls.LoadData(_input);

            UpdateSelection();
        }

        protected virtual void OnControlsInputChanged(object sender, System.EventArgs e)
        {
            _controls.UpdateAvailability();
        }

        private void OnSelect(object sender, SelectEventArgs e)
        {
            // The state chooses what can be picked. In Default both flags are false.
            var isObjectSelection = State == InputState.ObjectSelection;
            var isLcsSelection = State == InputState.LcsSelection;
            var selector = new Selector(isObjectSelection, isLcsSelection);
            selector.Select(e);
        }

        /// <summary>
        /// Return/OK commits the picked object to the binding for the current mode and returns to
        /// Default. Escape/Cancel leaves a picking mode or, from Default, ends the command. Func2
        /// builds and P opens the parameters dialog. Keys not listed here, such as F, leave
        /// e.Handled false so that overrides can react to them.
        /// </summary>
        protected virtual void OnCommandKeyPressed(object sender, KeyEventArgs e)
        {
            switch (e.Code)
            {
                case KeyCode.Return:
                case KeyCode.PropertyManager_Ok:
                    var selectedObject = ((CursorEventArgs)e).SelectedObject;
                    // A topology reference is swapped for a fresh reference created from its
                    // topology. If Topol is null or CreateReference returns null, the original
                    // object is kept.
                    if (selectedObject is TopolReference reference)
                    {
                        selectedObject = reference.Topol?.CreateReference() ?? selectedObject;
                    }
                    switch (State)
                    {
                        case InputState.ObjectSelection:
                            // Control edits are saved before the binding changes, because the
                            // LoadData that follows would otherwise overwrite them. The as-cast
                            // passes null to the setter when the picked object is not an Object3D.
                            _controls.SaveFromControls(_input);
                            UpdateInputBindingObject(selectedObject as Object3D);
                            _controls.LoadData(_input);
                            break;
                        case InputState.LcsSelection:
                            _controls.SaveFromControls(_input);
                            UpdateInputBindingLcs(selectedObject as LCS);
                            _controls.LoadData(_input);
                            break;
                        case InputState.Default:
                        default:
                            break;
                    }
                    // Going back to Default also refreshes the selection through the State setter.
                    State = InputState.Default;
                    UpdateAutomenu();
                    e.Handled = true;
                    break;
                case KeyCode.Escape:
                case KeyCode.PropertyManager_Cancel:
                    switch (State)
                    {
                        // Only in Default does Escape end the command. In a picking mode it only
                        // leaves picking.
                        case InputState.Default:
                            Terminate();
                            break;
                        case InputState.ObjectSelection:
                        case InputState.LcsSelection:
                            State = InputState.Default;
                            break;
                    }
                    UpdateAutomenu();
                    e.Handled = true;
                    break;
                case KeyCode.PropertyManager_Func2:
                    BuildMechanism();
                    e.Handled = true;
                    break;
                case KeyCode.P:
                    ShowParametersDialog();
                    UpdateAutomenu();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Base menu layout: create (bound to Func2), parameters, a separator, then cancel. Pinion
        /// commands override this to add an F button.
        /// </summary>
        protected virtual void UpdateAutomenu()
        {
            var buttons = new List<Button>();
            buttons.Add(new DefaultButton(DefaultButton.Kind.CreateOperationButton, KeyCode.PropertyManager_Func2, Button.Style.Normal));
            buttons.Add(new DefaultButton(DefaultButton.Kind.ParametersButton));
            buttons.Add(new SeparatorButton());
            buttons.Add(new DefaultButton(DefaultButton.Kind.CancelOperationButton));
            Automenu = new Automenu(buttons.ToArray());
        }

        /// <summary>
        /// The order matters. _input must exist before LoadData, and the window comes from the
        /// controls before CreatePropertiesWindow configures it. Control event handlers are
        /// attached only after the first load and the availability update.
        /// </summary>
        private void OnCommandInitialize(object sender, InitializeEventArgs e)
        {
            _input = GetDefaultInput();
            _controls = NewControls();
            propertiesWindow = _controls.SetupPropertiesWindow();
            _controls.LoadData(_input);
            _controls.UpdateAvailability();
            _controls.InputChanged += new System.EventHandler(OnControlsInputChanged);
            _controls.GetSelectControl().ObjectSelectControl.StateUpdated += new System.EventHandler<SelroLia.Dialogs.ObjectSelectControlStateUpdateEventArgs>(OnObjectSelectionStateUpdated);
            _controls.GetSelectControl().LcsSelectControl.StateUpdated += new System.EventHandler<SelroLia.Dialogs.ObjectSelectControlStateUpdateEventArgs>(OnLcsSelectionUpdated);
            UpdateSelection();
            UpdateAutomenu();
            CreatePropertiesWindow();
        }

        /// <summary>
        /// Null is ignored, so unbound slots can be passed in directly.
        /// </summary>
        protected void SelectObject(ModelObject obj)
        {
            if (obj != null)
            {
                _document.Selection.Select(obj);
            }
        }

        /// <summary>
        /// F12 (build) and F3 (terminate) are enabled; F2 and F4 are disabled. Pinion commands turn
        /// F4 back on in their own Initialize handler.
        /// </summary>
        private void CreatePropertiesWindow()
        {
            propertiesWindow.PropertiesHeaderType = PropertiesWindow.HeaderType.General;
            propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.F12, true);
            propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.F4, false);
            propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.F2, false);
            propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.F3, true);
            propertiesWindow.HeaderButtonPressed += new PropetiesWindowHeaderButtonPressedEventHandler(OnHeaderButtonPressed);
            PropertiesWindow = propertiesWindow;
        }

        /// <summary>
        /// Only F12 and F3 are handled here. Overrides call this first and then handle F4.
        /// </summary>
        protected virtual void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
        {
            switch (e.Button)
            {
                case PropertiesWindowHeaderButton.F12:
                    BuildMechanism();
                    break;
                case PropertiesWindowHeaderButton.F3:
                    Terminate();
                    break;
            }
        }

        /// <summary>
        /// Intermediate parameters and material parameters are filled in before GearingConstruction
        /// builds the gearing from the pair.
        /// </summary>
        protected void CreateGearPair(GearPair pair)
        {
            var calculationPoints = CalculationVariants.GetItems(pair);
            pair.Parameters.AssignIntermediateParameters(calculationPoints);
            _materialLoader.ReloadMaterialParameters(pair);

            GearingConstruction.CreateNewGearing(_document, pair, Owner);
        }

        /// <summary>
        /// The current panel values are saved into backup, and a second controls instance shows
        /// them as a modal dialog. Only when the dialog returns true are its values saved back and
        /// reloaded into the side panel.
        /// </summary>
        protected virtual void ShowParametersDialog()
        {
            var backup = _input;
            _controls.SaveFromControls(backup);

            var dialog = NewControls();
            var modalDialog = dialog.SetupModalDialog();
            dialog.LoadData(backup);
            dialog.UpdateAvailability();

            if (modalDialog.ShowDialog())
            {
                dialog.SaveFromControls(backup);
                _controls.LoadData(backup);
            }
        }

        /// <summary>
        /// Clears the whole document selection. Overrides call this first and then reselect their
        /// bound objects.
        /// </summary>
        protected virtual void UpdateSelection()
        {
            _document.Selection.DeselectAll();
        }

        /// <summary>
        /// Default means nothing is being picked. ObjectSelection makes Return bind an Object3D,
        /// and LcsSelection makes it bind an LCS.
        /// </summary>
        internal enum InputState
        {
            Default,
            ObjectSelection,
            LcsSelection
        }

        /// <summary>
        /// Highlights the pinion and the gear independently, each only when the pair's parameters
        /// enable a 3D build for that part.
        /// </summary>
        protected void SelectFragments3D(GearPair pair)
        {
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
        /// Called by Func2 and the F12 header button. The base does nothing.
        /// </summary>
        protected virtual void BuildMechanism()
        {
        }

        /// <summary>
        /// Called when Return/OK commits a pick in LcsSelection mode. The base ignores the value.
        /// </summary>
        protected virtual void UpdateInputBindingLcs(LCS lcs)
        {
        }

        /// <summary>
        /// Called when Return/OK commits a pick in ObjectSelection mode. The object is null when
        /// the pick was not an Object3D.
        /// </summary>
        protected virtual void UpdateInputBindingObject(Object3D object3D)
        {
        }
    }
}
