/*
 * Applies gear-pair changes to the assembly document inside one change block. Create opens the
 * block, makes a new ExternalOperation for the pair and applies the gear data through the fragment
 * changer. It regenerates when that succeeds, then stores and returns the operation. Edit does the
 * same without creating an operation, and regenerates only when its flag is set.
 */
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Gears.Plugin.Properties;
using Document = SelroLia.Model.Document;
using ExternalOperation = SelroLia.Model.Model3D.ExternalOperation;

namespace SelroLia.Gears.Plugin
{
    internal class AssemblyDocument
    {
        Document _document;
        SelroLia.Plugin owner;
        GearPair _gearPair;
        IFragmentChanger _changer;
        ExternalOperation _operation;

        public AssemblyDocument(Document document, SelroLia.Plugin owner, GearPair pair, AssemblyChanger _assemblyChanger, ExternalOperation operation)
        {
            _document = document;
            this.owner = owner;
            _gearPair = pair;
            AssemblyChanger _assemblyChanger1 = _assemblyChanger;
            _operation = operation;
            // The fragment changer keeps the operation passed here. With the four-argument
            // constructor, that operation is null.
            _changer = new AnimationFragmentChanger(document, _assemblyChanger1, _operation);
        }

        public AssemblyDocument(Document document, SelroLia.Plugin owner, GearPair pair, AssemblyChanger _assemblyChanger) : this(document, owner, pair, _assemblyChanger, null)
        {
        }

        internal ExternalOperation Create(GearData gearData)
        {
            _document.BeginChanges(Resources.IDS_CreateGearingPair);
            // The operation is created inside the open change block, before the fragments are
            // changed.
            ExternalOperation operation = new ExternalOperation(_gearPair, _document, owner);
            if (_changer.Change(gearData))
            {
                _changer.Regenerate();
            }
            _document.EndChanges();
            _operation = operation;
            return operation;
        }

        internal void Edit(GearData gearData, bool regenerate)
        {
            _document.BeginChanges(Resources.IDS_GearPairEdit);
            if (_changer.Change(gearData))
            {
                if (regenerate)
                {
                    _changer.Regenerate();
                }
            }
            _document.EndChanges();
        }
    }
}
