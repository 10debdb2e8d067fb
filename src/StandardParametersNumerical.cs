/*
 * Computes the numerical control measurements for both the pinion and the gear of a pair and packs
 * them into a NumericalComputationData with limits and limit conditions. CalculateParamNumerical
 * reads the model parts from GearData and calls, once per gear, the tooth-count and common-normal
 * search, the roller measurement search, the roller angle calculation and the transverse and
 * normal chord searches. It stores the results on a temporary instance of this class.
 * MapToAnalysisDataNumerical then converts those values into standardized parameters, picks the
 * tooth-count variant from the user's stored selection, checks a custom roller diameter against
 * the range found, and writes the two roller angles into the shared GeometricAnalysisResultsCache
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using System.Resources;
using System.Windows.Forms;
using Line = SelroLia.Model.Model2D.Line;
using TextAlignment = SelroLia.Model.Model2D.TextAlignment;

namespace SelroLia.Gears.Plugin
{
   /// <summary>
   /// Instances hold per-gear values between the two static methods. Every property pair carries a
   /// Pinion and a Gear suffix, and the mapping reads them side by side.
   /// </summary>
   internal class StandardParametersNumerical
    {
        public DialogData Data
        {
            get;
            private set;
        }

        /// <summary>
        /// The steps run in a fixed order: tooth-count variants, working depths, roller results,
        /// roller angles, chords, then mapping. The roller angles depend on the roller sizes
        /// written earlier in this method.
        /// </summary>
        public static NumericalComputationData CalculateParamNumerical(DialogData data, GearData gearData)
        {
            EstimatedParameters estimatedParameters = gearData.EstimatedParameters;
            Diameters diameters = gearData.Diameters;
            TypeModelData typeModelData = gearData.TypeModelData;
            DomainDefinition domainDefinition = gearData.DomainDefinition;
            ExternalInternalDiameters externalInternalDiameters = gearData.ExternalInternalDiameters;
            GearingParameters gearingParameters = gearData.GearingParameters;
            PinionEvolInputData pinionEvolInputData = gearData.PinionEvolInputData;
            GearEvolInputData gearEvolInputData = gearData.GearEvolInputData;

            //Вычисляем общую нормаль
            StandardParametersNumerical standardParametersNumerical = new StandardParametersNumerical();
            // Each call returns a list of variants. As MapToAnalysisDataNumerical reads them, each
            // entry holds the tooth count at [0], the common normal length at [1] and a depth
            // lower limit at [2]. data.Type supplies the gearing type for every search in this
            // method.
            standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion = NumberTeethAndValueDimensionW.Calculate(estimatedParameters, pinionEvolInputData, gearEvolInputData, data.Type, AnalysisType.Pinion, domainDefinition, gearingParameters);
            standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear = NumberTeethAndValueDimensionW.Calculate(estimatedParameters, pinionEvolInputData, gearEvolInputData, data.Type, AnalysisType.Gear, domainDefinition, gearingParameters);
            // The working depths come straight from the model data. They later become the Value of
            // each Depth parameter and are compared with the selected variant's depth limit.
            standardParametersNumerical.DepthPinion = typeModelData.WorkPinionDepth;
            standardParametersNumerical.DepthGear = typeModelData.WorkGearDepth;

          //Вычисляем размеры M, D
            double[,] resultsDPinion_Mpinion_Dpinion = new double[3, 2];
            double[,] resultsMGear_Dgear = new double[3, 2];
            // Both roller diameters come from the dialog's standardized control parameters, one
            // per gear. They are read whether or not the custom-diameter flag is set.
            double measuringRollerDiameterPinion = (double)data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter;
            double measuringRollerDiameterGear = (double)data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter;

            // The 3×2 result is read by position. In column 0, rows 0, 1 and 2 give the minimum,
            // chosen and maximum roller diameter; cell [1, 1] gives the M dimension. The gear call
            // fills the same layout.
            resultsDPinion_Mpinion_Dpinion = FindParametersDimensionM.Calculate(data, estimatedParameters, pinionEvolInputData, gearEvolInputData, data.Type, AnalysisType.Pinion
                , domainDefinition, gearingParameters, typeModelData, measuringRollerDiameterPinion);
            resultsMGear_Dgear = FindParametersDimensionM.Calculate(data, estimatedParameters, pinionEvolInputData, gearEvolInputData, data.Type, AnalysisType.Gear
                , domainDefinition, gearingParameters, typeModelData, measuringRollerDiameterGear);

            standardParametersNumerical.MaxSizeDPinion = resultsDPinion_Mpinion_Dpinion[2, 0];
            standardParametersNumerical.MaxSizeDGear = resultsMGear_Dgear[2, 0];
            standardParametersNumerical.MinSizeDPinion = resultsDPinion_Mpinion_Dpinion[0, 0];
            standardParametersNumerical.MinSizeDGear = resultsMGear_Dgear[0, 0];
            standardParametersNumerical.DimensionMPinion = resultsDPinion_Mpinion_Dpinion[1, 1];
            standardParametersNumerical.DimensionMGear = resultsMGear_Dgear[1, 1];
            standardParametersNumerical.SizeDPinion = resultsDPinion_Mpinion_Dpinion[1, 0];
            standardParametersNumerical.SizeDGear = resultsMGear_Dgear[1, 0];
            
            //находим и записываем угол между dp и нормалью
            standardParametersNumerical.AngleAlfaDPinion = CurvatureRadiusAtContactPoints.CalculateAngleD(data, AnalysisType.Pinion, estimatedParameters, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, standardParametersNumerical.SizeDPinion);
            standardParametersNumerical.AngleAlfaDGear = CurvatureRadiusAtContactPoints.CalculateAngleD(data, AnalysisType.Gear, estimatedParameters, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, standardParametersNumerical.SizeDGear);

            //Вычисляем хорду
            FindChordParameters resultsHPinionChord = new FindChordParameters();
            // The chord search runs four times in total, covering pinion and gear with both the
            // transverse and the normal chord type. Each result supplies a length and a height,
            // copied into the matching properties.
            resultsHPinionChord = resultsHPinionChord.Calculate(estimatedParameters, pinionEvolInputData, gearEvolInputData,
                           data.Type, AnalysisType.Pinion, TypeMeasuringDimension.TransverseChord,
                           domainDefinition, gearingParameters);
            FindChordParameters resultsHGearChord = new FindChordParameters();
            resultsHGearChord = resultsHGearChord.Calculate(estimatedParameters, pinionEvolInputData, gearEvolInputData,
                           data.Type, AnalysisType.Gear, TypeMeasuringDimension.TransverseChord,
                           domainDefinition, gearingParameters);

            standardParametersNumerical.LengthChordPinion = resultsHPinionChord.LengthChord;
            standardParametersNumerical.LengthChordGear = resultsHGearChord.LengthChord;
            standardParametersNumerical.HeightChordPinion = resultsHPinionChord.HeightChord;
            standardParametersNumerical.HeightChordGear = resultsHGearChord.HeightChord;

            //Вычисляем нормальную хорду
            FindChordParameters resultsHPinionNormalChord = new FindChordParameters();
            resultsHPinionNormalChord = resultsHPinionNormalChord.Calculate(estimatedParameters, pinionEvolInputData, gearEvolInputData,
                           data.Type, AnalysisType.Pinion, TypeMeasuringDimension.NormalChord,
                           domainDefinition, gearingParameters);
            FindChordParameters resultsHGearNormalChord = new FindChordParameters();
            resultsHGearNormalChord = resultsHGearNormalChord.Calculate(estimatedParameters, pinionEvolInputData, gearEvolInputData,
                           data.Type, AnalysisType.Gear, TypeMeasuringDimension.NormalChord,
                           domainDefinition, gearingParameters);

            standardParametersNumerical.LengthNormalChordPinion = resultsHPinionNormalChord.LengthChord;
            standardParametersNumerical.LengthNormalChordGear = resultsHGearNormalChord.LengthChord;
            standardParametersNumerical.HeightNormalChordPinion = resultsHPinionNormalChord.HeightChord;
            standardParametersNumerical.HeightNormalChordGear = resultsHGearNormalChord.HeightChord;

            // The returned data reflects the current selections and the roller flag in data, so
            // calling again after the user changes them gives updated limits.
            return MapToAnalysisDataNumerical(data, standardParametersNumerical);
        } 

        /// <summary>
        /// Besides building the returned object, this method writes the roller angles into the
        /// shared cache instance. Calling it therefore changes state that other code reading the
        /// cache will see.
        /// </summary>
        public static NumericalComputationData MapToAnalysisDataNumerical(DialogData data, StandardParametersNumerical standardParametersNumerical)
        {
            NumericalComputationData numericalData = new NumericalComputationData();
            var controlParameters = data.OperatingCharacteristics.StandardizedControlParameters;

            //Количество зубьев в общей нормали шестерни
            List<double[]> variantsPinion = standardParametersNumerical.VariantsNumberTeethInGeneralNormalPinion;
            numericalData.NumberTeethInGeneralNormalForLowerLimit.Pinion = new ListStandardizedParameter();
            numericalData.NumberTeethInGeneralNormalForLowerLimit.Pinion.Values = new List<double>();
            for (int k = 0; k < variantsPinion.Count; k++)
            {
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Pinion.Values.Add(variantsPinion[k][0]);
            }
            if (variantsPinion.Count > 0)
            {
                int selectedIndexPinion = 0;
                // A stored selection outside 0 to Count − 1 falls back to the last variant. With
                // three variants, a stored selection of 5 or of −1 both give index 2.
                if (controlParameters.SelectedPinionNumberOfTeethInGeneralNormal >= 0 && controlParameters.SelectedPinionNumberOfTeethInGeneralNormal < variantsPinion.Count)
                {
                    selectedIndexPinion = controlParameters.SelectedPinionNumberOfTeethInGeneralNormal;
                }
                else
                {
                    selectedIndexPinion = variantsPinion.Count - 1;
                }
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Pinion.SelectedIndex = selectedIndexPinion;
                // The limits are taken by position: the first entry's tooth count becomes the
                // lower bound and the last entry's the upper bound, without comparing values. With
                // counts 3, 4 and 5 the limits are 3 and 5.
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Pinion.LowerLimit = variantsPinion.First()[0];
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Pinion.LimitCondition = LimitCondition.GreaterOrEqual;
                numericalData.NumberTeethInGeneralNormalForUpperLimit.Pinion = new StandardizedParameter
                {
                    Value = variantsPinion[selectedIndexPinion][0],
                    UpperLimit = variantsPinion.Last()[0],
                    LimitCondition = LimitCondition.LessOrEqual
                };
                // Both the common normal length and the depth lower limit come from the selected
                // variant, so changing the selection changes both. The working depth must be
                // strictly greater than that limit to satisfy the condition.
                numericalData.GeneralNormalLength.Pinion = variantsPinion[selectedIndexPinion][1];
                numericalData.Depth.Pinion = new StandardizedParameter
                {
                    Value = standardParametersNumerical.DepthPinion,
                    LowerLimit = variantsPinion[selectedIndexPinion][2],
                    LimitCondition = LimitCondition.Greater
                };
            }
            else
            {
                // With no variants, every tooth-count field and the normal length are zero. The
                // Depth parameter still carries the working depth, with a zero lower limit.
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Pinion.SelectedIndex = 0;
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Pinion.LowerLimit = 0;
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Pinion.LimitCondition = LimitCondition.GreaterOrEqual;
                numericalData.NumberTeethInGeneralNormalForUpperLimit.Pinion = new StandardizedParameter
                {
                    Value = 0,
                    UpperLimit = 0,
                    LimitCondition = LimitCondition.LessOrEqual
                };
                numericalData.GeneralNormalLength.Pinion = 0;
                numericalData.Depth.Pinion = new StandardizedParameter
                {
                    Value = standardParametersNumerical.DepthPinion,
                    LowerLimit = 0,
                    LimitCondition = LimitCondition.GreaterOrEqual
                };
            }

            //Количество зубьев в общей нормали колеса
            List<double[]> variantsGear = standardParametersNumerical.VariantsNumberTeethInGeneralNormalGear;
            numericalData.NumberTeethInGeneralNormalForLowerLimit.Gear = new ListStandardizedParameter();
            numericalData.NumberTeethInGeneralNormalForLowerLimit.Gear.Values = new List<double>();
            for (int k = 0; k < variantsGear.Count; k++)
            {
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Gear.Values.Add(variantsGear[k][0]);
            }
            if (variantsGear.Count > 0)
            {
                int selectedIndexGear = 0;
                // The gear follows the same rules as the pinion, using its own stored selection.
                // An out-of-range selection falls back to the last gear variant.
                if (controlParameters.SelectedGearNumberOfTeethInGeneralNormal >= 0 && controlParameters.SelectedGearNumberOfTeethInGeneralNormal < variantsGear.Count)
                {
                    selectedIndexGear = controlParameters.SelectedGearNumberOfTeethInGeneralNormal;
                }
                else
                {
                    selectedIndexGear = variantsGear.Count - 1;
                }
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Gear.SelectedIndex = selectedIndexGear;
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Gear.LowerLimit = variantsGear.First()[0];
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Gear.LimitCondition = LimitCondition.GreaterOrEqual;
                numericalData.NumberTeethInGeneralNormalForUpperLimit.Gear = new StandardizedParameter
                {
                    Value = variantsGear[selectedIndexGear][0],
                    UpperLimit = variantsGear.Last()[0],
                    LimitCondition = LimitCondition.LessOrEqual
                };
                numericalData.GeneralNormalLength.Gear = variantsGear[selectedIndexGear][1];
                numericalData.Depth.Gear = new StandardizedParameter
                {
                    Value = standardParametersNumerical.DepthGear,
                    LowerLimit = variantsGear[selectedIndexGear][2],
                    LimitCondition = LimitCondition.Greater
                };
            }
            else
            {
                // With no gear variants the fields are zeroed the same way, and the working depth
                // is kept with a zero lower limit.
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Gear.SelectedIndex = 0;
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Gear.LowerLimit = 0;
                numericalData.NumberTeethInGeneralNormalForLowerLimit.Gear.LimitCondition = LimitCondition.GreaterOrEqual;
                numericalData.NumberTeethInGeneralNormalForUpperLimit.Gear = new StandardizedParameter
                {
                    Value = 0,
                    UpperLimit = 0,
                    LimitCondition = LimitCondition.LessOrEqual
                };
                numericalData.GeneralNormalLength.Gear = 0;
                numericalData.Depth.Gear = new StandardizedParameter
                {
                    Value = standardParametersNumerical.DepthGear,
                    LowerLimit = 0,
                    LimitCondition = LimitCondition.Greater
                };
            }

            //Размер по роликам
            numericalData.DimensionM.Pinion = standardParametersNumerical.DimensionMPinion;
            numericalData.DimensionM.Gear = standardParametersNumerical.DimensionMGear;
            // Each gear's roller diameter appears twice with the same Value: once bounded above by
            // the maximum and once bounded below by the minimum, so each limit is checked on its
            // own.
            numericalData.SizeDForUpperLimit.Pinion = new StandardizedParameter
            {
                Value = standardParametersNumerical.SizeDPinion,
                UpperLimit = standardParametersNumerical.MaxSizeDPinion,
                LimitCondition = LimitCondition.LessOrEqual
            };
            numericalData.SizeDForLowerLimit.Pinion = new StandardizedParameter
            {
                Value = standardParametersNumerical.SizeDPinion,
                LowerLimit = standardParametersNumerical.MinSizeDPinion,
                LimitCondition = LimitCondition.GreaterOrEqual
            };
            numericalData.SizeDForUpperLimit.Gear = new StandardizedParameter
            {
                Value = standardParametersNumerical.SizeDGear,
                UpperLimit = standardParametersNumerical.MaxSizeDGear,
                LimitCondition = LimitCondition.LessOrEqual
            };
            numericalData.SizeDForLowerLimit.Gear = new StandardizedParameter
            {
                Value = standardParametersNumerical.SizeDGear,
                LowerLimit = standardParametersNumerical.MinSizeDGear,
                LimitCondition = LimitCondition.GreaterOrEqual
            };

            //Проверка заданного диаметра роликов
            if (controlParameters.CustomGearMeasuringRollerDiameter
                && ((double)controlParameters.PinionMeasuringRollerDiameter < standardParametersNumerical.MinSizeDPinion
                || (double)controlParameters.PinionMeasuringRollerDiameter > standardParametersNumerical.MaxSizeDPinion))
            {
                // The check fails only when the custom-diameter flag is set and the pinion roller
                // diameter lies outside the closed range MinSizeDPinion to MaxSizeDPinion. With a
                // range of 3.0 to 4.5, a custom 5.0 fails and 4.5 passes. Without the flag the
                // check always passes.
                numericalData.CheckRollDiameterPinion = false;
            }
            else
            {
                numericalData.CheckRollDiameterPinion = true;
            }

            // The gear check tests the same CustomGearMeasuringRollerDiameter flag as the pinion
            // check, but against the gear's own minimum and maximum.
            if (controlParameters.CustomGearMeasuringRollerDiameter
                && ((double)controlParameters.GearMeasuringRollerDiameter < standardParametersNumerical.MinSizeDGear
                || (double)controlParameters.GearMeasuringRollerDiameter > standardParametersNumerical.MaxSizeDGear))
            {
                numericalData.CheckRollDiameterGear = false;
            }
            else
            {
                numericalData.CheckRollDiameterGear = true;
            }

            //Хорды
            numericalData.LengthChord.Pinion = standardParametersNumerical.LengthChordPinion;
            numericalData.LengthChord.Gear = standardParametersNumerical.LengthChordGear;
            numericalData.HeightChord.Pinion = standardParametersNumerical.HeightChordPinion;
            numericalData.HeightChord.Gear = standardParametersNumerical.HeightChordGear;
            numericalData.LengthNormalChord.Pinion = standardParametersNumerical.LengthNormalChordPinion;
            numericalData.LengthNormalChord.Gear = standardParametersNumerical.LengthNormalChordGear;
            numericalData.HeightNormalChord.Pinion = standardParametersNumerical.HeightNormalChordPinion;
            numericalData.HeightNormalChord.Gear = standardParametersNumerical.HeightNormalChordGear;

            // The roller angles go into the cache instance rather than into the returned data.
            // Each call overwrites the values that any other reader of the cache sees.
            GeometricAnalysisResultsCache.Instance.AngleAlfaDPinion = standardParametersNumerical.AngleAlfaDPinion;
            GeometricAnalysisResultsCache.Instance.AngleAlfaDGear = standardParametersNumerical.AngleAlfaDGear;

            return numericalData;
        }

        /// <summary>
        /// Количество зубьев и общая нормаль на нижнем пределе выбранного по условию к общей нормали
        /// </summary>
        private List<double[]> VariantsNumberTeethInGeneralNormalPinion
        {
            get;
            set;
        }

        /// <summary>
        /// Same layout as the pinion list: tooth count at [0], common normal length at [1], depth
        /// lower limit at [2]. Both lists are private, so they are set and read only within this
        /// class.
        /// </summary>
        private List<double[]> VariantsNumberTeethInGeneralNormalGear
        {
            get;
            set;
        }

        /// <summary>
        /// Working depth from the model data; it becomes the Value of the pinion's Depth parameter.
        /// </summary>
        public double DepthPinion
        {
            get;
            set;
        }

        public double DepthGear
        {
            get;
            set;
        }

        /// <summary>
        /// Transverse chord length from the chord search run with
        /// TypeMeasuringDimension.TransverseChord.
        /// </summary>
        public double LengthChordPinion
        {
            get;
            set;
        }

        public double LengthChordGear
        {
            get;
            set;
        }

        public double HeightChordPinion
        {
            get;
            set;
        }

        public double HeightChordGear
        {
            get;
            set;
        }

        /// <summary>
        /// Chord length from the search run with TypeMeasuringDimension.NormalChord.
        /// </summary>
        public double LengthNormalChordPinion
        {
            get;
            set;
        }

        public double LengthNormalChordGear
        {
            get;
            set;
        }

        public double HeightNormalChordPinion
        {
            get;
            set;
        }

        public double HeightNormalChordGear
        {
            get;
            set;
        }

        /// <summary>
        /// Контрольный размер(-ы)
        /// </summary>
        public double DimensionMPinion
        {
            get;
            set;
        }

        /// <summary>
        /// Read from cell [1, 1] of the gear's roller result.
        /// </summary>
        public double DimensionMGear
        {
            get;
            set;
        }

        /// <summary>
        /// Диаметр роликов 
        /// </summary>
        public double SizeDPinion
        {
            get;
            set;
        }

        /// <summary>
        /// Chosen roller diameter from cell [1, 0]. It bounds both SizeD parameters and is the
        /// input to the gear's roller angle.
        /// </summary>
        public double SizeDGear
        {
            get;
            set;
        }

        /// <summary>
        /// Cell [2, 0] of the pinion's roller result. It is the upper limit for SizeDForUpperLimit
        /// and for the custom-diameter check.
        /// </summary>
        public double MaxSizeDPinion
        {
            get;
            set;
        }
        public double MaxSizeDGear
        {
            get;
            set;
        }

        /// <summary>
        /// Cell [0, 0] of the pinion's roller result. It is the lower limit for SizeDForLowerLimit
        /// and for the custom-diameter check.
        /// </summary>
        public double MinSizeDPinion
        {
            get;
            set;
        }
        public double MinSizeDGear
        {
            get;
            set;
        }

        /// <summary>
        /// Эффективный коэффициент торцового перекрытия передачи
        /// </summary>
        public double OverlapRatioCoefficient
        {
            get;
            set;
        }

        /// <summary>
        /// Коэффициент торцового перекрытия
        /// </summary>
        public double TransverceOverlapCoefficient
        {
            get;
            set;
        }

        /// <summary>
        /// Коэффициент перекрытия
        /// </summary>
        public double TotalOverlapCoefficient
        {
            get;
            set;
        }

        /// <summary>
        /// Computed from the chosen roller diameter and passed on only through the shared cache,
        /// not through the returned data.
        /// </summary>
        public double AngleAlfaDPinion
        {
            get;
            set;
        }
        public double AngleAlfaDGear
        {
            get;
            set;
        }
    }
}
