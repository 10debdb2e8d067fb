/*
 * Builds the nominal result panels of the worm gearing dialog. There is one class per group of
 * results: main ratios and pitches, angles, tooth depth, diameters, thread thickness, widths and
 * tool values. Each constructor labels its tab or coefficient grid, creates its controls through
 * the base-class Add helpers and keeps the returned controls in properties. Later, UpdateData
 * copies values from dialogHandler.ComputedWormData into those controls and toggles rows that only
 * apply to one worm profile type or one calculation standard. Classes derived from
 * WormNominalTabbedControlsBase end their constructor with FinishUiSetup, which the grid-based
 * classes never call.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Model.Entities;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm {
    
    #region Gear Ratio, Centre Distance, Modules, Pitch, Lead

    /// <summary>
    /// Shows teeth numbers, gear ratio, centre distance, modules, pitches, lead and diameter
    /// quotient on one tab. Controls are placed by the suffix of the computed field they show.
    /// Values whose field name ends in 1 get ColumnPosition.First, and those ending in 2 get
    /// ColumnPosition.Second. Values with neither suffix, such as ratio, centre distance and normal
    /// module, get no column argument. The classes below follow the same rule.
    /// </summary>
    internal class WormMainNominalParams
        : WormNominalTabbedControlsBase
    {
        #region Modules
        
        public NumericInputControl AxialModule { get; set; }
        public NumericInputControl NormalModule { get; set; }
        public NumericInputControl TransverseModule { get; set; }

        #endregion

        #region Pitch

        /// <summary>
        /// Axial pitch
        /// </summary>
        public NumericInputControl AxialPitch_px1 { get; set; }
        /// <summary>
        /// Normal pitch
        /// </summary>
        public NumericInputControl NormalPitch_pn1 { get; set; }
        /// <summary>
        /// Transverse pitch
        /// </summary>
        public NumericInputControl TransversePitch_pt2 { get; set; }
        /// <summary>
        /// Base normal pitch
        /// </summary>
        public NumericInputControl BaseNormalPitch_pbn1 { get; set; }

        #endregion

        #region Lead
        
        /// <summary>
        /// Lead, unit lead and diameter quotient are all read from geomParams.Pitch in UpdateData,
        /// not from a group of their own.
        /// </summary>
        public NumericInputControl Lead_pz1 { get; set; }
        public NumericInputControl UnitLead_pzu1 { get; set; }
        public NumericInputControl DiameterQuotient_q1 { get; set; }

        #endregion

        #region Ratio, Central Distance
        /// <summary>
        /// Both teeth-number controls are filled from geomParams.TeethNumber_z. The worm side goes
        /// in the first column and the wheel side in the second.
        /// </summary>
        public NumericInputControl WormTeethNumber_z { get; set; }
        public NumericInputControl WheelTeethNumber_z { get; set; }
        
        public NumericInputControl GearRatio_u { get; set; }
        public NumericInputControl CentreDistance_a { get; set; }

        #endregion

        /// <summary>
        /// The properties are assigned in a different order from their declaration. FinishUiSetup
        /// runs last, after every AddNumeric call, so the full set of controls exists when it runs.
        /// </summary>
        public WormMainNominalParams()
        {
            TabControl.Label = Resources.IDS_WormGearing_Nominal_Main;
            
            WormTeethNumber_z = AddNumeric(WormNominal.ThreadsNumber, ColumnPosition.First);
            WheelTeethNumber_z = AddNumeric(WormNominal.TeethNumber, ColumnPosition.Second);
            
            GearRatio_u = AddNumeric(WormNominal.GearRatio);
            CentreDistance_a = AddNumeric(WormNominal.CentreDistance);
            
            NormalModule = AddNumeric(WormNominal.NormalModule);
            
            AxialPitch_px1 = AddNumeric(WormNominal.AxialPitch, ColumnPosition.First);
            
            NormalPitch_pn1 = AddNumeric(WormNominal.NormalPitch, ColumnPosition.First);
            BaseNormalPitch_pbn1 = AddNumeric(WormNominal.BaseNormalPitch, ColumnPosition.First);
            
            AxialModule = AddNumeric(WormNominal.AxialModule, ColumnPosition.First);
            
            Lead_pz1 = AddNumeric(WormNominal.Lead, ColumnPosition.First);
            UnitLead_pzu1 = AddNumeric(WormNominal.UnitLead, ColumnPosition.First);
            
            DiameterQuotient_q1 = AddNumeric(WormNominal.DiameterQuotient, ColumnPosition.First);
            
            TransversePitch_pt2 = AddNumeric(WormNominal.TransversePitch, ColumnPosition.Second);
            TransverseModule = AddNumeric(WormNominal.TransverseModule, ColumnPosition.Second);
            
            FinishUiSetup();
        }

        /// <summary>
        /// Copies the computed standard geometric parameters into this tab. The whole chain is
        /// null-conditional. If ComputedWormData, WormGearData or the parameters are null, it
        /// returns before touching any control, so the tab keeps its last values and visibility.
        /// </summary>
        public override void UpdateData(WormDialogHandler dialogHandler)
        {
            var geomParams = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters;
            if(geomParams == null) return;
            
            Set(AxialModule, geomParams.Module.AxialModule_mx1);
            Set(NormalModule, geomParams.Module.NormalModule_mn);
            Set(TransverseModule, geomParams.Module.TransverseModule_mt2);
            
            Set(AxialPitch_px1, geomParams.Pitch.AxialPitch_px1);
            Set(NormalPitch_pn1, geomParams.Pitch.NormalPitch_pn1);
            Set(TransversePitch_pt2, geomParams.Pitch.TransversePitch_pt2);
            Set(BaseNormalPitch_pbn1, geomParams.Pitch.BaseNormalPitch_pbn1);

            BaseNormalPitch_pbn1.IsVisible = dialogHandler.Input.GeometryInput.WormProfilesType == WormProfilesType.I;
            
            Set(Lead_pz1, geomParams.Pitch.Lead_pz1);
            Set(UnitLead_pzu1, geomParams.Pitch.UnitLead_pzu1);
            Set(DiameterQuotient_q1, geomParams.Pitch.DiameterQuotient_q1);
            
            Set(WormTeethNumber_z, geomParams.TeethNumber_z.Worm);
            Set(WheelTeethNumber_z, geomParams.TeethNumber_z.Wheel);
            
            Set(GearRatio_u, geomParams.GearRatio_u);
            Set(CentreDistance_a, geomParams.CentreDistance_a);
        }
    }

    #endregion

    #region Angles

    /// <summary>
    /// Angle group on a coefficient grid: reference lead, reference helix and normal pressure
    /// angles, plus a base lead angle that is shown only for profile type I. All values come from
    /// geomParams.AngleInDg.
    /// </summary>
    internal class WormAngleNominalParams
        : WormNominalControlsBase
    {
        public NumericInputControl ReferenceLeadAngle { get; }
        public NumericInputControl ReferenceHelixAngle { get; }
        public NumericInputControl NormalPressureAngle { get; }
        
        /// <summary>
        /// This control is wrapped in NumericWithStaticText. UpdateData writes the number through
        /// NumericControl but sets visibility on the wrapper, so the whole row appears or
        /// disappears together.
        /// </summary>
        public NumericWithStaticText BaseLeadAngleForIProfile { get; }

        public WormAngleNominalParams()
        {
            CoeffGrid.Label = Resources.IDS_WormGearing_Nominal_Angles;
            
            NormalPressureAngle = AddNumeric(WormNominal.NormalPressureAngle);
            ReferenceLeadAngle = AddNumeric(WormNominal.ReferenceLeadAngle, ColumnPosition.First);
            ReferenceHelixAngle = AddNumeric(WormNominal.ReferenceHelixAngle, ColumnPosition.First);
            
            BaseLeadAngleForIProfile = AddNumericWithStaticText(WormNominal.BaseLeadAngleForIProfile, true, false, ColumnPosition.First);
        }
        
        /// <summary>
        /// Returns early when no computed parameters exist. In that case the visibility of the base
        /// lead angle row is left as it was.
        /// </summary>
        public override void UpdateData(WormDialogHandler dialogHandler)
        {
            var geomParams = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters;
            if(geomParams == null) return;

            Set(ReferenceLeadAngle, geomParams.AngleInDg.ReferenceLeadAngle_gammam1);
            Set(ReferenceHelixAngle, geomParams.AngleInDg.ReferenceHelixAngle_betam1);
            Set(NormalPressureAngle, geomParams.AngleInDg.NormalPressureAngle_alfan);
            
            Set(BaseLeadAngleForIProfile.NumericControl, geomParams.AngleInDg.BaseLeadAngleForIProfile_gammab1);
            BaseLeadAngleForIProfile.IsVisible = dialogHandler.Input.GeometryInput.WormProfilesType == WormProfilesType.I;
        }
    }

    #endregion
    
    #region Tooth parameters

    /// <summary>
    /// Tooth depth group. Depth, addendum, dedendum and tip clearance are shown as read-only pairs.
    /// The outside addendum is a single control filled from the wheel-side field he2.
    /// </summary>
    internal class WormToothNominalParams
        : WormNominalControlsBase
    {
        public NumericControlPair ReferenceToothDepth { get; }
        public NumericControlPair ReferenceAddendum { get; }
        public NumericControlPair ReferenceDedendum { get; }
        public NumericInputControl OutsideAddendumWheel { get; }
        public NumericControlPair TipClearance { get; }

        public WormToothNominalParams()
        {
            CoeffGrid.Label = Resources.IDS_WormGearing_Nominal_Tooth;

            ReferenceToothDepth = AddPairReadonly(WormNominal.ReferenceToothDepth);
            ReferenceAddendum = AddPairReadonly(WormNominal.ReferenceAddendum);
            ReferenceDedendum = AddPairReadonly(WormNominal.ReferenceDedendum);

            TipClearance = AddPairReadonly(WormNominal.TipClearance);
            OutsideAddendumWheel = AddNumeric(WormNominal.OutsideAddendumWheel, ColumnPosition.Second);
        }

        public override void UpdateData(WormDialogHandler dialogHandler)
        {
            // Only the Depth sub-group is used, so it becomes the local geomParams that every Set
            // below reads from.
            var geomParams = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters.Depth;
            if(geomParams == null) return;

            Set(ReferenceToothDepth, geomParams.ReferenceToothDepth_h);
            Set(ReferenceAddendum, geomParams.ReferenceAddendum_ham);
            Set(ReferenceDedendum, geomParams.ReferenceDedendum_hfm);

            Set(OutsideAddendumWheel, geomParams.OutsideAddendumWheel_he2);
            Set(TipClearance, geomParams.TipClearance_c);
        }
    }

    #endregion

    #region Diameter

    /// <summary>
    /// Diameter group. Reference, tip, root and pitch diameters are read-only pairs. Outside
    /// diameter and throat form radius are single wheel-side controls. The base diameter row is
    /// shown only for profile type I.
    /// </summary>
    internal class WormDiameterNominalParams
        : WormNominalControlsBase
    {
        public NumericControlPair ReferenceDiameter { get; }
        public NumericControlPair TipDiameter { get; }
        public NumericControlPair RootDiameter { get; }
        public NumericControlPair PitchDiameter { get; }
        public NumericInputControl OutsideDiameter { get; }
        
        public NumericWithStaticText BaseDiameterForIProfile { get; }

        public NumericInputControl ThroatFormRadius { get; }

        public WormDiameterNominalParams()
        {
            CoeffGrid.Label = Resources.IDS_WormGearing_Nominal_Diameter;

            ReferenceDiameter = AddPairReadonly(WormNominal.ReferenceDiameter);
            TipDiameter = AddPairReadonly(WormNominal.TipDiameter);
            RootDiameter = AddPairReadonly(WormNominal.RootDiameter);
            PitchDiameter =AddPairReadonly(WormNominal.PitchDiameter);
            OutsideDiameter = AddNumeric(WormNominal.OutsideDiameter, ColumnPosition.Second);
            
            BaseDiameterForIProfile = AddNumericWithStaticText(WormNominal.BaseDiameterForIProfile);
            
            ThroatFormRadius = AddNumeric(WormNominal.ThroatFormRadius, ColumnPosition.Second);
        }

        /// <summary>
        /// Reads the DiameterAndRadius sub-group. A null anywhere along that chain returns before
        /// any control or visibility changes.
        /// </summary>
        public override void UpdateData(WormDialogHandler dialogHandler)
        {
            var geomParams = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters?.DiameterAndRadius;
            if(geomParams == null) return;
            
            Set(ReferenceDiameter,geomParams.ReferenceDiameter_dm);
            Set(TipDiameter, geomParams.TipDiameter_da);
            Set(RootDiameter, geomParams.RootDiameter_df);
            Set(PitchDiameter, geomParams.PitchDiameter_dw);
            Set(OutsideDiameter, geomParams.OutsideDiameter_de2);
            
            Set(BaseDiameterForIProfile.NumericControl, geomParams.BaseDiameterForIProfile_db1);
            // The base diameter is written for every profile, but its row is shown only when
            // WormProfilesType is I.
            BaseDiameterForIProfile.IsVisible = dialogHandler.Input.GeometryInput.WormProfilesType == WormProfilesType.I;
            
            Set(ThroatFormRadius, geomParams.ThroatFormRadius_rg2);
        }
    }
    
    #endregion
    
    #region Thickness of the teeth

    /// <summary>
    /// Thread thickness tab: axial backlash, thread thickness and space width in the axial, normal
    /// and transverse sections, and the profile shift coefficients. Which shift coefficient appears
    /// depends on the calculation standard.
    /// </summary>
    internal class WormThicknessNominalParams
        : WormNominalTabbedControlsBase
    {
        #region fields
        
        public NumericInputControl AxialBacklash { get; }
        public NumericInputControl ProfileShiftCoefficientWheel { get; }
        
        /// <summary>
        /// Reference axial thread thickness
        /// </summary>
        public NumericInputControl ReferenceAxialThreadThickness { get; }
        /// <summary>
        /// Reference axial space width
        /// </summary>
        public NumericInputControl ReferenceAxialSpaceWidth { get; }
        
        /// <summary>
        /// Normal thread thickness
        /// </summary>
        public NumericInputControl NormalThreadThickness { get; }
        
        public NumericInputControl NormalSpaceWidth { get; }
        
        public NumericInputControl ReferenceTransverseToothThickness { get; } //sm_2
        public NumericInputControl ReferenceTransverseSpaceWidth { get; }
        
        public NumericInputControl ProfileShiftCoefficientWorm { get; }
        #endregion

        public WormThicknessNominalParams()
        {
            TabControl.Label = Resources.IDS_WormGearing_Nominal_Thickness;

            AxialBacklash = AddNumeric(WormNominal.AxialBacklash);
            
            ReferenceAxialThreadThickness = AddNumeric(WormNominal.ReferenceAxialThreadThickness, ColumnPosition.First);
            ReferenceAxialSpaceWidth = AddNumeric(WormNominal.ReferenceAxialSpaceWidth, ColumnPosition.First);
            
            NormalThreadThickness = AddNumeric(WormNominal.NormalThreadThickness, ColumnPosition.First);
            NormalSpaceWidth = AddNumeric(WormNominal.NormalSpaceWidth, ColumnPosition.First);

            // The worm profile shift coefficient shares this tab with the wheel coefficient.
            // UpdateData shows only one of the two at a time.
            ProfileShiftCoefficientWorm = AddNumeric(WormNominal.ProfileShiftCoefficientWorm, ColumnPosition.First);
            ReferenceTransverseToothThickness = AddNumeric(WormNominal.ReferenceTransverseToothThickness, ColumnPosition.Second);
            ReferenceTransverseSpaceWidth = AddNumeric(WormNominal.ReferenceTransverseSpaceWidth, ColumnPosition.Second);

            ProfileShiftCoefficientWheel = AddNumeric(WormNominal.ProfileShiftCoefficientWheel, ColumnPosition.Second);
            
            FinishUiSetup();
        }
        
        public override void UpdateData(WormDialogHandler dialogHandler)
        {
            // Only the Thickness sub-group is needed, so it becomes the local geomParams.
            var geomParams = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters.Thickness;
            if(geomParams == null) return;
            
            Set(AxialBacklash, geomParams.AxialBacklash);
            Set(ProfileShiftCoefficientWheel,geomParams.ProfileShiftCoefficientWheel_x2);
            
            // Under GOST 19650 the worm coefficient x is shown and the wheel coefficient x2 is
            // hidden. Under any other WormCalcStandard it is the reverse. Both values are still
            // written on every update.
            var isGost19650 = (dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650);
            ProfileShiftCoefficientWheel.IsVisible = !isGost19650;
            
            Set(ProfileShiftCoefficientWorm, geomParams.ProfileShiftCoefficientWorm_x);
            ProfileShiftCoefficientWorm.IsVisible = isGost19650;
            
            Set(ReferenceAxialThreadThickness, geomParams.ReferenceAxialThreadThickness_smx1);
            Set(ReferenceAxialSpaceWidth, geomParams.ReferenceAxialSpaceWidth_emx1);
            
            Set(NormalThreadThickness, geomParams.NormalThreadThickness_sn1);
            Set(NormalSpaceWidth, geomParams.NormalSpaceWidth_en1);
            
            Set(ReferenceTransverseToothThickness, geomParams.ReferenceTransverseToothThickness_sm2);
            Set(ReferenceTransverseSpaceWidth, geomParams.ReferenceTransverseSpaceWidth_em2);
        }
    }
    
    #endregion
    
    #region Width

    /// <summary>
    /// Width tab with two values: worm face width (b1) in the first column and wheel rim width
    /// (b2R) in the second.
    /// </summary>
    internal class WormWidthNominalParams
        : WormNominalTabbedControlsBase
    {
        public NumericInputControl WormFaceWidth { get; }
        
        public NumericInputControl WheelRimWidth { get; }
        
        public WormWidthNominalParams()
        {
            TabControl.Label = Resources.IDS_WormGearing_Nominal_Width;

            WormFaceWidth = AddNumeric(WormNominal.WormFaceWidth, ColumnPosition.First);
            WheelRimWidth = AddNumeric(WormNominal.WheelRimWidth, ColumnPosition.Second);
            
            FinishUiSetup();
        }

        public override void UpdateData(WormDialogHandler dialogHandler)
        {
            var geomParams = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters.FaceWidth;
            if(geomParams == null) return;
            
            Set(WormFaceWidth, geomParams.WormFaceWidth_b1);
            Set(WheelRimWidth, geomParams.WheelRimWidth_b2R);
        }
    }
    
    #endregion
    
    #region Tool parameters

    /// <summary>
    /// Tool group: an embedded contour group followed by six tool values. Each value row is shown
    /// only when the matching WormNominalTool predicate returns true for the current dialog input.
    /// </summary>
    internal class WormToolNominalParams
        : WormNominalControlsBase
    {
        internal WormToolContourGroup ContourGroup { get; }

        public NumericWithStaticText ToolNormalPressureAngle { get; }
        public NumericWithStaticText ToolTransversePressureAngle { get; }
        public NumericWithStaticText TipDiameter { get; }
        public NumericWithStaticText CurvatureRadius { get; }
        public NumericWithStaticText GrindingWheelCentreDistance { get; }
        public NumericWithStaticText GrindingWheelNominalRadius { get; }

        public WormToolNominalParams()
        {
            CoeffGrid.Label = Resources.IDS_WormGearing_Nominal_Tool;
            HeaderLabelsVisible = false;

            // The contour group is built separately and its ParentFrame is added to this grid
            // before the six tool rows. The group is refreshed by its own UpdateData.
            ContourGroup = new WormToolContourGroup(true);
            AddBaseControl(ContourGroup.ParentFrame, true);

            ToolNormalPressureAngle = AddNumericWithStaticText(WormNominalTool.ToolNormalPressureAngle);
            ToolTransversePressureAngle = AddNumericWithStaticText(WormNominalTool.ToolTransversePressureAngle);
            TipDiameter = AddNumericWithStaticText(WormNominalTool.TipDiameter);
            CurvatureRadius = AddNumericWithStaticText(WormNominalTool.CurvatureRadius);
            GrindingWheelCentreDistance = AddNumericWithStaticText(WormNominalTool.GrindingWheelCentreDistance);
            GrindingWheelNominalRadius = AddNumericWithStaticText(WormNominalTool.GrindingWheelNominalRadius);
        }

        public override void UpdateData(WormDialogHandler dialogHandler)
        {
            // The contour group is refreshed before the null check. It therefore updates even when
            // no computed data exists, while the six tool rows keep their last values and
            // visibility.
            ContourGroup.UpdateData(dialogHandler);
            
            var geomParams = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters;
            if(geomParams == null) return;
            
            // Row visibility is decided from dialogHandler.Input, while the numbers come from
            // computed results. This lets a row's visibility follow the current input even though
            // its value is from the last computation.
            var input = dialogHandler.Input;
            
            Set(ToolNormalPressureAngle.NumericControl, geomParams.AngleInDg.ToolNormalPressureAngle_alfa0n);
            ToolNormalPressureAngle.IsVisible = WormNominalTool.IsNormalPressureAngleVisible(input);
            
            Set(ToolTransversePressureAngle.NumericControl, geomParams.AngleInDg.ToolTransversePressureAngle_alfa0t);
            ToolTransversePressureAngle.IsVisible = WormNominalTool.IsTransversePressureAngleVisible(input);
            
            Set(TipDiameter.NumericControl, geomParams.Tool.TipDiameter_DGa);
            TipDiameter.IsVisible = WormNominalTool.IsOutsideDiameterVisible(input);
            
            Set(CurvatureRadius.NumericControl, geomParams.Tool.CurvatureRadius_roGm);
            CurvatureRadius.IsVisible = WormNominalTool.IsCurvatureRadiusVisible(input);
            
            Set(GrindingWheelCentreDistance.NumericControl, geomParams.Tool.GrindingWheelCentreDistance_a0);
            GrindingWheelCentreDistance.IsVisible = WormNominalTool.IsGrindingWheelCentreDistanceVisible(input);
            
            Set(GrindingWheelNominalRadius.NumericControl, geomParams.Tool.GrindingWheelNominalRadius_RGm);
            GrindingWheelNominalRadius.IsVisible = WormNominalTool.IsGrindingWheelNominalRadiusVisible(input);
        }
    }
    
    #endregion
}
