/*
 * Adapts an AssemblyChanger to the IFragmentChanger interface that AssemblyDocument uses. Change
 * passes the gear data and the stored operation on to the changer. Regenerate rebuilds the whole
 * document and updates all links.
 */
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class AnimationFragmentChanger : IFragmentChanger
    {
        private Document _document;
        private AssemblyChanger _changer;
        private ExternalOperation _operation;

        public AnimationFragmentChanger(Document document, AssemblyChanger change, ExternalOperation operation)
        {
            _document = document;
            _changer = change;
            _operation = operation;
        }

        public bool Change(GearData gearData)
        {
            _changer.Change(gearData, _operation);
            // Always reports success, so AssemblyDocument always calls Regenerate after Create.
            // Edit also calls it when it is asked to.
            return true;
        }

        public void Regenerate()
        {
            RegenerateOptions options = new RegenerateOptions
            {
                Full = true,
                UpdateAllLinks = true
            };
            _document.Regenerate(options);
        }
    }
}
