/*
 * Computes the tip diameters Da1, Da2 and root diameters Df1, Df2 of pinion (1) and gear (2) and
 * returns them in a new ExternalInternalDiameters. Calculate first picks formulas by calculation
 * standard (GOST or DIN-ISO), manufacturing method and external or internal gearing, reading pitch
 * diameters, coefficients, offsets and cutter data from its arguments. It then applies overrides
 * in a fixed order: user-entered tip diameters, then middle-tolerance tips on the second
 * calculation, and finally a lower clamp of Da2 to the gear base diameter. IsSecondCalculation is
 * the only state and must be set before calling.
 */
namespace SelroLia.Gears.Plugin
{
    using SelroLia.Model.Model2D;

    /// <summary>
    /// Получение внутренняго и внешнего диаметра. Инкапсулирована логика расчета для второго этапа с учетом первого и после изм. пример из 402 генератора.
    /// </summary>
    class ExternalInternalDiametersCalc
    {
        /// <summary>
        /// Спрашивать толщину до подготовки данных или сейчас - вычисление диаметра.
        /// </summary>
        public bool IsSecondCalculation { get; set; }

        /// <summary>
        /// Расчет внешнего и внутреннего диаметра.
        /// </summary>
        public ExternalInternalDiameters Calculate(DialogData data, TypeModelData typeModelData, Diameters diameters, CutterParameters сutterParameters, GearingParameters gearingParameters, EstimatedParameters estimatedParameters, MiddleToleranceRanges middleToleranceRanges)
        {
            var result = new ExternalInternalDiameters();

            // Нужно определить, запускался ли второй этап расчета: диалог остается тем же, поэтому есть проверки на MiddleToleranceRanges.
            // IsSecondCalculation введен, чтобы не обращаться к ним лишний раз.
            result.CorrectDa2 = false;
            // True only when a tolerance range type is chosen and this is the second calculation;
            // it gates the middle-tolerance override near the end.
            bool isСalculationBuDiameters = false;

            if (data.ToleranceRangeType != ToleranceRangeType.None && IsSecondCalculation)
            {
                isСalculationBuDiameters = true;
            }

            // Указан метод расчета ГОСТ.
            if (data.GeometricCalculationStandard == GeometricCalculationStandard.GOST)
            {
                #region Df
                // Root diameters come first because the external gear-cutter tip formulas below
                // read Df1 and Df2. Without a cutter: pitch − 2·(HfCoefficient − offset)·module,
                // e.g. 50 − 2·(1.25 − 0.2)·2 = 45.8.
                if (data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    // Внешнее, долбяк.
                    result.Df1 = (2 * сutterParameters.PinionCenterDistance) - сutterParameters.PinionDa0;
                }
                else
                {
                    // Внешнее, остальное.
                    result.Df1 = diameters.PinionPitchDiameter - (2 * (estimatedParameters.HfCoefficient - typeModelData.OffsetFirstObj) * estimatedParameters.Module);
                }

                // For internal gearing the Hf term is added to the pitch diameter instead of
                // subtracted, while the offset term enters as +2·offset·module in both cases.
                if (data.Type == Type.External && data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    // Внешнее, долбяк.
                    result.Df2 = (2 * сutterParameters.GearCenterDistance) - сutterParameters.GearDa0;
                }
                else if (data.Type == Type.External && data.GearManufacturingType != GearManufacturingType.GearCutter)
                {
                    // Внешнее, остальное.
                    result.Df2 = diameters.GearPitchDiameter - (2 * (estimatedParameters.HfCoefficient - typeModelData.OffsetSecondObj) * estimatedParameters.Module);
                }
                else if (data.Type == Type.Internal && data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    // Внутренее, долбяк.
                    result.Df2 = (2 * сutterParameters.GearCenterDistance) + сutterParameters.GearDa0;
                }
                else
                {
                    // Внутреннее, остальное.
                    result.Df2 = diameters.GearPitchDiameter + (2 * (estimatedParameters.HfCoefficient + typeModelData.OffsetSecondObj) * estimatedParameters.Module);
                }
                #endregion

                #region Da
                    // Смещение исходного контура.
                double levelingFactorDy = gearingParameters.LevelingFactorDy;

                // In SingleGear edit mode this factor and the cutter factor below are forced to 0,
                // so the tip formulas run without leveling.
                if (data.GearEditMode == GearEditMode.SingleGear)
                {
                    levelingFactorDy = 0;
                }

                double levelingFactorDy0 = сutterParameters.LevelingFactorDy0;

                if (data.GearEditMode == GearEditMode.SingleGear)
                {
                    levelingFactorDy0 = 0;
                }

                // Hobbing machine, rounded rack or AtStandard with external gearing: tip = pitch +
                // 2·(HaCoefficient + offset − Dy)·module for each wheel. Internal gearing with
                // these methods reaches the final branch.
                if (data.Type == Type.External && (data.GearManufacturingType == GearManufacturingType.GearHobbingMachine ||
                    (data.Type == Type.External && data.GearManufacturingType == GearManufacturingType.RoundedRack || (data.Type == Type.External && data.GearManufacturingType == GearManufacturingType.AtStandard))))
                {
                    // Внешнее, левые инструменты.
                    result.Da1 = diameters.PinionPitchDiameter + (2 * (estimatedParameters.HaCoefficient + typeModelData.OffsetFirstObj - levelingFactorDy) * estimatedParameters.Module);
                    result.Da2 = diameters.GearPitchDiameter + (2 * (estimatedParameters.HaCoefficient + typeModelData.OffsetSecondObj - levelingFactorDy) * estimatedParameters.Module);
                }
                else if (data.Type == Type.External && data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    // Внешнее, долбяк.
                    result.Da1 = (2 * typeModelData.CenterDistance) - result.Df2 - (2 * estimatedParameters.RadialGapCoefficient * estimatedParameters.Module);
                    // Each external-cutter tip follows from the mating wheel's root: 2·center
                    // distance − other Df − 2·gap·module, e.g. 200 − 45 − 2·0.25·2 = 154.
                    result.Da2 = (2 * typeModelData.CenterDistance) - result.Df1 - (2 * estimatedParameters.RadialGapCoefficient * estimatedParameters.Module);
                }
                else if (data.Type == Type.Internal && data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    // Внутреннее, долбяк.
                    result.Da1 = diameters.PinionPitchDiameter + (2 * (estimatedParameters.HaCoefficient + typeModelData.OffsetFirstObj + levelingFactorDy - levelingFactorDy0) * estimatedParameters.Module);

                    // Tip correction for the internal gear: 0.25 − 0.125·offset below offset 2,
                    // else 0; offset 0.4 gives 0.2, and at offset 2 the formula already reaches 0,
                    // so the switch is continuous.
                    double deltaInaHigh = 0;

                    if (typeModelData.OffsetSecondObj < 2)
                    {
                        deltaInaHigh = 0.25 - (0.125 * typeModelData.OffsetSecondObj);
                    }
                    else
                    {
                        deltaInaHigh = 0;
                    }

                    // The gear tip is subtracted from its pitch diameter, so a larger deltaInaHigh
                    // shrinks the subtracted term and enlarges Da2.
                    result.Da2 = diameters.GearPitchDiameter - (2 * (estimatedParameters.HaCoefficient - typeModelData.OffsetSecondObj + levelingFactorDy - deltaInaHigh) * estimatedParameters.Module);
                }
                else
                {
                    // Внутреннее, остальное.
                    result.Da1 = diameters.PinionPitchDiameter + (2 * (estimatedParameters.HaCoefficient + typeModelData.OffsetFirstObj) * estimatedParameters.Module);
                    // Internal gearing without a cutter ignores both leveling factors.
                    result.Da2 = diameters.GearPitchDiameter - (2 * (estimatedParameters.HaCoefficient - typeModelData.OffsetSecondObj - 0.2) * estimatedParameters.Module);
                }

                #endregion
            }
            else if (data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                // Указан метод расчета DIN-ISO.
                double tipRadius1 = 0;
                double tipRadius2 = 0;

                // Tip radius factors come from the dialog only for NonZero; Zero and any other
                // value leave both at 0.
                if (data.TypeTipRadiusFactor == TypeTipRadiusFactor.NonZero)
                {
                    tipRadius1 = data.TipRadiusFactorPinion;
                    tipRadius2 = data.TipRadiusFactorGear;
                }
                else if (data.TypeTipRadiusFactor == TypeTipRadiusFactor.Zero)
                {
                    tipRadius1 = 0;
                    tipRadius2 = 0;
                }

                // In every DIN-ISO branch the pinion is computed as External, while the gear
                // passes data.Type, so only the gear switches to internal formulas; Da always
                // comes from StandardExternalDa and only the Df helper differs by method.
                if (data.GearManufacturingType == GearManufacturingType.AtStandard)
                {
                    // Стандарат, левые инструменты.
                    result.Da1 = ExternalInternalDiametersDinIso.StandardExternalDa(Type.External, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, tipRadius1);
                    result.Da2 = ExternalInternalDiametersDinIso.StandardExternalDa(data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData, tipRadius2);
                    result.Df1 = ExternalInternalDiametersDinIso.StandardInternalDf(Type.External, AnalysisType.Pinion, diameters.PinionPitchDiameter, typeModelData.OffsetFirstObj, estimatedParameters.Module, estimatedParameters.HfParameter);
                    result.Df2 = ExternalInternalDiametersDinIso.StandardInternalDf(data.Type, AnalysisType.Gear, diameters.GearPitchDiameter, typeModelData.OffsetSecondObj, estimatedParameters.Module, estimatedParameters.HfParameter);
                }
                else if (data.GearManufacturingType == GearManufacturingType.GearHobbingMachine ||
                         data.GearManufacturingType == GearManufacturingType.RoundedRack)
                {
                    // Рейка, левые инструменты.
                    result.Da1 = ExternalInternalDiametersDinIso.StandardExternalDa(Type.External, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, tipRadius1);
                    result.Da2 = ExternalInternalDiametersDinIso.StandardExternalDa(data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData, tipRadius2);
                    // The rack root helper takes no gearing type.
                    result.Df1 = ExternalInternalDiametersDinIso.RackInternalDf(estimatedParameters, diameters.PinionPitchDiameter, typeModelData.OffsetFirstObj);
                    result.Df2 = ExternalInternalDiametersDinIso.RackInternalDf(estimatedParameters, diameters.GearPitchDiameter, typeModelData.OffsetSecondObj);
                }
                else if (data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    // Долбяк, левые инструменты.
                    result.Da1 = ExternalInternalDiametersDinIso.StandardExternalDa(Type.External, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, tipRadius1);
                    result.Da2 = ExternalInternalDiametersDinIso.StandardExternalDa(data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData, tipRadius2);
                    result.Df1 = ExternalInternalDiametersDinIso.CutterInternalDf(Type.External, AnalysisType.Pinion, сutterParameters);
                    result.Df2 = ExternalInternalDiametersDinIso.CutterInternalDf(data.Type, AnalysisType.Gear, сutterParameters);
                }
            }

            // Полезно при первом и втором этапах.
            if (data.UserInputDaPinion)
            {
                // User tips apply on both stages and precede the tolerance override, which wins
                // when both apply.
                result.Da1 = data.UserDaPinion.Value;
            }

            if (data.UserInputDaGear)
            {
                result.Da2 = data.UserDaGear.Value;
            }

            // Полезно при втором этапе.
            if (isСalculationBuDiameters && middleToleranceRanges.Da.Pinion > 0 && middleToleranceRanges.Da.Gear > 0)
            {
                // Both middle-tolerance values must be positive; then they replace both tips
                // together, otherwise neither is used.
                result.Da1 = middleToleranceRanges.Da.Pinion;
                result.Da2 = middleToleranceRanges.Da.Gear;
            }

            // Final clamp after all overrides, user and tolerance values included: Da2 below the
            // base diameter is raised to it and CorrectDa2 set, e.g. 96 with base 98 becomes 98.
            if (result.Da2 < diameters.GearBasicDiameter)
            {
                result.Da2 = diameters.GearBasicDiameter;
                result.CorrectDa2 = true;
            }

            return result;
        }
    }
}
