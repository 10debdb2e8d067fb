/*
 * Lists the pair's main input data in a four-column list: parameter name, pinion, gearing and
 * gear. FillParametersTable gathers rows from the dialog parameters and the calculated gear data
 * into a FourColumnTable, then replaces the list's contents with those rows. Update simply reruns
 * it. The list object is created once in the constructor and reused, so each refresh rebuilds its
 * rows from scratch.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class GeomParamsTableControl
    {
        public SimpleListControl ParametersList { get; }

        /// <summary>
        /// The list starts with no rows. Widths are split 0.4/0.2/0.2/0.2, giving the parameter
        /// name twice the share of each value column.
        /// </summary>
        public GeomParamsTableControl()
        {
            ParametersList = new SimpleListControl()
            {
                ColumnCount = 4,
                RowCount    = 0,
                MinWidth = 200
            };

            ParametersList.SetHeaders(Resources.IDS_ParameterColumnTitle, Resources.IDS_PinionLabel, Resources.IDS_GearingBrief, Resources.IDS_GearLabel);
            ParametersList.SetWidthCoefficients(0.4, 0.2, 0.2, 0.2);
        }

        /// <summary>
        /// Rows are assembled in a fixed order. Calls with one value describe the pair as a whole;
        /// calls with two give separate pinion and gear values. gearData is read only for skew
        /// gearing, and gearPair.Parameters must not be null.
        /// </summary>
        internal void FillParametersTable(GearPair gearPair, GearData gearData)
        {
            FourColumnTable table = new FourColumnTable();
            table.Rows.Clear();

            DialogData dialogData = gearPair.Parameters;

            table.AddRow(Resources.IDS_SourceContourComboBoxLbl, dialogData.ContourStandard.GetDescription());

            // A nonzero lean angle, compared through Utils.DoublesAreEqual rather than ==, marks
            // skew gearing. The type row then shows the skew label with the angle in parentheses,
            // e.g. an angle of 15 gives "... (15)", and an extra row gives each wheel's lean
            // direction. Otherwise only the straight-gearing label is added.
            if (!Utils.DoublesAreEqual(dialogData.ToothLeaningAngle, 0))
            {
                table.AddRow(Resources.IDS_GearingType, $"{Resources.IDS_SkewGearingType} ({dialogData.ToothLeaningAngle})");
                table.AddRow(Resources.IDS_LeaningDirection, gearData.ProfileRotationAngle.PinionObjectsType.GetDescription(), gearData.ProfileRotationAngle.GearObjectsType.GetDescription());
            }
            else
            {
                table.AddRow(Resources.IDS_GearingType, Resources.IDS_StraightGearingType);
            }

            table.AddRow(Resources.IDS_PairingTypeRadioBtnsLbl, dialogData.Type.GetDescription());
            // The ratio is cast to double and formatted with 2 as the digits argument.
            table.AddRow(Resources.IDS_GearRatioItem, Utils.ToString((double)dialogData.GearRatio, 2));
            table.AddRow(Resources.IDS_CenterDistanceInputItem, dialogData.CenterDistance);
            // The module row shows the value with 2 digits, followed by the module standard's
            // description in parentheses.
            table.AddRow(Resources.IDS_ModulComboBoxLbl, Utils.ToString(dialogData.Module.Value, 2) + $" ({EnumNamesExtensions.GetDescription(dialogData.ModuleStandard)})");

            var contourInputParameters = dialogData.ContourInput;

            table.AddRow(Resources.IDS_PressureAngle, contourInputParameters.PressureAngle);
            table.AddRow(Resources.IDS_RadialBacklashCoeff, contourInputParameters.RadialBacklashCoefficient);
            table.AddRow(Resources.IDS_TipDepthCoeff, contourInputParameters.BoundaryToothDepthCoefficient);
            table.AddRow(Resources.IDS_FilletCoeff, contourInputParameters.FilletRadius);
            table.AddRow(Resources.IDS_BottomDepthCoeff, contourInputParameters.HfCoefficient);

            var operatingCharacteristicsParameters = dialogData.OperatingCharacteristics;

            table.AddRow(Resources.IDS_Power, operatingCharacteristicsParameters.Power);
            table.AddRow(Resources.IDS_RevolutionsNumber, operatingCharacteristicsParameters.Revolutions);
            table.AddRow(Resources.IDS_Torque, operatingCharacteristicsParameters.Torque);

            var standardizedControlParameters = operatingCharacteristicsParameters.StandardizedControlParameters;

            table.AddRow(Resources.IDS_StandardGridCtrlLbl, standardizedControlParameters.ControlStandard.GetDescription());
            table.AddRow(Resources.IDS_PinionMeasuringRollerDiameter, standardizedControlParameters.PinionMeasuringRollerDiameter);
            table.AddRow(Resources.IDS_GearMeasuringRollerDiameter, standardizedControlParameters.GearMeasuringRollerDiameter);

            // The material rows read PinionMaterial and GearMaterial directly, so both must be
            // set.
            table.AddRow(Resources.IDS_Materials, operatingCharacteristicsParameters.PinionMaterial.Name, operatingCharacteristicsParameters.GearMaterial.Name);
            table.AddRow(Resources.IDS_PoissonRatio, operatingCharacteristicsParameters.PinionMaterial.PoissonRatio, operatingCharacteristicsParameters.GearMaterial.PoissonRatio);
            table.AddRow(Resources.IDS_YoungModulus, operatingCharacteristicsParameters.PinionMaterial.ElasticModulus, operatingCharacteristicsParameters.GearMaterial.ElasticModulus);

            table.AddRow(Resources.IDS_TeethNumberLabel, dialogData.PinionTeethNumber, dialogData.GearTeethNumber);
            table.AddRow(Resources.IDS_ShiftCoefficientLabel, (double)dialogData.OffsetFirstObj, (double)dialogData.OffsetSecondObj);

            // Clearing before the copy stops repeated calls from appending duplicate rows.
            ParametersList.RemoveAll();

            foreach (var item in table.Rows)
            {
                ParametersList.AddRow(item.Name, item.PinionValue, item.GearingValue, item.GearValue);
            }
        }

        /// <summary>
        /// Refreshing always rebuilds the whole list from gearPair and gearData.
        /// </summary>
        internal void Update(GearPair gearPair, GearData gearData)
        {
            FillParametersTable(gearPair, gearData);
        }
    }
}
