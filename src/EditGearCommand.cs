/*
 * Command for editing a gear pair held by an existing external operation. It works on copies of
 * that pair: one is edited, and another is kept as the startup state. Each preview applies the
 * control values to the document at once and marks the command to revert. Exiting without
 * finishing rebuilds the document from the startup pair. Finishing applies the edit, clears the
 * revert flag and terminates the command.
 */
using SelroLia.Command;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class EditGearCommand : GearCommand
    {
        private ExternalOperation _owner;
        private bool revertPairOnExit;
        private GearPair StartupPair;

        public EditGearCommand(SelroLia.Plugin OwnerPlugin, ExternalOperation externalOperation, Document document) : base(OwnerPlugin, document)
        {
            _owner = externalOperation;
            GearPair = CreateGearPair();

            StartupPair = CreateGearPair();

            materialLoader.ReloadMaterialParameters(GearPair);

            UpdateAutomenu(false);

            Initialize += OnInitialize;
            Exit += OnExit;
        }

        private void OnExit(object sender, ExitEventArgs e)
        {
            if (revertPairOnExit)
            {
                GearPair.RevokeReferences();
                var construction = GearingConstruction.FromExistingOperation(_document, StartupPair, Owner, _owner);
                construction?.EditAll();
            }
        }

        /// <summary>
        /// Copies the operation's pair together with its references, then revokes the references on
        /// the original. _owner.ConstObject must be a GearPair.
        /// </summary>
        private GearPair CreateGearPair()
        {
            GearPair newPair = new GearPair();
            GearPair original = _owner.ConstObject as GearPair;
            newPair.Assign(original);
            newPair.ApplyReferences(original);
            original.RevokeReferences();
            return newPair;
        }

        private void OnInitialize(object sender, InitializeEventArgs e)
        {
            // The gear type is locked in the properties window for the whole edit.
            gearsPropertiesWindow.LockGearType();
        }

        protected override void EditDocumentGearing(Document document)
        {
            GearPair.LoadOnlyParameters(_controlsHandler.GearPair);
            gearsPropertiesWindow.UpdateGearPairFromControls(GearPair);
            materialLoader.ReloadMaterialParameters(GearPair);

            if (LongBuildGearChecker.Check(GearPair))
            {
                var construction = GearingConstruction.FromExistingOperation(document, GearPair, Owner, _owner);
                construction?.EditAll();
                // After applying, GearPair is replaced by a fresh copy from the operation, so
                // later edits start from the state just applied.
                GearPair = CreateGearPair();
            }
        }

        protected override void GearingFinishedEditing(Document document)
        {
            EditDocumentGearing(document);
            revertPairOnExit = false;
            Terminate();
            PropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.OK, false);
        }

        protected override void PreviewGearing(Document document)
        {
            base.PreviewGearing(document);
            // The flag is set before applying, so if the command later exits without finishing,
            // the startup pair is restored.
            revertPairOnExit = true;
            EditDocumentGearing(_document);
        }

        protected override void UpdateSelection()
        {
            base.UpdateSelection();
            SelectFragments3D(GearPair);
        }
    }
}
