/*
 * Command that creates a new gear pair. It starts from the saved default parameters and keeps a
 * live preview while the user edits the controls. On finishing, it removes the preview and copies
 * the control values into its pair. If LongBuildGearChecker approves, it then builds the gearing
 * in the document. The preview is also removed whenever the command exits.
 */
using SelroLia.Command;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    internal class CreateGearCommand : GearCommand
    {
        private readonly PreviewHandler preview;

        public override int ID => (int)GearCommandIdentifiers.Create;

        public CreateGearCommand(SelroLia.Plugin gearsPlugin, Document document)
            : base(gearsPlugin, document)
        {
            preview = new PreviewHandler(document, gearsPlugin);
            ReloadGearPair();

            State = InputState.Default;
            UpdateAutomenu(false);


            Exit += OnCreateGearCommandExit;
        }

        private void OnCreateGearCommandExit(object sender, ExitEventArgs e)
        {
            preview.RemovePreview();
        }

        protected virtual void ReloadGearPair()
        {
            GearPair = gearPairDefaults.Load();
            materialLoader.ReloadMaterialParameters(GearPair);
        }

        protected override void EditDocumentGearing(Document document)
        {
            // The preview is removed first, whether or not the build is then allowed.
            preview.RemovePreview();

            GearPair.LoadOnlyParameters(_controlsHandler.GearPair);
            gearsPropertiesWindow.UpdateGearPairFromControls(GearPair);
            materialLoader.ReloadMaterialParameters(GearPair);
            // When the check returns false, nothing is created and the preview stays removed.
            if (LongBuildGearChecker.Check(GearPair))
            {
                GearingConstruction.CreateNewGearing(document, GearPair, Owner);
            }
        }

        protected override void GearingFinishedEditing(Document document)
        {
            EditDocumentGearing(document);
            UpdateSelection();
        }

        protected override void PreviewGearing(Document document)
        {
            gearsPropertiesWindow.UpdateGearPairFromControls(GearPair);
            materialLoader.ReloadMaterialParameters(GearPair);
            preview.Rebuild(GearPair);
            // After the preview is rebuilt, GearPair is reset to the saved defaults. Selection
            // uses the preview's own pair through GetConstPair.
            ReloadGearPair();
            base.SelectFragments3D(preview.GetConstPair());
        }

        protected override void UpdateSelection()
        {
            base.UpdateSelection();
            var gearPair = preview.GetConstPair();
            // GetConstPair can return null, for example before any preview exists. In that case
            // only the base selection applies.
            if (gearPair != null)
            {
                SelectFragments3D(gearPair);
            }
        }
    }
}
