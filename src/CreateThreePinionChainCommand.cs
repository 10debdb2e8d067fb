/*
 * Creates a chain of three gears as two gear pairs. Build saves the controls into the
 * ThreePinionChain input and calculates the variants through the background handler. A chooser
 * window then picks one of them. The chosen variant is filled into two pairs, built as a batch,
 * and linked from an operation object. An empty result shows a warning.
 */
using System.Linq;
using SelroLia.Command;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class CreateThreePinionChainCommand : CreateMechanismCommand<ThreePinionChain>
    {
        public CreateThreePinionChainCommand(SelroLia.Plugin OwnerPlugin, SelroLia.Model.Document document) : base(OwnerPlugin, document)
        {
        }

        public override IPropertiesData<ThreePinionChain> NewControls()
        {
            return new ThreePinionChainControls(_standardValuesLoader);
        }

        protected override void BuildMechanism()
        {
            _controls.SaveFromControls(_input);

            // This one instance computes the variants and then fills the pairs for the chosen one.
            var calculation = new ThreePinionChainCalculation(_standardValuesLoader);
            _backgroundOperationHandler.Start(
                () => calculation.CalculateParam(_input),
                (results) =>
                {
                    if (results.Any())
                    {
                        var dialog = new Interface.ThreePinionMechanismChooserWindow();
                        var vm = new ThreeGearChooserVM(results);
                        dialog.VM = vm;
                        // Comparing with true treats false or null as a cancellation.
                        if (dialog.ShowDialog() == true)
                        {
                            var selection = vm.SelectedItem;
                            var pairs = new ThreePinionChainPairs();
                            calculation.FillGearPairs(selection, pairs);
                            CreatePairs(pairs, selection);
                        }
                    }
                    else
                    {
                        AlertUtils.ShowWarning(Properties.Resources.IDS_MechanismCreationError);
                    }

                    // The selection is refreshed on every completion path.
                    UpdateSelection();
                }, true);
        }

        /// <summary>
        /// The first pair becomes links[0] and the second becomes links[1], in the order they were
        /// added.
        /// </summary>
        private void CreatePairs(ThreePinionChainPairs pairs, ThreePinionChain chain)
        {
            var builder = new GearingBatchBuilder(_document, Owner, Properties.Resources.IDS_CreateThreePinionChain);
            builder.AddPair(pairs.First, Properties.Resources.IDS_GearingBuildMessage);
            builder.AddPair(pairs.Second, Properties.Resources.IDS_GearingBuildMessage);

            var links = builder.BuildPairs(false);

            // The chosen chain itself is handed to ExternalOperation. Its volatile object is then
            // assigned values and references from that chain.
            var threePinionManual = new ExternalOperation(chain, _document, _owner).VolatileObject as ThreePinionChain;
            threePinionManual.Assign(chain);
            threePinionManual.ApplyReferences(chain);
            threePinionManual.FirstPair.SetReference(links[0]);
            threePinionManual.SecondPair.SetReference(links[1]);
            // References are revoked on the chosen chain once the operation object holds them.
            chain.RevokeReferences();

            _document.EndChanges();
        }

        /// <summary>
        /// Only the contour and module standards come from the document gear defaults.
        /// </summary>
        protected override ThreePinionChain GetDefaultInput()
        {
            var val = new ThreePinionChain();
            var npair = _gearPairDocumentDefault.Load();
            val.Parameters.ContourStandard = npair.Parameters.ContourStandard;
            val.Parameters.ModuleStandard = npair.Parameters.ModuleStandard;
            return val;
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
    }
}
