/*
 * Edits an existing single-row planetary mechanism. The controls are the creation controls with
 * the satellite count disabled. Build deep-copies the operation's current mechanism, overlays the
 * control values and rebuilds it through SingleRowPlanetaryConstruction. On success the input is
 * refreshed and the command ends; on failure a warning is shown.
 */
using SelroLia.Command;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Команда, обновляющая модель однорядной планетарной передачи
    /// </summary>
    internal class EditSingleRowPlanetaryMechanismCommand : CreateMechanismCommand<SingleRowPlanetaryGear>
    {
        /// <summary>
        /// Operation that holds the mechanism being edited.
        /// </summary>
        ExternalOperation _externalOperation;

        /// <param name="ownerPlugin">Плагин</param>
        public EditSingleRowPlanetaryMechanismCommand(SelroLia.Plugin ownerPlugin, ExternalOperation externalOperation, Document document) : base(ownerPlugin, document)
        {
            _externalOperation = externalOperation;
        }

        public override IPropertiesData<SingleRowPlanetaryGear> NewControls()
        {
            var controls = new Mechanism.SinglePairMechanismControls(_standardValuesLoader);
            // The satellite count stays fixed while an existing mechanism is edited.
            controls.SatelliteGearCount.IsEnabled = false;
            return controls;
        }

        protected override void BuildMechanism()
        {
            // The base build does nothing, so only EditDocumentGearing runs.
            base.BuildMechanism();
            EditDocumentGearing();
        }

        private void EditDocumentGearing()
        {
            var nparam = new SingleRowPlanetaryGear();
            var planetaryGear = _externalOperation.ConstObject as SingleRowPlanetaryGear;
            // The deep copy starts from the stored mechanism, so values that the controls do not
            // write keep their current values.
            nparam.DeepAssign(planetaryGear);
            _controls.SaveFromControls(nparam);
            new SingleRowPlanetaryConstruction(_document, _owner, _externalOperation).RebuildMechanism(nparam, () =>
            {
                // On success the working input is recopied from the updated operation before the
                // command ends.
                _input = CreateSingleRowGear();
                Terminate();
            },
            () => AlertUtils.ShowWarning(Properties.Resources.IDS_MechanismCreationError));
        }

        protected override SingleRowPlanetaryGear GetDefaultInput()
        {
            return CreateSingleRowGear();
        }

        /// <summary>
        /// Copies values and then references, and revokes the references on the source so that they
        /// live on the returned copy.
        /// </summary>
        private SingleRowPlanetaryGear CreateSingleRowGear()
        {
            var nSWP = new SingleRowPlanetaryGear();
            var planetaryGear = _externalOperation.ConstObject as SingleRowPlanetaryGear;
            nSWP.Assign(planetaryGear);
            nSWP.ApplyReferences(planetaryGear);
            planetaryGear.RevokeReferences();
            return nSWP;
        }
    }
}
