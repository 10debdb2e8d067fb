/*
 * Turns the dialog inputs, an offset-optimisation result and the estimated parameters into one
 * TypeModelData describing the pair's teeth numbers, profile offsets, gearing angle, center
 * distance, ratio, fillet radius and depths. Calculate branches on the calculation standard, then
 * on whether teeth numbers or the center distance are given, and on external or internal meshing.
 * When teeth are given, offsets are chosen first and the gearing angle and center distance follow
 * from them. When the center distance is given, teeth numbers are derived from it, a total offset
 * is solved for, and that total is split between pinion and gear according to the shift model.
 * Optimised offsets are used only when OffsetOptimisation.ComputeOffset is set.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Has no fields; each Calculate call builds and returns a new TypeModelData, so one instance
    /// can serve many calls.
    /// </summary>
    class TypeModelDataCalculation
    {
        /// <summary>
        /// The branch is chosen by data.GeometricCalculationStandard, Type, Model, ShiftModel,
        /// CenterDistanceToothNumberModel and CenterDistanceOffsetModel. Combinations no branch
        /// matches leave those fields at TypeModelData's initial values. data.OptimisationInput is
        /// read only on the center-distance paths, when ComputeOffset is set and the shift model is
        /// bending-stress optimisation.
        /// </summary>
        public TypeModelData Calculate(DialogData data, OffsetOptimisation offsetOptimisation, EstimatedParameters estimatedParameters)
        {
            var typeModelData = new TypeModelData();

            // Depths are copied first and for every standard, because WorkDepth at the end is
            // picked from these two values.
            typeModelData.WorkPinionDepth = (double)data.PinionDepth;
            typeModelData.WorkGearDepth = (double)data.GearDepth;

            // Fillet radius scales with the module: a coefficient of 0.4 and a module of 2 give
            // 0.8.
            typeModelData.RoundedRadius = estimatedParameters.FilletRadiusCoefficient * estimatedParameters.Module;

            // Three Type/Model pairs are tested explicitly. The final else takes every other
            // combination and applies the internal, center-distance formulas to it.
            if (data.GeometricCalculationStandard == GeometricCalculationStandard.Gost)
            {
                if (data.Type == Type.External && data.Model == Model.NumberGearTeeth)
                {
                    // With either optimisation shift model, the optimised offsets replace the
                    // dialog's only when ComputeOffset is set.
                    // GeneralOffsetOnProportionalTeethNumbersInfluence has no case in this branch,
                    // so the offsets keep their initial values for it.
                    if (data.ShiftModel == ShiftModel.ContactStressOptimisation || data.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        if (offsetOptimisation.ComputeOffset)
                        {
                            typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                            typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                        }
                        else
                        {
                            typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                        }
                    }
                    else if (data.ShiftModel == ShiftModel.Defined)
                    {
                        typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                        typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                    }

                    // Teeth numbers come straight from the dialog, cast with (int), and are
                    // assigned before the angle call that needs their sum.
                    typeModelData.PinionTeethNumber = (int)data.PinionTeethNumber;
                    typeModelData.GearTeethNumber = (int)data.GearTeethNumber;
                    
                    // The angle depends on the offset sum and the teeth sum, so both must be
                    // stored before this call. The center distance on the next step depends on
                    // this angle.
                    typeModelData.GearingAngle = CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, 
                        typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj, 
                        typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber, data.GeometricCalculationStandard);

                    typeModelData.CenterDistance = CalculateCenetrDistance.Distance(estimatedParameters.Module, estimatedParameters.TanPressureAngle, estimatedParameters.RadToothLeaningAngle, 
                        typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber, typeModelData.GearingAngle);

                    // With 25 pinion and 75 gear teeth the ratio is 3.
                    typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;

                    // For external pairs the total offset is stored as the plain sum x1 + x2.
                    typeModelData.GeneralOffset = typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj;
                }
                else if (data.Type == Type.External && data.Model == Model.CenterDistance)
                {
                    // Here the center distance is the input. Teeth numbers are derived from it by
                    // one of three sub-models, and then the total offset needed to reach exactly
                    // this distance is solved for.
                    typeModelData.CenterDistance = (double)data.CenterDistance;

                    double theta = 0;


                    // The cosine of TanPressureAngle appears in both numerator and denominator and
                    // cancels, so pinion teeth = round(2·a·cos(RadToothLeaningAngle) / (Module·(1
                    // + u))). For a = 100, Module = 2, a zero leaning angle and u = 3, that is 200
                    // / 8 = 25 pinion teeth and 75 gear teeth. Midpoints round away from zero, so
                    // 24.5 becomes 25.
                    if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.GearRatio)
                    {
                        double gearRatio = (double)data.GearRatio;

                        typeModelData.PinionTeethNumber = Math.Round(2 * typeModelData.CenterDistance *
                            Math.Cos(estimatedParameters.TanPressureAngle) * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                            (estimatedParameters.Module * (1 + gearRatio) * Math.Cos(estimatedParameters.TanPressureAngle)), MidpointRounding.AwayFromZero);

                        typeModelData.GearTeethNumber = Math.Round(typeModelData.PinionTeethNumber * gearRatio, MidpointRounding.AwayFromZero);

                        typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;
                    }
                    else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Pinion)
                    {
                        // The same relation is solved for the ratio. With a = 100, Module = 2, a
                        // zero leaning angle and 25 pinion teeth, 200 / 50 − 1 = 3, giving 75 gear
                        // teeth.
                        typeModelData.PinionTeethNumber = (int)data.PinionTeethNumber;

                        double gearRatio = 2 * typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                            (estimatedParameters.Module * typeModelData.PinionTeethNumber) - 1;

                        typeModelData.GearTeethNumber = Math.Round(typeModelData.PinionTeethNumber * gearRatio, MidpointRounding.AwayFromZero);

                        typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;
                    }
                    else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Gear)
                    {
                        typeModelData.GearTeethNumber = (int)data.GearTeethNumber;

                        // The bracket equals z1/z2, so its reciprocal is the ratio z2/z1. With a =
                        // 100, Module = 2 and 75 gear teeth, 200/150 − 1 = 1/3, the ratio is 3 and
                        // the pinion gets 25 teeth.
                        double gearRatio = 1 / (2 * typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                            (estimatedParameters.Module * typeModelData.GearTeethNumber) - 1);

                        typeModelData.PinionTeethNumber = Math.Round(typeModelData.GearTeethNumber / gearRatio, MidpointRounding.AwayFromZero);

                        typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;
                    }

                    // The cosine of the working angle is Module·(z1 + z2)·cos(TanPressureAngle) /
                    // (2·a·cos(RadToothLeaningAngle)). With the numbers above the fraction is 1,
                    // so theta equals TanPressureAngle. A fraction above 1 makes Math.Acos return
                    // NaN, and that NaN carries into the total offset and the offsets split from
                    // it.
                    theta = Math.Acos(estimatedParameters.Module * (typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber) * Math.Cos(estimatedParameters.TanPressureAngle) /
                           (2 * typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle)));

                    // Total offset = (Inv.CalculateInv(theta) −
                    // Inv.CalculateInv(TanPressureAngle))·(z1 + z2) / (2·tan RadPressureAngle).
                    // When theta equals TanPressureAngle the difference is zero, so no offset is
                    // needed.
                    typeModelData.GeneralOffset = (Inv.CalculateInv(theta) - Inv.CalculateInv(estimatedParameters.TanPressureAngle)) *
                            (typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber) / (2 * Math.Tan(estimatedParameters.RadPressureAngle));
                    

                    // Optimised splits keep x1 + x2 equal to GeneralOffset: the wheel being
                    // optimised gets its optimised offset and the other takes the remainder. When
                    // ComputeOffset is off, the dialog's two offsets are taken as entered, so
                    // their sum need not match GeneralOffset.
                    if (data.ShiftModel == ShiftModel.ContactStressOptimisation || data.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        if (offsetOptimisation.ComputeOffset)
                        {
                            // Bending optimisation aimed at the gear fixes the gear's offset.
                            // Every other optimised case fixes the pinion's offset.
                            if (data.ShiftModel == ShiftModel.BendingStressOptimisation && data.OptimisationInput.Type == AnalysisType.Gear)
                            {
                                typeModelData.OffsetFirstObj = typeModelData.GeneralOffset - offsetOptimisation.GearOffset;
                                typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                            }
                            else
                            {
                                typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                                typeModelData.OffsetSecondObj = typeModelData.GeneralOffset - offsetOptimisation.PinionOffset;
                            }
                        }
                        else
                        {
                            typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                        }
                    }

                    else if (data.ShiftModel == ShiftModel.GeneralOffsetOnProportionalTeethNumbersInfluence)
                    {
                        // The total is split inversely to the teeth numbers, so the smaller wheel
                        // gets the larger share. A total of 0.4 with 25 and 75 teeth gives 0.3 to
                        // the pinion and 0.1 to the gear.
                        typeModelData.OffsetFirstObj = typeModelData.GeneralOffset * typeModelData.GearTeethNumber / (typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber);

                        typeModelData.OffsetSecondObj = typeModelData.GeneralOffset * typeModelData.PinionTeethNumber / (typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber);
                    }
                    else if (data.ShiftModel == ShiftModel.Defined)
                    {
                        // CenterDistanceOffsetModel picks which wheel keeps the entered offset,
                        // and the other takes the remainder of GeneralOffset. Any other value of
                        // that model leaves both offsets unset.
                        if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Pinion)
                        {
                            typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = typeModelData.GeneralOffset - typeModelData.OffsetFirstObj;
                        }
                        else if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Gear)
                        {
                            typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                            typeModelData.OffsetFirstObj = typeModelData.GeneralOffset - typeModelData.OffsetSecondObj;
                        }
                    }
                    // The angle is recomputed from the offsets just stored, so it matches the
                    // final split even when the entered offsets do not add up to GeneralOffset.
                    typeModelData.GearingAngle = CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                        typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj,
                        typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber, data.GeometricCalculationStandard);
                }
                else if (data.Type == Type.Internal && data.Model == Model.NumberGearTeeth)
                {
                    // These steps mirror the external teeth branch, but teeth and offsets enter as
                    // differences, gear minus pinion.
                    if (data.ShiftModel == ShiftModel.ContactStressOptimisation || data.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        if (offsetOptimisation.ComputeOffset)
                        {
                            typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                            typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                        }
                        else
                        {
                            typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                        }
                    }
                    else if (data.ShiftModel == ShiftModel.Defined)
                    {
                        typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                        typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                    }

                    typeModelData.PinionTeethNumber = (int)data.PinionTeethNumber;
                    typeModelData.GearTeethNumber = (int)data.GearTeethNumber;


                    // For internal meshing the offset term is x2 − x1 and the teeth term is z2 −
                    // z1. The center distance below uses z2 − z1 as well.
                    typeModelData.GearingAngle = CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, typeModelData.OffsetSecondObj - typeModelData.OffsetFirstObj,
                        typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber, data.GeometricCalculationStandard);

                    typeModelData.CenterDistance = CalculateCenetrDistance.Distance(estimatedParameters.Module, estimatedParameters.TanPressureAngle, estimatedParameters.RadToothLeaningAngle, typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber, typeModelData.GearingAngle);

                    typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;

                    // Stored as x2 − x1, the same convention the internal center-distance split
                    // below relies on.
                    typeModelData.GeneralOffset = typeModelData.OffsetSecondObj - typeModelData.OffsetFirstObj;

                }
                else
                {
                    // Reached for internal meshing with a given center distance, and for any other
                    // combination not matched above. The formulas mirror the external ones, with
                    // z2 − z1 in place of z1 + z2.
                    typeModelData.CenterDistance = (double)data.CenterDistance;

                    double theta = 0;

                    if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.GearRatio)
                    {
                        double CenterDistanceGearRatio = (double)data.GearRatio;

                        // Once the pressure-angle cosines cancel, pinion teeth =
                        // round(2·a·cos(RadToothLeaningAngle) / (Module·(u − 1))). For a = 40,
                        // Module = 2, a zero leaning angle and u = 3, that is 80 / 4 = 20 pinion
                        // teeth and 60 gear teeth.
                        typeModelData.PinionTeethNumber = Math.Round(2 * typeModelData.CenterDistance *
                            Math.Cos(estimatedParameters.TanPressureAngle) * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                            (estimatedParameters.Module * (CenterDistanceGearRatio - 1) * Math.Cos(estimatedParameters.TanPressureAngle)), MidpointRounding.AwayFromZero);

                        typeModelData.GearTeethNumber = Math.Round(typeModelData.PinionTeethNumber * CenterDistanceGearRatio, MidpointRounding.AwayFromZero);
                        typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;
                    }
                    else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Pinion)
                    {
                        typeModelData.PinionTeethNumber = (int)data.PinionTeethNumber;

                        // With a = 40, Module = 2, a zero leaning angle and 20 pinion teeth, 80 /
                        // 40 + 1 = 3, giving 60 gear teeth.
                        double CenterDistanceGearRatio = 2 * typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                            (estimatedParameters.Module * typeModelData.PinionTeethNumber) + 1;

                        typeModelData.GearTeethNumber = Math.Round(typeModelData.PinionTeethNumber * CenterDistanceGearRatio, MidpointRounding.AwayFromZero);

                        typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;
                    }
                    else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Gear)
                    {
                        typeModelData.GearTeethNumber = (int)data.GearTeethNumber;

                        // The bracket equals −z1/z2, so its negated reciprocal is z2/z1. With a =
                        // 40, Module = 2 and 60 gear teeth, 80/120 − 1 = −1/3, the ratio is 3 and
                        // the pinion gets 20 teeth.
                        double CenterDistanceGearRatio = -1 / (2 * typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                            (estimatedParameters.Module * typeModelData.GearTeethNumber) - 1);

                        typeModelData.PinionTeethNumber = Math.Round(typeModelData.GearTeethNumber / CenterDistanceGearRatio, MidpointRounding.AwayFromZero);

                        typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;
                    }

                    // This is the same working-angle relation with z2 − z1. With the numbers
                    // above, 2·40 / (2·40) = 1, so theta equals TanPressureAngle and the total
                    // offset is zero.
                    theta = Math.Acos(estimatedParameters.Module * (typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber) * Math.Cos(estimatedParameters.TanPressureAngle) /
                      (2 * typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle)));

                    typeModelData.GeneralOffset = (Inv.CalculateInv(theta) - Inv.CalculateInv(estimatedParameters.TanPressureAngle)) *
                            (typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber) / (2 * Math.Tan(estimatedParameters.RadPressureAngle));
                    
                    // The total is x2 − x1 here, so the other wheel's offset is found by adding or
                    // subtracting. The gear-aimed case gives x1 = x2 − GeneralOffset, and every
                    // other case gives x2 = GeneralOffset + x1.
                    if (data.ShiftModel == ShiftModel.ContactStressOptimisation || data.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        if (offsetOptimisation.ComputeOffset)
                        {
                            if (data.ShiftModel == ShiftModel.BendingStressOptimisation && data.OptimisationInput.Type == AnalysisType.Gear)
                            {
                                typeModelData.OffsetFirstObj = offsetOptimisation.GearOffset - typeModelData.GeneralOffset;
                                typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                            }
                            else
                            {
                                typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                                typeModelData.OffsetSecondObj = typeModelData.GeneralOffset + offsetOptimisation.PinionOffset;
                            }
                        }
                        else
                        {
                            typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                        }
                    }
                    else if (data.ShiftModel == ShiftModel.GeneralOffsetOnProportionalTeethNumbersInfluence)
                    {
                        // x1 = total·z2 / (z2 − z1) and x2 = total + x1. A total of 0.2 with 20
                        // and 60 teeth gives x1 = 0.2·60 / 40 = 0.3 and x2 = 0.5, so x2 − x1 stays
                        // 0.2.
                        typeModelData.OffsetFirstObj = typeModelData.GeneralOffset * typeModelData.GearTeethNumber / (typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber);

                        typeModelData.OffsetSecondObj = typeModelData.GeneralOffset + typeModelData.OffsetFirstObj;
                    }
                    else if (data.ShiftModel == ShiftModel.Defined)
                    {
                        // Whichever wheel's offset is entered, the other is set so that x2 − x1
                        // equals GeneralOffset.
                        if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Pinion)
                        {
                            typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = typeModelData.GeneralOffset + typeModelData.OffsetFirstObj;
                        }
                        else if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Gear)
                        {
                            typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                            typeModelData.OffsetFirstObj = typeModelData.OffsetSecondObj - typeModelData.GeneralOffset;
                        }
                    }

                    // The angle is recomputed from the final split using the gear-minus-pinion
                    // differences.
                    typeModelData.GearingAngle = CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, typeModelData.OffsetSecondObj - typeModelData.OffsetFirstObj,
                        typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber, data.GeometricCalculationStandard);
                }

            }

            else if(data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                // These hold the teeth and offset terms passed to the angle calculation, chosen by
                // meshing type. For a Type that is neither External nor Internal both stay 0.
                double anOwes = 0;
                double general = 0; 

                if (data.Model == Model.NumberGearTeeth)
                {
                    typeModelData.PinionTeethNumber = (int)data.PinionTeethNumber;
                    typeModelData.GearTeethNumber = (int)data.GearTeethNumber;

                    // Here the ratio is computed straight after the teeth, before the offsets are
                    // chosen.
                    typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;

                    if (data.ShiftModel == ShiftModel.ContactStressOptimisation || data.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        if (offsetOptimisation.ComputeOffset)
                        {
                            typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                            typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                        }
                        else
                        {
                            typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                        }
                    }
                    else if (data.ShiftModel == ShiftModel.Defined)
                    {
                        typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                        typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                    }

                    // External passes z1 + z2. Internal passes z1 − z2, which is negative when the
                    // gear has more teeth. The offset term is x1 + x2 for both types.
                    if (data.Type == Type.External)
                    {
                        anOwes = typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber;
                        general = typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj;
                    }
                    else if (data.Type == Type.Internal)
                    {
                        anOwes = typeModelData.PinionTeethNumber - typeModelData.GearTeethNumber;
                        general = typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj;
                    }

                    // In this branch GeneralOffset is stored as x1 + x2 for both meshing types.
                    typeModelData.GeneralOffset = typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj;

                    typeModelData.GearingAngle = CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, general, anOwes, data.GeometricCalculationStandard);

                    // CenterDistanceDinIso.TeethNumberModel receives the angle computed just
                    // before, so that call must come first.
                    typeModelData.CenterDistance = CenterDistanceDinIso.TeethNumberModel(data.Type, estimatedParameters, typeModelData.GearingAngle, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                }

                else if (data.Model == Model.CenterDistance)
                {
                    // Teeth are derived with the same per-type formulas as the GOST
                    // center-distance branches, whose worked numbers apply here. The ratio is then
                    // computed once for all sub-models.
                    typeModelData.CenterDistance = (double)data.CenterDistance;

                    if (data.Type == Type.External)
                    {
                        if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.GearRatio)
                        {
                            double gearRatio = (double)data.GearRatio;

                            typeModelData.PinionTeethNumber = Math.Round(2 * typeModelData.CenterDistance *
                                Math.Cos(estimatedParameters.TanPressureAngle) * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * (1 + gearRatio) * Math.Cos(estimatedParameters.TanPressureAngle)), MidpointRounding.AwayFromZero);

                            typeModelData.GearTeethNumber = Math.Round(typeModelData.PinionTeethNumber * gearRatio, MidpointRounding.AwayFromZero);
                        }
                        else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Pinion)
                        {
                            typeModelData.PinionTeethNumber = (int)data.PinionTeethNumber;

                            double gearRatio = 2 * typeModelData.CenterDistance *
                                Math.Cos(estimatedParameters.RadToothLeaningAngle) / (estimatedParameters.Module * typeModelData.PinionTeethNumber) - 1;

                            typeModelData.GearTeethNumber = Math.Round(typeModelData.PinionTeethNumber * gearRatio, MidpointRounding.AwayFromZero);

                        }
                        else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Gear)
                        {
                            typeModelData.GearTeethNumber = (int)data.GearTeethNumber;

                            double gearRatio = 1 / (2 * typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * typeModelData.GearTeethNumber) - 1);

                            typeModelData.PinionTeethNumber = Math.Round(typeModelData.GearTeethNumber / gearRatio, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (data.Type == Type.Internal)
                    {
                        if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.GearRatio)
                        {
                            double gearRatio = (double)data.GearRatio;

                            typeModelData.PinionTeethNumber = Math.Round(2 * typeModelData.CenterDistance *
                                Math.Cos(estimatedParameters.TanPressureAngle) * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * (gearRatio - 1) * Math.Cos(estimatedParameters.TanPressureAngle)), MidpointRounding.AwayFromZero);

                            typeModelData.GearTeethNumber = Math.Round(typeModelData.PinionTeethNumber * gearRatio, MidpointRounding.AwayFromZero);
                        }
                        else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Pinion)
                        {
                            typeModelData.PinionTeethNumber = (int)data.PinionTeethNumber;

                            double gearRatio = 2 * typeModelData.CenterDistance *
                                Math.Cos(estimatedParameters.RadToothLeaningAngle) / (estimatedParameters.Module * typeModelData.PinionTeethNumber) + 1;

                            typeModelData.GearTeethNumber = Math.Round(typeModelData.PinionTeethNumber * gearRatio, MidpointRounding.AwayFromZero);
                        }
                        else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Gear)
                        {
                            typeModelData.GearTeethNumber = (int)data.GearTeethNumber;
                            double gearRatio = -1 / (2 * typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * typeModelData.GearTeethNumber) - 1);

                            typeModelData.PinionTeethNumber = Math.Round(typeModelData.GearTeethNumber / gearRatio, MidpointRounding.AwayFromZero);
                        }
                    }

                    typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;
                     
                    // Here the angle comes from the center distance and teeth through
                    // TangentGearingAngleWithCenterDistanceDinIso. The total offset comes from
                    // GeneralOffsetDinIso, which also receives the backlash type and value. The
                    // angle is not recomputed after the offsets are split.
                    typeModelData.GearingAngle = TangentGearingAngleWithCenterDistanceDinIso.Calculate(data.Type, estimatedParameters, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber, typeModelData.CenterDistance);
                    typeModelData.GeneralOffset = GeneralOffsetDinIso.Calculate(data.TypeBackLash, data.Type, estimatedParameters, typeModelData.GearingAngle, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber, data.Backlash);

                    // The split rules match the GOST branches: external pairs keep x1 + x2 equal
                    // to the total, internal pairs keep x2 − x1 equal to it.
                    if (data.ShiftModel == ShiftModel.ContactStressOptimisation || data.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        if (offsetOptimisation.ComputeOffset)
                        {
                            if (data.ShiftModel == ShiftModel.BendingStressOptimisation && data.OptimisationInput.Type == AnalysisType.Gear)
                            {
                                if (data.Type == Type.External)
                                {
                                    typeModelData.OffsetFirstObj = typeModelData.GeneralOffset - offsetOptimisation.GearOffset;
                                    typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                                }
                                else if (data.Type == Type.Internal)
                                {
                                    typeModelData.OffsetFirstObj = offsetOptimisation.GearOffset - typeModelData.GeneralOffset;
                                    typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                                }
                            }
                            else
                            {
                                if (data.Type == Type.External)
                                {
                                    typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                                    typeModelData.OffsetSecondObj = typeModelData.GeneralOffset - offsetOptimisation.PinionOffset;
                                }
                                else if (data.Type == Type.Internal)
                                {
                                    typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                                    typeModelData.OffsetSecondObj = typeModelData.GeneralOffset + offsetOptimisation.PinionOffset;
                                }
                            }
                        }
                        else
                        {
                            typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                        }
                    }
                    else if (data.ShiftModel == ShiftModel.GeneralOffsetOnProportionalTeethNumbersInfluence)
                    {
                        // This uses the proportional splits from the GOST branches: external 0.4
                        // with 25/75 teeth gives 0.3 and 0.1, internal 0.2 with 20/60 teeth gives
                        // 0.3 and 0.5.
                        if (data.Type == Type.External)
                        {
                            typeModelData.OffsetFirstObj = typeModelData.GeneralOffset * typeModelData.GearTeethNumber / (typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber);

                            typeModelData.OffsetSecondObj = typeModelData.GeneralOffset * typeModelData.PinionTeethNumber / (typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber);
                        }
                        else if (data.Type == Type.Internal)
                        {
                            typeModelData.OffsetFirstObj = typeModelData.GeneralOffset * typeModelData.GearTeethNumber / (typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber);

                            typeModelData.OffsetSecondObj = typeModelData.GeneralOffset + typeModelData.OffsetFirstObj;
                        }
                    }
                    else if (data.ShiftModel == ShiftModel.Defined)
                    {
                        // The entered offset is kept for the wheel chosen by
                        // CenterDistanceOffsetModel. The other is derived from the total as a sum
                        // for external pairs and as a difference for internal pairs.
                        if (data.Type == Type.External)
                        {
                            if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Pinion)
                            {
                                typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                                typeModelData.OffsetSecondObj = typeModelData.GeneralOffset - typeModelData.OffsetFirstObj;
                            }
                            else if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Gear)
                            {
                                typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                                typeModelData.OffsetFirstObj = typeModelData.GeneralOffset - typeModelData.OffsetSecondObj;
                            }
                        }
                        else if (data.Type == Type.Internal)
                        {
                            if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Pinion)
                            {
                                typeModelData.OffsetFirstObj = (double)data.OffsetFirstObj;
                                typeModelData.OffsetSecondObj = typeModelData.GeneralOffset + typeModelData.OffsetFirstObj;
                            }
                            else if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Gear)
                            {
                                typeModelData.OffsetSecondObj = (double)data.OffsetSecondObj;
                                typeModelData.OffsetFirstObj = typeModelData.OffsetSecondObj - typeModelData.GeneralOffset;
                            }
                        }
                    }
                }
            }

            // WorkDepth takes the smaller of the two depths. When they are equal the pinion's
            // value is used, which is the same number.
            if (typeModelData.WorkPinionDepth <= typeModelData.WorkGearDepth)
            {
                typeModelData.WorkDepth = typeModelData.WorkPinionDepth;
            }
            else
            {
                typeModelData.WorkDepth = typeModelData.WorkGearDepth;
            }

            return typeModelData;
        }
    }
}
