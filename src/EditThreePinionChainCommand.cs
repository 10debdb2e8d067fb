/*
 * Edits an existing three-pinion chain held in the operation's const object. The command starts
 * from a copy of that object, lays the control values over it, and passes it to
 * ThreePinionChainConstruction for background recalculation. The construction recomputes the chain
 * from its module, fills the two const gear pairs, and queues them in a GearingBatchEditor. Once
 * they are rebuilt, it writes the source and the pairs into the operation's volatile object. On
 * success the command reloads its input, terminates and refreshes the selection; on failure it
 * shows a warning.
 */
using System.Linq;

using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class EditThreePinionChainCommand : CreateMechanismCommand<ThreePinionChain>
    {
        private ExternalOperation _externalOperation;

        public EditThreePinionChainCommand(SelroLia.Plugin ownerPlugin, ExternalOperation externalOperation, Document document) : base(ownerPlugin, document)
        {
            this._externalOperation = externalOperation;
        }

        public override IPropertiesData<ThreePinionChain> NewControls()
        {
            return new ThreePinionChainControls(_standardValuesLoader);
        }

        protected override void BuildMechanism()
        {
            base.BuildMechanism();

            EditDocumentGearing();
        }

        private void EditDocumentGearing()
        {
            // Control values are saved into a new object assigned from the const object, not into
            // the const object itself, which CreateThreePinionChain reads again after the rebuild.
            var restoreInput = new ThreePinionChain();
            var constObj = _externalOperation.ConstObject as ThreePinionChain;
            restoreInput.DeepAssign(constObj);
            _controls.SaveFromControls(restoreInput);

            new ThreePinionChainConstruction(_document, _owner, _externalOperation).RebuildMechanism(restoreInput, () =>
            {
                // Input is rebuilt from the const object only after a successful rebuild, before
                // the command terminates.
                _input = CreateThreePinionChain();
                Terminate();
                UpdateSelection();
            }, () => AlertUtils.ShowWarning(Properties.Resources.IDS_MechanismCreationError));
        }

        protected override ThreePinionChain GetDefaultInput()
        {
            return CreateThreePinionChain();
        }

        private ThreePinionChain CreateThreePinionChain()
        {
            var input = new ThreePinionChain();

            var constObj = _externalOperation.ConstObject as ThreePinionChain;

            // References are applied from constObj to the new input before they are revoked on
            // constObj, so the returned input keeps them.
            input.Assign(constObj);
            input.ApplyReferences(constObj);
            constObj.RevokeReferences();

            return input;
        }
    }

    internal class ThreePinionChainConstruction : BaseMechanismConstruction<ThreePinionChain>
    {
        public ThreePinionChainConstruction(Document document, SelroLia.Plugin owner, ExternalOperation externalOperation) : base(document, owner, externalOperation)
        {

        }

        protected override void ProcessPairs(ThreePinionChain source)
        {
            var calc = new ThreePinionChainCalculation(StandardValuesLoader.Instance);
            // The const pairs are filled in place by the calculation, and the same pairs object is
            // later applied to the volatile object.
            var pairs = source.GetConstPairs();
            calc.FillGearPairs(source, pairs);

            var editor = new GearingBatchEditor(_document, _owner, Properties.Resources.IDS_EditThreePinionChain);

            // FirstPair is queued before SecondPair, each with its own progress label.
            editor.AddPair(pairs.First, source.FirstPair.Value, Properties.Resources.IDS_SunCalculation);
            editor.AddPair(pairs.Second, source.SecondPair.Value, Properties.Resources.IDS_CrownCalculation);

            editor.RebuildPairs
            (
                () =>
                {
                    // Runs as the editor's completion step after the pairs are rebuilt, copying
                    // the recalculated source and the filled pairs into the volatile object.
                    var resInput = _externalOperation.VolatileObject as ThreePinionChain;                   
                    resInput.DeepAssign
                    (
                        source
                    );
                    resInput.ApplyConstPairs(pairs);
                }
            );
        }

        protected override ThreePinionChain RecalcResultInput(ThreePinionChain source)
        {
            // The chain is recalculated from its module; a null return makes the base class call
            // the failure action instead of ProcessPairs.
            return ThreePinionChainCalculation.CalcResult(source.Parameters.Module, source);
        }
    }
}
