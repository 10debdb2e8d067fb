/*
 * Creates a single-row planetary mechanism. Build saves the controls into the input and runs the
 * parameter calculation through the background handler. When results arrive, a chooser window
 * lists them. The chosen variant is expanded into sun, crown and satellite gear pairs, built as
 * one batch, and wrapped in a mechanism operation that references the built gearings. An empty
 * result shows a warning instead.
 */
using System.Linq;
using SelroLia.Command;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class CreateSingleRowMechanismCommand : CreateMechanismCommand<SingleRowPlanetaryGear>
    {
        public CreateSingleRowMechanismCommand(SelroLia.Plugin OwnerPlugin, Document document) : base(OwnerPlugin, document)
        {
        }

        protected override void BuildMechanism()
        {
            _controls.SaveFromControls(_input);

            // The same calculation instance both produces the variants and later fills the gear
            // pairs for the chosen one.
            var calculation = new SingleRowPlanetaryGearCalculation(_standardValuesLoader);
            // The first delegate produces the results, and the second one receives them.
            _backgroundOperationHandler.Start(
                () => calculation.CalculateParam(_input),
                (results) =>
                {
                    if (results.Any())
                    {
                        var dialog = new Interface.MechanismChooserWindow();
                        var vm = new Interface.MechanismChooserWindowVM(results);
                        dialog.VM = vm;
                        // Comparing with true treats false or null as a cancellation, and nothing
                        // is built then.
                        if (dialog.ShowDialog() == true)
                        {
                            var selection = vm.SelectedItem;
                            var pairs = new SingleRowGearPairs();
                            calculation.FillGearPairs(selection, pairs);
                            CreatePairs(pairs, selection);
                        }
                    }
                    else
                    {
                        AlertUtils.ShowWarning(Properties.Resources.IDS_MechanismCreationError);
                    }
                    // The selection is refreshed whether the build succeeded, was cancelled or
                    // found no results.
                    UpdateSelection();
                }, true);
        }

        /// <summary>
        /// The order of AddPair fixes the link indices: the sun is links[0], the crown links[1],
        /// and satellite k is links[k + 2]. With three satellites they use links 2 to 4, labelled
        /// (1/3) to (3/3).
        /// </summary>
        private void CreatePairs(SingleRowGearPairs pairs, SingleRowPlanetaryGear planetaryGear)
        {
            var builder = new GearingBatchBuilder(_document, Owner, Properties.Resources.IDS_CreateSingleRowMechanism);
            builder.AddPair(pairs.Sun, Properties.Resources.IDS_SunCalculation);
            builder.AddPair(pairs.Crown, Properties.Resources.IDS_CrownCalculation);
            var number = 1;
            foreach (var satellite in pairs.Satellites)
            {
                builder.AddPair(satellite, $"{Properties.Resources.IDS_SatelliteCalculation} ({number++}/{pairs.Satellites.Count})");
            }

            var links = builder.BuildPairs(false);

            var planetaryGearManual = new SingleRowPlanetaryGear();
            // A new mechanism object is wrapped in an ExternalOperation and replaced by that
            // operation's VolatileObject. All later changes go to that object.
            planetaryGearManual = new ExternalOperation(planetaryGearManual, _document, _owner).VolatileObject as SingleRowPlanetaryGear;
            // Values and references come from the chosen variant. The gear slots are then pointed
            // at the gearings that were just built.
            planetaryGearManual.Assign(planetaryGear);
            planetaryGearManual.ApplyReferences(planetaryGear);
            planetaryGearManual.SunGear.SetReference(links[0]);
            planetaryGearManual.CrownGear.SetReference(links[1]);
            for (int i = 0; i < pairs.Satellites.Count; i++)
            {
                planetaryGearManual.Satellites.SetReference(links[i + 2], i);
            }

            // The chosen variant gives up its references once the operation object holds them.
            planetaryGear.RevokeReferences();

            // EndChanges is called last, after all gearings and the operation object are set up.
            _document.EndChanges();
        }

        protected override void UpdateInputBindingLcs(LCS lcs)
        {
            _input.BindingLcs.SetReference(lcs);
        }

        protected override void UpdateInputBindingObject(Object3D object3D)
        {
            _input.BindingObject.SetReference(object3D);
        }

        protected override void UpdateSelection()
        {
            base.UpdateSelection();
            SelectObject(_input.BindingObject.Value);
            SelectObject(_input.BindingLcs.Value);
        }

        /// <summary>
        /// Only the contour and module standards are taken from the document gear defaults.
        /// Everything else keeps the values of a new object.
        /// </summary>
        protected override SingleRowPlanetaryGear GetDefaultInput()
        {
            var val = new SingleRowPlanetaryGear();
            var npair = _gearPairDocumentDefault.Load();
            val.Parameters.ContourStandard = npair.Parameters.ContourStandard;
            val.Parameters.ModuleStandard = npair.Parameters.ModuleStandard;
            return val;
        }

        public override IPropertiesData<SingleRowPlanetaryGear> NewControls()
        {
            return new Mechanism.SinglePairMechanismControls(_standardValuesLoader);
        }
    }
}
