/*
 * Keeps at most one preview gearing operation in a document and replaces it on Rebuild.
 */
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    class PreviewHandler
    {
        SelroLia.Model.Model3D.ExternalOperation _operation;
        Document _document;
        SelroLia.Plugin _owner;

        public PreviewHandler(Document document, SelroLia.Plugin owner)
        {
            _document = document;
            _owner = owner;
        }

        public void RemovePreview()
        {
            if (_operation != null)
            {
                // Fragments are deleted through a construction built from the existing operation
                // before the operation itself is removed.
                var gearFactory = GearingConstruction.FromExistingOperation(_document, _operation.ConstObject as GearPair, _owner, _operation);
                gearFactory.DeleteFragments();

                // The deletion runs in one change block with silent options; _operation is cleared
                // so repeated calls do nothing.
                _document.BeginChanges(Properties.Resources.IDS_CreateGearingPair);
                _document.DeleteObjects(new ObjectArray(_operation), new DeleteOptions() { Silent = true });
                _document.EndChanges();
                _operation = null;
            }
        }

        internal GearPair GetConstPair()
        {
            return _operation?.ConstObject as GearPair;
        }

        internal void Rebuild(GearPair gearPair)
        {
            if (_operation != null)
            {
                RemovePreview();
            }

            // Stores the new operation; GetConstPair returns null if its constant object is not a
            // GearPair.
            _operation = GearingConstruction.CreateNewGearing(_document, gearPair, _owner);
        }
    }
}
