/*
 * Computes yes/no diagnostic flags for a gear pair from geometry that has already been calculated,
 * and returns them in one ParametersDiagnostic object. The method first samples the end points of
 * the involute and trochoid contours through Evolventa.Coordinates and Throhoid.Coordinates. It
 * then compares intersection radii from the domain definition with the root and tip diameters, and
 * chamfer offsets with tooth depths and tip radii. Finally it scans the output contour arrays and
 * the model data for NaN or out-of-range values. Each region only writes its own flags, and for
 * the gear several comparisons are reversed when the gearing is internal. Besides its parameters,
 * the method reads the estimatedParameters and Data members of the partial class.
 */
using System;
using SelroLia.Model.Model2D;

namespace SelroLia.Gears.Plugin
{
    internal partial class GearModelDataCalculation
    {
        /// <summary>
        /// Метод проводит расчет всех необходимых диагностических параметров
        /// </summary>
        /// <param name="gearingType">Тип зацепления</param>
        /// <param name="diameters">Делительные диаметры</param>
        /// <param name="externalInternalDiameters">Внутренний и внешние диаметры зубчатых колес</param>
        /// <param name="gearingParameter">Параметры зацепления</param>
        /// <param name="gearingBorders">Базовые параметры</param>
        /// <param name="ped">Инициализаторы для параметров эвольвенты и станка для нарезки эвольвенты</param>
        /// <param name="ptd">Инициализаторы для параметров трохоиды и станка для нарезки трохоиды</param>
        /// <param name="type">Метод обработки зуба</param>
        /// <param name="domainDefinition">Границы области определения уравнений в параметрическом виде</param>
        /// <param name="gearsChamfers">Фаска зубчатины</param>
        /// <param name="typeModelData">Глубина зуба и смешенные примитивы</param>
        /// <param name="chevronParameters">Паз шеврона</param>
        /// <param name="nominalGeneralParameters">Номинальная толщина зуба по общей хорде и общая выбираемая высота до хорды сверху</param>
        /// <param name="minimumThrohoid">Толщина трохоиды в заданном сечении</param>
        /// <param name="outParameters">Основные выходные параметры</param>
        /// <returns></returns>
        private ParametersDiagnostic CalculateParametersDiagnostic(Type gearingType, Diameters diameters,
            ExternalInternalDiameters externalInternalDiameters, GearingParameters gearingParameter,
            GearingBorders gearingBorders, EvolInputData ped, ThrohoidInputData ptd,
            GearManufacturingType type, DomainDefinition domainDefinition, GearsChamfers gearsChamfers,
            TypeModelData typeModelData, ChevronParameters chevronParameters, NominalGeneralParameters nominalGeneralParameters,
            MinimumThrohoid minimumThrohoid, OutParameters outParameters)
        {
            // Flags that no branch below touches keep whatever value the ParametersDiagnostic
            // constructor gives them.
            ParametersDiagnostic parametersDiagnostic = new ParametersDiagnostic();

            // These radii are added to the root radius when the trochoid end points are sampled
            // below.
            double radius0Pinion, radius0Gear;
            // Moves the sampled root diameter by 1e-10. For the gear it is multiplied by flag, so
            // with internal gearing the gear is sampled at Df2 - 1e-10 instead of Df2 + 1e-10.
            double epsilon = 0.0000000001;

            // радиусы округления для трохоидального контура
            if (type == GearManufacturingType.RoundedRack)
            {
                // With a rounded rack the trochoid is sampled at the root radius plus this radius.
                // For example, Df1 = 80 and RoundedRadius.Pinion = 0.5 give 40.5 plus half of
                // epsilon.
                radius0Pinion = ptd.RoundedRadius.Pinion;
                radius0Gear = ptd.RoundedRadius.Gear;
            }
            else
            {
                // For any other manufacturing type nothing is added, so the trochoid is sampled at
                // the root radius itself.
                radius0Pinion = 0;
                radius0Gear = 0;
            }

            // flag is +1 for external and -1 for internal gearing. Here it only signs epsilon on
            // the gear's root diameter.
            double flag = 1;
            if (gearingType == Type.Internal) flag = -1;

            #region
            // проверки конечных координат профильного контура

            double pinionEvCoordinateX0Left = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion,
                TypeRotation.Left, 0, externalInternalDiameters.Da1 * 0.5)[0, 0];

            // Each involute call evaluates one flank at parameter 0 and at the tip radius (half of
            // Da). Only the X of the first returned point, [0, 0], is kept and compared below.
            double pinionEvCoordinateX0Right = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion,
                TypeRotation.Right, 0, externalInternalDiameters.Da1 * 0.5)[0, 0];

            double gearEvCoordinateX0Left = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear,
                TypeRotation.Left, 0, externalInternalDiameters.Da2 * 0.5)[0, 0];

            double gearEvCoordinateX0Right = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear,
                TypeRotation.Right, 0, externalInternalDiameters.Da2 * 0.5)[0, 0];

            // The pinion trochoid is sampled at plus half the step angle for the left flank and
            // minus half for the right flank, using the pinion's additional ellipse angle and the
            // shifted root radius.
            double pinionThrCoordinateX0Left = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion,
                TypeRotation.Left, 0.5 * gearingParameter.StepAnglePinion,
                domainDefinition.AdditionalEllipseAnglePinion,
                (externalInternalDiameters.Df1 + epsilon) * 0.5 + radius0Pinion)[0, 0];

            double pinionThrCoordinateX0Right = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion,
                TypeRotation.Right, -0.5 * gearingParameter.StepAnglePinion, 
                domainDefinition.AdditionalEllipseAnglePinion,
                (externalInternalDiameters.Df1 + epsilon) * 0.5 + radius0Pinion)[0, 0];

            // The gear trochoid uses the same pattern with the gear's step angle and ellipse
            // angle. Its root radius is shifted by flag * epsilon.
            double gearThrCoordinateX0Left = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear,
                TypeRotation.Left, 0.5 * gearingParameter.StepAngleGear,
                domainDefinition.AdditionalEllipseAngleGear,
                (externalInternalDiameters.Df2 + flag * epsilon) * 0.5 + radius0Gear)[0, 0];

            double gearThrCoordinateX0Right = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear,
                TypeRotation.Right, -0.5 * gearingParameter.StepAngleGear, 
                domainDefinition.AdditionalEllipseAngleGear,
                (externalInternalDiameters.Df2 + flag * epsilon) * 0.5 + radius0Gear)[0, 0];

            // A NaN at any of the four involute tip points sets the top-thickness limit.
            if (double.IsNaN(pinionEvCoordinateX0Left) || double.IsNaN(pinionEvCoordinateX0Right)
                || double.IsNaN(gearEvCoordinateX0Left) || double.IsNaN(gearEvCoordinateX0Right))
            {
                parametersDiagnostic.LimitTopThickness = true;
            }

            // A NaN at any of the four trochoid root points sets the bottom-thickness limit.
            if (double.IsNaN(pinionThrCoordinateX0Left) || double.IsNaN(pinionThrCoordinateX0Right)
                || double.IsNaN(gearThrCoordinateX0Left) || double.IsNaN(gearThrCoordinateX0Right))
            {
                parametersDiagnostic.LimitBotoomThickness = true;
            }

            // A left tip X greater than the right one also counts as a top-thickness limit, for
            // example 1.2 against 1.1. A NaN here compares false and adds nothing beyond the check
            // above.
            if ((pinionEvCoordinateX0Left > pinionEvCoordinateX0Right) 
                || (gearEvCoordinateX0Left > gearEvCoordinateX0Right))
            {
                parametersDiagnostic.LimitTopThickness = true;
            }

            // For the trochoid the test runs the other way: a left X below the right X sets the
            // bottom-thickness limit. Both gearing types apply this same comparison.
            switch (gearingType)
            {
                case Type.External:
                    {
                        if ((pinionThrCoordinateX0Left < pinionThrCoordinateX0Right)
                            || (gearThrCoordinateX0Left < gearThrCoordinateX0Right))
                        {
                            parametersDiagnostic.LimitBotoomThickness = true;
                        }

                        break;
                    }
                case Type.Internal:
                    {
                        if ((pinionThrCoordinateX0Left < pinionThrCoordinateX0Right)
                            || (gearThrCoordinateX0Left < gearThrCoordinateX0Right))
                        {
                            parametersDiagnostic.LimitBotoomThickness = true;
                        }

                        break;
                    }
            }

            // Both branches assign the flag, so LimitInternalDiameterDa always ends up equal to
            // CorrectDa2.
            bool correctDa2 = externalInternalDiameters.CorrectDa2;
            if (correctDa2)
            {
                parametersDiagnostic.LimitInternalDiameterDa = true;
            }
            else
            {
                parametersDiagnostic.LimitInternalDiameterDa = false;
            }

            #endregion

            #region Проверка, есть ли пересечения самой себя - чистовая
            // The tool flags start as true and are cleared only when every nested condition
            // passes. A NaN intersection radius therefore leaves the tool marked invalid.
            parametersDiagnostic.InvalidToolPinion = true;
            parametersDiagnostic.InvalidToolGear = true;
            // The pinion tool is cleared only when three conditions hold. The intersection radius
            // must exist, it must lie above half of Df1, and the minimum transverse trochoid
            // thickness must exceed Module / 50. For example, module 5 requires more than 0.1.
            if (!double.IsNaN(domainDefinition.RadiusIntersectionETPinion.Evol))
            {
                parametersDiagnostic.InvalidToolPinion = true;
                if (domainDefinition.RadiusIntersectionETPinion.Evol >
                    externalInternalDiameters.Df1 * 0.5)
                {
                    parametersDiagnostic.InvalidToolPinion = true;
                    if (minimumThrohoid.MinTranceverseSection.Pinion > estimatedParameters.Module / 50)
                    {
                        parametersDiagnostic.InvalidToolPinion = false;
                    }
                }
            }

            // For external gearing the gear follows the same rule as the pinion, using Df2 and the
            // gear's minimum thickness.
            switch (gearingType)
            {
                case Type.External:
                    if (!double.IsNaN(domainDefinition.RadiusIntersectionETGear.Evol))
                    {
                        parametersDiagnostic.InvalidToolGear = true;
                        if (domainDefinition.RadiusIntersectionETGear.Evol >
                            externalInternalDiameters.Df2 * 0.5)
                        {
                            parametersDiagnostic.InvalidToolGear = true;
                            if (minimumThrohoid.MinTranceverseSection.Gear > estimatedParameters.Module / 50)
                            {
                                parametersDiagnostic.InvalidToolGear = false;
                            }
                        }
                    }
                    break;
                // For internal gearing the intersection radius must lie below half of Df2. The
                // tool is cleared only if, in addition, CheckSignChangeOnInternalGear returns
                // false.
                case Type.Internal:
                    if (!double.IsNaN(domainDefinition.RadiusIntersectionETGear.Evol))
                    {
                        parametersDiagnostic.InvalidToolGear = true;
                        if (domainDefinition.RadiusIntersectionETGear.Evol <
                            externalInternalDiameters.Df2 * 0.5)
                        {
                            parametersDiagnostic.InvalidToolGear = true;
                            if (minimumThrohoid.MinTranceverseSection.Gear > estimatedParameters.Module / 50)
                            {
                                parametersDiagnostic.InvalidToolGear = true;
                                if (!ThrohoidPointsParameters.CheckSignChangeOnInternalGear(Data.GearManufacturingType,
                                    ptd, externalInternalDiameters, domainDefinition))
                                {
                                    parametersDiagnostic.InvalidToolGear = false;
                                }
                            }
                        }
                    }
                    break;
            }
            #endregion

            #region Проверка на диаметр выступов
            // An intersection diameter at or beyond Da1 marks the pinion tip diameter invalid. For
            // example, radius 41 with Da1 = 82 gives 82 >= 82 and sets the flag. A NaN radius
            // compares false and leaves the flag unset.
            if (2 * domainDefinition.RadiusIntersectionETPinion.Evol >= externalInternalDiameters.Da1)
            {
                parametersDiagnostic.InvalidDaPinion = true;
            }
            switch (gearingType)
            {
                case Type.External:
                    if (2 * domainDefinition.RadiusIntersectionETGear.Evol >= externalInternalDiameters.Da2)
                    {
                        parametersDiagnostic.InvalidDaGear = true;
                    }
                    break;
                // For an internal gear the comparison is reversed: an intersection diameter at or
                // below Da2 marks the gear tip diameter invalid.
                case Type.Internal:
                    if (2 * domainDefinition.RadiusIntersectionETGear.Evol <= externalInternalDiameters.Da2)
                    {
                        parametersDiagnostic.InvalidDaGear = true;
                    }
                    break;
            }
            #endregion

            #region
            // Chamfer checks run only when chamfers are enabled. Otherwise InvalidChamfer is never
            // assigned here.
            if (Data.ChamferParameters.Enabled)
            {
                double PinionChamferOffsetFirst;
                // For each wheel and each offset, the value with the larger magnitude of the left
                // and right chamfers is taken, with its sign kept. A tie picks the left one. For
                // example, -0.3 against 0.2 gives -0.3.
                if (Math.Abs(gearsChamfers.Pinion.ChamferOffsetFirst) >= Math.Abs(gearsChamfers.PinionRight.ChamferOffsetFirst))
                {
                    PinionChamferOffsetFirst = gearsChamfers.Pinion.ChamferOffsetFirst;
                }
                else
                {
                    PinionChamferOffsetFirst = gearsChamfers.PinionRight.ChamferOffsetFirst;
                }
                double GearChamferOffsetFirst;
                if (Math.Abs(gearsChamfers.Gear.ChamferOffsetFirst) >= Math.Abs(gearsChamfers.GearRight.ChamferOffsetFirst))
                {
                    GearChamferOffsetFirst = gearsChamfers.Gear.ChamferOffsetFirst;
                }
                else
                {
                    GearChamferOffsetFirst = gearsChamfers.GearRight.ChamferOffsetFirst;
                }
                double PinionChamferOffsetSecond;
                if (Math.Abs(gearsChamfers.Pinion.ChamferOffsetSecond) >= Math.Abs(gearsChamfers.PinionRight.ChamferOffsetSecond))
                {
                    PinionChamferOffsetSecond = gearsChamfers.Pinion.ChamferOffsetSecond;
                }
                else
                {
                    PinionChamferOffsetSecond = gearsChamfers.PinionRight.ChamferOffsetSecond;
                }
                double GearChamferOffsetSecond;
                if (Math.Abs(gearsChamfers.Gear.ChamferOffsetSecond) >= Math.Abs(gearsChamfers.GearRight.ChamferOffsetSecond))
                {
                    GearChamferOffsetSecond = gearsChamfers.Gear.ChamferOffsetSecond;
                }
                else
                {
                    GearChamferOffsetSecond = gearsChamfers.GearRight.ChamferOffsetSecond;
                }

                // Four times the first offset must stay below the working depth. For example,
                // depth 2.0 allows magnitudes under 0.5, and 0.5 already sets the flag.
                if (4 * Math.Abs(PinionChamferOffsetFirst) >= typeModelData.WorkPinionDepth)
                {
                    parametersDiagnostic.InvalidChamfer = true;
                }
                if (4 * Math.Abs(GearChamferOffsetFirst) >= typeModelData.WorkGearDepth)
                {
                    parametersDiagnostic.InvalidChamfer = true;
                }
                // With a chevron, the right-side second offsets are compared with half the radial
                // gap between the tip diameter and the channel diameter. For example, Da1 = 100
                // and channel 90 give 2.5, so twice the offset must stay below 2.5.
                if (Data.ChevronInput.HasChevron)
                {
                    if (2 * Math.Abs(gearsChamfers.PinionRight.ChamferOffsetSecond) >= (externalInternalDiameters.Da1 - chevronParameters.ChannelDiameter.Pinion) * 0.5)
                    {
                        parametersDiagnostic.InvalidChamfer = true;
                    }
                    switch (Data.Type)
                    {
                        case Type.External:
                            {
                                if (2 * Math.Abs(gearsChamfers.GearRight.ChamferOffsetSecond) >= (externalInternalDiameters.Da2 - chevronParameters.ChannelDiameter.Gear) * 0.5)
                                {
                                    parametersDiagnostic.InvalidChamfer = true;
                                }
                                break;
                            }
                        // On an internal gear the channel diameter lies outside Da2, so the gap is
                        // taken as channel minus Da2.
                        case Type.Internal:
                            {
                                if (2 * Math.Abs(gearsChamfers.GearRight.ChamferOffsetSecond) >= (chevronParameters.ChannelDiameter.Gear - externalInternalDiameters.Da2) * 0.5)
                                {
                                    parametersDiagnostic.InvalidChamfer = true;
                                }
                                break;
                            }
                    }
                }
                else
                {
                    // Without a chevron, twice the larger second offset must stay below the tip
                    // radius. For example, Da1 = 100 requires a magnitude under 25.
                    if (2 * Math.Abs(PinionChamferOffsetSecond) >= externalInternalDiameters.Da1 * 0.5)
                    {
                        parametersDiagnostic.InvalidChamfer = true;
                    }
                    if (2 * Math.Abs(GearChamferOffsetSecond) >= externalInternalDiameters.Da2 * 0.5)
                    {
                        parametersDiagnostic.InvalidChamfer = true;
                    }
                }

            }
            #endregion

            #region
            // Each flag records whether a NaN appears in the matching output contour.
            bool pinionEvCalculationError = false;
            bool pinionThrCalculationError = false;
            bool gearEvCalculationError = false;
            bool gearThrCalculationError = false;

            // Each scan checks both X and Y of every row and stops at the first NaN. An empty
            // array leaves its flag false.
            for (int i = 0; i < outParameters.PinionEvolventa0.GetLength(0); i++)
            {
                if (double.IsNaN(outParameters.PinionEvolventa0[i, 0]) || double.IsNaN(outParameters.PinionEvolventa0[i, 1]))
                {
                    pinionEvCalculationError = true;
                    break;
                }
            }
            for (int i = 0; i < outParameters.PinionThrohoid0.GetLength(0); i++)
            {
                if (double.IsNaN(outParameters.PinionThrohoid0[i, 0]) || double.IsNaN(outParameters.PinionThrohoid0[i, 1]))
                {
                    pinionThrCalculationError = true;
                    break;
                }
            }
            for (int i = 0; i < outParameters.GearEvolventa0.GetLength(0); i++)
            {
                if (double.IsNaN(outParameters.GearEvolventa0[i, 0]) || double.IsNaN(outParameters.GearEvolventa0[i, 1]))
                {
                    gearEvCalculationError = true;
                    break;
                }
            }
            for (int i = 0; i < outParameters.GearThrohoid0.GetLength(0); i++)
            {
                if (double.IsNaN(outParameters.GearThrohoid0[i, 0]) || double.IsNaN(outParameters.GearThrohoid0[i, 1]))
                {
                    gearThrCalculationError = true;
                    break;
                }
            }
            // InvalidInputParameters is only ever set to true in this method, never cleared, so
            // later checks can only add to it.
            if (pinionEvCalculationError || pinionThrCalculationError || gearEvCalculationError || gearThrCalculationError)
            {
                parametersDiagnostic.InvalidInputParameters = true;
            }
            #endregion
            #region Проверка, не позволяет ли объект вычислять
            // The NaN tests are needed separately because a NaN thickness makes the <= 0
            // comparison false. A thickness of 0 or less, or a tooth number of 1 or less, also
            // sets the flag.
            if (double.IsNaN(typeModelData.OffsetFirstObj) || double.IsNaN(typeModelData.OffsetSecondObj)
                || double.IsNaN(typeModelData.PinionTeethNumber) || double.IsNaN(typeModelData.GearTeethNumber)
                || double.IsNaN(typeModelData.GearingAngle)
                || double.IsNaN(nominalGeneralParameters.NormalPitchToothThickness.Pinion)
                || double.IsNaN(nominalGeneralParameters.NormalPitchToothThickness.Gear)
                || ((nominalGeneralParameters.NormalPitchToothThickness.Pinion <= 0)
                || (nominalGeneralParameters.NormalPitchToothThickness.Gear <= 0))
                || (typeModelData.PinionTeethNumber <= 1) || (typeModelData.GearTeethNumber <= 1))
            {
                parametersDiagnostic.InvalidInputParameters = true;
            }
            // With a chevron, each groove depth must be non-negative and strictly less than the
            // working depth of its wheel.
            if (Data.ChevronInput.HasChevron)
            {
                if (typeModelData.WorkPinionDepth <= Data.ChevronInput.Pinion.GrooveDepth
                    || typeModelData.WorkGearDepth <= Data.ChevronInput.Gear.GrooveDepth
                    || Data.ChevronInput.Pinion.GrooveDepth < 0
                    || Data.ChevronInput.Gear.GrooveDepth < 0)
                {
                    parametersDiagnostic.InvalidInputParameters = true;
                }
            }
            #endregion

            #region Проверка полюсов
            // The pole check applies only to internal gearing.
            if (gearingType == Type.Internal)
            {
                // The check runs only when the gear's tip radius is smaller than the pinion's tip
                // radius plus the absolute centre distance. For example, 60 < 20 + 45.
                if (0.5 * externalInternalDiameters.Da2 < 0.5 * externalInternalDiameters.Da1
                + Math.Abs(gearingBorders.CentralDistance))
                {
                    // Both angles come from AngleByCosTheor with the two tip radii passed in
                    // swapped order. The second result is replaced by its supplement, pi minus the
                    // value.
                    double FirstAngleTheor = ParametersDiagnostic.AngleByCosTheor(0.5 * externalInternalDiameters.Da1, 0.5 * externalInternalDiameters.Da2, Math.Abs(gearingBorders.CentralDistance));
                    double SecondAngletheor = Math.PI - ParametersDiagnostic.AngleByCosTheor(0.5 * externalInternalDiameters.Da2, 0.5 * externalInternalDiameters.Da1, Math.Abs(gearingBorders.CentralDistance));

                    // If either angle is NaN or infinite, the check is skipped and the flag is
                    // left unset.
                    if (!double.IsNaN(FirstAngleTheor) && !double.IsInfinity(FirstAngleTheor)
                        && !double.IsNaN(SecondAngletheor) && !double.IsInfinity(SecondAngletheor))
                    {
                        // The gear angle is reduced by the pitch angle 2π/z2 minus twice the
                        // tangent half-angle of the tooth at Da2. The result is then scaled by
                        // (Da2/2)/Da2, which halves it. For example, z2 = 60 gives 2π/60 ≈ 0.105
                        // before the tooth term.
                        double LocalAppliedOne = (Math.PI * 2 / typeModelData.GearTeethNumber - 2
                            * AdjustedToothThickness.TangentThicknessHalfAngle(estimatedParameters.TanPressureAngle,
                            estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter,
                typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, externalInternalDiameters.Da2, Type.Internal, AnalysisType.Gear,
            Data.GeometricCalculationStandard)) * (0.5 * externalInternalDiameters.Da2) / (externalInternalDiameters.Da2);

                        FirstAngleTheor = FirstAngleTheor - LocalAppliedOne;

                        // The pinion angle is reduced by the tangent tooth thickness at Da1
                        // divided by Da1.
                        double LocalAppliedTow = AdjustedToothThickness.TangentThickness(
                            estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                            diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber,
                            typeModelData.OffsetFirstObj, externalInternalDiameters.Da1, Type.Internal, AnalysisType.Pinion,
                            Data.GeometricCalculationStandard)
                            / externalInternalDiameters.Da1;

                        SecondAngletheor = SecondAngletheor - LocalAppliedTow;

                        // The intersection flag is set when the adjusted gear angle times the gear
                        // ratio exceeds the adjusted pinion angle.
                        if (FirstAngleTheor * gearingParameter.Ratio > SecondAngletheor)
                        {
                            parametersDiagnostic.InternalGearingOuterIntersections = true;
                        }

                    }

                }
            }

            #endregion
            // Every flag set above is returned together in this one object.
            return parametersDiagnostic;
        }
    }
}
