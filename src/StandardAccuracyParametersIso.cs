/*
 * Computes ISO flank tolerances for a pinion and gear, grouped as pitch, profile, helix and radial
 * deviations. CalculateParam reads the tolerance class from IsoAccuracyGrade and fills each group
 * of a fresh instance with rounded values. The order of the steps matters: FpkT uses fpT, FAlfaT
 * uses fHAlfaT and ffAlfaT, FBetaT uses fHBetaT and ffBetaT, and FrT uses FpT, so each of these
 * must be set after its inputs. Only three of the computed pairs reach the returned
 * IsoStandardizedAccuracyAnalysisData.
 */
namespace SelroLia.Gears.Plugin
{
    class StandardAccuracyParametersIso
    {
        #region Выходы dll расчета ISO
        /// <summary>
        /// All groups are created up front, so CalculateParam can write into their pairs without
        /// null checks.
        /// </summary>
        public PitchDeviations PitchDeviations { get; set; } = new PitchDeviations();
        public ProfileDeviations ProfileDeviations { get; set; } = new ProfileDeviations();
        public HelixDeviations HelixDeviations { get; set; } = new HelixDeviations();
        public RadialDeviations RadialDeviations { get; set; } = new RadialDeviations();
        #endregion

        /// <summary>
        /// Вычисление стандартизированных параметров
        /// </summary>
        public static IsoStandardizedAccuracyAnalysisData CalculateParam(DialogData data, EstimatedParameters estimatedParameters,
            Diameters diameters, TypeModelData typeModelData)
        {
            var accuracyParameters = new StandardAccuracyParametersIso();

            // The class enters each formula as the factor sqrt(2)^(class-5): class 5 gives 1,
            // class 7 gives 2 and class 3 gives 0.5.
            int flankToleranceClass = data.AccuracyAnalysisParameters.IsoAccuracyGrade;

            #region Кинематическая точность
            // Example: pitch diameter 50, module 2, class 5 gives 0.05 + 0.8 + 5 = 5.85, which the
            // half grid rounds to 6.0.
            accuracyParameters.PitchDeviations.Parameter_fpT.Pinion.Value = PitchDeviations.CalculateParameter_fpT(flankToleranceClass, diameters.PinionPitchDiameter, estimatedParameters.Module);
            accuracyParameters.PitchDeviations.Parameter_fpT.Gear.Value = PitchDeviations.CalculateParameter_fpT(flankToleranceClass, diameters.GearPitchDiameter, estimatedParameters.Module);
            accuracyParameters.PitchDeviations.ParameterFpT.Pinion.Value = PitchDeviations.CalculateParameterFpT(flankToleranceClass, diameters.PinionPitchDiameter, estimatedParameters.Module);
            accuracyParameters.PitchDeviations.ParameterFpT.Gear.Value = PitchDeviations.CalculateParameterFpT(flankToleranceClass, diameters.GearPitchDiameter, estimatedParameters.Module);
            // Cumulative pitch tolerance is computed only for 12 or more teeth; below that the
            // side is marked unregulated and no value is set. With 12 teeth the step count is
            // Math.Round(1.5) = 2.
            if (typeModelData.PinionTeethNumber >= 12)
            {
                accuracyParameters.PitchDeviations.ParameterFpkT.Pinion.AccuracyIsRegulated = true;
                //Вычиляем параметр f_ptk
                accuracyParameters.PitchDeviations.ParameterFpkT.Pinion.SetStandardValue(PitchDeviations.CalculateParameterFpkT(
                   flankToleranceClass, accuracyParameters.PitchDeviations.Parameter_fpT.Pinion.Value, diameters.PinionPitchDiameter, estimatedParameters.Module, typeModelData.PinionTeethNumber));
            }
            else
            {
                accuracyParameters.PitchDeviations.ParameterFpkT.Pinion.AccuracyIsRegulated = false;
            }
            // Same rule for the gear, using its own teeth number and its own fpT.
            if (typeModelData.GearTeethNumber >= 12)
            {
                accuracyParameters.PitchDeviations.ParameterFpkT.Gear.AccuracyIsRegulated = true;
                //Вычиляем параметр f_ptk
                accuracyParameters.PitchDeviations.ParameterFpkT.Gear.SetStandardValue(PitchDeviations.CalculateParameterFpkT(
                   flankToleranceClass, accuracyParameters.PitchDeviations.Parameter_fpT.Gear.Value, diameters.GearPitchDiameter, estimatedParameters.Module, typeModelData.GearTeethNumber));
            }
            else
            {
                accuracyParameters.PitchDeviations.ParameterFpkT.Gear.AccuracyIsRegulated = false;
            }

            #endregion

            #region Плавность работы
            // Each side uses its own pitch diameter with the shared module.
            accuracyParameters.ProfileDeviations.Parameter_fHAlfaT.Pinion.Value = ProfileDeviations.CalculateParameter_fHAlfaT(flankToleranceClass, diameters.PinionPitchDiameter, estimatedParameters.Module);
            accuracyParameters.ProfileDeviations.Parameter_fHAlfaT.Gear.Value = ProfileDeviations.CalculateParameter_fHAlfaT(flankToleranceClass, diameters.GearPitchDiameter, estimatedParameters.Module);
            // ffAlfaT depends only on class and module, so it is a single value shared by both
            // sides. Example: module 2, class 5 gives 1.1 + 5 = 6.1, which rounds to 6.0.
            accuracyParameters.ProfileDeviations.Parameter_ffAlfaT.Value = ProfileDeviations.CalculateParameter_ffAlfaT(flankToleranceClass, estimatedParameters.Module);
            // FAlfaT is the square root of the sum of squares of the already rounded fHAlfaT and
            // ffAlfaT, then rounded again. Example: 6.0 and 6.0 give 8.49, which rounds to 8.5.
            accuracyParameters.ProfileDeviations.ParameterFAlfaT.Pinion.Value = ProfileDeviations.CalculateParameterFAlfaT(accuracyParameters.ProfileDeviations.Parameter_fHAlfaT.Pinion.Value, accuracyParameters.ProfileDeviations.Parameter_ffAlfaT.Value);
            accuracyParameters.ProfileDeviations.ParameterFAlfaT.Gear.Value = ProfileDeviations.CalculateParameterFAlfaT(accuracyParameters.ProfileDeviations.Parameter_fHAlfaT.Gear.Value, accuracyParameters.ProfileDeviations.Parameter_ffAlfaT.Value);
            #endregion

            #region Контакт зубьев
            // Helix values take work depth in place of module, each side with its own depth.
            accuracyParameters.HelixDeviations.Parameter_fHBetaT.Pinion.Value = HelixDeviations.CalculateParameter_fHBetaT(flankToleranceClass, diameters.PinionPitchDiameter, typeModelData.WorkPinionDepth);
            accuracyParameters.HelixDeviations.Parameter_fHBetaT.Gear.Value = HelixDeviations.CalculateParameter_fHBetaT(flankToleranceClass, diameters.GearPitchDiameter, typeModelData.WorkGearDepth);
            // This pair uses the fixed class 6, so it is the class-5 base times sqrt(2), whatever
            // class the dialog sets.
            accuracyParameters.HelixDeviations.Parameter_fHBetaT6.Pinion.Value = HelixDeviations.CalculateParameter_fHBetaT(6, diameters.PinionPitchDiameter, typeModelData.WorkPinionDepth);
            accuracyParameters.HelixDeviations.Parameter_fHBetaT6.Gear.Value = HelixDeviations.CalculateParameter_fHBetaT(6, diameters.GearPitchDiameter, typeModelData.WorkGearDepth);
            accuracyParameters.HelixDeviations.Parameter_ffBetaT.Pinion.Value = HelixDeviations.CalculateParameter_ffBetaT(flankToleranceClass, diameters.PinionPitchDiameter, typeModelData.WorkPinionDepth);
            accuracyParameters.HelixDeviations.Parameter_ffBetaT.Gear.Value = HelixDeviations.CalculateParameter_ffBetaT(flankToleranceClass, diameters.GearPitchDiameter, typeModelData.WorkGearDepth);
            // Built from the rounded fHBetaT and ffBetaT of the same side, so both must be set
            // first.
            accuracyParameters.HelixDeviations.ParameterFBetaT.Pinion.Value = HelixDeviations.CalculateParameterFBetaT(accuracyParameters.HelixDeviations.Parameter_fHBetaT.Pinion.Value, accuracyParameters.HelixDeviations.Parameter_ffBetaT.Pinion.Value);
            accuracyParameters.HelixDeviations.ParameterFBetaT.Gear.Value = HelixDeviations.CalculateParameterFBetaT(accuracyParameters.HelixDeviations.Parameter_fHBetaT.Gear.Value, accuracyParameters.HelixDeviations.Parameter_ffBetaT.Gear.Value);
            #endregion

            #region Боковой зазор
            //Расчет для диапазонов указанных в таблице 8 для вычисления параметра FrT(сразу используем только номер стадии!!!) и в пункте Б.5 прилоджения Б
            if (flankToleranceClass >= 1 && flankToleranceClass <= 11
               && typeModelData.PinionTeethNumber >= 5 && typeModelData.PinionTeethNumber <= 1000
               && diameters.PinionPitchDiameter >= 5 && diameters.PinionPitchDiameter <= 15000
               && estimatedParameters.Module >= 0.5 && estimatedParameters.Module <= 70)
            {
                // Reached only when class 1–11, teeth 5–1000, pitch diameter 5–15000 and module
                // 0.5–70 all hold for the pinion. Any one value outside, such as module 0.4, marks
                // it unregulated and sets no value. FrT is 0.9 times FpT (not fpT), rounded: FpT
                // 20 gives 18.
                accuracyParameters.RadialDeviations.ParameterFrT.Pinion.AccuracyIsRegulated = true;
                accuracyParameters.RadialDeviations.ParameterFrT.Pinion.SetStandardValue(RadialDeviations.CalculateParameterFrT(accuracyParameters.PitchDeviations.ParameterFpT.Pinion.Value));
            }
            else
            {
                accuracyParameters.RadialDeviations.ParameterFrT.Pinion.AccuracyIsRegulated = false;
            }

            if (flankToleranceClass >= 1 && flankToleranceClass <= 11
               && typeModelData.GearTeethNumber >= 5 && typeModelData.GearTeethNumber <= 1000
               && diameters.GearPitchDiameter >= 5 && diameters.GearPitchDiameter <= 15000
               && estimatedParameters.Module >= 0.5 && estimatedParameters.Module <= 70)
            {
                // Same range check with the gear's teeth number and pitch diameter, so one side
                // can be regulated while the other is not.
                accuracyParameters.RadialDeviations.ParameterFrT.Gear.AccuracyIsRegulated = true;
                accuracyParameters.RadialDeviations.ParameterFrT.Gear.SetStandardValue(RadialDeviations.CalculateParameterFrT(accuracyParameters.PitchDeviations.ParameterFpT.Gear.Value));
            }
            else
            {
                accuracyParameters.RadialDeviations.ParameterFrT.Gear.AccuracyIsRegulated = false;
            }
            #endregion

            return MapToIsoStandardizedAccuracyAnalysisData(accuracyParameters);
        }

        /// <summary>
        /// Перенос на выходные параметры как уже вычисленных стандартизированных параметров
        /// </summary>
        public static IsoStandardizedAccuracyAnalysisData MapToIsoStandardizedAccuracyAnalysisData(StandardAccuracyParametersIso standardAccuracyParametersIso)
        {
            // The output carries only three pairs under new names: fHBetaT as ParameterFHBeta,
            // fHBetaT6 as ParameterFHBeta6 and fpT as ParameterFPB.
            return new IsoStandardizedAccuracyAnalysisData()
            {
                ParameterFHBeta = standardAccuracyParametersIso.HelixDeviations.Parameter_fHBetaT,
                ParameterFHBeta6 = standardAccuracyParametersIso.HelixDeviations.Parameter_fHBetaT6,
                ParameterFPB = standardAccuracyParametersIso.PitchDeviations.Parameter_fpT
            };
        }
    }
}
