/*
 * Builds the main-parameters part of a worm gear report from the user input and the computed
 * geometry. The filler is used only when the chapter selection's Gost flag is true. FillReport
 * appends blocks to the shared builder in a fixed order: profile type line, source contour,
 * generating-tool contour, tool data, general gearing parameters and general geometric parameters.
 * Each helper writes a subtitle and then text rows or CoefficientsTable objects, so the order of
 * the calls is the order the blocks appear in the report. The calculation standard and the worm
 * profile type decide which blocks and rows are written.
 */
using System.Collections.Generic;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin
{
    using static Constants;

    /// <summary>
    /// Report filler for the main worm gear parameters; it holds no state, so every call depends
    /// only on its arguments.
    /// </summary>
    internal class WormMainParamsReportFiller : IWormGearReportFiller
    {
        /// <summary>
        /// The title comes from the localized resources, not from the input.
        /// </summary>
        public string GetTitle()
        {
            return Resources.IDS_Report_Title_MainParams;
        }

        /// <summary>
        /// Comparing with true means only an explicit true Gost flag selects this filler; false,
        /// and null if the flag is nullable, leave it out.
        /// </summary>
        public bool CanFill(ReportChapters chapters)
        {
            return chapters.Gost == true;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            // The profile line is always written first; later blocks depend on the standard and
            // profile type.
            AddWormType(builder, wormInput);
            AddSourceContour(builder, wormInput, calculatedData);
            // The generating-contour block is written only for the Gost19650 standard and is
            // skipped for ISO and DIN.
            if (wormInput.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
            {
                AddSourceGenerateContour(builder, wormInput, calculatedData);
            }
            // The profile type here is read from the computed model data, while AddWormType prints
            // the input's profile fields.
            var profileType = calculatedData.WormGearData.WormTypeModelData.WormProfilesType;
            // Tool data is written only for C and K profiles; AddTool then adds a curvature radius
            // row for C alone.
            if (profileType == WormProfilesType.C || profileType == WormProfilesType.K)
            {
                AddTool(builder, wormInput, calculatedData);
            }

            // These two blocks are written for every standard and profile type.
            AddGeneralGearingParameters(builder, wormInput, calculatedData);
            AddGeneralGoemParameters(builder, wormInput, calculatedData);
        }

        /// <summary>
        /// The options are left unchanged, so this filler asks for no extra calculation; compare
        /// the strength filler, which adds StrengthIsoDin.
        /// </summary>
        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            
        }

        private void AddWormType(ReportTemplateBuilder builder, WormGearInput wormInput)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Geometry_ProfileType);
            // By default the profile label is taken from the general profile type.
            string wormProfile = wormInput.GeometryInput.WormProfilesType.ToString();
            // Under Gost19650 the label comes from the GOST-specific profile field instead.
            if (wormInput.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
            {
                wormProfile = wormInput.GeometryInput.WormProfilesTypeGost.ToString();
            }
            var list = new List<SimpleTextRow>();
            // One row joins three parts with ", ": the profile label, the lead angle tilt
            // description and the calculation standard description.
            list.Add(new SimpleTextRow($"{wormProfile}, {wormInput.MainParamsInput.LeadAngleTilt.GetDescription()}, {wormInput.GeometryInput.WormCalcStandard.GetDescription()}"));
            builder.AddChapter(list);
        }

        /// <summary>
        /// Writes the standard used for the data, then one table of basic rack coefficients whose
        /// rows depend on the standard and profile type.
        /// </summary>
        private void AddSourceContour(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Resources.IDS_SourceContourComboBoxLbl);
            // dataType starts empty, so a standard not handled by the switch produces a row with
            // an empty value.
            string dataType = "";
            switch (wormInput.GeometryInput.WormCalcStandard)
            {
                case WormCalcStandard.Gost19650:
                    dataType = Resources.IDS_WormPsTableParameter_SourceWorm_Gost;
                    break;
                case WormCalcStandard.IsoTr10828:
                    dataType = Resources.IDS_WormGearing_Geometry_CalcStandard_Iso;
                    break;
                case WormCalcStandard.Din3975:
                    dataType = Resources.IDS_WormGearing_Geometry_CalcStandard_Din;
                    break;
            }
            builder.AddChapter(new List<SimpleTextRow>()
            { new SimpleTextRow(Resources.IDS_BevelGearing_Standardized_DataType, dataType) });

            var t = new CoefficientsTable();
            // The worm header row is added only for non-GOST standards, so the GOST table has no
            // column header.
            if (wormInput.GeometryInput.WormCalcStandard != WormCalcStandard.Gost19650) 
            {
                t.AddWormHeaderRow();
            }
            // A profiles get the axial pressure angle row; every other profile gets the normal
            // pressure angle.
            if (calculatedData.WormGearData.WormTypeModelData.WormProfilesType == WormProfilesType.A)
            {
                t.AddRow(WormNominalSourceContour.AxialPressureAngle, calculatedData.WormGearData.WormStandardGeometricalParameters.AngleInDg.TransversePressureAngle_alfat);
            }
            else
            {
                t.AddRow(WormNominalSourceContour.NormalPressureAngle, calculatedData.WormGearData.WormStandardGeometricalParameters.AngleInDg.NormalPressureAngle_alfan);
            }
            // GOST tables list six coefficients, some from the standardized input and some from
            // the computed BasicRackGost; the radial gap row uses the worm part of its value.
            if (wormInput.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
            {
                t.AddRow(WormNominalSourceContour.ThreadDepthCoefficient, wormInput.StandardizedInput.ThreadDepthCoefficient);
                t.AddRow(WormNominalSourceContour.TipThreadDepthCoeff, wormInput.StandardizedInput.TipThreadDepthCoefficientNumeric);
                t.AddRow(WormNominalSourceContour.RootThreadDepthCoeff, calculatedData.WormGearData.WormStandardGeometricalParameters.BasicRackGost.DedendumCoeff_star_hf1);
                t.AddRow(WormNominalSourceContour.RadialGap, calculatedData.WormGearData.WormStandardGeometricalParameters.BasicRackGost.RadialGapCoef_star_c.Worm);
                t.AddRow(WormNominalSourceContour.ThreadCalcDepthCoeff, calculatedData.WormGearData.WormStandardGeometricalParameters.BasicRackGost.ThicknessCoeff_star_s);
                t.AddRow(WormNominalSourceContour.CurvatureCoeff, wormInput.StandardizedInput.CurvatureCoeff);
            }
            else
            {
                // ISO and DIN tables add only the addendum and dedendum coefficients from the
                // computed BasicRack.
                t.AddRow(WormNominalSourceContour.HaCoefficient, calculatedData.WormGearData.WormStandardGeometricalParameters.BasicRack.AddendumCoefficient_star_ham);
                t.AddRow(WormNominalSourceContour.HfCoefficient, calculatedData.WormGearData.WormStandardGeometricalParameters.BasicRack.DedendumCoefficient_star_hfm);
            }
            builder.AddTable(t);
        }

        /// <summary>
        /// Lists the GOST generating tool contour, combining ToolInput values with the dedendum
        /// coefficient, module and lead angle computed in ToolGost.
        /// </summary>
        private void AddSourceGenerateContour(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_SourceGenerateContour_Title);

            var t = new CoefficientsTable();

            t.AddRow(WormNominalToolSourceContour.DepthCoeff, wormInput.ToolInput.DepthCoeff);
            t.AddRow(WormNominalToolSourceContour.AddendumCoeff, wormInput.ToolInput.AddendumCoeff);
            t.AddRow(WormNominalToolSourceContour.DedendumCoeff, calculatedData.WormGearData.WormStandardGeometricalParameters.ToolGost.DedendumCoeff_star_hf1);
            t.AddRow(WormNominalToolSourceContour.ThicknessCoeff, wormInput.ToolInput.ThicknessCoeff);
            t.AddRow(WormNominalToolSourceContour.CurvatureCoeff, wormInput.ToolInput.CurvatureCoeff);
            t.AddRow(WormNominalToolSourceContour.DiameterQuotient, wormInput.ToolInput.DiameterQuotient);
            t.AddRow(WormNominalToolSourceContour.TeethNumber, wormInput.ToolInput.TeethNumber);
            t.AddRow(WormNominalToolSourceContour.Module, calculatedData.WormGearData.WormStandardGeometricalParameters.ToolGost.Module_m0);
            t.AddRow(WormNominalToolSourceContour.ReferenceLeadAngle, calculatedData.WormGearData.WormStandardGeometricalParameters.ToolGost.ReferenceLeadAngle_gamma0);

            builder.AddTable(t);
        }

        /// <summary>
        /// Lists tool dimensions from the computed Tool data: tip diameter, grinding wheel centre
        /// distance and nominal radius.
        /// </summary>
        private void AddTool(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Tool_Title);

            var t = new CoefficientsTable();

            t.AddRow(WormNominalTool.TipDiameter, calculatedData.WormGearData.WormStandardGeometricalParameters.Tool.TipDiameter_DGa);
            t.AddRow(WormNominalTool.GrindingWheelCentreDistance, calculatedData.WormGearData.WormStandardGeometricalParameters.Tool.GrindingWheelCentreDistance_a0);
            t.AddRow(WormNominalTool.GrindingWheelNominalRadius, calculatedData.WormGearData.WormStandardGeometricalParameters.Tool.GrindingWheelNominalRadius_RGm);
            
            // Only C profiles get a curvature radius row; K profiles stop at the three rows above.
            if (calculatedData.WormGearData.WormTypeModelData.WormProfilesType == WormProfilesType.C)
            {
                t.AddRow(WormNominalTool.CurvatureRadius, calculatedData.WormGearData.WormStandardGeometricalParameters.Tool.CurvatureRadius_roGm);
            }

            builder.AddTable(t);
        }

        private void AddGeneralGearingParameters(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            // g is a local shortcut to the computed standard geometry used by every row below.
            var g = calculatedData.WormGearData.WormStandardGeometricalParameters;

            builder.AddSubtitle(Resources.IDS_WormGearing_Report_GeneralGearingParameters_Title);

            var t = new CoefficientsTable();

            t.AddRow(WormNominal.GearRatio, g.GearRatio_u);
            t.AddRow(WormNominal.CentreDistance, g.CentreDistance_a);
            t.AddRow(WormNominal.NormalModule, g.Module.NormalModule_mn);
            t.AddRow(WormNominal.NormalPressureAngle, g.AngleInDg.NormalPressureAngle_alfan);
            // The axial backlash row passes its title resource and symbol explicitly and shows the
            // value from the user input, while the thickness table later shows the computed
            // AxialBacklash.
            t.AddRow(Resources.IDS_WormGearing_Report_GeneralGearingParameters_AxialBacklash, WormNominal.AxialBacklash.Symbol, wormInput.MainParamsInput.AxialBacklash);
            // Under Gost19650 the worm profile shift coefficient is shown; other standards show
            // the wheel coefficient.
            if (wormInput.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
            {
                t.AddRow(WormNominal.ProfileShiftCoefficientWorm, g.Thickness.ProfileShiftCoefficientWorm_x.Value);
            }
            else
            {
                t.AddRow(WormNominal.ProfileShiftCoefficientWheel, g.Thickness.ProfileShiftCoefficientWheel_x2);
            }
            
            builder.AddTable(t);
        }

        /// <summary>
        /// Writes the tolerance calculation type, then four tables under sub-subtitles: general
        /// data, diameters, depths and thicknesses.
        /// </summary>
        private void AddGeneralGoemParameters(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            var g = calculatedData.WormGearData.WormStandardGeometricalParameters;

            builder.AddSubtitle(Resources.IDS_WormGearing_Report_GeneralGeometricParameters_Title);
            builder.AddChapter(new List<SimpleTextRow>()
            { new SimpleTextRow(Resources.IDS_WormGearing_Geometry_ToleranceCalcType, wormInput.GeometryInput.ToleranceCalcType.GetDescription()) });

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Report_GeneralGeometricParameters_General);
            var tTeeth = new CoefficientsTable();
            // A row with empty name and symbol carries the worm label and acts as a group heading;
            // the wheel label row below starts the wheel group.
            tTeeth.AddRow("", "", Resources.IDS_WormGearing_Report_WormLable);
            tTeeth.AddRow(WormNominal.ThreadsNumber, g.TeethNumber_z.Worm);
            tTeeth.AddRow(WormNominal.WormFaceWidth, g.FaceWidth.WormFaceWidth_b1.Value);
            tTeeth.AddRow(WormNominal.DiameterQuotient, g.Pitch.DiameterQuotient_q1);
            tTeeth.AddRow(WormNominal.AxialPitch, g.Pitch.AxialPitch_px1);
            tTeeth.AddRow(WormNominal.NormalPitch, g.Pitch.NormalPitch_pn1);
            tTeeth.AddRow(WormNominal.AxialModule, g.Module.AxialModule_mx1);
            tTeeth.AddRow(WormNominal.Lead, g.Pitch.Lead_pz1);
            tTeeth.AddRow(WormNominal.UnitLead, g.Pitch.UnitLead_pzu1);
            tTeeth.AddRow(WormNominal.ReferenceLeadAngle, g.AngleInDg.ReferenceLeadAngle_gammam1);
            tTeeth.AddRow(WormNominal.ReferenceHelixAngle, g.AngleInDg.ReferenceHelixAngle_betam1);
            if (calculatedData.WormGearData.WormTypeModelData.WormProfilesType == WormProfilesType.I)
            {
                tTeeth.AddRow(WormNominal.BaseLeadAngleForIProfile, g.AngleInDg.BaseLeadAngleForIProfile_gammab1);
            }
            tTeeth.AddRow("", "", Resources.IDS_WormGearing_Report_WheelLable);
            tTeeth.AddRow(WormNominal.TeethNumber, g.TeethNumber_z.Wheel);
            tTeeth.AddRow(WormNominal.WheelRimWidth, g.FaceWidth.WheelRimWidth_b2R.Value);
            tTeeth.AddRow(WormNominal.TransversePitch, g.Pitch.TransversePitch_pt2);
            tTeeth.AddRow(WormNominal.TransverseModule, g.Module.TransverseModule_mt2);
            builder.AddTable(tTeeth);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Report_GeneralGeometricParameters_Diameters);
            var tDiameters = new CoefficientsTable();
            // This table has the worm header row, so each value row shows its worm and wheel parts
            // under that header.
            tDiameters.AddWormHeaderRow();
            tDiameters.AddRow(WormNominal.ReferenceDiameter, g.DiameterAndRadius.ReferenceDiameter_dm);
            tDiameters.AddRow(WormNominal.TipDiameter, g.DiameterAndRadius.TipDiameter_da);
            tDiameters.AddRow(WormNominal.RootDiameter, g.DiameterAndRadius.RootDiameter_df);
            tDiameters.AddRow(WormNominal.PitchDiameter, g.DiameterAndRadius.PitchDiameter_dw);
            if (calculatedData.WormGearData.WormTypeModelData.WormProfilesType == WormProfilesType.I)
            {
                tDiameters.AddRow(WormNominal.BaseDiameterForIProfile.Name, WormNominal.BaseDiameterForIProfile.Symbol, Utils.ToString(g.DiameterAndRadius.BaseDiameterForIProfile_db1, 3), "");
            }
            // Outside diameter and throat form radius fill only the second value column, with the
            // first left empty.
            tDiameters.AddRow(WormNominal.OutsideDiameter.Name, WormNominal.OutsideDiameter.Symbol, "", Utils.ToString(g.DiameterAndRadius.OutsideDiameter_de2.Value, 3));
            tDiameters.AddRow(WormNominal.ThroatFormRadius.Name, WormNominal.ThroatFormRadius.Symbol, "", Utils.ToString(g.DiameterAndRadius.ThroatFormRadius_rg2.Value, 3));
            builder.AddTable(tDiameters);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Report_GeneralGeometricParameters_Depth);
            var tDepth = new CoefficientsTable();
            tDepth.AddWormHeaderRow();
            tDepth.AddRow(WormNominal.ReferenceToothDepth, g.Depth.ReferenceToothDepth_h);
            tDepth.AddRow(WormNominal.ReferenceAddendum, g.Depth.ReferenceAddendum_ham);
            tDepth.AddRow(WormNominal.ReferenceDedendum, g.Depth.ReferenceDedendum_hfm);
            tDepth.AddRow(WormNominal.TipClearance, g.Depth.TipClearance_c);
            // The wheel's outside addendum, like the rows above, is placed in the second value
            // column only.
            tDepth.AddRow(WormNominal.OutsideAddendumWheel.Name, WormNominal.OutsideAddendumWheel.Symbol, "", Utils.ToString(g.Depth.OutsideAddendumWheel_he2, 3));
            builder.AddTable(tDepth);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Report_GeneralGeometricParameters_Thickness);
            var tThickness = new CoefficientsTable();
            // The thickness table has no header row; label rows split it into gearing, worm and
            // wheel groups.
            tThickness.AddRow("", "", Resources.IDS_WormGearing_Report_GearingLable);
            // This axial backlash value comes from the computed thickness data, not from the input
            // shown in the gearing table.
            tThickness.AddRow(WormNominal.AxialBacklash, g.Thickness.AxialBacklash);
            tThickness.AddRow("", "", Resources.IDS_WormGearing_Report_WormLable);
            tThickness.AddRow(WormNominal.ReferenceAxialThreadThickness, g.Thickness.ReferenceAxialThreadThickness_smx1);
            tThickness.AddRow(WormNominal.ReferenceAxialSpaceWidth, g.Thickness.ReferenceAxialSpaceWidth_emx1);
            tThickness.AddRow(WormNominal.NormalThreadThickness, g.Thickness.NormalThreadThickness_sn1);
            tThickness.AddRow(WormNominal.NormalSpaceWidth, g.Thickness.NormalSpaceWidth_en1);
            tThickness.AddRow("", "", Resources.IDS_WormGearing_Report_WheelLable);
            tThickness.AddRow(WormNominal.ReferenceTransverseToothThickness, g.Thickness.ReferenceTransverseToothThickness_sm2);
            tThickness.AddRow(WormNominal.ReferenceTransverseSpaceWidth, g.Thickness.ReferenceTransverseSpaceWidth_em2);
            builder.AddTable(tThickness);
        }
    }
}
