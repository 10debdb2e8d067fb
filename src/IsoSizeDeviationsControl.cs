namespace SelroLia.Gears.Plugin
{
    using System;

    /// <summary>
    /// Контроль размерных отклонений ISO.
    /// </summary>
    class IsoSizeDeviationsControl
    {
        /// <summary>
        /// Максимальное значение JBN.
        /// </summary>
        public double BacklashJbnMax { get; set; }

        /// <summary>
        /// Среднее значение JBN.
        /// </summary>
        public double BacklashJbnMiddle { get; set; }

        /// <summary>
        /// Минимальное значение JBN.
        /// </summary>
        public double BacklashJbnMin { get; set; }

        /// <summary>
        /// Максимальное значение JWT.
        /// </summary>
        public double BacklashJwtMax { get; set; }

        /// <summary>
        /// Среднее значение JWT.
        /// </summary>
        public double BacklashJwtMiddle { get; set; }

        /// <summary>
        /// Минимальное значение JWT.
        /// </summary>
        public double BacklashJwtMin { get; set; }

        /// <summary>
        /// Максимальное значение JR.
        /// </summary>
        public double BacklashJrMax { get; set; }

        /// <summary>
        /// Среднее значение JR.
        /// </summary>
        public double BacklashJrMiddle { get; set; }

        /// <summary>
        /// Минимальное значение JR.
        /// </summary>
        public double BacklashJrMin { get; set; }       

        /// <summary>
        /// Virtual offset limits and tooth thickness Syn values (max, min, nominal) per pinion and
        /// gear; each starts as a separate zeroed pair.
        /// </summary>
        public DoublePair VirtualOffsetMax { get; set; } = new DoublePair();

        public DoublePair VirtualOffsetMin { get; set; } = new DoublePair();

        public DoublePair ToothThicknessSynMax { get; set; } = new DoublePair();

        public DoublePair ToothThicknessSynMin { get; set; } = new DoublePair();       

        public DoublePair ToothThicknessSynNominal { get; set; } = new DoublePair();

        /// <summary>
        /// Допуск на межосевое расстояние (максимальное значение CMax).
        /// </summary>
        public double CenterDistanceMax { get; set; }

        /// <summary>
        /// Допуск на межосевое расстояние (минимальное значение CMin).
        /// </summary>
        public double CenterDistanceMin { get; set; }

        /// <summary>
        /// Увеличение бокового зазора по допуску на межосевое расстояние максимальное.
        /// </summary>
        public double AugmentationBacklashWithCentralDistanceToleranceMax { get; set; }

        /// <summary>
        /// Увеличение бокового зазора по допуску на межосевое расстояние минимальное.
        /// </summary>
        public double AugmentationBacklashWithCentralDistanceToleranceMin { get; set; }

        /// <summary>
        /// Данные, полученные при расчете среднего бокового зазора для всех стандартов.
        /// </summary>
        public IsoGeometricalBacklashForAllStandard IsoGeometricalBacklashForAllStandard { get; set; } = new IsoGeometricalBacklashForAllStandard();

        /// <summary>
        ///  Параметры, полученные на первом этапе расчета для всех максмумов и минимумов на статье ISO.
        /// </summary>
        public IsoFirstCalculationBacklash IsoFirstCalculationBacklash { get; set; } = new IsoFirstCalculationBacklash();

        #region public static methods

        /// <summary>
        /// Вычисление смещения для бокового зазора sbn.
        /// </summary>
        /// <param name="gearingType">Тип передачи: внешнее или внутреннее зацепеление.</param>
        /// <param name="analysisType">Колесо или шестерня.</param>
        /// <param name="estimatedParameters">Расчетные параметры.</param>
        /// <param name="pithDiameter">Начальный диаметр.</param>
        /// <param name="baseDiameter">Вспомогательный диаметр.</param>
        /// <param name="teethNumber">Число зубьев.</param>
        /// <param name="offset">Смещение.</param>
        /// <param name="toothThicknessSbn">Толщина зуба sbn.</param>
        public static double CalculateOffsetOfBacklashForSbn(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, double pithDiameter, double baseDiameter, double teethNumber, double offset, double toothThicknessSbn)
        {
            // The working pressure angle and the base helix angle are taken at the given pitch and
            // base diameters.
            double tanAlphaWt = AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, pithDiameter, baseDiameter);
            double betaB = AdjustedBetaDinIso.Calculate(estimatedParameters.RadToothLeaningAngle, pithDiameter, baseDiameter);
            //внутреннее=-1, иначе 1.
            double p = 1;
            // Only the internal gear itself reverses the involute term; the pinion of an internal
            // pair keeps +1.
            if (gearingType == Type.Internal && analysisType == AnalysisType.Gear)
            {
                p = -1;
            }

            double baseDiameterCosB = baseDiameter * Math.Cos(betaB);
            // p1 is the part of sbn that does not depend on offset. The return solves sbn = p1 +
            // x·db·cos βb·2·tan α / z for x and subtracts the existing offset. A teethNumber of
            // zero gives infinite or NaN results.
            double p1 = p * baseDiameterCosB * (Inv.CalculateInv(estimatedParameters.TanPressureAngle) - Inv.CalculateInv(tanAlphaWt)) + baseDiameterCosB * Math.PI / (2 * teethNumber);
            return ((toothThicknessSbn - p1) * 2 * teethNumber / (baseDiameterCosB * 4 * Math.Tan(estimatedParameters.RadPressureAngle))) - offset;
        }

        /// <summary>
        /// Вычисление размера для бокового зазора в общей смещенной линии по стандарту DIN-ISO.
        /// </summary>
        /// <param name="module">Модуль.</param>
        /// <param name="radPressureAngle">Угол зацепления.</param>
        /// <param name="backlashJbn">Боковой зазор jbn.</param>
        public static double CaluclateSizeOfBacklashInGeneralOffsetLine(double module, double radPressureAngle, double backlashJbn)
        {
            // This is the inverse of CaluclateBacklashJbn: jbn = 0.1, m = 2 and α = 20° give 0.1 /
            // (4·0.342) ≈ 0.0731.
            return backlashJbn / (2 * module * Math.Sin(radPressureAngle));
        }

        /// <summary>
        /// Вычисление бокового зазора jbn.
        /// </summary>
        /// <param name="module">Модуль.</param>
        /// <param name="radPressureAngle">Угол зацепления.</param>
        /// <param name="offsetOfBacklashinGeneralOffsetLine">Смещение для бокового зазора в общей смещенной линии.</param>
        public static double CaluclateBacklashJbn(double module, double radPressureAngle, double offsetOfBacklashinGeneralOffsetLine)
        {
            // Scales the offset back to normal backlash; for the numbers above, 0.0731 returns
            // 0.1.
            return offsetOfBacklashinGeneralOffsetLine * (2 * module * Math.Sin(radPressureAngle));
        }

        /// <summary>
        /// Вычисление бокового зазора jwt.
        /// </summary>
        /// <param name="gearingAngle">Угол зацепления.</param>
        /// <param name="betaB">BetaB.</param>
        /// <param name="backlashJbn">Боковой зазор jbn.</param>
        public static double CaluclateBacklashJwt(double gearingAngle, double betaB, double backlashJbn)
        {
            // Converts normal backlash to the transverse working plane; the result grows without
            // bound as either angle nears 90°.
            return backlashJbn / (Math.Cos(gearingAngle) * Math.Cos(betaB));
        }

        /// <summary>
        /// Вычисление бокового зазора JT.
        /// </summary>
        /// <param name="estimatedParameters">Расчетные параметры.</param>
        /// <param name="backlashJbn">Боковой зазор jbn.</param>
        public static double CaluclateBacklashJt(EstimatedParameters estimatedParameters, double backlashJbn)
        {
            // Unlike jwt, this uses the reference pressure and helix angles rather than the
            // working ones.
            return backlashJbn / (Math.Cos(estimatedParameters.RadToothLeaningAngle) * Math.Cos(estimatedParameters.RadPressureAngle));
        }

        /// <summary>
        /// Вычисление бокового зазора JR.
        /// </summary>
        /// <param name="gearingAngle">Угол зацепления.</param>
        /// <param name="backlashJwt">Боковой зазор jwt.</param>
        public static double CaluclateBacklashJr(double gearingAngle, double backlashJwt)
        {
            // A zero gearing angle divides by zero and yields infinity.
            return backlashJwt / (2 * Math.Tan(gearingAngle));
        }

        /// <summary>
        /// Вычисление смещения для бокового зазора по стандарту DIN-ISO.
        /// </summary>
        /// <param name="estimatedParameters">Расчетные параметры.</param>
        /// <param name="backlash">Боковой зазор.</param>
        /// <param name="offsetOfBacklashPinion">Смещение для бокового зазора у шестерни.</param>
        /// <param name="offsetOfBacklashGear">Смещение для бокового зазора у колеса.</param>
        /// <param name="augmentationBacklashWithCentralDistanceTolerance">Увеличение бокового зазора по допуску на межосевое расстояние.</param>
        public static double CalculateOffsetOfBacklash(EstimatedParameters estimatedParameters, double backlash,
            double offsetOfBacklashPinion, double offsetOfBacklashGear, double augmentationBacklashWithCentralDistanceTolerance)
        {
            // Converts the backlash to the offset line, adds the centre-distance tolerance gain,
            // then removes the offsets both gears already carry.
            return CaluclateSizeOfBacklashInGeneralOffsetLine(estimatedParameters.Module, estimatedParameters.RadPressureAngle, backlash) + augmentationBacklashWithCentralDistanceTolerance - offsetOfBacklashPinion - offsetOfBacklashGear;
        }
        #endregion


    }
}
