using System;

namespace SelroLia.Gears.Plugin
{
    internal partial class GearModelDataCalculation
    {
        #region [Внешние методы для расчета m]


        #region [Расчет углов профиля]

        /// <summary>
        /// Корректировка угла
        /// </summary>
        /// <param name="centerGearDepth">Расчет глубины зуба шестерни для косозубого от центра</param>
        /// <param name="estimatedParameters">Модель расчетных параметров</param>
        /// <param name="diameters">Диаметры колес</param>
        /// <param name="typeModelData">Модель передачи</param>
        /// <param name="gearAngle">Наклонный угол колеса</param>
        /// <param name="correctedOffsetY">Корректировка колеса по Y</param>
        /// <returns></returns>
        public static double CalculateGearCorrectedRotationAngle(bool centerGearDepth, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, 
            double gearAngle, double correctedOffsetY)
        {
            // Turns a shift of the gear along its depth into the extra rotation a helical tooth
            // needs to stay aligned: rotation = shift · tan(helix angle) / gear pitch radius. The
            // direction comes from the sign of gearAngle, so a gearAngle of zero gives zero.
            double result;

            // Math.Sign throws ArithmeticException on NaN, so this check has to come before either
            // formula below.
            if (double.IsNaN(gearAngle))
            {
                result = 0.0;
            }
            else if (centerGearDepth)
            {
                // Center mode uses only the size of the shift and takes the direction from
                // gearAngle. Example: shift -10, tan of the helix angle 0.2, GearPitchDiameter 100
                // and a positive gearAngle give 1 · 10 · 0.2 / 50 = 0.04 rad.
                result = Math.Sign(gearAngle) * Math.Abs(correctedOffsetY) * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.GearPitchDiameter / 2.0);

                // When the pinion's working depth is smaller than the gear's, the direction is
                // reversed; equal depths keep it.
                if (typeModelData.WorkPinionDepth < typeModelData.WorkGearDepth)
                {
                    result *= -1.0;
                }
            }
            else
            {
                // Here the shift keeps its own sign, so with the numbers above a shift of -10 and
                // a positive gearAngle give -0.04 rad.
                result = Math.Sign(gearAngle) * correctedOffsetY * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.GearPitchDiameter / 2.0);
            }

            return result;
        }

        /// <summary>
        /// Builds the ProfileRotationAngle for the pair. It holds the helix twist of pinion and
        /// gear over their depth, the hand of each wheel, which wheel is bound to outside geometry,
        /// the Y offsets that place the wheels against each other, and the left, right, chevron or
        /// spur kind of each wheel's objects. Later blocks overwrite values set by earlier ones, so
        /// the order of the blocks decides the result.
        /// </summary>
        private ProfileRotationAngle CalculateRotationAngle(EstimatedParameters estimatedParameters, Diameters diameters, Type gearingType, TypeModelData typeModelData)
        {
            ProfileRotationAngle rotationAngle = new ProfileRotationAngle();

            // направление которое надо добавить к расчетному для правого зуба для левого зуба это -1
            double directionCоrrectionAngle;
            // A left-hand pinion turns the computed angles the other way; every other AngleType
            // value counts as right-hand.
            if (Data.AngleType == AngleType.Left)
            {
                directionCоrrectionAngle = -1.0;
            }
            else
            {
                directionCоrrectionAngle = 1.0;
            }

            // The pinion's hand is taken straight from the input; the gear's hand is derived from
            // it below according to the gearing type.
            rotationAngle.PinionAngleType = Data.AngleType;
            // A chevron wheel is treated as two helical halves, so each half twists over half of
            // the working depth; the gear depth and the active depth below are halved in the same
            // way.
            double heightToothWithTranslationShift = typeModelData.WorkPinionDepth;
            if (Data.ChevronInput.HasChevron)
            {
                heightToothWithTranslationShift = typeModelData.WorkPinionDepth / 2;
            }

            double heightToothWithTranslationShift1 = typeModelData.WorkGearDepth;
            if (Data.ChevronInput.HasChevron)
            {
                heightToothWithTranslationShift1 = typeModelData.WorkGearDepth / 2;
            }

            // Twist across the depth = depth · tan(helix angle) / pitch radius. Example:
            // WorkPinionDepth 40, tan 0.25 and PinionPitchDiameter 80 give 40 · 0.25 / 40 = 0.25
            // rad, or 0.125 rad for a chevron; a left-hand pinion gets the negative value.
            rotationAngle.PinionAngle = directionCоrrectionAngle * (heightToothWithTranslationShift * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.PinionPitchDiameter / 2.0));

            double heightToothWithTranslationShiftActive = typeModelData.WorkDepth;
            if (Data.ChevronInput.HasChevron)
            {
                heightToothWithTranslationShiftActive = typeModelData.WorkDepth / 2;
            }

            // The same twist, taken over WorkDepth instead of the pinion's own depth and still
            // measured on the pinion pitch radius.
            rotationAngle.PinionAngleActive = directionCоrrectionAngle * (heightToothWithTranslationShiftActive * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.PinionPitchDiameter / 2.0));

            // Расчет наклонного угла для колеса
            if (gearingType == Type.External)
            {
                // For external meshing the gear angle gets the opposite sign to the pinion's, and
                // the gear's hand is the opposite of the pinion's.
                rotationAngle.GearAngle = -directionCоrrectionAngle * (heightToothWithTranslationShift1 * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.GearPitchDiameter / 2.0));
                if ((rotationAngle.PinionAngleType == AngleType.Left))
                {
                    rotationAngle.GearAngleType = AngleType.Right;
                }
                else
                {
                    rotationAngle.GearAngleType = AngleType.Left;
                }
            }
            else
            {
                // For internal meshing the gear keeps the pinion's sign and the same AngleType.
                rotationAngle.GearAngle = directionCоrrectionAngle * (heightToothWithTranslationShift1 * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.GearPitchDiameter / 2.0));
                rotationAngle.GearAngleType = rotationAngle.PinionAngleType;
            }

            #region [Корректировка колеса и шестерни относительно друг друга]
            // Опредиление привязки расположения колес
            TypeBinding bindingFace = TypeBinding.None;

            // A wheel counts as bound when it has either an object or a local coordinate system.
            // Pinion only gives Pinion, both wheels give TwoShafts, gear only gives Gear, and
            // neither gives None.
            if ((GearPair.PinionObject.Value != null || GearPair.PinionLCS.Value != null))
            {
                bindingFace = TypeBinding.Pinion;
                if ((GearPair.GearObject.Value != null || GearPair.GearLCS.Value != null))
                {
                    bindingFace = TypeBinding.TwoShafts;
                }
            }
            else if ((GearPair.GearObject.Value != null || GearPair.GearLCS.Value != null))
            {
                bindingFace = TypeBinding.Gear;
                if ((GearPair.PinionObject.Value != null || GearPair.PinionLCS.Value != null))
                {
                    bindingFace = TypeBinding.TwoShafts;
                }
            }

            // The binding chosen here decides below which wheel stays at offset 0 and which one is
            // moved.
            rotationAngle.TypeBinding = bindingFace;

            double distanceBetweenShaft;

            // Chevron wheels are always placed from the center of the depth, whatever
            // Data.СenterGearDepth says.
            bool centerGearDepth = Data.СenterGearDepth;
            if (Data.ChevronInput.HasChevron)
            {
                centerGearDepth = true;
            }

            // distanceBetweenShaft is read again in the center block below whatever this call
            // returns. A true result also resets the gear Y offset and sets a first correction
            // angle from the full shaft distance.
            if (GearPair.GetElementsBindings().TryGetDistanceBetweenShafts(out distanceBetweenShaft))
            {
                rotationAngle.GearCorrectedOffsetY = 0.0;

                // With a helix angle of 0 there is no twist to correct, so the correction angle is
                // not set here.
                if (estimatedParameters.RadToothLeaningAngle != 0.0)
                {
                    rotationAngle.GearCorrectedRotationAngle = CalculateGearCorrectedRotationAngle(centerGearDepth,
                        estimatedParameters, diameters, typeModelData, rotationAngle.GearAngle, distanceBetweenShaft);
                }
            }

            // GearDepthOffset is stored separately. It is added into GearCorrectedOffsetY only in
            // the center block below, and only for the None, Pinion and TwoShafts bindings.
            rotationAngle.AdditionalGearCorrectedOffsetY = Data.GearDepthOffset;

            if (centerGearDepth)
            {
                double offsetWheel;
                double distanceToCenter = 0.0;

                // Расчет смещения колеса для вычисления смещения профиля от центра
                if (bindingFace == TypeBinding.None || bindingFace == TypeBinding.Pinion || bindingFace == TypeBinding.TwoShafts)
                {
                    // With the pinion as the reference, the gear moves by half the depth
                    // difference, minus the shaft distance, plus the extra offset. Example: pinion
                    // depth 60, gear depth 40, distance 5 and GearDepthOffset 2 give
                    // distanceToCenter 10 and GearCorrectedOffsetY 10 - 5 + 2 = 7, with a pinion
                    // offset of 0.
                    distanceToCenter = (typeModelData.WorkPinionDepth - typeModelData.WorkGearDepth) / 2.0;
                    offsetWheel = distanceToCenter - distanceBetweenShaft;
                    rotationAngle.GearCorrectedOffsetY = offsetWheel + rotationAngle.AdditionalGearCorrectedOffsetY;
                    rotationAngle.PinionCorrectedOffsetY = 0.0;
                }
                // When only the gear is bound the roles swap: the gear stays at 0, and the pinion
                // moves by (gear depth - pinion depth)/2 plus the shaft distance, without
                // GearDepthOffset. Example: depths 60 and 40 with distance 5 give -10 + 5 = -5.
                if (bindingFace == TypeBinding.Gear)
                {
                    distanceToCenter = (typeModelData.WorkGearDepth - typeModelData.WorkPinionDepth) / 2.0;
                    offsetWheel = distanceToCenter + distanceBetweenShaft;
                    rotationAngle.GearCorrectedOffsetY = 0.0;
                    rotationAngle.PinionCorrectedOffsetY = offsetWheel;
                }

                // For helical gears this replaces any correction angle set from the shaft distance
                // above. The new angle uses distanceToCenter, and in center mode its direction
                // comes from gearAngle and the depth comparison.
                if (estimatedParameters.RadToothLeaningAngle != 0.0)
                {
                    rotationAngle.GearCorrectedRotationAngle = CalculateGearCorrectedRotationAngle(centerGearDepth,
                        estimatedParameters, diameters, typeModelData, rotationAngle.GearAngle, distanceToCenter);

                    // A chevron built in one piece (BuildOne) gets no correction rotation.
                    if (Data.ChevronInput.HasChevron && Data.BuildVersion == TypeBuildingGearing.BuildOne)
                    {
                        rotationAngle.GearCorrectedRotationAngle = 0.0;
                    }
                }
            }

            // For a one-piece chevron, each wheel's offset moves further by half of that wheel's
            // own working depth, on top of the offsets set above. Wheels without a chevron keep
            // their offsets unchanged.
            if (Data.BuildVersion == TypeBuildingGearing.BuildOne)
            {
                double correctedOffsetYPinion = rotationAngle.PinionCorrectedOffsetY;
                if (Data.ChevronInput.HasChevron) { rotationAngle.PinionCorrectedOffsetY = correctedOffsetYPinion + typeModelData.WorkPinionDepth / 2.0; }

                double correctedOffsetYGear = rotationAngle.GearCorrectedOffsetY;
                if (Data.ChevronInput.HasChevron) { rotationAngle.GearCorrectedOffsetY = correctedOffsetYGear + typeModelData.WorkGearDepth / 2.0; }
            }

            // Object kinds are set by a chain of independent ifs. The plain left and right cases
            // come first, then the chevron cases overwrite them, and a zero helix angle finally
            // overwrites everything with Spurgears. External pairs get opposite kinds and internal
            // pairs get the same kind.
            if (Data.AngleType == AngleType.Left && estimatedParameters.RadToothLeaningAngle != 0.0 && Data.Type == Type.External)
            {
                rotationAngle.PinionObjectsType = ObjectsTypeAngle.Left;
                rotationAngle.GearObjectsType = ObjectsTypeAngle.Right;
            }
            if (Data.AngleType == AngleType.Left && estimatedParameters.RadToothLeaningAngle != 0.0 && Data.Type == Type.Internal)
            {
                rotationAngle.PinionObjectsType = ObjectsTypeAngle.Left;
                rotationAngle.GearObjectsType = ObjectsTypeAngle.Left;
            }

            // Chevron wheels get a two-direction kind; in external pairs the gear's kind runs
            // opposite to the pinion's.
            if (Data.AngleType == AngleType.Left && Data.ChevronInput.HasChevron == true && estimatedParameters.RadToothLeaningAngle != 0.0 && Data.Type == Type.External)
            {
                rotationAngle.PinionObjectsType = ObjectsTypeAngle.LeftToRight;
                rotationAngle.GearObjectsType = ObjectsTypeAngle.RightToLeft;
            }
            if (Data.AngleType == AngleType.Left && Data.ChevronInput.HasChevron == true && estimatedParameters.RadToothLeaningAngle != 0.0 && Data.Type == Type.Internal)
            {
                rotationAngle.PinionObjectsType = ObjectsTypeAngle.LeftToRight;
                rotationAngle.GearObjectsType = ObjectsTypeAngle.LeftToRight;
            }

            // These right-hand cases mirror the left-hand ones above.
            if (Data.AngleType == AngleType.Right && estimatedParameters.RadToothLeaningAngle != 0.0 && Data.Type == Type.External)
            {
                rotationAngle.PinionObjectsType = ObjectsTypeAngle.Right;
                rotationAngle.GearObjectsType = ObjectsTypeAngle.Left;
            }
            if (Data.AngleType == AngleType.Right && estimatedParameters.RadToothLeaningAngle != 0.0 && Data.Type == Type.Internal)
            {
                rotationAngle.PinionObjectsType = ObjectsTypeAngle.Right;
                rotationAngle.GearObjectsType = ObjectsTypeAngle.Right;
            }

            if (Data.AngleType == AngleType.Right && Data.ChevronInput.HasChevron == true && estimatedParameters.RadToothLeaningAngle != 0.0 && Data.Type == Type.External)
            {
                rotationAngle.PinionObjectsType = ObjectsTypeAngle.RightToLeft;
                rotationAngle.GearObjectsType = ObjectsTypeAngle.LeftToRight;
            }
            if (Data.AngleType == AngleType.Right && Data.ChevronInput.HasChevron == true && estimatedParameters.RadToothLeaningAngle != 0.0 && Data.Type == Type.Internal)
            {
                rotationAngle.PinionObjectsType = ObjectsTypeAngle.RightToLeft;
                rotationAngle.GearObjectsType = ObjectsTypeAngle.RightToLeft;
            }

            // This check comes last, so a pair with a zero helix angle always ends as Spurgears,
            // even with the chevron flag or a left-hand setting.
            if (estimatedParameters.RadToothLeaningAngle == 0.0)
            {
                rotationAngle.PinionObjectsType = ObjectsTypeAngle.Spurgears;
                rotationAngle.GearObjectsType = ObjectsTypeAngle.Spurgears;
            }

            #endregion

            return rotationAngle;
        }
        #endregion

        #region [Расчет параметров зуборезного инструмента]
        /// <summary>
        /// Расчет параметров зуборезного инструмента
        /// </summary>
        /// <param name="estimatedParameters">Модель расчетных парамментров</param>
        /// <param name="typeModelData">Модель передачи</param>
        /// <returns></returns>
        private CutterParameters CalculateCutterParameters(EstimatedParameters estimatedParameters, TypeModelData typeModelData)
        {
            // Collects the shaping-cutter data for both wheels: cutter pitch and tip diameters,
            // wheel-to-cutter ratios, meshing angles, center distances, working diameters, the
            // leveling factor and the Teta angles. The cutter pitch diameter is m · z0 / cos(helix
            // angle). Example: module 2, 20 cutter teeth and a helix angle of 0 give 40.
            CutterParameters cutterParameter = new CutterParameters();

            // Расчет делительных диаметров зуборезного инструмента
            double pinionDivider = estimatedParameters.Module * Data.GearCutterInput.PinionCutterTeethNumber / Math.Cos(estimatedParameters.RadToothLeaningAngle);
            double gearDivider = estimatedParameters.Module * Data.GearCutterInput.GearCutterTeethNumber / Math.Cos(estimatedParameters.RadToothLeaningAngle);

            // Расчет диаметров вершин зуборезного инструмента
            double haCoefficient = estimatedParameters.HaCoefficient;
            double radialGapCoefficient = estimatedParameters.RadialGapCoefficient;
            // Cutter tip diameter = pitch diameter + 2 · (ha* + c* + cutter shift) · m. Example:
            // pitch diameter 40, ha* 1, c* 0.25, shift 0 and module 2 give 40 + 2 · 1.25 · 2 = 45.
            cutterParameter.PinionDa0 = pinionDivider + 2 * (haCoefficient + radialGapCoefficient + Data.GearCutterInput.PinionCutterShift) * estimatedParameters.Module;
            cutterParameter.GearDa0 = gearDivider + 2 * (haCoefficient + radialGapCoefficient + Data.GearCutterInput.GearCutterShift) * estimatedParameters.Module;

            // Расчет отношения модели передачи
            cutterParameter.RatioPinion0 = typeModelData.PinionTeethNumber / Data.GearCutterInput.PinionCutterTeethNumber;
            // Ratio of wheel teeth to cutter teeth. It splits each cutter center distance into the
            // two working diameters below, so the cutter teeth numbers must be nonzero.
            cutterParameter.RatioGear0 = typeModelData.GearTeethNumber / Data.GearCutterInput.GearCutterTeethNumber;

            // Расчет угла зацепления шестерня - инструмент( B_aw0 присутствует в расчетах)
            cutterParameter.GearingAnglePinion = CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle,
                estimatedParameters.RadPressureAngle, typeModelData.OffsetFirstObj + Data.GearCutterInput.PinionCutterShift, 
                typeModelData.PinionTeethNumber + Data.GearCutterInput.PinionCutterTeethNumber, Data.GeometricCalculationStandard);

            // Расчет межосевого расстояния шестерня - инструмент( Aw0 присутствует в расчетах)
            cutterParameter.PinionCenterDistance = CalculateCenetrDistance.Distance(estimatedParameters.Module, estimatedParameters.TanPressureAngle, estimatedParameters.RadToothLeaningAngle,
                typeModelData.PinionTeethNumber + Data.GearCutterInput.PinionCutterTeethNumber, cutterParameter.GearingAnglePinion);

            // Working diameters of the pinion-cutter pair come from center distance aw0 and ratio
            // u. The pinion takes 2 · aw0 · u / (u + 1) and the cutter 2 · aw0 / (u + 1), so
            // together they add up to 2 · aw0. Example: aw0 50 and u 1.5 give 60 and 40.
            cutterParameter.WorkingPinionToCutterDiameter = 2 * cutterParameter.PinionCenterDistance * cutterParameter.RatioPinion0 / (cutterParameter.RatioPinion0 + 1);
            cutterParameter.WorkingCutterToPinionDiameter = 2 * cutterParameter.PinionCenterDistance / (cutterParameter.RatioPinion0 + 1);

            // An external gear is handled like the pinion, with sums of shifts and teeth numbers.
            // For an internal gear the cutter shift and cutter teeth are subtracted, and the
            // working diameters differ by 2 · aw0 instead of adding up to it.
            if (Data.Type == Type.External)
            {
                // Расчет угла зацепления инструмент - колесо (B_aw присутствует в расчетах)
                cutterParameter.GearingAngleGear = CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, typeModelData.OffsetSecondObj + Data.GearCutterInput.GearCutterShift, typeModelData.GearTeethNumber + Data.GearCutterInput.GearCutterTeethNumber,
                    Data.GeometricCalculationStandard);

                // Расчет межосевого расстояния
                cutterParameter.GearCenterDistance = CalculateCenetrDistance.Distance(estimatedParameters.Module, estimatedParameters.TanPressureAngle, estimatedParameters.RadToothLeaningAngle,
                    typeModelData.GearTeethNumber + Data.GearCutterInput.GearCutterTeethNumber, cutterParameter.GearingAngleGear);

                cutterParameter.WorkingGearToCutterDiameter = 2 * cutterParameter.GearCenterDistance * cutterParameter.RatioGear0 / (cutterParameter.RatioGear0 + 1);
                cutterParameter.WorkingCutterToGearDiameter = 2 * cutterParameter.GearCenterDistance / (cutterParameter.RatioGear0 + 1);

                // The external case keeps no leveling correction.
                cutterParameter.LevelingFactorDy0 = 0.0;
            }
            else
            {
                // Расчет угла зацепления инструмент - колесо (B_aw присутствует в расчетах)
                cutterParameter.GearingAngleGear = CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, typeModelData.OffsetSecondObj - Data.GearCutterInput.GearCutterShift, typeModelData.GearTeethNumber - Data.GearCutterInput.GearCutterTeethNumber,
                    Data.GeometricCalculationStandard);

                // Расчет межосевого расстояния
                cutterParameter.GearCenterDistance = CalculateCenetrDistance.Distance(estimatedParameters.Module, estimatedParameters.TanPressureAngle, estimatedParameters.RadToothLeaningAngle,
                    typeModelData.GearTeethNumber - Data.GearCutterInput.GearCutterTeethNumber, cutterParameter.GearingAngleGear);

                // Internal split with u - 1. Example: aw0 30 and u 4 give a gear side of 2 · 30 ·
                // 4 / 3 = 80 and a cutter side of 60 / 3 = 20, which differ by 60 = 2 · aw0. A
                // ratio of exactly 1 would divide by zero.
                cutterParameter.WorkingGearToCutterDiameter = 2 * cutterParameter.GearCenterDistance * cutterParameter.RatioGear0 / (cutterParameter.RatioGear0 - 1);
                cutterParameter.WorkingCutterToGearDiameter = 2 * cutterParameter.GearCenterDistance / (cutterParameter.RatioGear0 - 1);

                // Leveling factor = shift difference minus the shift implied by aw0, where that
                // implied shift is aw0/m minus half the tooth difference over cos(helix angle).
                // Example: x2 - x0 = 0.3, m 2, aw0 28.5, tooth difference 28 and helix 0 give 0.3
                // - (14.25 - 14) = 0.05.
                cutterParameter.LevelingFactorDy0 = typeModelData.OffsetSecondObj - Data.GearCutterInput.GearCutterShift -
                ((cutterParameter.GearCenterDistance / estimatedParameters.Module) - (typeModelData.GearTeethNumber - Data.GearCutterInput.GearCutterTeethNumber) / (2 * Math.Cos(estimatedParameters.RadToothLeaningAngle)));
            }

            // Расчитываем половину угла зацепления для колес
            cutterParameter.TetaCutterPinion = Inv.CalculateInv(AdjustedPressAngle.Angle(pinionDivider, estimatedParameters.TanPressureAngle, cutterParameter.PinionDa0)) -
              Inv.CalculateInv(AdjustedPressAngle.Angle(pinionDivider, estimatedParameters.TanPressureAngle, cutterParameter.WorkingCutterToPinionDiameter));

            // Each Teta is the Inv.CalculateInv value at the cutter tip diameter minus the value
            // at the cutter's working diameter. Both values come from AdjustedPressAngle.Angle on
            // that cutter's pitch diameter; the line above does this for the pinion cutter and
            // this line for the gear cutter.
            cutterParameter.TetaCutterGear = Inv.CalculateInv(AdjustedPressAngle.Angle(gearDivider, estimatedParameters.TanPressureAngle, cutterParameter.GearDa0)) -
              Inv.CalculateInv(AdjustedPressAngle.Angle(gearDivider, estimatedParameters.TanPressureAngle, cutterParameter.WorkingCutterToGearDiameter));

            return cutterParameter;
        }
        #endregion

        #region [Расчет параметров производства]

        /// <summary>
        /// Расчет параметров производства
        /// </summary>
        /// <param name="estimatedParameters">Модель расчетных парамментров</param>
        /// <param name="typeModelData">Модель передачи</param>
        /// <param name="diameters">Диаметры колес</param>
        /// <returns></returns>
        private GearingParameters CalculateGearingParameters(EstimatedParameters estimatedParameters, TypeModelData typeModelData, Diameters diameters)
        {
            // Computes the working-pitch data of the mating pair: the angular pitch of each wheel,
            // working diameters from the center distance, the leveling factor, the angle the two
            // teeth take up at mesh, and the working-diameter ratio. CalculateExtIntDiameters and
            // CalculateToothParameters read these results.
            GearingParameters gearingParameter = new GearingParameters();

            // Расчет угла поворота (через модель передачи) для косозубого
            gearingParameter.StepAnglePinion = 2 * Math.PI / typeModelData.PinionTeethNumber;
            // Angular pitch = 2π / z. Example: 24 teeth give about 0.2618 rad, which is 15°.
            gearingParameter.StepAngleGear = 2 * Math.PI / typeModelData.GearTeethNumber;

            double thicknessAnglePinion;
            double thicknessAngleGear;

            // External pairs use sums. The leveling factor is x1 + x2 - (aw - m(z1 + z2)/(2cos
            // β))/m. Example: x1 0.5, x2 0, m 2, 60 teeth in total, helix 0 and aw 61 give 0.5 -
            // 0.5 = 0.
            if (Data.Type == Type.External)
            {
                // Classic split: the pinion gets 2|aw| / (u + 1) and the gear 2|aw| · u / (u + 1),
                // so together they add up to 2|aw|. Example: aw 60 and u 2 give 40 and 80.
                if (Data.GeometricCalculationStandard == GeometricCalculationStandard.Classic)
                {
                    // Расчет рабочих диаметров
                    gearingParameter.PinionWorkingDiameter = 2 * Math.Abs(typeModelData.CenterDistance) / (typeModelData.Ratio + 1);
                    gearingParameter.GearWorkingDiameter = 2 * Math.Abs(typeModelData.CenterDistance) * typeModelData.Ratio / (typeModelData.Ratio + 1);
                }
                else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
                {
                    // DinIso hands both working diameters to
                    // WorkingDiameterDinIso.CenterDistanceModel, passing the signed center
                    // distance and both tooth numbers. For any other standard this method assigns
                    // neither diameter.
                    gearingParameter.PinionWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.External, AnalysisType.Pinion, typeModelData.CenterDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                    gearingParameter.GearWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.External, AnalysisType.Gear, typeModelData.CenterDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                }

                // Расчет уравнительного
                gearingParameter.LevelingFactorDy = typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj -
                    ((typeModelData.CenterDistance - estimatedParameters.Module * (typeModelData.GearTeethNumber + typeModelData.PinionTeethNumber) / (2 * Math.Cos(estimatedParameters.RadToothLeaningAngle))) / estimatedParameters.Module);

                // Расчет толщины шестерни и колеса в заданной торцовой плоскости с учетом зацепления
                thicknessAnglePinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, gearingParameter.PinionWorkingDiameter, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard);
                // TangentThickness gives each tooth's thickness at its working diameter. The next
                // line turns both half-thicknesses into angles by dividing by the gear working
                // radius, then subtracts them from π.
                thicknessAngleGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, gearingParameter.GearWorkingDiameter, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard);

                // Расчет угла давления в заданной торцовой плоскости
                gearingParameter.AngleToGearing = Math.PI - thicknessAnglePinion / 2 / (gearingParameter.GearWorkingDiameter / 2) - thicknessAngleGear / 2 / (gearingParameter.GearWorkingDiameter / 2);
            }
            else
            {
                // Internal pairs use differences. The working diameters are 2|aw| / (u - 1) and
                // 2|aw| · u / (u - 1), which differ by 2|aw|; example: aw 30 and u 3 give 30 and
                // 90. The leveling factor below is x2 - x1 - (aw - m(z2 - z1)/(2cos β))/m;
                // example: x2 - x1 = 0.2, m 2, z2 - z1 = 30, helix 0 and aw 30.4 give 0.
                if (Data.GeometricCalculationStandard == GeometricCalculationStandard.Classic)
                {
                    // Расчет рабочих диаметров
                    gearingParameter.PinionWorkingDiameter = 2 * Math.Abs(typeModelData.CenterDistance) / (typeModelData.Ratio - 1);
                    gearingParameter.GearWorkingDiameter = 2 * Math.Abs(typeModelData.CenterDistance) * typeModelData.Ratio / (typeModelData.Ratio - 1);
                }
                else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
                {
                    // Same DinIso delegation as in the external branch, with Type.Internal passed.
                    gearingParameter.PinionWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.Internal, AnalysisType.Pinion, typeModelData.CenterDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                    gearingParameter.GearWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.Internal, AnalysisType.Gear, typeModelData.CenterDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                }

                // Расчет уравнительного
                gearingParameter.LevelingFactorDy = typeModelData.OffsetSecondObj - typeModelData.OffsetFirstObj -
                    ((typeModelData.CenterDistance - estimatedParameters.Module * (typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber) / (2 * Math.Cos(estimatedParameters.RadToothLeaningAngle))) / estimatedParameters.Module);

                // Расчет толщины шестерни и колеса в заданной торцовой плоскости с учетом зацепления
                thicknessAnglePinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, gearingParameter.PinionWorkingDiameter, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard);
                // The pinion thickness is still computed with Type.External, since the pinion is
                // an external wheel in both kinds of pair; only the gear switches to
                // Type.Internal. Here the mesh angle is the sum of the two half-thickness angles,
                // with no π term.
                thicknessAngleGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, gearingParameter.GearWorkingDiameter, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard);

                // Расчет угла давления в заданной торцовой плоскости
                gearingParameter.AngleToGearing = thicknessAnglePinion / 2 / (gearingParameter.GearWorkingDiameter / 2) + thicknessAngleGear / 2.0 / (gearingParameter.GearWorkingDiameter / 2.0);
            }

            // The returned ratio is recomputed from the working diameters. With the Classic
            // formulas it equals typeModelData.Ratio, for example 80 / 40 = 2.
            gearingParameter.Ratio = gearingParameter.GearWorkingDiameter / gearingParameter.PinionWorkingDiameter;

            return gearingParameter;
        }

        #endregion

        #region [Расчет внешних и внутренних диаметров]

        /// <summary>
        /// Расчет внешних и внутренних диаметров
        /// </summary>
        /// <param name="typeModelData">Модель передачи</param>
        /// <param name="diameters">Диаметры колес</param>
        /// <param name="сutterParameters">Параметры зуборезного инструменета</param>
        /// <param name="gearingParameters">Параметры передачи</param>
        /// <param name="estimatedParameters">Модель расчетных параметров</param>
        /// <returns></returns>
        private ExternalInternalDiameters CalculateExtIntDiameters(TypeModelData typeModelData, Diameters diameters, CutterParameters сutterParameters,
            GearingParameters gearingParameters, EstimatedParameters estimatedParameters)
        {
            // A new ExternalInternalDiametersCalc is made on each call and given this instance's
            // _isSecondCalculation flag. Data and _middleToleranceRanges are also passed in, so
            // the diameters depend on the object's state as well as on the arguments.
            ExternalInternalDiametersCalc diametersCalc = new ExternalInternalDiametersCalc { IsSecondCalculation = _isSecondCalculation };
            return diametersCalc.Calculate(Data, typeModelData, diameters, сutterParameters, gearingParameters, estimatedParameters, _middleToleranceRanges);
        }

        #endregion

        #region [Расчет параметров профиля]

        /// <summary>
        /// Расчет параметров профиля
        /// </summary>
        /// <param name="estimatedParameters">Модель расчетных параметров</param>
        /// <param name="typeModelData">Модель передачи</param>
        /// <param name="diameters">Диаметры колес</param>
        /// <param name="cutterParameters">Параметры зуборезного инструменета</param>
        /// <param name="externalInternalDiameters">Внешние и внутренние диаметры</param>
        /// <param name="gearingParameter">Параметры передачи</param>
        /// <returns></returns>
        private ToothParameters CalculateToothParameters(EstimatedParameters estimatedParameters, 
            TypeModelData typeModelData, Diameters diameters, CutterParameters cutterParameters, 
            ExternalInternalDiameters externalInternalDiameters, GearingParameters gearingParameter)
        {
            // Each angular thickness here is a TangentThickness result at some diameter divided by
            // that diameter's radius. Example: a thickness of 3.14 on a 40 mm pitch diameter gives
            // 3.14 / 20 = 0.157 rad. Normal thickness is the transverse thickness times cos(helix
            // angle). Da1, Df1, Da2 and Df2 come from CalculateExtIntDiameters, so that method has
            // to run first.
            ToothParameters toothParameter = new ToothParameters();
            // Угловая толщина зубьев шестерни в торцовом сечении колеса зуборезного инструмента
            toothParameter.WorkingAngleThicknessPinionCutter = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, cutterParameters.WorkingPinionToCutterDiameter, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / (cutterParameters.WorkingPinionToCutterDiameter / 2.0);

            // Угловая толщина зубьев шестерни в торцовом сечении колеса
            toothParameter.WorkingAngleThicknessPinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, gearingParameter.PinionWorkingDiameter, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / (gearingParameter.PinionWorkingDiameter / 2.0);

            // Окружная делительная толщина зуба шестерни
            toothParameter.TransversePitсhThicknessPinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, diameters.PinionPitchDiameter, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard);

            // Нормальная делительная толщина зуба шестерни
            toothParameter.NormalPithThicknessPinion = toothParameter.TransversePitсhThicknessPinion * Math.Cos(estimatedParameters.RadToothLeaningAngle);

            // Расчет полной делительной угловой толщины зуба шестерни
            toothParameter.PithAngleThicknessPinion = toothParameter.TransversePitсhThicknessPinion / (diameters.PinionPitchDiameter / 2.0);

            // Угловая толщина на диаметре окружности вершин
            toothParameter.DaAngleThicknessPinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, externalInternalDiameters.Da1, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / (externalInternalDiameters.Da1 / 2);

            // Угловая толщина на диаметре окружности впадин
            toothParameter.DfAngleThicknessPinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, externalInternalDiameters.Df1, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / (externalInternalDiameters.Df1 / 2);

            // Угловая толщина зуба шестерни на основной окружности
            toothParameter.BasicAngleThicknessPinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, diameters.PinionBasicDiameter, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / (diameters.PinionBasicDiameter / 2);

            // Both branches compute the same seven gear values; they differ only in the Type
            // passed to TangentThickness, while the pinion values above always use Type.External.
            if (Data.Type == Type.External)
            {
                // Угловая толщина колеса в торцовом сечении колеса зуборезного инструмента
                toothParameter.WorkingAngleThicknessGearCutter = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, cutterParameters.WorkingGearToCutterDiameter, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) / (cutterParameters.WorkingGearToCutterDiameter / 2.0);

                // Угловая толщина колеса в торцовом сечении колеса
                toothParameter.WorkingAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, gearingParameter.GearWorkingDiameter, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) / (gearingParameter.GearWorkingDiameter / 2.0);

                // Окружная делительная толщина зуба колеса
                toothParameter.TransversePitсhThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, diameters.GearPitchDiameter, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard);

                // Нормальная делительная толщина зуба колеса
                toothParameter.NormalPithThicknessGear = toothParameter.TransversePitсhThicknessGear * Math.Cos(estimatedParameters.RadToothLeaningAngle);

                // Расчет полной делительной угловой толщины зуба колеса
                toothParameter.PithAngleThicknessGear = toothParameter.TransversePitсhThicknessGear / (diameters.GearPitchDiameter / 2.0);

                // Угловая толщина на диаметре окружности вершин
                toothParameter.DaAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, externalInternalDiameters.Da2, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) / (externalInternalDiameters.Da2 / 2);

                // Угловая толщина на диаметре окружности впадин
                toothParameter.DfAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, externalInternalDiameters.Df2, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) / (externalInternalDiameters.Df2 / 2);

                // Угловая толщина зуба колеса на основной окружности
                toothParameter.BasicAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, diameters.GearBasicDiameter, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) / (diameters.GearBasicDiameter / 2);
            }
            else
            {
                // Угловая толщина колеса в торцовом сечении колеса зуборезного инструмента
                toothParameter.WorkingAngleThicknessGearCutter = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, cutterParameters.WorkingGearToCutterDiameter, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) / (cutterParameters.WorkingGearToCutterDiameter / 2.0);

                // Угловая толщина колеса в торцовом сечении колеса
                toothParameter.WorkingAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, gearingParameter.GearWorkingDiameter, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) / (gearingParameter.GearWorkingDiameter / 2.0);

                // Окружная делительная толщина зуба колеса
                toothParameter.TransversePitсhThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, diameters.GearPitchDiameter, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard);

                // Нормальная делительная толщина зуба колеса
                toothParameter.NormalPithThicknessGear = toothParameter.TransversePitсhThicknessGear * Math.Cos(estimatedParameters.RadToothLeaningAngle);

                // Расчет полной делительной угловой толщины зуба колеса
                toothParameter.PithAngleThicknessGear = toothParameter.TransversePitсhThicknessGear / (diameters.GearPitchDiameter / 2.0);

                // Угловая толщина на диаметре окружности вершин
                toothParameter.DaAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, externalInternalDiameters.Da2, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) / (externalInternalDiameters.Da2 / 2);

                // Угловая толщина на диаметре окружности впадин
                toothParameter.DfAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, externalInternalDiameters.Df2, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) / (externalInternalDiameters.Df2 / 2);

                // Угловая толщина зуба колеса на основной окружности
                toothParameter.BasicAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, diameters.GearBasicDiameter, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) / (diameters.GearBasicDiameter / 2);
            }

            return toothParameter;
        }
        #endregion

        #region [Расчет инпута для профиля зуба(для профиля транслированного)]

        /// <summary>
        /// Рассчет инпута для профиля(для профиля транслированного) 
        /// </summary>
        /// <param name="estimatedParameters">Модель расчетных параметров</param>
        /// <param name="diameters">Диаметры колес</param>
        /// <param name="сutterParameters">Параметры зуборезного инструмента</param>
        /// <param name="externalInternalDiameters">Внешние и внутренние диаметры</param>
        /// <param name="toothParameters">Параметры профиля зуба</param>
        /// <returns></returns>
        private ThrohoidInputData CalculatePTIData(
            EstimatedParameters estimatedParameters, 
            Diameters diameters, 
            CutterParameters сutterParameters, 
            ExternalInternalDiameters externalInternalDiameters,  
            ToothParameters toothParameters)
        {
            // Gathers into one ThrohoidInputData what the translated profile needs for pinion and
            // gear. That covers pitch and root diameters, angular thicknesses at pitch and at the
            // cutter working diameter, cutter working diameters, tip diameter, center distance and
            // Teta, plus the tangent of the pressure angle and the helix angle shared by both
            // wheels. No new values are computed; everything is copied from earlier results.
            ThrohoidInputData ptiData = new ThrohoidInputData();

            ptiData.TanPresseAngle = estimatedParameters.TanPressureAngle;

            ptiData.RadToothLeaningAngle = estimatedParameters.RadToothLeaningAngle;

            ptiData.PitchDiameter.Pinion = diameters.PinionPitchDiameter;

            ptiData.Df.Pinion = externalInternalDiameters.Df1;

            ptiData.AngleThicknessPitch.Pinion = toothParameters.PithAngleThicknessPinion;

            // Both wheels get the same typeModelData.RoundedRadius.
            ptiData.RoundedRadius.Pinion = typeModelData.RoundedRadius;

            ptiData.WorkDiameterObj.Pinion = сutterParameters.WorkingPinionToCutterDiameter;

            ptiData.WorkDiameterCutter.Pinion = сutterParameters.WorkingCutterToPinionDiameter;

            ptiData.DaCutter.Pinion = сutterParameters.PinionDa0;

            ptiData.CutterCenerDistance.Pinion = сutterParameters.PinionCenterDistance;

            // The working angular thickness used here is the one at the wheel-to-cutter working
            // diameter, not the one at the mating wheel's working diameter.
            ptiData.AngleThicknessWork.Pinion = toothParameters.WorkingAngleThicknessPinionCutter;

            ptiData.TetaCutter.Pinion = сutterParameters.TetaCutterPinion;

            // Колесо

            ptiData.PitchDiameter.Gear = diameters.GearPitchDiameter;

            // The gear values mirror the pinion block, taken from the gear cutter and the Df2 root
            // diameter.
            ptiData.Df.Gear = externalInternalDiameters.Df2;

            ptiData.AngleThicknessPitch.Gear = toothParameters.PithAngleThicknessGear;

            ptiData.RoundedRadius.Gear = typeModelData.RoundedRadius;

            ptiData.WorkDiameterObj.Gear = сutterParameters.WorkingGearToCutterDiameter;

            ptiData.WorkDiameterCutter.Gear = сutterParameters.WorkingCutterToGearDiameter;

            ptiData.DaCutter.Gear = сutterParameters.GearDa0;

            ptiData.CutterCenerDistance.Gear = сutterParameters.GearCenterDistance;

            ptiData.AngleThicknessWork.Gear = toothParameters.WorkingAngleThicknessGearCutter;

            ptiData.TetaCutter.Gear = сutterParameters.TetaCutterGear;

            return ptiData;
        }
        #endregion

        #region [Расчет инпута для профиля зуба(эвольвентного профиля)]

        /// <summary>
        /// Расчет инпута для профиля зуба
        /// </summary>
        /// <param name="estimatedParameters">Модель расчетных параметров</param>
        /// <param name="diameters">Диаметры колес</param>
        /// <param name="toothParameters">Параметры профиля зуба</param>
        /// <param name="externalInternalDiameters">Внешние и внутренние диаметры</param>
        /// <param name="typeModelData">Модель передачи</param>
        /// <returns></returns>
        private EvolInputData CalculateEIData(
            EstimatedParameters estimatedParameters, 
            Diameters diameters, 
            ToothParameters toothParameters, 
            ExternalInternalDiameters externalInternalDiameters, 
            TypeModelData typeModelData)
        {
            // Copies, for each wheel, what the involute profile needs: pitch and basic diameters,
            // pressure angle and its tangent, angular thickness at the basic diameter, tip and
            // root diameters, shift coefficient and tooth number.
            EvolInputData eiData = new EvolInputData();

            #region[Шестерня]

            // Делительный диаметр 
            eiData.PitchDiameter.Pinion = diameters.PinionPitchDiameter;

            // Основной диаметр
            eiData.BasicDiameter.Pinion = diameters.PinionBasicDiameter;

            // Тангенс угла исходного профиля стандартной рейки в нормальном сечении для шестерни
            eiData.TanPresseAngle.Pinion = estimatedParameters.TanPressureAngle;

            // Угол зацепления
            eiData.PresseAngle.Pinion = estimatedParameters.RadPressureAngle;

            // Угловая делительная толщина на основном диаметре
            eiData.ThicknessAngle.Pinion = toothParameters.BasicAngleThicknessPinion;

            // Диаметр окружности вершин
            eiData.Da.Pinion = externalInternalDiameters.Da1;

            // Диаметр окружности впадин
            eiData.Df.Pinion = externalInternalDiameters.Df1;

            // Тип эвольвентного профиля зуба(Обычный или Быстрый) 
            eiData.TypeCalculationEvol = Data.EvolventTypeCalculation;

            // The calculation kind and the standard are single values for the whole pair; the gear
            // block below writes the same Data values into them again.
            eiData.GeometricCalculationStandard = Data.GeometricCalculationStandard;

            // Коэффициент смещения шестерни
            eiData.Offset.Pinion = typeModelData.OffsetFirstObj;

            // Число зубьев
            eiData.TeethNumber.Pinion = typeModelData.PinionTeethNumber;

            #endregion

            #region[Колесо]

            // Делительный диаметр
            eiData.PitchDiameter.Gear = diameters.GearPitchDiameter;

            // Основной диаметр
            eiData.BasicDiameter.Gear = diameters.GearBasicDiameter;

            // Тангенс угла исходного профиля стандартной рейки в нормальном сечении для колеса
            eiData.TanPresseAngle.Gear = estimatedParameters.TanPressureAngle;

            // Угол зацепления
            eiData.PresseAngle.Gear = estimatedParameters.RadPressureAngle;

            // Угловая делительная толщина на основном диаметре
            eiData.ThicknessAngle.Gear = toothParameters.BasicAngleThicknessGear;

            // Диаметр окружности вершин
            eiData.Da.Gear = externalInternalDiameters.Da2;

            // Диаметр окружности впадин
            eiData.Df.Gear = externalInternalDiameters.Df2;

            // Тип эвольвентного профиля зуба(Обычный или Быстрый)
            eiData.TypeCalculationEvol = Data.EvolventTypeCalculation;

            eiData.GeometricCalculationStandard = Data.GeometricCalculationStandard;

            // Коэффициент смещения колеса
            eiData.Offset.Gear = typeModelData.OffsetSecondObj;

            // Число зубьев
            eiData.TeethNumber.Gear = typeModelData.GearTeethNumber;

            #endregion

            return eiData;
        }
        #endregion

        #region [Рассчет области построения]

        /// <summary>
        /// Расчет области построения для чертежа
        /// </summary>
        /// <param name="type">Профилирование режущим инструментом (Hobbing) или Профилирование без режущего инструмента (NoHobbing)</param>
        /// <param name="ptd">Найденные переменные для профиля зуба транслированного</param>
        /// <param name="ped">Найденные переменные для эвольвентного профиля</param>
        /// <param name="gearingType">Внешний или внутренний</param>
        /// <returns></returns>
        private DomainDefinition CalculateDomainDefinition(GearManufacturingType type, ThrohoidInputData ptd, EvolInputData ped, Type gearingType)
        {
            // A new DomainDefinitionCalculation is used on each call, and the model type is always
            // Сylindrical. Both input packages are passed together, and the manufacturing type
            // decides how the calculation uses them.
            DomainDefinitionCalculation domainDefinitionCalculation = new DomainDefinitionCalculation();
            return domainDefinitionCalculation.Calculate(type, ptd, ped, gearingType, GearingModelType.Сylindrical);
        }
        #endregion

        #endregion
    }
}
