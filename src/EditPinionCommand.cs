/*
 * Edits an existing gear operation. The constructor keeps a copy of the operation's pair as
 * StartupPair. Preview (F or F4) writes the edited pair straight into the existing operation and
 * marks it for reverting. Exiting with that mark rebuilds the operation from StartupPair. Build
 * (Func2 or F12) applies the edit, clears the mark and ends the command. After each edit _input is
 * replaced by a fresh copy of the operation's current pair.
 */
using System.Collections.Generic;
using SelroLia.Command;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class EditPinionCommand : CreateMechanismCommand<GearPair>
    {
        private readonly Type _type;
        /// <summary>
        /// Operation being edited. Its ConstObject is the source of every working copy.
        /// </summary>
        private ExternalOperation _externalOperation;
        /// <summary>
        /// Set by a preview and cleared by the final build. OnExit restores StartupPair only while
        /// it is true.
        /// </summary>
        private bool revertPairOnExit;
        /// <summary>
        /// Copy taken in the constructor, before any preview has changed the operation.
        /// </summary>
        GearPair StartupPair;

        public EditPinionCommand(SelroLia.Plugin OwnerPlugin, ExternalOperation externalOperation, Document document, Type type) : base(OwnerPlugin, document)
        {
            _type = type;
            _externalOperation = externalOperation;
            StartupPair = CreateGearPair();
            Initialize += new InitializeEventHandler(OnInitialize);
            Exit += new ExitEventHandler(OnExit);
        }

        /// <summary>
        /// Copies values and then references from the operation's pair, and then revokes the
        /// references on the source. The references therefore live on the returned copy.
        /// </summary>
        private GearPair CreateGearPair()
        {
            var nGearPair = new GearPair();
            var gearPair = _externalOperation.ConstObject as GearPair;
            nGearPair.Assign(gearPair);
            nGearPair.ApplyReferences(gearPair);
            gearPair.RevokeReferences();
            return nGearPair;
        }

        /// <summary>
        /// The working input drops its references before the operation is rebuilt from StartupPair.
        /// ?. skips the rebuild when FromExistingOperation returns null.
        /// </summary>
        private void OnExit(object sender, ExitEventArgs e)
        {
            if (revertPairOnExit)
            {
                _input.RevokeReferences();
                GearingConstruction.FromExistingOperation(_document, StartupPair, Owner, _externalOperation)?.EditAll();
            }
        }

        private void OnInitialize(object sender, InitializeEventArgs e)
        {
            // Enables the F4 preview button that the base window setup disables.
            PropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.F4, true);
        }

        public override IPropertiesData<GearPair> NewControls()
        {
            return new CreatePinionCommandInterface(_standardValuesLoader, GetDefaultInput());
        }

        protected override void BuildMechanism()
        {
            // The flag is cleared after the edit is applied, so the exit handler keeps the result.
            EditDocumentGearing(_document);
            revertPairOnExit = false;
            Terminate();
        }

        protected override GearPair GetDefaultInput()
        {
            // The copy reflects the operation as it is now, including any previewed changes.
            return CreateGearPair();
        }

        protected override void UpdateInputBindingLcs(LCS lcs)
        {
            _input.PinionLCS.Value = lcs;
        }

        protected override void UpdateInputBindingObject(Object3D object3D)
        {
            _input.PinionObject.Value = object3D;
        }

        protected override void UpdateSelection()
        {
            base.UpdateSelection();
            SelectObject(_input.PinionLCS.Value);
            SelectObject(_input.PinionObject.Value);
            // Highlights the 3D parts of the operation's current pair rather than those of a
            // separate preview.
            SelectFragments3D(_externalOperation.ConstObject as GearPair);
        }

        protected override void UpdateAutomenu()
        {
            var buttons = new List<Button>();
            buttons.Add(new DefaultButton(DefaultButton.Kind.CreateOperationButton, KeyCode.PropertyManager_Func2, Button.Style.Normal));
            buttons.Add(new DefaultButton(DefaultButton.Kind.ParametersButton));
            buttons.Add(new SeparatorButton());
            buttons.Add(new SingleButton(1, KeyCode.F, Button.Style.Normal));
            buttons.Add(new SeparatorButton());
            buttons.Add(new DefaultButton(DefaultButton.Kind.CancelOperationButton));
            Automenu = new Automenu(buttons.ToArray());
        }

        protected override void OnCommandKeyPressed(object sender, SelroLia.Command.KeyEventArgs e)
        {
            // The base leaves F unhandled, so it is caught here.
            base.OnCommandKeyPressed(sender, e);
            if (!e.Handled)
            {
                switch (e.Code)
                {
                    case KeyCode.F:
                        PreviewGearing();
                        break;
                }
            }
        }

        private void PreviewGearing()
        {
            // The flag is set before the operation is changed, so exiting afterwards undoes the
            // preview.
            revertPairOnExit = true;
            EditDocumentGearing(_document);
        }

        /// <summary>
        /// Only the materials are reloaded before the existing operation is rebuilt from _input.
        /// _input is then replaced by a fresh copy of the updated operation.
        /// </summary>
        protected void EditDocumentGearing(Document document)
        {
            _controls.SaveFromControls(_input);
            _materialLoader.ReloadMaterialParameters(_input);
            GearingConstruction.FromExistingOperation(document, _input, Owner, _externalOperation)?.EditAll();
            _input = CreateGearPair();
        }

        protected override void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
        {
            base.OnHeaderButtonPressed(sender, e);
            if (e.Button == PropertiesWindowHeaderButton.F4)
            {
                PreviewGearing();
            }
        }
    }
}
