/*
 * Writes the main-parameters chapter of a gear-pair report from the dialog inputs and the
 * calculated GearData. FillReport adds, in order: the gearing type line, the source contour, the
 * module, the main pair parameters (only in pair edit mode), the nominal per-gear parameters and
 * the tool parameters. Each section is a subtitle followed by a text chapter or a table. The
 * chapter is selected through the Gost report flag, and PrepareOptions adds nothing to the
 * calculation options.
 */
using System.Collections.Generic;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class MainParametersReportFiller : IGearPairReportFiller
    {
        /// <summary>
        /// Writes one summary line in the form "type, gearing kind, standard", under a subtitle
        /// chosen by edit mode. The gearing kind is straight when Utils.DoublesAreEqual finds the
        /// tooth leaning angle equal to zero, and skew otherwise.
        /// </summary>
        internal void AddSourceContour(ReportTemplateBuilder builder, DialogData data, GearData gearData)
        {
            if (data.GearEditMode == GearEditMode.Pair)
            {
                builder.AddSubtitle(Resources.IDS_PairingTypeRadioBtnsLbl);
            }
            else
            {
                builder.AddSubtitle(Resources.IDS_MainParameters_Reprot_TypeSingleObject_Title);
            }

            string gearingType;
            if (Utils.DoublesAreEqual(0d, (double)data.ToothLeaningAngle))
            {
                gearingType = Resources.IDS_StraightGearingType;
            }
            else
            {
                gearingType = Resources.IDS_SkewGearingType;
            }

            string gearStandart = data.GeometricCalculationStandard.GetDescription();
            // For GOST, the generic standard description is replaced per gear type: external
            // gearing shows the IDS_Gost16532 text and internal gearing shows IDS_Gost19274. Any
            // other type keeps the description.
            if (data.GeometricCalculationStandard == GeometricCalculationStandard.GOST)
            {
                if (data.Type == Type.External)
                {
                    gearStandart = Resources.IDS_Gost16532;
                }

                if (data.Type == Type.Internal)
                {
                    gearStandart = Resources.IDS_Gost19274;
                }
            }

            List<SimpleTextRow> rows = new List<SimpleTextRow>
            {
                new SimpleTextRow(data.Type.GetDescription() + ", " + gearingType + ", " + gearStandart)
            };
            builder.AddChapter(rows);
        }

        /// <summary>
        /// Writes the source contour: the contour standard, a "standardized parameters:" line, then
        /// a two-column table. The pressure angle is passed as its parameter, while the four
        /// coefficients are cast to double and formatted with Utils.ToString at precision 3.
        /// </summary>
        internal void AddGearingType(ReportTemplateBuilder builder, DialogData data)
        {
            builder.AddSubtitle(Resources.IDS_SourceContourComboBoxLbl);
            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(Resources.IDS_SourceContourComboBoxLbl, data.ContourStandard.GetDescription()),
                new SimpleTextRow(Resources.IDS_StandartizedParameters + ":")
            });

            TwoColumnTable standartizedParameters = new TwoColumnTable("");

            ContourInput contourInfo = data.ContourInput;
            standartizedParameters.AddRow(Resources.IDS_PressureAngle, contourInfo.PressureAngle);
            standartizedParameters.AddRow(Resources.IDS_RadialBacklashCoeff, Utils.ToString((double)contourInfo.RadialBacklashCoefficient, 3));
            standartizedParameters.AddRow(Resources.IDS_TipDepthCoeff, Utils.ToString((double)contourInfo.BoundaryToothDepthCoefficient, 3));
            standartizedParameters.AddRow(Resources.IDS_FilletCoeff, Utils.ToString((double)contourInfo.FilletRadius, 3));
            standartizedParameters.AddRow(Resources.IDS_BottomDepthCoeff, Utils.ToString((double)contourInfo.HfCoefficient, 3));

            builder.AddTable(standartizedParameters);
        }

        /// <summary>
        /// Writes the module standard's description and the module value as two text rows.
        /// </summary>
        internal void AddModule(ReportTemplateBuilder builder, DialogData data)
        {
            builder.AddSubtitle(Resources.IDS_Module);
            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(Resources.IDS_ModuleStandardLabel, data.ModuleStandard.GetDescription()),
                new SimpleTextRow(Resources.IDS_ModulComboBoxLbl, (double)data.Module)
            });
        }

        /// <summary>
        /// Writes pair-level results: the gear ratio from the dialog, then central distance,
        /// gearing angle and the three epsilon values from NominalGeneralParameters.
        /// </summary>
        internal void AddMainParams(ReportTemplateBuilder builder, DialogData data, GearData gearData)
        {
            builder.AddSubtitle(Resources.IDS_MainParamsGridLbl);
            NominalGeneralParameters nominalData = gearData.NominalGeneralParameters;
            CoefficientsTable mainParamsBuilder = new CoefficientsTable("", false);

            mainParamsBuilder.AddRow(Constants.NominalParameters.Ratio, (double)data.GearRatio, false, "");
            mainParamsBuilder.AddRow(Constants.NominalParameters.CentralDistance, nominalData.CentralDistance, false, "");
            mainParamsBuilder.AddRow(Constants.NominalParameters.GearingAngle, nominalData.GearingAngle, false, "");
            mainParamsBuilder.AddRow(Constants.NominalParameters.EpsilonAlfa, nominalData.EpsilonAlfa, false, "");
            mainParamsBuilder.AddRow(Constants.NominalParameters.EpsilonBeta, nominalData.EpsilonBeta, false, "");
            mainParamsBuilder.AddRow(Constants.NominalParameters.EpsilonGamma, nominalData.EpsilonGamma, false, "");

            // The input backlash row appears only when the DIN/ISO standard is used together with
            // the Adjustable model.
            if ((data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso) && (data.Model == DinIso.Adjustable))
            {
                mainParamsBuilder.AddRow(Constants.NominalParameters.InputBacklashJn, (double)data.UnitBacklash, false, "");
            }

            builder.AddTable(mainParamsBuilder);
        }

        /// <summary>
        /// Writes the calculation-by-tolerance choice and a pinion/gear table. Values shared by
        /// both gears, such as the leaning angle and the normal and transverse pitch, are put into
        /// a DoublePair with the same number on both sides so that both columns are filled.
        /// </summary>
        internal void AddMainNomiralParams(ReportTemplateBuilder builder, DialogData data, GearData gearData)
        {
            builder.AddSubtitle(Resources.IDS_NominalGeneralParams);
            NominalGeneralParameters nominalData = gearData.NominalGeneralParameters;

            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(Resources.IDS_MainParameters_Reprot_TypeCalculationByNolerance_Title,
                    data.ToleranceRangeType.GetDescription())
            });

            CoefficientsTable valueTable = new CoefficientsTable("", true);
            // This is the same zero test as the straight/skew choice, so for straight gearing the
            // leaning angle and direction rows are left out.
            if (!Utils.DoublesAreEqual(0d, (double)data.ToothLeaningAngle))
            {
                valueTable.AddRow(Constants.NominalParameters.LeaningAngle, new DoublePair
                {
                    Pinion = (double)data.ToothLeaningAngle,
                    Gear = (double)data.ToothLeaningAngle
                }, false, "");

                valueTable.AddRow(Resources.IDS_LeaningDirection, "",
                    gearData.ProfileRotationAngle.PinionObjectsType.GetDescription(),
                    gearData.ProfileRotationAngle.GearObjectsType.GetDescription());
            }

            valueTable.AddRow(Constants.NominalParameters.PitchDiameter, nominalData.PitchDiameter, false, "");
            valueTable.AddRow(Constants.NominalParameters.BasicDiameter, nominalData.BasicDiameter, false, "");
            valueTable.AddRow(Constants.NominalParameters.DaDiameter, nominalData.DaDiameter, false, "");
            valueTable.AddRow(Constants.NominalParameters.DfDiameter, nominalData.DfDiameter, false, "");
            valueTable.AddRow(Constants.NominalParameters.WorkDiameter, nominalData.WorkDiameter, false, "");
            valueTable.AddRow(Constants.NominalParameters.NormalPitchToothThickness, nominalData.NormalPitchToothThickness, false, "");
            valueTable.AddRow(Constants.NominalParameters.TransversePitchToothThickness, nominalData.TransversePitchToothThickness, false, "");
            valueTable.AddRow(Constants.NominalParameters.NormalPitch, new DoublePair
            {
                Pinion = nominalData.NormalPitch,
                Gear = nominalData.NormalPitch
            }, false, "");

            valueTable.AddRow(Constants.NominalParameters.TransversePitch, new DoublePair
            {
                Pinion = nominalData.TransversePitch,
                Gear = nominalData.TransversePitch
            }, false, "");

            // Teeth numbers are cast to int and then stored in the DoublePair as doubles.
            valueTable.AddRow(Constants.NominalParameters.TeethNumber, new DoublePair
            {
                Pinion = (int)data.PinionTeethNumber,
                Gear = (int)data.GearTeethNumber
            }, false, "");

            valueTable.AddRow(Constants.NominalParameters.FaceWidth, new DoublePair
            {
                Pinion = (double)data.PinionDepth,
                Gear = (double)data.GearDepth
            }, false, "");

            valueTable.AddRow(Constants.NominalParameters.Shift, new DoublePair
            {
                Pinion = (double)data.OffsetFirstObj,
                Gear = (double)data.OffsetSecondObj
            }, false, "");

            // The chevron groove row appears only when the dialog input has a chevron.
            if (data.ChevronInput.HasChevron)
            {
                valueTable.AddRow(Constants.NominalParameters.ChevronGroove, new DoublePair
                {
                    Pinion = (double)data.ChevronInput.Pinion.GrooveDepth,
                    Gear = (double)data.ChevronInput.Gear.GrooveDepth
                }, false, "");
            }

            builder.AddTable(valueTable);
        }

        public string GetTitle()
        {
            return Resources.IDS_Report_Title_MainParams;
        }

        /// <summary>
        /// In single-object edit mode the main pair parameters section is skipped. Every other
        /// section is written in both modes.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
        {
            AddSourceContour(builder, data, calculatedGearData.GearData);
            AddGearingType(builder, data);
            AddModule(builder, data);
            if (data.GearEditMode == GearEditMode.Pair)
            {
                AddMainParams(builder, data, calculatedGearData.GearData);
            }

            AddMainNomiralParams(builder, data, calculatedGearData.GearData);
            AddToolParameters(builder, data);
        }

        /// <summary>
        /// A null Gost flag counts as false.
        /// </summary>
        public bool CanFill(ReportChapters chapters)
        {
            return chapters.Gost ?? false;
        }

        /// <summary>
        /// Adds no calculation option. This chapter is built from dialog inputs and GearData.
        /// </summary>
        public void PrepareOptions(CalculationOptions options)
        {
        }

        /// <summary>
        /// Writes the tool section, starting with the manufacturing type. Cutter rows are added
        /// only for a gear cutter, and the rack radius only for a rounded rack. Any other type
        /// shows just the selection row.
        /// </summary>
        private void AddToolParameters(ReportTemplateBuilder builder, DialogData data)
        {
            builder.AddSubtitle(Resources.IDS_BevelGearing_Tool);

            TwoColumnTable toolParametersBuilder = new TwoColumnTable("");
            toolParametersBuilder.AddRow(Resources.IDS_ToolSelectionLabel, data.GearManufacturingType.GetDescription());

            if (data.GearManufacturingType == GearManufacturingType.GearCutter)
            {
                // The 3D build type decides which cutters are listed: Pinion gives the pinion
                // cutter rows, Gear gives the gear cutter rows, and Pair gives both.
                if (data.BuildType3D == BuildType3D.Pinion || data.BuildType3D == BuildType3D.Pair)
                {
                    toolParametersBuilder.AddRow(Resources.IDS_PinionCutterTeethNumber, data.GearCutterInput.PinionCutterTeethNumber);
                    toolParametersBuilder.AddRow(Resources.IDS_PinionCutterShiftCoefficientLabel, (double)data.GearCutterInput.PinionCutterShift);
                }

                if (data.BuildType3D == BuildType3D.Gear || data.BuildType3D == BuildType3D.Pair)
                {
                    toolParametersBuilder.AddRow(Resources.IDS_GearCutterTeethNumber, data.GearCutterInput.GearCutterTeethNumber);
                    toolParametersBuilder.AddRow(Resources.IDS_GearCutterShiftCoefficientLabel, (double)data.GearCutterInput.GearCutterShift);
                }
            }

            if (data.GearManufacturingType == GearManufacturingType.RoundedRack)
            {
                toolParametersBuilder.AddRow(Resources.IDS_RackRadiusCoefficient, (double)data.RackInput.RackRadius);
            }

            builder.AddTable(toolParametersBuilder);
        }
    }
}
