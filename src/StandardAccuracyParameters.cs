/*
 * Turns dialog settings and already computed gear geometry into standard tolerance values for a
 * gear pair, then copies them into a GostStandardizedAccuracyAnalysisData result. CalculateParam
 * picks the accuracy grades, the center-distance class and the backlash type, then calls
 * TryGetValue on the tables of the StandardValuesLoader singleton, filling the kinematic,
 * smooth-operation, contact and backlash groups of one StandardAccuracyParameters instance. Order
 * matters, because later steps read values stored by earlier ones: f_f before ParameterFdashi, F_r
 * before every lookup keyed by it, and E_Wmsi and T_Wm before E_Ms and T_M.
 * MapToGostStandardizedAccuracyAnalysisData then copies each group across.
 */
using SelroLia.Gears.Plugin;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Each group object is created on construction, so CalculateParam can write into any member
    /// without null checks.
    /// </summary>
    class StandardAccuracyParameters
    {
        public StandardAccuracyKinematics StandardAccuracyKinematics { get; set; } = new StandardAccuracyKinematics();
        public StandardAccuracySmoothOperation StandardAccuracySmoothOperation { get; set; } = new StandardAccuracySmoothOperation();
        public StandardAccuracyContact StandardAccuracyContact { get; set; } = new StandardAccuracyContact();
        public StandardAccuracyBacklash StandardAccuracyBacklash { get; set; } = new StandardAccuracyBacklash();
        public StandardAccuracyNumbers StandardAccuracyNumbers { get; set; } = new StandardAccuracyNumbers();
        /// <summary>
        /// Keeps the center-distance class and backlash type chosen in CalculateParam, so the
        /// mapper can copy them to the result.
        /// </summary>
        public AdditionalAccuracyClasses AdditionalAccuracyClasses { get; set; } = new AdditionalAccuracyClasses();
        /// <summary>
        /// Fills a fresh StandardAccuracyParameters and returns its mapped result. A lookup that
        /// returns false leaves its target untouched, so the result mixes table values with the
        /// initial values of the parameter objects. Shared state is read from two singletons,
        /// StandardValuesLoader and GeometricAnalysisResultsCache.
        /// </summary>
        public static GostStandardizedAccuracyAnalysisData CalculateParam(DialogData data, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData)
        {
            var standardAccuracyParameters = new StandardAccuracyParameters();
            // Every standard value below comes from tables on this one shared instance. Each
            // lookup passes an int key (a grade or a class), a parameter name, and two numeric
            // arguments, usually the module and a size such as a pitch diameter.
            var standardValuesLoader = StandardValuesLoader.Instance;


            //Степень точности передачи
            int accuracyGradeKinematics, accuracyGradeSmoothOperation, accuracyGradeContact;

            // With DifferentAccuracyGrade off, the single GostAccuracyGrade drives all three
            // families. Otherwise kinematics, smooth operation and contact each take their own
            // grade from the Gost block. The enums are cast to int because the table lookups take
            // the grade as an int key.
            if (!data.AccuracyAnalysisParameters.Gost.DifferentAccuracyGrade)
            {
                accuracyGradeKinematics = (int)data.AccuracyAnalysisParameters.GostAccuracyGrade;
                accuracyGradeSmoothOperation = (int)data.AccuracyAnalysisParameters.GostAccuracyGrade;
                accuracyGradeContact = (int)data.AccuracyAnalysisParameters.GostAccuracyGrade;
            }
            else
            {
                // These three grades can differ, so each lookup below has to use the grade of its
                // own family: kinematic for Table6 and the Table7 tables, smooth operation for
                // Tables 8 to 10 and 16, and contact for Table11.
                accuracyGradeKinematics = (int)data.AccuracyAnalysisParameters.Gost.KinematicsAccuracyGrade;
                accuracyGradeSmoothOperation = (int)data.AccuracyAnalysisParameters.Gost.SmoothOperationAccuracyGrade;
                accuracyGradeContact = (int)data.AccuracyAnalysisParameters.Gost.ContactAccuracyGrade;
            }

            //Класс точности межосевого расстояния в случае если он не задан вручную
            bool differentPairingType = data.AccuracyAnalysisParameters.Gost.CustomCenterDistanceAccuracyClass;
            // The pairing type is read once and reused for the center-distance class, the backlash
            // type, the Table16 key and the j_nmin special case further down.
            PairingsTypeGost1643 pairingsType = data.AccuracyAnalysisParameters.Gost.PairingsType;

            CenterDistanceAccuracyClassGost1643 centerDistanceAccuracyClassGost1643;

            // Unless a custom class is set, the class follows the pairing type one to one: A gives
            // VI, B gives V, C gives IV and D gives III. Every other value, H included, falls
            // through to II.
            if (!differentPairingType)
            {
                if (pairingsType == PairingsTypeGost1643.A)
                    centerDistanceAccuracyClassGost1643 = CenterDistanceAccuracyClassGost1643.VI;

                else if (pairingsType == PairingsTypeGost1643.B)
                    centerDistanceAccuracyClassGost1643 = CenterDistanceAccuracyClassGost1643.V;

                else if (pairingsType == PairingsTypeGost1643.C)
                    centerDistanceAccuracyClassGost1643 = CenterDistanceAccuracyClassGost1643.IV;

                else if (pairingsType == PairingsTypeGost1643.D)
                    centerDistanceAccuracyClassGost1643 = CenterDistanceAccuracyClassGost1643.III;

                else //PairingsTypeGost1643 H
                    centerDistanceAccuracyClassGost1643 = CenterDistanceAccuracyClassGost1643.II;
            }

            else
            {
                // A custom class is taken as entered and need not match the pairing type. This
                // also decides whether the j_nmin zeroing below applies.
                centerDistanceAccuracyClassGost1643 = data.AccuracyAnalysisParameters.Gost.CenterDistanceAccuracyClass;
            }
            // Stored for the result. It is also cast to int further down as the key for Table13.
            standardAccuracyParameters.AdditionalAccuracyClasses.CenterDistanceAccuracyClassGost1643 = centerDistanceAccuracyClassGost1643;



            //Тип гарантированного бокового зазора в случае если он не задан вручную
            BacklashAccuracyTypeGost1643 backlashAccuracyTypeGost1643;

            // Without a custom backlash type, the type is the lowercase letter of the pairing type
            // (A to a through D to d), and any other pairing, H included, gives h.
            if (!data.AccuracyAnalysisParameters.Gost.CustomBacklashAccuracyTypeGost1643)
            {
                if (pairingsType == PairingsTypeGost1643.A)
                    backlashAccuracyTypeGost1643 = BacklashAccuracyTypeGost1643.a;

                else if (pairingsType == PairingsTypeGost1643.B)
                    backlashAccuracyTypeGost1643 = BacklashAccuracyTypeGost1643.b;

                else if (pairingsType == PairingsTypeGost1643.C)
                    backlashAccuracyTypeGost1643 = BacklashAccuracyTypeGost1643.c;

                else if (pairingsType == PairingsTypeGost1643.D)
                    backlashAccuracyTypeGost1643 = BacklashAccuracyTypeGost1643.d;

                else //PairingsTypeGost1643 H
                    backlashAccuracyTypeGost1643 = BacklashAccuracyTypeGost1643.h;
            }

            else
            {
                // The custom backlash type is chosen independently of the center-distance class
                // above, so one may be derived and the other entered manually.
                backlashAccuracyTypeGost1643 = data.AccuracyAnalysisParameters.Gost.BacklashAccuracyTypeGost1643;
            }
            // Kept for the result and later cast to int as the key for Tables 15, 18 and 19.
            standardAccuracyParameters.AdditionalAccuracyClasses.BacklashAccuracyTypeGost1643 = backlashAccuracyTypeGost1643;



            //сохранение в поля полученных цифр
            standardAccuracyParameters.StandardAccuracyNumbers.AccuracyGradeContact = accuracyGradeContact;
            // The three grades go into the result, so the caller can see which grades the values
            // below were looked up with.
            standardAccuracyParameters.StandardAccuracyNumbers.AccuracyGradeKinematics = accuracyGradeKinematics;
            standardAccuracyParameters.StandardAccuracyNumbers.AccuracyGradeSmoothOperation = accuracyGradeSmoothOperation;


            //стандартное значение для сравнения - f_pb - Шаг зацепления
            if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_pb", estimatedParameters.Module,
                       diameters.PinionPitchDiameter, out var parameter_fpbForPinion))
            {
                // Each smooth-operation value is looked up twice with the same grade and module:
                // once with the pinion pitch diameter and once with the gear pitch diameter. Each
                // result goes into the matching half of the pair, and a failed lookup leaves that
                // half at its initial value.
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpb.Pinion.SetStandardValue(parameter_fpbForPinion);
            }
            if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_pb", estimatedParameters.Module,
                       diameters.GearPitchDiameter, out var parameter_fpbForGear))
            {
                // Pinion and gear are independent here, so one wheel can have a standard value
                // while the other does not, for example when the gear diameter lies outside the
                // range the table covers.
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpb.Gear.SetStandardValue(parameter_fpbForGear);
            }


            //стандартное значение для сравнения - f_beta - Погрешнось направления зуба
            if (standardValuesLoader.Gost1643Table11.TryGetValue(accuracyGradeContact, "f_beta", estimatedParameters.Module,
                       typeModelData.WorkDepth, out var parameter_fbeta))
            {
                // Contact values come from Table11 keyed by the contact grade, the module and
                // WorkDepth, so one value serves the whole pair. The out variable parameter_fbeta
                // is read again in the f_k branch below, so this lookup has to stay ahead of it.
                standardAccuracyParameters.StandardAccuracyContact.ParameterFbeta.SetStandardValue(parameter_fbeta);
            }

            
            //стандартное значение для сравнения - f_k
            if (standardValuesLoader.Gost1643Table11.TryGetValue(accuracyGradeContact, "f_k", estimatedParameters.Module,
                       typeModelData.WorkDepth, out var parameter_fk))
            {
                //коэфф. осевого перекрытия
                double epsbeta = OverlapCoefficient.EpsilonBeta(estimatedParameters, typeModelData);

                // ParameterFk is written only when the f_k lookup succeeds. At an axial overlap
                // coefficient of 0.8 or less, the smaller of the computed FkE and the table f_k is
                // kept; above 0.8 the table value is used directly. Example: epsbeta 0.5, FkE 9
                // and f_k 12 give 9, while FkE 15 with the same f_k gives 12.
                if (epsbeta <= 0.8)
                {
                    // FkE is built from epsbeta and the f_beta value produced by the Table11
                    // lookup above.
                    double parameterFkE = StrengthCalculationAccuracyParam.ParameterFkE(epsbeta, parameter_fbeta);

                    if (parameterFkE <= parameter_fk)
                    {
                        // Unlike the direct table values, this result is assigned through Value
                        // rather than SetStandardValue.
                        standardAccuracyParameters.StandardAccuracyContact.ParameterFk.Value = parameterFkE;
                    }
                    else
                    {
                        standardAccuracyParameters.StandardAccuracyContact.ParameterFk.Value = parameter_fk;
                    }
                }
                else
                {
                    standardAccuracyParameters.StandardAccuracyContact.ParameterFk.Value = parameter_fk;
                }
            }


            //стандартное значение для сравнения - f_dash_i
            if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_dash_i", estimatedParameters.Module,
                       diameters.PinionPitchDiameter, out var parameter_fdashiForPinion))
            {
                // f_dash_i follows the same pinion and gear pattern through Table8 and is only
                // carried to the result.
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fdashi.Pinion.SetStandardValue(parameter_fdashiForPinion);
            }
            if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_dash_i", estimatedParameters.Module,
                       diameters.GearPitchDiameter, out var parameter_fdashiForGear))
            {
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fdashi.Gear.SetStandardValue(parameter_fdashiForGear);
            }




            //стандартное значение для сравнения - f_pt
            if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_pt", estimatedParameters.Module,
                       diameters.PinionPitchDiameter, out var parameter_fptForPinion))
            {
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpt.Pinion.SetStandardValue(parameter_fptForPinion);
            }
            if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_pt", estimatedParameters.Module,
                       diameters.GearPitchDiameter, out var parameter_fptForGear))
            {
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpt.Gear.SetStandardValue(parameter_fptForGear);
            }


            //стандартное значение для сравнения - f_f - Погрешность профиля зубьев
            if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_f", estimatedParameters.Module,
                       diameters.PinionPitchDiameter, out var parameter_ffForPinion))
            {
                // f_f has to be filled before the F_p step, where it is added to F_p to form
                // ParameterFdashi. If these lookups ran after that step, the sum would use the
                // initial f_f instead.
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff.Pinion.SetStandardValue(parameter_ffForPinion);
            }
            if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_f", estimatedParameters.Module,
                       diameters.GearPitchDiameter, out var parameter_ffForGear))
            {
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff.Gear.SetStandardValue(parameter_ffForGear);
            }

            //стандартное значение для сравнения - f_doubledash_i
            if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_doubledash_i", estimatedParameters.Module,
                       diameters.PinionPitchDiameter, out var parameter_fDoubledashiForPinion))
            {
                // The same f_doubledash_i entries are looked up again in the backlash section to
                // fill ParameterEalfaDoubledash_s and ParameterEalfaDoubledash_i.
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fDoubledashi.Pinion.SetStandardValue(parameter_fDoubledashiForPinion);
            }
            if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_doubledash_i", estimatedParameters.Module,
                       diameters.GearPitchDiameter, out var parameter_fDoubledashiForGear))
            {
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fDoubledashi.Gear.SetStandardValue(parameter_fDoubledashiForGear);
            }


            //стандартные значения и расчёты для колеса и шестерни - f_zz0
            if ((standardValuesLoader.Gost1643Table9.TryGetValue(accuracyGradeSmoothOperation, "f_zz0", estimatedParameters.Module,
                       typeModelData.PinionTeethNumber, out var parameter_fzz0ForPinion)))
            {
                //fzz0 шестерни
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzz0.Pinion.SetStandardValue(parameter_fzz0ForPinion);

                //Расчёт fzz для шестерни
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzz.Pinion.Value = StandardAccuracySmoothOperation.Calculation_fzz(accuracyGradeSmoothOperation, estimatedParameters, typeModelData, parameter_fzz0ForPinion);
            }

            // f_zz0 is keyed by each wheel's teeth number instead of its pitch diameter. On
            // success the table value is stored and f_zz is derived from it through
            // Calculation_fzz with the smooth-operation grade, so a failed lookup leaves both
            // f_zz0 and f_zz of that wheel unset.
            if ((standardValuesLoader.Gost1643Table9.TryGetValue(accuracyGradeSmoothOperation, "f_zz0", estimatedParameters.Module,
                       typeModelData.GearTeethNumber, out var parameter_fzz0ForGear)))
            {
                //fzz0 колеса
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzz0.Gear.SetStandardValue(parameter_fzz0ForGear);

                //Расчёт fzz для колеса
                standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzz.Gear.Value = StandardAccuracySmoothOperation.Calculation_fzz(accuracyGradeSmoothOperation, estimatedParameters, typeModelData, parameter_fzz0ForGear);
            }


            //Число зубьев при измерении
            double measuringTeethNumberElener1 = System.Math.Ceiling(typeModelData.PinionTeethNumber / 6.0);
            // Teeth per measurement are a sixth of the teeth count rounded up. The 6.0 divisor
            // forces floating division, so 40 teeth give ceil(6.67) = 7 and 12 teeth give 2.
            double measuringTeethNumberStoronaElener1 = System.Math.Ceiling(typeModelData.GearTeethNumber / 6.0);

            
            //стандартное значение для сравнения - f_zkr - Циклическая погрешность
            if (estimatedParameters.Module <= 6.3d)
            {
                // A module of 6.3 or less selects Table10 variant 1, and anything larger selects
                // variant 2. In either case a wheel's f_zkr is looked up only when its measuring
                // teeth number exceeds Ratio. Example: with Ratio 3, 40 teeth (7) qualify, while
                // 12 teeth (2) leave Parameter_fzk unset for that wheel.
                if (measuringTeethNumberElener1 > typeModelData.Ratio)
                {
                    // In this table the measuring teeth number goes in the third argument and the
                    // module in the fourth, the reverse of the Table8 calls.
                    if (standardValuesLoader.Gost1643Table10ModuleVariant1.TryGetValue(accuracyGradeSmoothOperation, "f_zkr", measuringTeethNumberElener1,
                               estimatedParameters.Module, out var parameter_fzkrForPinion))
                    {
                        standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzk.Pinion.SetStandardValue(parameter_fzkrForPinion);
                    }
                }
                // The gear is checked separately against the same Ratio, so either wheel alone may
                // get a value.
                if (measuringTeethNumberStoronaElener1 > typeModelData.Ratio)
                {
                    if (standardValuesLoader.Gost1643Table10ModuleVariant1.TryGetValue(accuracyGradeSmoothOperation, "f_zkr", measuringTeethNumberStoronaElener1,
                               estimatedParameters.Module, out var parameter_fzkrForGear))
                    {
                        standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzk.Gear.SetStandardValue(parameter_fzkrForGear);
                    }
                }
            }
            else
            {
                // Same checks as the branch above; only the table variant differs.
                if (measuringTeethNumberElener1 > typeModelData.Ratio)
                {
                    if (standardValuesLoader.Gost1643Table10ModuleVariant2.TryGetValue(accuracyGradeSmoothOperation, "f_zkr", measuringTeethNumberElener1,
                    estimatedParameters.Module, out var parameter_fzkrForPinion))
                    {
                        standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzk.Pinion.SetStandardValue(parameter_fzkrForPinion);
                    }
                }
                if (measuringTeethNumberStoronaElener1 > typeModelData.Ratio)
                {
                    if (standardValuesLoader.Gost1643Table10ModuleVariant2.TryGetValue(accuracyGradeSmoothOperation, "f_zkr", measuringTeethNumberStoronaElener1,
                   estimatedParameters.Module, out var parameter_fzkrForGear))
                    {
                        standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzk.Gear.SetStandardValue(parameter_fzkrForGear);
                    }
                }
            }



            //стандартное значение для сравнения - F_r - Радиальное биение
            if (standardValuesLoader.Gost1643Table6.TryGetValue(accuracyGradeKinematics, "F_r", estimatedParameters.Module,
                       diameters.PinionPitchDiameter, out var parameter_FrForPinion))
            {
                // Kinematic values use the kinematic grade with the module and pitch diameter. The
                // Fr values stored here are later passed as the size argument to Tables 15, 18 and
                // 19, so these lookups must run before those.
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Pinion.SetStandardValue(parameter_FrForPinion);
            }
            if (standardValuesLoader.Gost1643Table6.TryGetValue(accuracyGradeKinematics, "F_r", estimatedParameters.Module,
                       diameters.GearPitchDiameter, out var parameter_FrForGear))
            {
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Gear.SetStandardValue(parameter_FrForGear);
            }


            //стандартное значение для сравнения - F_c - Колебание измерительного межосевого расстояния за оборот
            if (standardValuesLoader.Gost1643Table6.TryGetValue(accuracyGradeKinematics, "F_c", estimatedParameters.Module,
                       diameters.PinionPitchDiameter, out var parameter_FcForPinion))
            {
                // F_c, F_doubledash_i and F_upsilon_W share Table6 with F_r and differ only in the
                // parameter name.
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFc.Pinion.SetStandardValue(parameter_FcForPinion);
            }
            if (standardValuesLoader.Gost1643Table6.TryGetValue(accuracyGradeKinematics, "F_c", estimatedParameters.Module,
                       diameters.GearPitchDiameter, out var parameter_FcForGear))
            {
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFc.Gear.SetStandardValue(parameter_FcForGear);
            }


            //стандартное значение для сравнения - F_doubledash_i
            if (standardValuesLoader.Gost1643Table6.TryGetValue(accuracyGradeKinematics, "F_doubledash_i", estimatedParameters.Module,
                       diameters.PinionPitchDiameter, out var parameter_FdoubleDashiForPinion))
            {
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdoubleDashi.Pinion.SetStandardValue(parameter_FdoubleDashiForPinion);
            }
            if (standardValuesLoader.Gost1643Table6.TryGetValue(accuracyGradeKinematics, "F_doubledash_i", estimatedParameters.Module,
                       diameters.GearPitchDiameter, out var parameter_FdoubleDashiForGear))
            {
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdoubleDashi.Gear.SetStandardValue(parameter_FdoubleDashiForGear);
            }


            //стандартное значение для сравнения - F_upsilon_W - Колебание длины общей нормали
            if (standardValuesLoader.Gost1643Table6.TryGetValue(accuracyGradeKinematics, "F_upsilon_W", estimatedParameters.Module,
                       diameters.PinionPitchDiameter, out var parameter_FupsilonWForPinion))
            {
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFupsilonW.Pinion.SetStandardValue(parameter_FupsilonWForPinion);
            }
            if (standardValuesLoader.Gost1643Table6.TryGetValue(accuracyGradeKinematics, "F_upsilon_W", estimatedParameters.Module,
                       diameters.GearPitchDiameter, out var parameter_FupsilonWForGear))
            {
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFupsilonW.Gear.SetStandardValue(parameter_FupsilonWForGear);
            }


            //стандартное значение для сравнения - F_p
            if (standardValuesLoader.Gost1643Table7fp.TryGetValue(accuracyGradeKinematics, "F_p", estimatedParameters.Module,
                       diameters.PinionPitchDiameter, out var parameter_FpForPinion))
            {
                // F_p comes from Table7fp. ParameterFdashi of the same wheel is then the sum of
                // the stored F_p and f_f values; for example, F_p 45 and f_f 14 give 59. The sum
                // is formed only when F_p is found.
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp.Pinion.SetStandardValue(parameter_FpForPinion);
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdashi.Pinion.Value = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp.Pinion.Value + standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff.Pinion.Value;
            }
            if (standardValuesLoader.Gost1643Table7fp.TryGetValue(accuracyGradeKinematics, "F_p", estimatedParameters.Module,
                       diameters.GearPitchDiameter, out var parameter_FpForGear))
            {
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp.Gear.SetStandardValue(parameter_FpForGear);
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdashi.Gear.Value = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp.Gear.Value + standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff.Gear.Value;
            }



            //Длина дуги делительной окружности
            double pitchArcLengthForPinion = StandardAccuracyKinematics.PitchArcLength6(typeModelData.PinionTeethNumber, diameters.PinionPitchDiameter);
            // F_pk is keyed by arc length instead of diameter. PitchArcLength6 returns
            // π·d·ceil(z/6)/z, for example about 62.83 for 20 teeth on a 100 pitch diameter.
            double pitchArcLengthForGear = StandardAccuracyKinematics.PitchArcLength6(typeModelData.GearTeethNumber, diameters.GearPitchDiameter);


            //стандартное значение для сравнения - F_pk
            if (standardValuesLoader.Gost1643Table7fpk.TryGetValue(accuracyGradeKinematics, "F_pk", estimatedParameters.Module,
                       pitchArcLengthForPinion, out var parameter_F_pkForPinion))
            {
                // Table7fpk receives the kinematic grade, the module and that arc length, one
                // lookup per wheel.
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFpk.Pinion.SetStandardValue(parameter_F_pkForPinion);
            }
            if (standardValuesLoader.Gost1643Table7fpk.TryGetValue(accuracyGradeKinematics, "F_pk", estimatedParameters.Module,
                       pitchArcLengthForGear, out var parameter_F_pkForGear))
            {
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFpk.Gear.SetStandardValue(parameter_F_pkForGear);
            }


            //стандартное значение для сравнения - F_Pxn
            if (standardValuesLoader.Gost1643Table11.TryGetValue(accuracyGradeContact, "F_Pxn", estimatedParameters.Module,
                       typeModelData.WorkDepth, out var parameter_FpxnForOneCouple))
            {
                // F_Pxn, f_x and f_y are single contact values for the pair from Table11, like
                // f_beta and f_k, using the contact grade and WorkDepth.
                standardAccuracyParameters.StandardAccuracyContact.ParameterFpxn.SetStandardValue(parameter_FpxnForOneCouple);
            }


            //стандартное значение для сравнения - f_x
            if (standardValuesLoader.Gost1643Table11.TryGetValue(accuracyGradeContact, "f_x", estimatedParameters.Module,
                       typeModelData.WorkDepth, out var parameter_fxForOneCouple))
            {
                standardAccuracyParameters.StandardAccuracyContact.Parameter_fx.SetStandardValue(parameter_fxForOneCouple);
            }


            //стандартное значение для сравнения - f_y
            if (standardValuesLoader.Gost1643Table11.TryGetValue(accuracyGradeContact, "f_y", estimatedParameters.Module,
                       typeModelData.WorkDepth, out var parameter_fyForOneCouple))
            {
                standardAccuracyParameters.StandardAccuracyContact.Parameter_fy.SetStandardValue(parameter_fyForOneCouple);
            }


            /* определить j_nmin */
            //EDv5 - j_nmin - Минимальный гарантированный боковой зазор
            int gost_1643_table_13_p_for_1 = (int)centerDistanceAccuracyClassGost1643;
            // Table13 is keyed by the center-distance class cast to int and the center distance,
            // with a fixed 1.0 in the module slot, so j_nmin and f_a do not vary with the module.
            if (standardValuesLoader.Gost1643Table13.TryGetValue(gost_1643_table_13_p_for_1, "j_nmin", 1.0,
                        typeModelData.CenterDistance, out var parameter_j_nmin))
            {
                standardAccuracyParameters.StandardAccuracyBacklash.Parameter_j_nmin.SetStandardValue(parameter_j_nmin);
            }
            // For pairing H with class II, j_nmin is forced to 0.0 after the lookup, overriding
            // any table value. This applies whether class II was derived from H or entered
            // manually; pairing H with a manual class other than II keeps the table value.
            if (pairingsType == PairingsTypeGost1643.H && centerDistanceAccuracyClassGost1643 == CenterDistanceAccuracyClassGost1643.II)
            {
                standardAccuracyParameters.StandardAccuracyBacklash.Parameter_j_nmin.Value = 0.0;
            }
            /* определить f_a */
            //EDv5 - f_a - Основное отклонение межосевого расстояния 
            if (standardValuesLoader.Gost1643Table13.TryGetValue(gost_1643_table_13_p_for_1, "f_a", 1.0,
                       typeModelData.CenterDistance, out var parameter_fa))
            {
                // f_a comes from the same Table13 key and center distance as j_nmin but has no
                // override.
                standardAccuracyParameters.StandardAccuracyBacklash.Parameter_fa.SetStandardValue(parameter_fa);
            }


            /* определить T_H */
            //EDv5 - T_H - Допуск на смещение исходного контура
            int gost_1643_table_15_h = (int)backlashAccuracyTypeGost1643;
            // T_H uses the backlash type key, a fixed 1.0, and the wheel's stored Fr value as the
            // size argument, so its result depends on the Fr lookups above.
            if (standardValuesLoader.Gost1643Table15.TryGetValue(gost_1643_table_15_h, "T_H", 1.0,
                       standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Pinion.Value, out var parameter_THForPinion))
            {
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterTH.Pinion.SetStandardValue(parameter_THForPinion);
            }
            if (standardValuesLoader.Gost1643Table15.TryGetValue(gost_1643_table_15_h, "T_H", 1.0,
                       standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Gear.Value, out var parameter_THForGear))
            {
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterTH.Gear.SetStandardValue(parameter_THForGear);
            }


            /* определить E_Wsi */
            //EDv13 - E_Wsi - Верхнее предельное отклонение длины общей нормали
            int gost_1643_table_16_h = (int)pairingsType;
            // Table16 is keyed by the pairing type cast to int, with the smooth-operation grade in
            // the module slot and the pitch diameter as the size. The success flag is kept because
            // E_Wmsi2 below is combined only when both lookups succeeded.
            bool t_e_Wsi_check_pinion = standardValuesLoader.Gost1643Table16.TryGetValue(gost_1643_table_16_h, "E_Wsi", accuracyGradeSmoothOperation,
            diameters.PinionPitchDiameter, out var parameter_EWsiForPinion);
            if (t_e_Wsi_check_pinion)
            {
                // The pinion's E_Wsi is always stored negated, whatever the gear type, so a table
                // 30 becomes -30.
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterEWsi.Pinion.SetStandardValue(-parameter_EWsiForPinion);
            }


            /* определить E_Wmsi2 */
            //EDv13 - E_Wmsi2 - Поправка в верхнее предельное отклонение длины измеряемой общей нормали
            bool t_E_Wmsi_check_pinion = standardValuesLoader.Gost1643Table17.TryGetValue(1, "E_Wmsi2", 1.0,
           diameters.PinionPitchDiameter, out var parameter_EWmsiForPinion);
            // Table17 is read with a fixed key of 1 and a fixed 1.0. The pinion's ParameterEWmsi
            // is the sum of both values negated, for example E_Wsi 30 and E_Wmsi2 8 give -38, and
            // it is set only when both flags are true.
            if (t_E_Wmsi_check_pinion && t_e_Wsi_check_pinion)
            {
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterEWmsi.Pinion.SetStandardValue((-parameter_EWsiForPinion) + (-parameter_EWmsiForPinion));
            }


            // The sign for the gear's E_Wsi and E_Wmsi is -1 for External and +1 for any other
            // type, so a non-external gear keeps the table signs.
            double multiplierEWsiAndETWmsi;
            if (data.Type == Type.External)
            {
                multiplierEWsiAndETWmsi = -1;
            }
            else
            {
                multiplierEWsiAndETWmsi = 1;
            }
            //EDv13 - E_Wsi - Верхнее предельное отклонение длины общей нормали
            bool t_e_Wsi_check_gear = standardValuesLoader.Gost1643Table16.TryGetValue(gost_1643_table_16_h, "E_Wsi", accuracyGradeSmoothOperation,
            diameters.GearPitchDiameter, out var parameter_EWsiForGear);
            if (t_e_Wsi_check_gear)
            {
                // Example: a table 30 is stored as -30 for External and as +30 otherwise.
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterEWsi.Gear.SetStandardValue(multiplierEWsiAndETWmsi * parameter_EWsiForGear);
            }


            /* определить E_Wmsi2 */
            //EDv13 - E_Wmsi2 - Поправка в верхнее предельное отклонение длины измеряемой общей нормали
            bool t_E_Wmsi_check_gear = standardValuesLoader.Gost1643Table17.TryGetValue(1, "E_Wmsi2", 1.0,
           diameters.GearPitchDiameter, out var parameter_EWmsiForGear);
            if (t_E_Wmsi_check_gear && t_e_Wsi_check_gear)
            {
                // Both terms get the same sign: E_Wsi 30 and E_Wmsi2 8 give -38 for External and
                // 38 otherwise. The value is set only when both gear lookups succeeded.
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterEWmsi.Gear.SetStandardValue(multiplierEWsiAndETWmsi * parameter_EWsiForGear + multiplierEWsiAndETWmsi * parameter_EWmsiForGear);
            }


            /* определить T_Wm */
            //EDv19 - T_Wm - Допуск на среднюю длину общей нормали
            bool parameter_TWmForPinion_bool = standardValuesLoader.Gost1643Table18.TryGetValue(gost_1643_table_15_h, "T_Wm", 1.0,
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Pinion.Value, out var parameter_TWmForPinion);
            // These flags are kept because T_M at the end is computed only for a wheel whose T_Wm
            // lookup succeeded. T_Wm uses the backlash type key and the wheel's Fr, like T_H.
            if (parameter_TWmForPinion_bool)
            {
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterTWm.Pinion.SetStandardValue(parameter_TWmForPinion);
            }

            bool parameter_TWmForGear_bool = standardValuesLoader.Gost1643Table18.TryGetValue(gost_1643_table_15_h, "T_Wm", 1.0,
                standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Gear.Value, out var parameter_TWmForGear);
            if (parameter_TWmForGear_bool)
            {
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterTWm.Gear.SetStandardValue(parameter_TWmForGear);
            }


            /* определить T_W */
            //EDv19 - T_W - Допуск на колебание длины общей нормали
            if (standardValuesLoader.Gost1643Table19.TryGetValue(gost_1643_table_15_h, "T_W", 1.0,
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Pinion.Value, out var parameter_TWForPinion))
            {
                // T_W comes from Table19 with the backlash type key and the wheel's Fr as the size
                // argument.
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterTW.Pinion.SetStandardValue(parameter_TWForPinion);
            }
            if (standardValuesLoader.Gost1643Table19.TryGetValue(gost_1643_table_15_h, "T_W", 1.0,
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Gear.Value, out var parameter_TWForGear))
            {
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterTW.Gear.SetStandardValue(parameter_TWForGear);
            }


            /* определить Ecs */
            //EDv16 - E_cs - Предельное смещение исходного контура
            if (standardValuesLoader.Gost1643Table16.TryGetValue(gost_1643_table_16_h, "E_cs", accuracyGradeSmoothOperation,
                    diameters.PinionPitchDiameter, out var parameter_EcsForPinion))
            {
                // E_cs uses the same Table16 key and arguments as E_Wsi, but for both wheels it is
                // stored with the table's sign.
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterEcs.Pinion.SetStandardValue(parameter_EcsForPinion);
            }
            if (standardValuesLoader.Gost1643Table16.TryGetValue(gost_1643_table_16_h, "E_cs", accuracyGradeSmoothOperation,
                    diameters.GearPitchDiameter, out var parameter_EcsForGear))
            {
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterEcs.Gear.SetStandardValue(parameter_EcsForGear);
            }


            /* определить T_c */
            //EDv19 - T_c - Допуск на смещение исходного контура
            if (standardValuesLoader.Gost1643Table19.TryGetValue(gost_1643_table_15_h, "T_c", 1.0,
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Pinion.Value, out var parameter_TcForPinion))
            {
                // T_c comes from Table19 with the same key and Fr argument as T_W; only the
                // parameter name differs.
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterTc.Pinion.SetStandardValue(parameter_TcForPinion);
            }
            if (standardValuesLoader.Gost1643Table19.TryGetValue(gost_1643_table_15_h, "T_c", 1.0,
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Gear.Value, out var parameter_TcForGear))
            {
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterTc.Gear.SetStandardValue(parameter_TcForGear);
            }


            /* определить __E_adv(_alfa)i2 __E--adv(_alfa)s */
            if (data.Type == Type.External)
            {
                // For external gears, ParameterEalfaDoubledash_s takes the f_doubledash_i entries
                // already used for Parameter_fDoubledashi, unsigned, for both wheels.
                if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_doubledash_i", estimatedParameters.Module,
                       diameters.PinionPitchDiameter, out var _E_advalfa_sForPinion))
                {
                    standardAccuracyParameters.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Pinion.SetStandardValue(_E_advalfa_sForPinion);
                }
                if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_doubledash_i", estimatedParameters.Module,
                       diameters.GearPitchDiameter, out var _E_advalfa_sForGear))
                {
                    standardAccuracyParameters.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Gear.SetStandardValue(_E_advalfa_sForGear);
                }
            }
            else
            {
                // For any non-external type the pinion still takes f_doubledash_i, while the gear
                // takes T_H from Table15 keyed by its Fr.
                if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_doubledash_i", estimatedParameters.Module,
                       diameters.PinionPitchDiameter, out var _E_advalfa_sForPinion))
                {
                    standardAccuracyParameters.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Pinion.SetStandardValue(_E_advalfa_sForPinion);
                }
                if (standardValuesLoader.Gost1643Table15.TryGetValue(gost_1643_table_15_h, "T_H", 1.0,
                   standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Gear.Value, out var _E_advalfa_sForGear))
                {
                    standardAccuracyParameters.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Gear.SetStandardValue(_E_advalfa_sForGear);
                }
            }


            /* определить __E_adv(_alfa)i2 __E--adv(_alfa)i */
            if (data.Type == Type.External)
            {
                // ParameterEalfaDoubledash_i stores negated values. For external gears both wheels
                // take T_H from Table15 keyed by their own Fr, so a T_H of 40 becomes -40.
                if (standardValuesLoader.Gost1643Table15.TryGetValue(gost_1643_table_15_h, "T_H", 1.0,
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Pinion.Value, out var _E_advalfa_iForPinion))
                {
                    standardAccuracyParameters.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Pinion.SetStandardValue(-_E_advalfa_iForPinion);
                }
                if (standardValuesLoader.Gost1643Table15.TryGetValue(gost_1643_table_15_h, "T_H", 1.0,
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Gear.Value, out var _E_advalfa_iForGear))
                {
                    standardAccuracyParameters.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Gear.SetStandardValue(-_E_advalfa_iForGear);
                }
            }
            else
            {
                // For other types the sources cross over relative to the _s branch: the pinion
                // takes -T_H and the gear takes -f_doubledash_i from Table8.
                if (standardValuesLoader.Gost1643Table15.TryGetValue(gost_1643_table_15_h, "T_H", 1.0,
                    standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr.Pinion.Value, out var _E_advalfa_iForPinion))
                {
                    standardAccuracyParameters.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Pinion.SetStandardValue(-_E_advalfa_iForPinion);
                }
                if (standardValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeSmoothOperation, "f_doubledash_i", estimatedParameters.Module,
                       diameters.GearPitchDiameter, out var _E_advalfa_iForGear))
                {
                    standardAccuracyParameters.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Gear.SetStandardValue(-_E_advalfa_iForGear);
                }
            }


            /* определить alfa_d */
            double angleAlfaDPinion = GeometricAnalysisResultsCache.Instance.AngleAlfaDPinion;
            // Both angles come from the GeometricAnalysisResultsCache singleton, so the results
            // depend on what was stored there before this call. An angle of 0 skips E_Ms and T_M
            // for that wheel.
            double angleAlfaDGear = GeometricAnalysisResultsCache.Instance.AngleAlfaDGear;


            /* определить E_Ms uses alfa_d */
            if (t_E_Wmsi_check_pinion && angleAlfaDPinion != 0)
            {
                // E_Ms is computed from the estimated parameters, alfa_d and the stored
                // ParameterEWmsi. It runs only when the E_Wmsi2 lookup succeeded and the angle is
                // non-zero; otherwise ParameterEMs keeps its initial value.
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterEMs.Pinion.Value = StandardAccuracyBacklash.CalculateParameterEMs(estimatedParameters,
                                angleAlfaDPinion,
                                standardAccuracyParameters.StandardAccuracyBacklash.ParameterEWmsi.Pinion.Value);
            }

            // The gear check uses its own flag and angle, so the pinion and the gear may each get
            // E_Ms independently.
            if (t_E_Wmsi_check_gear && angleAlfaDGear != 0)
            {
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterEMs.Gear.Value = StandardAccuracyBacklash.CalculateParameterEMs(estimatedParameters,
                                angleAlfaDGear,
                                standardAccuracyParameters.StandardAccuracyBacklash.ParameterEWmsi.Gear.Value);
            }


            /* определить T_M uses alfa_d */
            if (parameter_TWmForPinion_bool && angleAlfaDPinion != 0)
            {
                // T_M is derived the same way from the stored ParameterTWm. It runs only when that
                // wheel's T_Wm lookup succeeded and its angle is non-zero.
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterTM.Pinion.Value = StandardAccuracyBacklash.CalculateParameterTM(estimatedParameters,
                                angleAlfaDPinion,
                                standardAccuracyParameters.StandardAccuracyBacklash.ParameterTWm.Pinion.Value);
            }
            if (parameter_TWmForGear_bool && angleAlfaDGear != 0)
            {
                standardAccuracyParameters.StandardAccuracyBacklash.ParameterTM.Gear.Value = StandardAccuracyBacklash.CalculateParameterTM(estimatedParameters,
                                angleAlfaDGear,
                                standardAccuracyParameters.StandardAccuracyBacklash.ParameterTWm.Gear.Value);
            }


            // Each call builds new parameter objects and passes all groups to the mapper.
            return MapToGostStandardizedAccuracyAnalysisData(standardAccuracyParameters);
        }


        /// <summary>
        /// Copies each parameter group into the matching norm block of a new result, together with
        /// the two chosen classes and the grade numbers.
        /// </summary>
        public static GostStandardizedAccuracyAnalysisData MapToGostStandardizedAccuracyAnalysisData(StandardAccuracyParameters standardAccuracyParameters)
        {
            // Nested initializers without new assign into the norm objects that
            // GostStandardizedAccuracyAnalysisData already holds after construction. If one of
            // those properties were null, this would throw a NullReferenceException.
            var gostStandardizedAccuracyAnalysisData = new GostStandardizedAccuracyAnalysisData()
            {
                Gost1643KinematicsNorm =
                {
                    ParameterFc = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFc,
                    ParameterFdashi = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdashi,
                    ParameterFdoubleDashi = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFdoubleDashi,
                    ParameterFp = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFp,
                    ParameterFpk = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFpk,
                    ParameterFr = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFr,
                    ParameterFupsilonW = standardAccuracyParameters.StandardAccuracyKinematics.ParameterFupsilonW
                },
                Gost1643SmoothOperationsNorm =
                {
                    Parameter_fdashi = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fdashi,
                    Parameter_fDoubledashi = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fDoubledashi,
                    Parameter_ff = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_ff,
                    Parameter_fpb = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpb,
                    Parameter_fpt = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fpt,
                    Parameter_fzk = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzk,
                    Parameter_fzz = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzz,
                    Parameter_fzz0 = standardAccuracyParameters.StandardAccuracySmoothOperation.Parameter_fzz0
                },
                Gost1643ContactsNorm =
                {
                    ParameterFbeta = standardAccuracyParameters.StandardAccuracyContact.ParameterFbeta,
                    ParameterFk = standardAccuracyParameters.StandardAccuracyContact.ParameterFk,
                    ParameterFpxn = standardAccuracyParameters.StandardAccuracyContact.ParameterFpxn,
                    Parameter_fx =  standardAccuracyParameters.StandardAccuracyContact.Parameter_fx,
                    Parameter_fy = standardAccuracyParameters.StandardAccuracyContact.Parameter_fy

                },
                Gost1643BacklashNorm =
                {
                    ParameterEalfaDoubledash_i = standardAccuracyParameters.StandardAccuracyBacklash.ParameterEalfaDoubledash_i,
                    ParameterEalfaDoubledash_s = standardAccuracyParameters.StandardAccuracyBacklash.ParameterEalfaDoubledash_s,
                    ParameterEcs = standardAccuracyParameters.StandardAccuracyBacklash.ParameterEcs,
                    ParameterEMs = standardAccuracyParameters.StandardAccuracyBacklash.ParameterEMs,
                    ParameterEWmsi = standardAccuracyParameters.StandardAccuracyBacklash.ParameterEWmsi,
                    ParameterEWsi = standardAccuracyParameters.StandardAccuracyBacklash.ParameterEWsi,
                    ParameterTc = standardAccuracyParameters.StandardAccuracyBacklash.ParameterTc,
                    ParameterTH = standardAccuracyParameters.StandardAccuracyBacklash.ParameterTH,
                    ParameterTM = standardAccuracyParameters.StandardAccuracyBacklash.ParameterTM,
                    ParameterTW = standardAccuracyParameters.StandardAccuracyBacklash.ParameterTW,
                    ParameterTWm = standardAccuracyParameters.StandardAccuracyBacklash.ParameterTWm,
                    Parameter_fa = standardAccuracyParameters.StandardAccuracyBacklash.Parameter_fa,
                    Parameter_j_nmin = standardAccuracyParameters.StandardAccuracyBacklash.Parameter_j_nmin
                },
                CenterDistanceAccuracyClassGost1643 = standardAccuracyParameters.AdditionalAccuracyClasses.CenterDistanceAccuracyClassGost1643,
                BacklashAccuracyTypeGost1643 = standardAccuracyParameters.AdditionalAccuracyClasses.BacklashAccuracyTypeGost1643,
                StandardAccuracyNumbers = standardAccuracyParameters.StandardAccuracyNumbers
            };
            return gostStandardizedAccuracyAnalysisData;
            

        }
    }
}
