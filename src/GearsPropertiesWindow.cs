/*
 * Hosts the gearing property panel. The constructor builds one PropertiesWindowControls from the
 * standard values loader, sets the caption and appends its groups. The other methods forward
 * preview redraw, gear-type locking and copying between a GearPair and the controls.
 */
using SelroLia.Command;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    class GearsPropertiesWindow : PropertiesWindow
    {
        public PropertiesWindowControls PropertiesControls { get; private set; }

        public GearsPropertiesWindow(StandardValuesLoader standardValuesLoader)
        {
            PropertiesControls = new PropertiesWindowControls(standardValuesLoader);
            Caption = Resources.IDS_CreateGearing;
            AppendBaseForm(PropertiesControls.MainGroup);
            AppendBaseForm(PropertiesControls.MainGearParametersGroup);
            AppendBaseForm(PropertiesControls.BindingGroup);
            AppendBaseForm(PropertiesControls.StandartizedParametersGroup);
            AppendBaseForm(PropertiesControls.ToolGroup);
            AppendBaseForm(PropertiesControls.ResultMessageGroup);
            AppendBaseForm(PropertiesControls.CorrectionParametersGroup);
            AppendBaseForm(PropertiesControls.GearingAnalysisGroup);
            AppendBaseForm(PropertiesControls.PrecisionAnalysisGroup);
            AppendBaseForm(PropertiesControls.OperatingCharacteristicsGroup);
            AppendBaseForm(PropertiesControls.PlotGroup);
            AppendBaseForm(PropertiesControls.PrecisionParametersGroup);
        }

        /// <summary>
        /// Forwards to the preview control held by the inner Controls object.
        /// </summary>
        internal void RedrawPreview()
        {
            PropertiesControls.Controls.GearingPreviewControl.Redraw();
        }

        internal void LockGearType()
        {
            PropertiesControls.Controls.LockGearTypeControls();
        }

        /// <summary>
        /// Model-to-controls direction: values flow from the pair into the panel through
        /// PropertiesControls itself.
        /// </summary>
        public void UpdateFromModel(GearPair pair)
        {
            PropertiesControls.UpdateFromModel(pair);
        }

        /// <summary>
        /// Controls-to-model direction: the inner Controls object writes the panel values into the
        /// given pair.
        /// </summary>
        internal void UpdateGearPairFromControls(GearPair gearPair)
        {
            PropertiesControls.Controls.UpdateGearPairFromControls(gearPair);
        }
    }
}
