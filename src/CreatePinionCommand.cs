/*
 * Creates one gear of a fixed external or internal type. The input is a GearPair taken from the
 * document defaults and set to single-gear editing. F or the F4 header button prepares the pair
 * and shows it through PreviewHandler without creating it. Func2 or F12 removes any preview and
 * then builds the gearing in the document. The preview is also removed when the command exits, and
 * the selection covers the bound LCS, the bound object and the previewed 3D parts.
 */
using System.Collections.Generic;
using SelroLia.Command;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class CreatePinionCommand : CreateMechanismCommand<GearPair>
    {
        private readonly Type _type;
        /// <summary>
        /// Holds the temporary previewed gearing. It is removed before a real build and on exit.
        /// </summary>
        private readonly PreviewHandler preview;

        public CreatePinionCommand(SelroLia.Plugin OwnerPlugin, Document document, Type type) : base(OwnerPlugin, document)
        {
            _type = type;
            preview = new PreviewHandler(document, OwnerPlugin);
            Initialize += new InitializeEventHandler(OnInitialize);
            Exit += new ExitEventHandler(OnExit);
        }

        private void OnExit(object sender, ExitEventArgs e)
        {
            preview.RemovePreview();
        }

        /// <summary>
        /// Enables the F4 preview button that the base window setup disables. PropertiesWindow must
        /// already have been assigned by the base Initialize handler.
        /// </summary>
        private void OnInitialize(object sender, InitializeEventArgs e)
        {
            PropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.F4, true);
        }

        public override IPropertiesData<GearPair> NewControls()
        {
            // Each call reloads the document defaults, including the one made for the parameters
            // dialog.
            return new CreatePinionCommandInterface(_standardValuesLoader, GetDefaultInput());
        }

        protected override void BuildMechanism()
        {
            // The preview is removed first, so only the real gearing is built from the saved
            // control values.
            preview.RemovePreview();
            _controls.SaveFromControls(_input);
            CreateGearPair(_input);
            UpdateSelection();
        }

        /// <summary>
        /// The fixed type drives BuildType3D: Internal gives GearInternal, and anything else gives
        /// GearExternal. Materials are reloaded after the parameters are set.
        /// </summary>
        protected override GearPair GetDefaultInput()
        {
            var pair = _gearPairDocumentDefault.Load();
            pair.Parameters.Type = _type;
            pair.Parameters.GearEditMode = GearEditMode.SingleGear;
            pair.Parameters.BuildType3D = _type == Type.Internal ? BuildType3D.GearInternal : BuildType3D.GearExternal;
            pair.Parameters.Model = Model.NumberGearTeeth;
            pair.Parameters.ShiftModel = ShiftModel.Defined;
            _materialLoader.ReloadMaterialParameters(pair);
            return pair;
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

            // The pair is null when no preview exists, and the 3D highlight is skipped in that
            // case.
            var pair = preview.GetConstPair();
            if (pair != null)
            {
                SelectFragments3D(pair);
            }
        }

        /// <summary>
        /// Adds button 1, bound to F for preview, between the parameters and cancel buttons.
        /// </summary>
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
            // The base does not handle F, so Handled stays false and the preview runs here.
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

        /// <summary>
        /// Prepares the input the same way CreateGearPair does (calculation points, intermediate
        /// parameters, materials) but sends it to the preview. Afterwards _input is replaced by a
        /// fresh default. The controls are not reloaded, so their values are written into the new
        /// object at the next save.
        /// </summary>
        private void PreviewGearing()
        {
            _controls.SaveFromControls(_input);
            var calculationPoints = CalculationVariants.GetItems(_input);
            _input.Parameters.AssignIntermediateParameters(calculationPoints);
            _materialLoader.ReloadMaterialParameters(_input);

            preview.Rebuild(_input);
            _input = GetDefaultInput();
            UpdateSelection();
        }

        /// <summary>
        /// F12 and F3 go through the base; F4 adds the preview.
        /// </summary>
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
