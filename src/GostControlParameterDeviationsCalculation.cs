/*
 * Looks up deviations and tolerances for the pinion and gear in GOST 1643-83 or GOST 9178-81
 * tables and turns them into nominal sizes with limits and into mid-tolerance values. Calculate
 * reads the selected standard, pairing type, center-distance accuracy class and backlash tolerance
 * type, queries the shared StandardValuesLoader, and writes each value it finds into a new
 * GostControlParameterDeviations. The tables give micrometres, which are divided by 1000 to make
 * millimetre limits. The mid-tolerance profile offset is then either shifted directly or found by
 * one of two secant solvers, which match a mid-range constant chord or general normal length.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class GostControlParameterDeviationsCalculation
    {
        readonly DialogData _dialogData;
        readonly GearData _gearData;
        readonly EstimatedParameters _estimatedParameters;
        readonly TypeModelData _typeModelData;
        readonly Diameters _diameters;
        readonly GearingBorders _gearingBorders;

        readonly NominalOffsets _nominalOffsets;


        public GostControlParameterDeviationsCalculation(DialogData dialogData, GearData gearData, NominalOffsets nominalOffsets)
        {
            _dialogData = dialogData;
            _gearData = gearData;
            // These sub-objects are read from gearData once, here, so if gearData later gets new
            // objects assigned to these properties, Calculate will not see them; it keeps working
            // on the objects held at construction.
            _estimatedParameters   = gearData.EstimatedParameters;
            _typeModelData         = gearData.TypeModelData;
            _diameters             = gearData.Diameters;
            _gearingBorders        = gearData.GearingBorders;
            _nominalOffsets = nominalOffsets;
        }


        /// <summary>
        /// Builds a new result on every call and does not change its inputs. Every SetStandardValue
        /// call depends on its TryGetValue succeeding, so a value with no matching table row keeps
        /// the default that GostControlParameterDeviations created. The limit table and the
        /// mid-tolerance values are still written from those defaults.
        /// </summary>
        public GostControlParameterDeviations Calculate()
        {
            // The loader is a singleton, so every calculation reads the same table set.
            StandardValuesLoader standartValuesLoader = StandardValuesLoader.Instance;
            GostControlParameterDeviations result = new GostControlParameterDeviations();
            MiddleCalculstionVariant dataMiddleCalculstionVariant = _dialogData.MiddleCalculationVariant;
            PairingsTypeGost1643 pairingsTypeGost1643 = _dialogData.AccuracyAnalysisParameters.Gost.PairingsType;
            PairingsTypeGost9178 pairingsTypeGost9178 = _dialogData.AccuracyAnalysisParameters.Gost.PairingsType9178;
            double pinionPitchDiameter      = _diameters.PinionPitchDiameter;
            double gearPitchDiameter        = _diameters.GearPitchDiameter;
            double pinionTeethNumber        = _typeModelData.PinionTeethNumber;
            double gearTeethNumber          = _typeModelData.GearTeethNumber;

            // A NaN pitch diameter is replaced by 0 so the table searches get a number. The teeth
            // counts get the same treatment: a NaN pinion count becomes 0 and a NaN gear count
            // becomes 1.
            if (double.IsNaN(pinionPitchDiameter))
                pinionPitchDiameter = 0;
            if (double.IsNaN(gearPitchDiameter))
                gearPitchDiameter = 0;
            if (double.IsNaN(pinionTeethNumber))
                pinionTeethNumber = 0;
            if (double.IsNaN(gearTeethNumber))
                gearTeethNumber = 1;

            // The center-distance class and the backlash tolerance type come from the accuracy
            // analysis results in gearData. The pairing types above come from the dialog data.
            CenterDistanceAccuracyClassGost1643 dataCenterDistanceAccuracyClassGost1643 = _gearData.AccuracyAnalysisResults.Gost.CenterDistanceAccuracyClassGost1643;
            BacklashAccuracyTypeGost1643 dataBacklashAccuracyTypeGost1643               = _gearData.AccuracyAnalysisResults.Gost.BacklashAccuracyTypeGost1643;
            CenterDistanceAccuracyClassGost9178 dataCenterDistanceAccuracyClassGost9178 = _gearData.AccuracyAnalysisResults.Gost.CenterDistanceAccuracyClassGost9178;
            BacklashAccuracyTypeGost9178 dataBacklashAccuracyTypeGost9178               = _gearData.AccuracyAnalysisResults.Gost.BacklashAccuracyTypeGost9178;

            // The pinion and gear values of this F_r pair are the search keys in the tables that
            // give T_H, E_Wmsi2, T_Wm and T_W, and in GOST 1643-83 also T_c.
            AccuracyDataPair parameterFr                = _gearData.AccuracyAnalysisResults.Gost.Gost1643KinematicsNorm.ParameterFr;
            // Both grades are read from the smooth-operation accuracy numbers. They are the row
            // key for the E_Hsi, E_Wsi and E_cs lookups, and the first key for Table 8.
            int accuracyGradeKinematicsNormPinion       = _gearData.AccuracyAnalysisResults.Gost.StandardAccuracyNumbers.AccuracyGradeSmoothOperation;
            int accuracyGradeKinematicsNormGear         = _gearData.AccuracyAnalysisResults.Gost.StandardAccuracyNumbers.AccuracyGradeSmoothOperationGear;

            // These flags record whether the E_Wmsi2 and T_Wm lookups succeeded. After the
            // standard branches they decide whether E_Ms and T_M are computed. If neither standard
            // matches, all four stay false.
            bool flagTableE_Wmsi2Pinion = false;
            bool flagTableE_Wmsi2Gear   = false;
            bool flagTable_T_WmPinion   = false;
            bool flagTable_T_WmGear     = false;

            // Only one standard branch can run. If Standard is neither value, no table value is
            // set, and the later steps work from the defaults.
            if (_dialogData.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_83)
            {
                int selectedCenterDistanceAccuracyClassGost1643 = (int)dataCenterDistanceAccuracyClassGost1643;

                // The absolute center distance is the search value, so a negative signed distance
                // still finds a row.
                if (standartValuesLoader.Gost1643Table13.TryGetValue(selectedCenterDistanceAccuracyClassGost1643, "j_nmin", 1, Math.Abs(_gearingBorders.CentralDistance), out double j_nmin, false, true))
                    result.StandardAccuracyBacklash.Parameter_j_nmin.SetStandardValue(j_nmin);
                // For pairing H with center-distance class II, j_nmin is forced to zero. This line
                // must come after the lookup, or SetStandardValue would overwrite the zero.
                if (pairingsTypeGost1643 == PairingsTypeGost1643.H && dataCenterDistanceAccuracyClassGost1643 == CenterDistanceAccuracyClassGost1643.II)
                    result.StandardAccuracyBacklash.Parameter_j_nmin.Value = 0.0;

                if (standartValuesLoader.Gost1643Table13.TryGetValue(selectedCenterDistanceAccuracyClassGost1643, "f_a", 1, Math.Abs(_gearingBorders.CentralDistance), out double parameter_f_a, false, true))
                    result.StandardAccuracyBacklash.Parameter_fa.SetStandardValue(parameter_f_a);



                // Sign factor for the gear's upper deviations. Example: a table value of 30
                // becomes -30 for BevelGearType.Outer and +30 for any other type. The pinion's
                // deviations are always negated instead.
                double modificationConst = 0.0;
                if (_dialogData.Type == BevelGearType.Outer)
                    modificationConst = -1.0;
                else
                    modificationConst = 1.0;



                int selectedPairingsTypeGost1643 = (int)pairingsTypeGost1643;

                // Example: if the table gives 30 for both members, E_Hsi becomes -30 for the
                // pinion, and -30 or +30 for the gear depending on the sign factor.
                if (standartValuesLoader.Gost1643Table14.TryGetValue(selectedPairingsTypeGost1643, "E_Hsi", accuracyGradeKinematicsNormPinion, pinionPitchDiameter, out double parameterEHsiPinion, false, true))
                    result.StandardAccuracyBacklash.ParameterEHsi.Pinion.SetStandardValue(-parameterEHsiPinion);
                if (standartValuesLoader.Gost1643Table14.TryGetValue(selectedPairingsTypeGost1643, "E_Hsi", accuracyGradeKinematicsNormGear, gearPitchDiameter, out double parameterEHsiGear, false, true))
                    result.StandardAccuracyBacklash.ParameterEHsi.Gear.SetStandardValue(modificationConst * parameterEHsiGear);


                int seletedBacklashAccuracyTypeGost1643 = (int)dataBacklashAccuracyTypeGost1643;

                // T_H is taken from Table 15 by backlash tolerance type, with the F_r value as the
                // search key.
                if (standartValuesLoader.Gost1643Table15.TryGetValue(seletedBacklashAccuracyTypeGost1643, "T_H", 1, parameterFr.Pinion.Value, out double parameterTHPinion, false, true))
                    result.StandardAccuracyBacklash.ParameterTH.Pinion.SetStandardValue(parameterTHPinion);
                if (standartValuesLoader.Gost1643Table15.TryGetValue(seletedBacklashAccuracyTypeGost1643, "T_H", 1, parameterFr.Gear.Value, out double parameterTHGear, false, true))
                    result.StandardAccuracyBacklash.ParameterTH.Gear.SetStandardValue(parameterTHGear);


                // The success of this lookup is kept because E_Wmsi is built from E_Wsi and may
                // only be set when E_Wsi was found.
                bool isEWsiPinion;
                isEWsiPinion = standartValuesLoader.Gost1643Table16.TryGetValue(selectedPairingsTypeGost1643, "E_Wsi", accuracyGradeKinematicsNormPinion, pinionPitchDiameter, out double parameterEWsiPinion, false, true);
                if (isEWsiPinion)
                    result.StandardAccuracyBacklash.ParameterEWsi.Pinion.SetStandardValue(-parameterEWsiPinion);

                // E_Wmsi is the negated sum of E_Wsi and E_Wmsi2. Example: E_Wsi 40 and E_Wmsi2 11
                // give -51. The flag records only this Table 17 lookup, and it later decides
                // whether E_Ms is computed.
                flagTableE_Wmsi2Pinion = standartValuesLoader.Gost1643Table17.TryGetValue(1, "E_Wmsi2", 1, parameterFr.Pinion.Value, out double parameterE_Wmsi2Pinion, false, true);
                if (flagTableE_Wmsi2Pinion)
                {
                    if (isEWsiPinion)
                        result.StandardAccuracyBacklash.ParameterEWmsi.Pinion.SetStandardValue(-parameterEWsiPinion + -parameterE_Wmsi2Pinion);
                }

                bool isEWsiGear;
                isEWsiGear = standartValuesLoader.Gost1643Table16.TryGetValue(selectedPairingsTypeGost1643, "E_Wsi", accuracyGradeKinematicsNormGear, gearPitchDiameter, out double parameterEWsiGear, false, true);
                if (isEWsiGear)
                    result.StandardAccuracyBacklash.ParameterEWsi.Gear.SetStandardValue(modificationConst * parameterEWsiGear);

                // For the gear, the same sum is multiplied by the sign factor. Example: 40 and 11
                // give -51 for the outer type and +51 otherwise.
                flagTableE_Wmsi2Gear = standartValuesLoader.Gost1643Table17.TryGetValue(1, "E_Wmsi2", 1, parameterFr.Gear.Value, out double parameterE_Wmsi2Gear, false, true);
                if (flagTableE_Wmsi2Gear)
                {
                    if (isEWsiGear)
                        result.StandardAccuracyBacklash.ParameterEWmsi.Gear.SetStandardValue(modificationConst * parameterEWsiGear + modificationConst * parameterE_Wmsi2Gear);
                }

                // These flags are set only when T_Wm is found. Without them, T_M is left at its
                // default below.
                if (standartValuesLoader.Gost1643Table18.TryGetValue(seletedBacklashAccuracyTypeGost1643, "T_Wm", 1, parameterFr.Pinion.Value, out double parameterTWmPinion, false, true))
                {
                    result.StandardAccuracyBacklash.ParameterTWm.Pinion.SetStandardValue(parameterTWmPinion);
                    flagTable_T_WmPinion = true;
                }
                if (standartValuesLoader.Gost1643Table18.TryGetValue(seletedBacklashAccuracyTypeGost1643, "T_Wm", 1, parameterFr.Gear.Value, out double parameterTWmGear, false, true))
                {
                    result.StandardAccuracyBacklash.ParameterTWm.Gear.SetStandardValue(parameterTWmGear);
                    flagTable_T_WmGear = true;
                }


                // T_W later becomes the width of the DimensionW tolerance band.
                if (standartValuesLoader.Gost1643Table19.TryGetValue(seletedBacklashAccuracyTypeGost1643, "T_W", 1, parameterFr.Pinion.Value, out double parameterTW_Pinion, false, true))
                    result.StandardAccuracyBacklash.ParameterTW.Pinion.SetStandardValue(parameterTW_Pinion);
                if (standartValuesLoader.Gost1643Table19.TryGetValue(seletedBacklashAccuracyTypeGost1643, "T_W", 1, parameterFr.Gear.Value, out double parameterTW_Gear, false, true))
                    result.StandardAccuracyBacklash.ParameterTW.Gear.SetStandardValue(parameterTW_Gear);


                // Both E_cs values are negated regardless of gear type; no sign factor is applied
                // here.
                if (standartValuesLoader.Gost1643Table20.TryGetValue(selectedPairingsTypeGost1643, "E_cs", accuracyGradeKinematicsNormPinion, pinionPitchDiameter, out double parameterE_cs_Pinion, false, true))
                    result.StandardAccuracyBacklash.ParameterEcs.Pinion.SetStandardValue(-parameterE_cs_Pinion);
                if (standartValuesLoader.Gost1643Table20.TryGetValue(selectedPairingsTypeGost1643, "E_cs", accuracyGradeKinematicsNormGear, gearPitchDiameter, out double parameterE_cs_Gear, false, true))
                    result.StandardAccuracyBacklash.ParameterEcs.Gear.SetStandardValue(-parameterE_cs_Gear);


                // T_c later sets the width of the DimensionSc band.
                if (standartValuesLoader.Gost1643Table21.TryGetValue(seletedBacklashAccuracyTypeGost1643, "T_c", 1, parameterFr.Pinion.Value, out double parameterT_c_Pinion, false, true))
                    result.StandardAccuracyBacklash.ParameterTc.Pinion.SetStandardValue(parameterT_c_Pinion);
                if (standartValuesLoader.Gost1643Table21.TryGetValue(seletedBacklashAccuracyTypeGost1643, "T_c", 1, parameterFr.Gear.Value, out double parameterT_c_Gear, false, true))
                    result.StandardAccuracyBacklash.ParameterTc.Gear.SetStandardValue(parameterT_c_Gear);




                // For the outer type, both members of this pair come from Table 8, keyed by grade,
                // module and pitch diameter. Otherwise the gear member is taken from Table 15's
                // T_H value.
                if (_dialogData.Type == BevelGearType.Outer)
                {
                    if (standartValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeKinematicsNormPinion, "f_doubledash_i", _estimatedParameters.Module, pinionPitchDiameter, out double parameterEf_doubledash_sPinion, false, true))
                        result.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Pinion.SetStandardValue(parameterEf_doubledash_sPinion);
                    if (standartValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeKinematicsNormGear, "f_doubledash_i", _estimatedParameters.Module, gearPitchDiameter, out double parameterEf_doubledash_sGear, false, true))
                        result.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Gear.SetStandardValue(parameterEf_doubledash_sGear);
                }
                else
                {
                    if (standartValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeKinematicsNormPinion, "f_doubledash_i", _estimatedParameters.Module, pinionPitchDiameter, out double parameterEf_doubledash_sPinion, false, true))
                        result.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Pinion.SetStandardValue(parameterEf_doubledash_sPinion);
                    if (standartValuesLoader.Gost1643Table15.TryGetValue(seletedBacklashAccuracyTypeGost1643, "T_H", 1, parameterFr.Gear.Value, out double parameterEf_doubledash_sGear, false, true))
                        result.StandardAccuracyBacklash.ParameterEalfaDoubledash_s.Gear.SetStandardValue(parameterEf_doubledash_sGear);
                }

                // Both members are stored negated. For the outer type both come from Table 15's
                // T_H. Otherwise the gear member comes from Table 8.
                if (_dialogData.Type == BevelGearType.Outer)
                {
                    if (standartValuesLoader.Gost1643Table15.TryGetValue(seletedBacklashAccuracyTypeGost1643, "T_H", 1, parameterFr.Pinion.Value, out double parameterEf_doubledashPinion, false, true))
                        result.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Pinion.SetStandardValue(-parameterEf_doubledashPinion);
                    if (standartValuesLoader.Gost1643Table15.TryGetValue(seletedBacklashAccuracyTypeGost1643, "T_H", 1, parameterFr.Gear.Value, out double parameterEf_doubledashGear, false, true))
                        result.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Gear.SetStandardValue(-parameterEf_doubledashGear);
                }
                else
                {
                    if (standartValuesLoader.Gost1643Table15.TryGetValue(seletedBacklashAccuracyTypeGost1643, "T_H", 1, parameterFr.Pinion.Value, out double parameterEf_doubledashPinion, false, true))
                        result.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Pinion.SetStandardValue(-parameterEf_doubledashPinion);
                    if (standartValuesLoader.Gost1643Table8.TryGetValue(accuracyGradeKinematicsNormGear, "f_doubledash_i", _estimatedParameters.Module, gearPitchDiameter, out double parameterEf_doubledashGear, false, true))
                        result.StandardAccuracyBacklash.ParameterEalfaDoubledash_i.Gear.SetStandardValue(-parameterEf_doubledashGear);
                }
            }



            // This branch differs from GOST 1643-83 in three ways: Table 9 and the tables keyed by
            // F_r use the module as a key; the last two lookup flags are reversed; and no E_cs,
            // T_c or E''alpha values are looked up. As a result, DimensionSc uses whatever those
            // members already hold.
            if (_dialogData.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81)
            {
                int seletedCenterDistanceAccuracyClassGost9178 = (int)dataCenterDistanceAccuracyClassGost9178;

                // Same order rule as in GOST 1643-83: the zero for pairing H with class II must
                // follow the lookup so that it is not overwritten.
                if (standartValuesLoader.Gost9178Table9.TryGetValue(seletedCenterDistanceAccuracyClassGost9178, "j_nmin", _estimatedParameters.Module, Math.Abs(_gearingBorders.CentralDistance), out double j_nmin, true, false))
                    result.StandardAccuracyBacklash.Parameter_j_nmin.SetStandardValue(j_nmin);
                if (pairingsTypeGost9178 == PairingsTypeGost9178.H && dataCenterDistanceAccuracyClassGost9178 == CenterDistanceAccuracyClassGost9178.II)
                    result.StandardAccuracyBacklash.Parameter_j_nmin.Value = 0.0;

                if (standartValuesLoader.Gost9178Table9.TryGetValue(seletedCenterDistanceAccuracyClassGost9178, "f_a", _estimatedParameters.Module, Math.Abs(_gearingBorders.CentralDistance), out double parameter_fa, true, false))
                    result.StandardAccuracyBacklash.Parameter_fa.SetStandardValue(parameter_fa);



                double modificationConst = 0.0;
                if (_dialogData.Type == BevelGearType.Outer)      
                    modificationConst = -1.0;                     
                else                                              
                    modificationConst = 1.0;                      



                int selectedPairingsTypeGost9178 = (int)pairingsTypeGost9178;

                if (standartValuesLoader.Gost9178Table10.TryGetValue(selectedPairingsTypeGost9178, "E_Hsi", accuracyGradeKinematicsNormPinion, pinionPitchDiameter, out double parameterEHsiPinion, false, true))
                    result.StandardAccuracyBacklash.ParameterEHsi.Pinion.SetStandardValue(-parameterEHsiPinion);
                if (standartValuesLoader.Gost9178Table10.TryGetValue(selectedPairingsTypeGost9178, "E_Hsi", accuracyGradeKinematicsNormGear, gearPitchDiameter, out double parameterEHsiGear, false, true))
                    result.StandardAccuracyBacklash.ParameterEHsi.Gear.SetStandardValue(modificationConst * parameterEHsiGear);


                int seletedBacklashAccuracyTypeGost9178 = (int)dataBacklashAccuracyTypeGost9178;

                if (standartValuesLoader.Gost9178Table11.TryGetValue(seletedBacklashAccuracyTypeGost9178, "T_H", _estimatedParameters.Module, parameterFr.Pinion.Value, out double parameterTHPinion, true, false))
                    result.StandardAccuracyBacklash.ParameterTH.Pinion.SetStandardValue(parameterTHPinion);
                if (standartValuesLoader.Gost9178Table11.TryGetValue(seletedBacklashAccuracyTypeGost9178, "T_H", _estimatedParameters.Module, parameterFr.Gear.Value, out double parameterTHGear, true, false))
                    result.StandardAccuracyBacklash.ParameterTH.Gear.SetStandardValue(parameterTHGear);


                bool isEWsiPinion;
                isEWsiPinion = standartValuesLoader.Gost9178Table12.TryGetValue(selectedPairingsTypeGost9178, "E_Wsi", accuracyGradeKinematicsNormPinion, pinionPitchDiameter, out double parameterEWsiPinion, false, true);
                if(isEWsiPinion)
                    result.StandardAccuracyBacklash.ParameterEWsi.Pinion.SetStandardValue(-parameterEWsiPinion);

                flagTableE_Wmsi2Pinion = standartValuesLoader.Gost9178Table13.TryGetValue(1, "E_Wmsi2", _estimatedParameters.Module, parameterFr.Pinion.Value, out double parameterE_Wmsi2Pinion, true, false);
                if (flagTableE_Wmsi2Pinion)
                {
                    if (isEWsiPinion)
                        result.StandardAccuracyBacklash.ParameterEWmsi.Pinion.SetStandardValue(-parameterEWsiPinion + -parameterE_Wmsi2Pinion);
                }

                bool isEWsiGear;
                isEWsiGear = standartValuesLoader.Gost9178Table12.TryGetValue(selectedPairingsTypeGost9178, "E_Wsi", accuracyGradeKinematicsNormGear, gearPitchDiameter, out double parameterEWsiGear, false, true);
                if (isEWsiGear)
                    result.StandardAccuracyBacklash.ParameterEWsi.Gear.SetStandardValue(modificationConst * parameterEWsiGear);

                flagTableE_Wmsi2Gear = standartValuesLoader.Gost9178Table13.TryGetValue(1, "E_Wmsi2", _estimatedParameters.Module, parameterFr.Gear.Value, out double parameterE_Wmsi2Gear, true, false);
                if (flagTableE_Wmsi2Gear)
                { 
                    if (isEWsiGear)
                        result.StandardAccuracyBacklash.ParameterEWmsi.Gear.SetStandardValue(modificationConst * parameterEWsiGear + modificationConst * parameterE_Wmsi2Gear);
                }

                if (standartValuesLoader.Gost9178Table14.TryGetValue(seletedBacklashAccuracyTypeGost9178, "T_Wm", _estimatedParameters.Module, parameterFr.Pinion.Value, out double parameterTWmPinion, true, false))
                {
                    result.StandardAccuracyBacklash.ParameterTWm.Pinion.SetStandardValue(parameterTWmPinion);
                    flagTable_T_WmPinion = true;
                }
                if (standartValuesLoader.Gost9178Table14.TryGetValue(seletedBacklashAccuracyTypeGost9178, "T_Wm", _estimatedParameters.Module, parameterFr.Gear.Value, out double parameterTWmGear, true, false))
                {
                    result.StandardAccuracyBacklash.ParameterTWm.Gear.SetStandardValue(parameterTWmGear);
                    flagTable_T_WmGear = true;
                }


                if (standartValuesLoader.Gost9178Table15.TryGetValue(seletedBacklashAccuracyTypeGost9178, "T_W", _estimatedParameters.Module, parameterFr.Pinion.Value, out double parameterTW_Pinion, true, false))
                    result.StandardAccuracyBacklash.ParameterTW.Pinion.SetStandardValue(parameterTW_Pinion);
                if (standartValuesLoader.Gost9178Table15.TryGetValue(seletedBacklashAccuracyTypeGost9178, "T_W", _estimatedParameters.Module, parameterFr.Gear.Value, out double parameterTW_Gear, true, false))
                    result.StandardAccuracyBacklash.ParameterTW.Gear.SetStandardValue(parameterTW_Gear);
            }


            // E_Ms and T_M are derived from E_Wmsi and T_Wm, but only when the matching flag is
            // set and the angle is nonzero. Otherwise they keep their defaults, and those defaults
            // then set the DimensionM limits.
            double alfaDPinion = _nominalOffsets.AngleAlfaDPinion;
            double alfaDGear = _nominalOffsets.AngleAlfaDGear;

            if (flagTableE_Wmsi2Pinion && alfaDPinion != 0)
                result.StandardAccuracyBacklash.ParameterEMs.Pinion.Value = StandardAccuracyBacklash.CalculateParameterEMs(_estimatedParameters, alfaDPinion, result.StandardAccuracyBacklash.ParameterEWmsi.Pinion.Value);
            
            if (flagTableE_Wmsi2Gear && alfaDGear != 0)
                result.StandardAccuracyBacklash.ParameterEMs.Gear.Value = StandardAccuracyBacklash.CalculateParameterEMs(_estimatedParameters, alfaDGear, result.StandardAccuracyBacklash.ParameterEWmsi.Gear.Value);

            if (flagTable_T_WmPinion && alfaDPinion != 0)
                result.StandardAccuracyBacklash.ParameterTM.Pinion.Value = StandardAccuracyBacklash.CalculateParameterTM(_estimatedParameters, alfaDPinion, result.StandardAccuracyBacklash.ParameterTWm.Pinion.Value);
            
            if (flagTable_T_WmGear && alfaDGear != 0)
                result.StandardAccuracyBacklash.ParameterTM.Gear.Value = StandardAccuracyBacklash.CalculateParameterTM(_estimatedParameters, alfaDGear, result.StandardAccuracyBacklash.ParameterTWm.Gear.Value);

            // Limits are deviations in millimetres, not absolute sizes. Example: E_Wmsi -51 µm and
            // T_W 40 µm give a bottom limit of -0.051 and an upper limit of -0.011.
            result.GostDevietionsForTable.DimensionW.Pinion.Nominal = _nominalOffsets.DimensionWPinion;
            result.GostDevietionsForTable.DimensionW.Pinion.BottomLimit = result.StandardAccuracyBacklash.ParameterEWmsi.Pinion.Value / 1000.0;
            result.GostDevietionsForTable.DimensionW.Pinion.UpperLimit = result.GostDevietionsForTable.DimensionW.Pinion.BottomLimit + result.StandardAccuracyBacklash.ParameterTW.Pinion.Value / 1000.0;

            result.GostDevietionsForTable.DimensionW.Gear.Nominal = _nominalOffsets.DimensionWGear;
            result.GostDevietionsForTable.DimensionW.Gear.BottomLimit = result.StandardAccuracyBacklash.ParameterEWmsi.Gear.Value / 1000.0;
            result.GostDevietionsForTable.DimensionW.Gear.UpperLimit = result.GostDevietionsForTable.DimensionW.Gear.BottomLimit + result.StandardAccuracyBacklash.ParameterTW.Gear.Value / 1000.0;

            result.GostDevietionsForTable.DimensionM.Pinion.Nominal = _nominalOffsets.DimensionMPinion;
            // The M band uses E_Ms as its bottom and T_M as its width, so it depends on the gating
            // above.
            result.GostDevietionsForTable.DimensionM.Pinion.BottomLimit = result.StandardAccuracyBacklash.ParameterEMs.Pinion.Value / 1000.0;
            result.GostDevietionsForTable.DimensionM.Pinion.UpperLimit = result.GostDevietionsForTable.DimensionM.Pinion.BottomLimit + result.StandardAccuracyBacklash.ParameterTM.Pinion.Value / 1000.0;

            result.GostDevietionsForTable.DimensionM.Gear.Nominal = _nominalOffsets.DimensionMGear;
            result.GostDevietionsForTable.DimensionM.Gear.BottomLimit = result.StandardAccuracyBacklash.ParameterEMs.Gear.Value / 1000.0;
            result.GostDevietionsForTable.DimensionM.Gear.UpperLimit = result.GostDevietionsForTable.DimensionM.Gear.BottomLimit + result.StandardAccuracyBacklash.ParameterTM.Gear.Value / 1000.0;

            result.GostDevietionsForTable.DimensionSc.Pinion.Nominal = _nominalOffsets.DimensionScPinion;
            // The Sc band is built the same way from E_cs and T_c.
            result.GostDevietionsForTable.DimensionSc.Pinion.BottomLimit = result.StandardAccuracyBacklash.ParameterEcs.Pinion.Value / 1000.0;
            result.GostDevietionsForTable.DimensionSc.Pinion.UpperLimit = result.GostDevietionsForTable.DimensionSc.Pinion.BottomLimit + result.StandardAccuracyBacklash.ParameterTc.Pinion.Value / 1000.0;

            result.GostDevietionsForTable.DimensionSc.Gear.Nominal = _nominalOffsets.DimensionScGear;
            result.GostDevietionsForTable.DimensionSc.Gear.BottomLimit = result.StandardAccuracyBacklash.ParameterEcs.Gear.Value / 1000.0;
            result.GostDevietionsForTable.DimensionSc.Gear.UpperLimit = result.GostDevietionsForTable.DimensionSc.Gear.BottomLimit + result.StandardAccuracyBacklash.ParameterTc.Gear.Value / 1000.0;

            // The center distance gets symmetric limits. Example: f_a 35 µm gives -0.035 and
            // +0.035 mm.
            result.GostDevietionsForTable.CenterDistance.Nominal = Math.Abs(_gearingBorders.CentralDistance);
            result.GostDevietionsForTable.CenterDistance.BottomLimit = -result.StandardAccuracyBacklash.Parameter_fa.Value / 1000.0;
            result.GostDevietionsForTable.CenterDistance.UpperLimit = result.StandardAccuracyBacklash.Parameter_fa.Value / 1000.0;

            // Because the limits are symmetric, their mean is zero, so this equals the signed
            // CentralDistance. It is not the absolute value used as the nominal above.
            result.MiddleToleranceRanges.CenterDistance = _gearingBorders.CentralDistance + (result.GostDevietionsForTable.CenterDistance.BottomLimit + result.GostDevietionsForTable.CenterDistance.UpperLimit) / 2;
            // Mid-tolerance tip diameter is the user value plus E_da plus half of T_da, both read
            // from the dialog's result parameters. Example: E_da -100 and T_da 60 µm give -0.070
            // mm.
            result.MiddleToleranceRanges.Da.Pinion = _dialogData.UserDaPinion + (_dialogData.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterEda.Pinion.Value + 0.5 * _dialogData.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterTda.Pinion.Value) / 1000.0;
            result.MiddleToleranceRanges.Da.Gear = _dialogData.UserDaGear + (_dialogData.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterEda.Gear.Value + 0.5 * _dialogData.AccuracyAnalysisParameters.Gost.ResultParameters.ParameterTda.Gear.Value) / 1000.0;

            // Only one offset variant is computed. Any other variant value leaves Offset at its
            // default.
            if (dataMiddleCalculstionVariant == MiddleCalculstionVariant.Shift)
            {
                // This equals x + (E_Hsi + T_H / 2) / (1000·m). Example: x 0.5, m 2, E_Hsi -40,
                // T_H 60 gives -10 µm, which is -0.005, so the offset is 0.495.
                result.MiddleToleranceRanges.Offset.Pinion = (_typeModelData.OffsetFirstObj *_estimatedParameters.Module + (result.StandardAccuracyBacklash.ParameterEHsi.Pinion.Value + 0.5 * result.StandardAccuracyBacklash.ParameterTH.Pinion.Value) / 1000.0) / _estimatedParameters.Module;
                result.MiddleToleranceRanges.Offset.Gear = (_typeModelData.OffsetSecondObj *_estimatedParameters.Module + (result.StandardAccuracyBacklash.ParameterEHsi.Gear.Value + 0.5 * result.StandardAccuracyBacklash.ParameterTH.Gear.Value) / 1000.0) / _estimatedParameters.Module;
            }
            else if (dataMiddleCalculstionVariant == MiddleCalculstionVariant.MiddleToothThickness)
            {
                // Mid-range Sc is the nominal plus the mean of the limits. Example: nominal 5.000
                // with limits -0.080 and -0.020 gives 4.950. The solver then finds the offset
                // whose constant chord equals this value, starting from the nominal offset.
                double middleMeasuringValueSc_ThinionMm = result.GostDevietionsForTable.DimensionSc.Pinion.Nominal + (result.GostDevietionsForTable.DimensionSc.Pinion.BottomLimit + result.GostDevietionsForTable.DimensionSc.Pinion.UpperLimit) / 2;
                double middleMeasuringValueSc_GearMm    = result.GostDevietionsForTable.DimensionSc.Gear.Nominal   + (result.GostDevietionsForTable.DimensionSc.Gear.BottomLimit   + result.GostDevietionsForTable.DimensionSc.Gear.UpperLimit  ) / 2;
                result.MiddleToleranceRanges.Offset.Pinion = CalcOffsetInHordalToothThickness(middleMeasuringValueSc_ThinionMm, _dialogData, AnalysisType.Pinion, _estimatedParameters, _typeModelData.OffsetFirstObj);
                result.MiddleToleranceRanges.Offset.Gear   = CalcOffsetInHordalToothThickness(middleMeasuringValueSc_GearMm, _dialogData, AnalysisType.Gear, _estimatedParameters, _typeModelData.OffsetSecondObj);
            }
            else if (dataMiddleCalculstionVariant == MiddleCalculstionVariant.MiddleGeneralNormal)
            {
                // Mid-range W is built the same way, and the offset whose general normal length
                // matches it is solved for.
                double middleMeasuringValueW_PinionMm = result.GostDevietionsForTable.DimensionW.Pinion.Nominal + (result.GostDevietionsForTable.DimensionW.Pinion.BottomLimit + result.GostDevietionsForTable.DimensionW.Pinion.UpperLimit) / 2;
                double middleMeasuringValueW_GearMm   = result.GostDevietionsForTable.DimensionW.Gear.Nominal   + (result.GostDevietionsForTable.DimensionW.Gear.BottomLimit   + result.GostDevietionsForTable.DimensionW.Gear.UpperLimit  ) / 2;

                // UseValue selects whether the user's count of teeth spanned is passed on, in
                // place of the one GeneralNormalLength works out.
                bool   measuringTeethNumberPinion   = _dialogData.OperatingCharacteristics.StandardizedControlParameters.PinionNumberOfTeethInGeneralNormal.UseValue;
                bool   measuringTeethNumberGear     = _dialogData.OperatingCharacteristics.StandardizedControlParameters.GearNumberOfTeethInGeneralNormal.UseValue;
                int    userTeethNumberPinion        = _dialogData.OperatingCharacteristics.StandardizedControlParameters.PinionNumberOfTeethInGeneralNormal.Value;
                int    userTeethNumberGear          = _dialogData.OperatingCharacteristics.StandardizedControlParameters.GearNumberOfTeethInGeneralNormal.Value;

                result.MiddleToleranceRanges.Offset.Pinion = CalcOffsetInMiddleGeneralNormal(middleMeasuringValueW_PinionMm, _estimatedParameters, _typeModelData.PinionTeethNumber, measuringTeethNumberPinion, userTeethNumberPinion, _typeModelData.OffsetFirstObj);
                result.MiddleToleranceRanges.Offset.Gear   = CalcOffsetInMiddleGeneralNormal(middleMeasuringValueW_GearMm  , _estimatedParameters, _typeModelData.GearTeethNumber  , measuringTeethNumberGear  , userTeethNumberGear  , _typeModelData.OffsetSecondObj);
            }

            return result;
        }

        /// <summary>
        /// Residual for the chord solver: the target minus the constant chord at the given offset.
        /// It is zero when the offset reproduces the target.
        /// </summary>
        public static double DifferentHordalToothThickness(double middleHordalToothThickness, DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double offset)
        {
            double constantChord = CurvatureRadiusAtPointsDefiningChord.CalculateConstantChord(data, typeObject, estimatedParameters, offset);

            return middleHordalToothThickness - constantChord;
        }

        /// <summary>
        /// Finds the offset that makes the chord residual zero, using secant steps from the nominal
        /// offset. It returns the last estimate, or the nominal offset if the search is abandoned.
        /// </summary>
        public static double CalcOffsetInHordalToothThickness(double middleHordalToothThickness, DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double nominaloffset)
        {
            // The 1000-slot array holds the whole iteration history and limits the loop to index
            // 998. accuracy1 starts at 1 so the loop always runs at least once, and it stops when
            // |residual| reaches 1e-10 or below.
            int arrayNumber = 1000;
            double accuracy1 = 1;
            double accuracy = 1e-10;  
            double[] arrayOffset = new double[arrayNumber];
            arrayOffset[0] = nominaloffset;
            // Finite-difference step of one thousandth of the nominal offset, or 0.001 when the
            // nominal is zero. This keeps the step nonzero.
            double dOffset = nominaloffset != 0 ? nominaloffset / 1000 : 1.0 / 1000;


            double constantChord = DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, arrayOffset[0]);
            double constantChordDash2 = DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, arrayOffset[0] + dOffset);

            // Q is the residual drop per unit of offset across that step. It is used only to place
            // the second starting point.
            double Q = (constantChord - constantChordDash2) / dOffset;

                int ii;

                double inter = 1;

            // The second point, from the seed step. The secant loop needs two earlier points.
            arrayOffset[1] = arrayOffset[0] - constantChord / Q;
            for (ii = 2; accuracy1 > accuracy && ii <= arrayNumber - 2; ii++)
            {
                // Secant step through the two latest points. It calls the residual four times per
                // step because values are not cached.
                arrayOffset[ii] = arrayOffset[ii - 1] - DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, arrayOffset[ii - 1]) * (arrayOffset[ii - 1] - arrayOffset[ii - 2]) / (DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, arrayOffset[ii - 1]) - DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, arrayOffset[ii - 2]));
                accuracy1 = Math.Abs(DifferentHordalToothThickness(middleHordalToothThickness, data, typeObject, estimatedParameters, arrayOffset[ii]));
                // Applies only when the nominal offset is positive and the new estimate has fallen
                // to zero or below. The estimate is replaced with a fixed probe. Example: nominal
                // 0.3 gives 0.29, 0.28 and so on down to 0.1 over 20 replacements, then 0.31 up to
                // 0.5 over the next 20. After 40 replacements the search is abandoned.
                if (nominaloffset > 0 && arrayOffset[ii] <= 0)
                {
                    if (inter <= 20)
                    {
                        arrayOffset[ii] = arrayOffset[0] - arrayOffset[0] / 30 * inter;
                        inter = inter + 1;
                    }
                    else if (inter > 20 && inter <= 40)
                    {

                        arrayOffset[ii] = arrayOffset[0] + arrayOffset[0] / 30 * (inter - 20);
                        inter = inter + 1;
                    }
                    else
                    {
                        // The break skips the ii++ step, so writing to ii-1 makes the return below
                        // give the nominal offset.
                        arrayOffset[ii - 1] = nominaloffset;
                        break;
                    }

                }


            }
            // After a normal exit the loop has already incremented ii, so ii-1 indexes the last
            // computed estimate.
            return arrayOffset[ii - 1];
        }

        /// <summary>
        /// Residual for the general normal solver: the target length minus the GeneralNormalLength
        /// result at the given offset, with the same teeth count and user override.
        /// </summary>
        public static double DifferentGeneralLength(double middleGeneralLength, EstimatedParameters estimatedParameters,double numberTeeth, bool userMeasuringTeethNumber, int userTeethNumber, double offset)
        {
            double generalLength = GeneralNormalLength.Calculate(estimatedParameters, numberTeeth, offset, userMeasuringTeethNumber, userTeethNumber);

            return middleGeneralLength - generalLength;
        }

        /// <summary>
        /// Solves for the offset whose general normal length equals the target, using secant steps.
        /// It works like the chord solver but keeps only three points and also resets on NaN.
        /// </summary>
        public static double CalcOffsetInMiddleGeneralNormal(double middleGeneralLength, EstimatedParameters estimatedParameters, double numberTeeth, bool userMeasuringTeethNumber, int userTeethNumber, double nominaloffset)
        {
            int arrayNumber = 1000;
            double accuracyBase = 1e-10;

            // Only three slots are needed: the two previous points and the new one. After each
            // step the window moves back by one. arrayNumber here only limits the number of steps,
            // to 997.
            double[] arrayOffset = new double[3];
            arrayOffset[0] = nominaloffset;
            double dOffset = nominaloffset != 0 ? nominaloffset / 1000 : 1.0 / 1000;


            double generalLength = DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, arrayOffset[0]);
            double generalLengthDash = DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, arrayOffset[0] + dOffset);

            double Q = (generalLength - generalLengthDash) / dOffset;

            int ii;

            double inter = 1;

            double generalLength2;

            arrayOffset[1] = arrayOffset[0] - generalLength / Q;
            // There is no tolerance in the loop condition. Convergence is checked at the end of
            // each pass instead.
            for (ii = 2; ii <= arrayNumber -2; ii++)
            {
                // Secant step through arrayOffset[0] and arrayOffset[1], calling the residual
                // three times.
                arrayOffset[2] = arrayOffset[1] - DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, arrayOffset[1]) * (arrayOffset[1] - arrayOffset[0]) / (DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, arrayOffset[1]) - DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, arrayOffset[0]));
                generalLength2 = Math.Abs(DifferentGeneralLength(middleGeneralLength, estimatedParameters, numberTeeth, userMeasuringTeethNumber, userTeethNumber, arrayOffset[2]));
                // A NaN estimate, such as from a zero denominator, also triggers the probe
                // sequence. The probes are measured from nominaloffset: 20 steps down by
                // nominal/30, then 20 steps up.
                if ((nominaloffset > 0 && arrayOffset[2] <= 0) || double.IsNaN(arrayOffset[2]) == true)
                {
                    if (inter <= 20)
                    {
                        arrayOffset[2] = nominaloffset - nominaloffset / 30 * inter;
                        inter = inter + 1;
                    }
                    else if (inter > 20 && inter <= 40)
                    {

                        arrayOffset[2] = nominaloffset + nominaloffset / 30 * (inter - 20);
                        inter = inter + 1;
                    }
                    else
                    {
                        // Giving up stores the nominal offset in slot 1, which is the slot
                        // returned, and leaves the loop before the window moves.
                        arrayOffset[1] = nominaloffset;
                        break;
                    }

                }

                // Moves the window so slot 1 holds the newest estimate. The residual checked next
                // belongs to that estimate.
                arrayOffset[0] = arrayOffset[1];
                arrayOffset[1] = arrayOffset[2];
                arrayOffset[2] = 0;
                // Stops only when the residual is below 1e-10 and neither the estimate nor the
                // residual is NaN.
                if (generalLength2 < accuracyBase && double.IsNaN(arrayOffset[1]) == false && double.IsNaN(generalLength2) == false)
                    break;
                
            }
            // Returns the converged estimate, the last estimate after 997 steps, or the nominal
            // offset if the search was abandoned.
            return arrayOffset[1];
        }
    }
}
