/*
 * Builds the DIN/ISO 21771 standardized result for a gear pair from the GearData it is given.
 * CalculateParamDINISO fills an instance of this class by calling the per-topic calculators once
 * with AnalysisType.Pinion and once with AnalysisType.Gear. It then runs
 * StandardParametersNumerical on the same inputs and passes both results to
 * MapToAnalysisDataDINISO. The mapper copies chords, DimensionM, SizeD, offsets with their minima,
 * and overlap coefficients from the instance, and takes general normal length, tooth counts and
 * depth from the numerical data. It also writes the two AngleAlfaD values into the
 * GeometricAnalysisResultsCache singleton.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class StandartParametersDinIso
    {
        /// <summary>
        /// Each Pinion/Gear property pair holds one quantity for both wheels, and
        /// CalculateParamDINISO assigns every double property.
        /// </summary>
        public double LengthChordPinion { get; set; }
        public double LengthChordGear { get; set; }

        public double HeightChordPinion { get; set; }
        public double HeightChordGear { get; set; }

        public double GeneralNormalLengthPinion { get; set; }
        public double GeneralNormalLengthGear { get; set; }

        public double MimumDepthPinion { get; set; }
        public double MimumDepthGear { get; set; }

        public double DepthPinion { get; set; }
        public double DepthGear { get; set; }

        public double NumberTeethInGeneralNormalPinion { get; set; }
        public double NumberTeethInGeneralNormalGear { get; set; }

        public double MaxNumberTeethInGeneralNormalPinion { get; set; }
        public double MaxNumberTeethInGeneralNormalGear { get; set; }

        public double MinNumberTeethInGeneralNormalPinion { get; set; }
        public double MinNumberTeethInGeneralNormalGear { get; set; }

        public double DimensionMPinion { get; set; }
        public double DimensionMGear { get; set; }

        public double SizeDPinion { get; set; }
        public double SizeDGear { get; set; }

        public double OffsetPinion { get; set; }
        public double OffsetGear { get; set; }

        public double MinimumOffsetPinion { get; set; }
        public double MinimumOffsetGear { get; set; }

        public double OverlapRatioCoefficient { get; set; }
        public double TransverceOverlapCoefficient { get; set; }
        public double TotalOverlapCoefficient { get; set; }

        public double AngleAlfaDPinion { get; set; }
        public double AngleAlfaDGear { get; set; }

        public DialogData Data { get; private set; }

        /// <summary>
        /// Reads geometry from gearData, and the gearing type and manufacturing type from data.
        /// Each calculator receives one AnalysisType at a time.
        /// </summary>
        public static DinIso21771StandardizedData CalculateParamDINISO(DialogData data, GearData gearData)
        {

            // The six GearData parts are unpacked once and passed unchanged to every calculator.
            EstimatedParameters estimatedParameters = gearData.EstimatedParameters;
            Diameters diameters = gearData.Diameters;
            TypeModelData typeModelData = gearData.TypeModelData;
            DomainDefinition domainDefinition = gearData.DomainDefinition;
            ExternalInternalDiameters externalInternalDiameters = gearData.ExternalInternalDiameters;
            GearingBorders gearingBorders = gearData.GearingBorders;
            // Every general-normal calculation below uses the Basic variant.
            CalculationVariant calculationVariant = CalculationVariant.Basic;

            StandartParametersDinIso standartParametersDinIso = new StandartParametersDinIso();

            // Chord length and height come from the closed-form ConstantChordDinIso, not from the
            // numeric search in FindChordParameters.
            standartParametersDinIso.LengthChordPinion = ConstantChordDinIso.CalculateLength(
                                                                AnalysisType.Pinion, estimatedParameters, typeModelData);

            standartParametersDinIso.LengthChordGear = ConstantChordDinIso.CalculateLength(
                                                               AnalysisType.Gear, estimatedParameters, typeModelData);

            // Unlike the length, the height needs the tip diameters from
            // externalInternalDiameters.
            standartParametersDinIso.HeightChordPinion = ConstantChordDinIso.CalculateHeigth(
                                                                AnalysisType.Pinion, estimatedParameters, typeModelData, diameters, externalInternalDiameters);

            standartParametersDinIso.HeightChordGear = ConstantChordDinIso.CalculateHeigth(
                                                               AnalysisType.Gear, estimatedParameters, typeModelData, diameters, externalInternalDiameters);

            // The general normal length, minimum depth and tooth-count calls share one argument
            // list and differ only by wheel, plus TypeMaxMin for the max/min counts.
            standartParametersDinIso.GeneralNormalLengthPinion = GeneralNormalLengthDinIso.CalculateLength(data.Type, 
                                                                        AnalysisType.Pinion, estimatedParameters, diameters,
                                                                        typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);

            standartParametersDinIso.GeneralNormalLengthGear = GeneralNormalLengthDinIso.CalculateLength(data.Type,
                                                                        AnalysisType.Gear, estimatedParameters, diameters,
                                                                        typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);

            standartParametersDinIso.MimumDepthPinion = GeneralNormalLengthDinIso.CalculateMinimumDepthOfMeasuringObject(data.Type,
                                                                        AnalysisType.Pinion, estimatedParameters, diameters,
                                                                        typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);

            standartParametersDinIso.MimumDepthGear = GeneralNormalLengthDinIso.CalculateMinimumDepthOfMeasuringObject(data.Type,
                                                                        AnalysisType.Gear, estimatedParameters, diameters,
                                                                        typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);

            // Depths are copied from the model data, not computed.
            standartParametersDinIso.DepthPinion = typeModelData.WorkPinionDepth;
            standartParametersDinIso.DepthGear = typeModelData.WorkGearDepth;

            standartParametersDinIso.NumberTeethInGeneralNormalPinion = GeneralNormalLengthDinIso.NumberTeeth(data.Type,
                                                                                                               AnalysisType.Pinion, estimatedParameters, diameters,
                                                                                                               typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);

            standartParametersDinIso.NumberTeethInGeneralNormalGear = GeneralNormalLengthDinIso.NumberTeeth(data.Type,
                                                                                                              AnalysisType.Gear, estimatedParameters, diameters,
                                                                                                              typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);

            standartParametersDinIso.MaxNumberTeethInGeneralNormalPinion = GeneralNormalLengthDinIso.MaxMinNumberTeeth(TypeMaxMin.Max, data.Type,
                                                                             AnalysisType.Pinion, estimatedParameters, diameters,
                                                                             typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);

            standartParametersDinIso.MaxNumberTeethInGeneralNormalGear = GeneralNormalLengthDinIso.MaxMinNumberTeeth(TypeMaxMin.Max, data.Type,
                                                                            AnalysisType.Gear, estimatedParameters, diameters,
                                                                            typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);

            standartParametersDinIso.MinNumberTeethInGeneralNormalPinion = GeneralNormalLengthDinIso.MaxMinNumberTeeth(TypeMaxMin.Min, data.Type,
                                                                             AnalysisType.Pinion, estimatedParameters, diameters,
                                                                             typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);

            standartParametersDinIso.MinNumberTeethInGeneralNormalGear = GeneralNormalLengthDinIso.MaxMinNumberTeeth(TypeMaxMin.Min, data.Type,
                                                                            AnalysisType.Gear, estimatedParameters, diameters,
                                                                            typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);

            // SizeD must be set before AngleAlfaD, which takes SizeDPinion and SizeDGear as
            // inputs.
            standartParametersDinIso.SizeDPinion = DimensionMDinIso.CalculateSizeD(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData);

            standartParametersDinIso.SizeDGear = DimensionMDinIso.CalculateSizeD(data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData);

            standartParametersDinIso.DimensionMPinion = DimensionMDinIso.CalculateDimensionM(data.Type, AnalysisType.Pinion, estimatedParameters, diameters,
                                                                                             typeModelData);

            standartParametersDinIso.DimensionMGear = DimensionMDinIso.CalculateDimensionM(data.Type, AnalysisType.Gear, estimatedParameters, diameters,
                                                                                           typeModelData);

            // The pinion uses PinionTeethNumber with OffsetFirstObj, and the gear GearTeethNumber
            // with OffsetSecondObj, the same pairing as the rest of the file.
            standartParametersDinIso.AngleAlfaDPinion = CurvatureRadiusAtContactPoints.CalculateAngleD(data, AnalysisType.Pinion, estimatedParameters, 
                                                                      typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, standartParametersDinIso.SizeDPinion);

            standartParametersDinIso.AngleAlfaDGear = CurvatureRadiusAtContactPoints.CalculateAngleD(data, AnalysisType.Gear, estimatedParameters, 
                                                                                                      typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, standartParametersDinIso.SizeDGear);

            // Offsets are copied as they are, so the mapped parameter can compare them with the
            // minima computed next.
            standartParametersDinIso.OffsetPinion = typeModelData.OffsetFirstObj;
            standartParametersDinIso.OffsetGear = typeModelData.OffsetSecondObj;

            // Minimum offsets also depend on the manufacturing type; they become the lower limits
            // of the mapped offset parameters.
            standartParametersDinIso.MinimumOffsetPinion = OffsetDinIso.CalculateMinimumOffest(data.Type, AnalysisType.Pinion,
                                                                data.GearManufacturingType, estimatedParameters, typeModelData);

            standartParametersDinIso.MinimumOffsetGear = OffsetDinIso.CalculateMinimumOffest(data.Type, AnalysisType.Gear,
                                                               data.GearManufacturingType, estimatedParameters, typeModelData);

            // The overlap coefficients describe the pair, so each is computed once rather than per
            // wheel.
            standartParametersDinIso.OverlapRatioCoefficient = OverlapCoefficientDinIso.OverlapRatio(estimatedParameters, typeModelData);

            // The transverse and total ratios draw on gearingBorders; the first ratio needs only
            // the parameters and model data.
            standartParametersDinIso.TransverceOverlapCoefficient = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);

            standartParametersDinIso.TotalOverlapCoefficient = OverlapCoefficientDinIso.TotalContactRatio(estimatedParameters, typeModelData, gearingBorders);

            // Runs after all DIN/ISO values are set, but receives only data and gearData, not the
            // instance.
            NumericalComputationData numericalData = StandardParametersNumerical.CalculateParamNumerical(data, gearData);

            // The mapped result is returned; the StandartParametersDinIso instance is discarded.
            return MapToAnalysisDataDINISO(data, standartParametersDinIso, numericalData);
        }

        /// <summary>
        /// Public and static, so it can map any filled instance. Because it also writes the
        /// singleton cache, a second call leaves that call's angles there.
        /// </summary>
        public static DinIso21771StandardizedData MapToAnalysisDataDINISO(DialogData data, StandartParametersDinIso standartParametersDinIso,
                                              NumericalComputationData numericalData)
        {
            // A fresh result for each call. The method assigns into its Offset, LengthChord,
            // HeightChord, DimensionM and SizeD members but does not create them.
            DinIso21771StandardizedData analysisData = new DinIso21771StandardizedData();

            // The pinion offset always carries its minimum as a lower limit with a Greater
            // condition.
            analysisData.Offset.Pinion = new StandardizedParameter
            {
                Value = standartParametersDinIso.OffsetPinion,
                LowerLimit = standartParametersDinIso.MinimumOffsetPinion,
                LimitCondition = LimitCondition.Greater
            };

            // An external gear gets the same limit check, and an internal gear only its value. For
            // any other Type, Offset.Gear is not assigned here.
            if (data.Type == Type.External)
            {
                analysisData.Offset.Gear = new StandardizedParameter
                {
                    Value = standartParametersDinIso.OffsetGear,
                    LowerLimit = standartParametersDinIso.MinimumOffsetGear,
                    LimitCondition = LimitCondition.Greater
                };
            }
            else if (data.Type == Type.Internal)
            {
                analysisData.Offset.Gear = new StandardizedParameter
                {
                    Value = standartParametersDinIso.OffsetGear,
                };
            }

            // The chord, DimensionM and SizeD pairs are copied straight from the instance
            // properties.
            analysisData.LengthChord.Pinion = standartParametersDinIso.LengthChordPinion;
            analysisData.LengthChord.Gear = standartParametersDinIso.LengthChordGear;

            analysisData.HeightChord.Pinion = standartParametersDinIso.HeightChordPinion;
            analysisData.HeightChord.Gear = standartParametersDinIso.HeightChordGear;

            analysisData.DimensionM.Pinion = standartParametersDinIso.DimensionMPinion;
            analysisData.DimensionM.Gear = standartParametersDinIso.DimensionMGear;

            analysisData.SizeD.Pinion = standartParametersDinIso.SizeDPinion;
            analysisData.SizeD.Gear = standartParametersDinIso.SizeDGear;

            // These four are taken as whole objects from numericalData.
            analysisData.GeneralNormalLength = numericalData.GeneralNormalLength;
            analysisData.NumberTeethInGeneralNormalForUpperLimit = numericalData.NumberTeethInGeneralNormalForUpperLimit;
            analysisData.NumberTeethInGeneralNormalForLowerLimit = numericalData.NumberTeethInGeneralNormalForLowerLimit;
            analysisData.Depth = numericalData.Depth;

            analysisData.OverlapRatioCoefficient = standartParametersDinIso.OverlapRatioCoefficient;
            analysisData.TransverceOverlapCoefficient = standartParametersDinIso.TransverceOverlapCoefficient;

            // The total ratio lands in the output property GenerallOverlapCoefficient.
            analysisData.GenerallOverlapCoefficient = standartParametersDinIso.TotalOverlapCoefficient;


            // Side effect: the singleton GeometricAnalysisResultsCache receives these angles,
            // overwriting them on every mapping call.
            GeometricAnalysisResultsCache.Instance.AngleAlfaDPinion = standartParametersDinIso.AngleAlfaDPinion;
            GeometricAnalysisResultsCache.Instance.AngleAlfaDGear = standartParametersDinIso.AngleAlfaDGear;



            return analysisData;
        }
    }
}
