/*
 * Serializable standardized control settings for a gear pair. WriteToReport adds three rows to the
 * report's control parameters, and Assign copies settings from another instance. A deserialization
 * hook resets both teeth-count parameters to fresh zero defaults.
 */
using System;
using System.Runtime.Serialization;
using SelroLia.Command;
using SelroLia.Drawing;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    [Serializable]
    class StandardizedControlParameters : IGearingReportable
    {
        public ControlStandard ControlStandard { get; set; }
        
        public DoubleParameter PinionMeasuringRollerDiameter { get; set; } = new DoubleParameter(0);
        
        public DoubleParameter GearMeasuringRollerDiameter { get; set; } = new DoubleParameter(0);
        
        public bool CustomGearMeasuringRollerDiameter { get; set; }
        public bool UseDin21773 { get; set; }
        public int SelectedPinionNumberOfTeethInGeneralNormal { get; set; }
        public int SelectedGearNumberOfTeethInGeneralNormal { get; set; }

        public IntDefaultParameter PinionNumberOfTeethInGeneralNormal { get; set; } = new IntDefaultParameter(0);           
        
        public IntDefaultParameter GearNumberOfTeethInGeneralNormal { get; set; } = new IntDefaultParameter(0);

        /// <summary>
        /// A public field rather than a property, defaulting to false; Assign copies it along with
        /// the property flags.
        /// </summary>
        public bool CustomPinionMeasuringRollerDiameter = false;

        public void WriteToReport(GeometricalAnalysisReport report)
        {
            var value = "";

            // Only these two standards get a label; any other value keeps the initial value for
            // the row.
            switch (ControlStandard)
            {
                case ControlStandard.Gost16532:
                    value = Resources.IDS_Gost16532;
                    break;
                case ControlStandard.Gost19274:
                    value = Resources.IDS_Gost19274;
                    break;
            }

            report.ControlParameters.AddRow(Resources.IDS_StandardGridCtrlLbl, value);
            // Both diameters go in as doubles through DoubleParameter's explicit conversion.
            report.ControlParameters.AddRow(Resources.IDS_PinionMeasuringRollerDiameter, (double) PinionMeasuringRollerDiameter);
            report.ControlParameters.AddRow(Resources.IDS_GearMeasuringRollerDiameter, (double) GearMeasuringRollerDiameter);
        }

        /// <summary>
        /// The teeth-count parameters are updated in place through their own Assign rather than
        /// replaced, so references to those objects held elsewhere stay current.
        /// </summary>
        internal void Assign(StandardizedControlParameters other)
        {
            ControlStandard = other.ControlStandard;
            CustomPinionMeasuringRollerDiameter = other.CustomPinionMeasuringRollerDiameter;
            CustomGearMeasuringRollerDiameter = other.CustomGearMeasuringRollerDiameter;
            UseDin21773 = other.UseDin21773;
            SelectedPinionNumberOfTeethInGeneralNormal = other.SelectedPinionNumberOfTeethInGeneralNormal;
            SelectedGearNumberOfTeethInGeneralNormal = other.SelectedGearNumberOfTeethInGeneralNormal;
            PinionNumberOfTeethInGeneralNormal.Assign(other.PinionNumberOfTeethInGeneralNormal);
            GearNumberOfTeethInGeneralNormal.Assign(other.GearNumberOfTeethInGeneralNormal);
        }
        
        /// <summary>
        /// Runs after deserialization and replaces both teeth-count parameters with new objects of
        /// default 0, so whatever values were stored for them are discarded.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            PinionNumberOfTeethInGeneralNormal = new IntDefaultParameter(0);
            GearNumberOfTeethInGeneralNormal = new IntDefaultParameter(0);
        }
    }
}
