/*
 * Icon-only selector for internal or external meshing that starts on external. Unlike the model
 * selector, a change here raises input-changed instead of an availability update.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Control for selection gear pair type.
    /// </summary>
    class PairingTypeSelectControl : EnumSelectControl<Type>
    {
        IControlsData controlsData;

        public PairingTypeSelectControl(IControlsData controlsData)
        {
            this.controlsData = controlsData;
            Label = Resources.IDS_PairingTypeRadioBtnsLbl;
            LabelPosition = LabelPosition.Left;
            SetupIconOnlyMode();

            AddIconItem(Type.Internal, "MeshingInternal", Resources.IDS_InternalItem);
            AddIconItem(Type.External, "MeshingExternal", Resources.IDS_ExternalItem);

            SelectedEnum = Type.External;
            SelectedItemChanged += OnSelectedItemChanged;
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            // Also subscribed only after the initial selection is made.
            controlsData.TriggerInputChanged();
        }
    }
}
