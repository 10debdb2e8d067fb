using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Converter;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Control for selection gear pair type.
    /// </summary>
    class PairingTypeSelectControl : EnumSelectControl<Converter.Type>
    {
        IControlsData controlsData;

        public PairingTypeSelectControl(IControlsData controlsData)
        {
            this.controlsData = controlsData;
            Label = Resources.IDS_PairingTypeRadioBtnsLbl;
            LabelPosition = LabelPosition.Left;
            SetupIconOnlyMode();

            AddIconItem(Converter.Type.Internal, "MeshingInternal", Resources.IDS_InternalItem);
            AddIconItem(Converter.Type.External, "MeshingExternal", Resources.IDS_ExternalItem);

            SelectedEnum = Converter.Type.External;
            SelectedItemChanged += OnSelectedItemChanged;
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            controlsData.TriggerInputChanged();
        }
    }
}
