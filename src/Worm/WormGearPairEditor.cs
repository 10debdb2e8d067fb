/*
 * Lets the host drive recalculation and refresh of an existing worm gear pair. It builds a working
 * copy of the operation's stored pair and forwards each step to a WormGearBuilder in edit mode.
 */
using System.Windows.Forms;
using SelroLia.Command;
using SelroLia.DrawingObjects;
using SelroLia.Model.Model3D;
using SelroLia.Model.Parametrics;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin.Worm
{
    class WormGearPairEditor : IProxyOperEditor
    {
        private readonly WormGearBuilder _builder;

        public WormGearPairEditor(Document document, ExternalOperation externalOperation)
        {
            // The copy is edited, and the builder writes it back only into the operation's
            // volatile object. Variable checks and regeneration flags are reset on the copy before
            // editing.
            var wormGearPair = new WormGearPair();
            var proxyOperation = externalOperation.ConstObject as WormGearPair;
            wormGearPair.DeepAssign(proxyOperation, true);
            wormGearPair.CheckVariablesChanged(true);
            wormGearPair.ClearRegenerationFlags();

            _builder = new WormGearBuilder(wormGearPair, document, externalOperation);
        }

        public void OnBeforeCalculation()
        {
            _builder.OnBeforeCalculation();
        }

        public void DoCalculation()
        {
            _builder.Recalculate();
        }

        public void RefreshFragments(MainProgress progress)
        {
            // The result of EditFragments is not passed on; EditOperation still runs only if paths
            // were set.
            _builder.EditFragments();
        }

        public void RefreshExternalOperation(MainProgress progress)
        {
            _builder.EditOperation();
        }
    }
}
