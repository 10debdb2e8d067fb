/*
 * Connects four default-parameter buttons to a GearPairDocumentDefault store. Choosing standard or
 * user defaults switches the store and copies its parameters into the gearing's pair. It then
 * refreshes the controls and materials and recomputes the intermediate parameters. Saving writes
 * the current control values as user defaults. Deleting removes them and switches back to
 * standard. After each action, the choose-user and delete buttons are enabled only while user
 * defaults exist.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
    internal class DefaultParametersHandler
    {
        private readonly GearPairDocumentDefault _gearPairDefaults;
        private readonly Controls _controls;
        private readonly AnimationGearing _gearing;
        private readonly MaterialHandler _materialHandler;
        private readonly ControlsHandler _controlsHandler;

        public DefaultParametersHandler(GearPairDocumentDefault gearPairDefaults, Controls controls,
                                        AnimationGearing gearing, MaterialHandler materialHandler, ControlsHandler controlsHandler)
        {
            _gearPairDefaults = gearPairDefaults;
            _controls = controls;
            _gearing = gearing;
            _materialHandler = materialHandler;
            _controlsHandler = controlsHandler;
            controls.ChooseStandardParametersButton.Clicked += OnChooseStandardParameters;
            controls.ChooseUserParametersButton.Clicked += OnChooseUserParameters;
            controls.SaveUserParametersButton.Clicked += OnSaveUserParameters;
            controls.DeleteUserParametersButton.Clicked += OnDeleteUserParameters;
            // Sets the button states at construction so they match the stored defaults before any
            // click.
            UpdateVisibility();
        }

        private void UpdateVisibility()
        {
            _controls.ChooseUserParametersButton.IsEnabled = _gearPairDefaults.HasUserParameters();
            _controls.DeleteUserParametersButton.IsEnabled = _gearPairDefaults.HasUserParameters();
        }

        private void OnChooseStandardParameters(object sender, BaseEventArgs e)
        {
            _gearPairDefaults.ChooseStandardParameters();
            LoadParameters();
            UpdateVisibility();
            _controlsHandler.RecalculateIntermediateParameters();
        }

        private void OnChooseUserParameters(object sender, BaseEventArgs e)
        {
            _gearPairDefaults.ChooseUserParameters();
            LoadParameters();
            UpdateVisibility();
            _controlsHandler.RecalculateIntermediateParameters();
        }

        private void LoadParameters()
        {
            GearPair currentGearPair = _gearing.GearPair;
            GearPair loadedGearPair = _gearPairDefaults.Load();

            // Copies into the existing pair object rather than replacing it, so the gearing keeps
            // the same GearPair reference.
            currentGearPair.LoadOnlyParameters(loadedGearPair);
            _controls.UpdateFromModel(currentGearPair);
            _materialHandler.ReloadGearPairMaterials(currentGearPair);
        }

        private void OnSaveUserParameters(object sender, BaseEventArgs e)
        {
            // Control values are written into the pair first, so unsaved edits are included in the
            // stored defaults.
            _controls.UpdateGearPairFromControls(_gearing.GearPair);
            _gearPairDefaults.SaveUserParameters(_gearing.GearPair);
            UpdateVisibility();
        }

        private void OnDeleteUserParameters(object sender, BaseEventArgs e)
        {
            _gearPairDefaults.DeleteUserDefaults();
            // Switches the store to standard parameters. The controls and the pair keep their
            // current values until a choose button is clicked.
            _gearPairDefaults.ChooseStandardParameters();
            UpdateVisibility();
        }
    }
}
