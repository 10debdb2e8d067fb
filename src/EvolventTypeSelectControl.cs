/*
 * Icon selector, labelled on the left, that chooses between the Analytical and AtThickness
 * evolvent calculation types; AtThickness is selected at start.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Control for selection evolvent calculation type.
    /// </summary>
    class EvolventTypeSelectControl : EnumSelectControl<TypeCalculationEvol>
    {
        public EvolventTypeSelectControl()
        {
            Label = Resources.IDS_InterpolationBySplineChBoxLbl;
            LabelPosition = Dialogs.LabelPosition.Left;
            Mode = Dialogs.SelectControlMode.Icons;

            AddIconItem(TypeCalculationEvol.Analytical, "SplineAnalytical", Resources.IDS_EvolventCalculationTypeAnalytical);
            AddIconItem(TypeCalculationEvol.AtThickness, "SplineStandard", Resources.IDS_EvolventCalculationTypeStandard);

            SelectedEnum = TypeCalculationEvol.AtThickness;
        }
    }
}
