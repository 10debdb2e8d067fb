/*
 * Checks the cylindrical-gear geometry helpers against textbook formulas: the involute function,
 * the working pressure angle, centre distance, offset sum, working, tip and root diameters, span
 * measurement, the tip-arc middle point and the centre-distance model. Most tests call the helpers
 * directly with an EstimatedParameters built by Parameters. Two tests instead fill a GearPair and
 * run CalculationVariants.GetItems, so the whole pair calculation is checked.
 */
using System;
using Xunit;

namespace SelroLia.Gears.Plugin.Tests
{
    /// <summary>
    /// Формулы геометрии цилиндрической передачи, на которых стоят расчёты пар, механизмов и анализов,
    /// против значений из учебных формул (ГОСТ 16532, DIN 3960 / ISO 21771).
    /// </summary>
    public class GearGeometryFormulasTests
    {
        /// <summary>
        /// Standard 20° profile angle in radians; it serves as the normal angle and, for spur
        /// gears, also as the transverse angle.
        /// </summary>
        private static readonly double Alpha = 20 * Math.PI / 180;

        /// <summary>
        /// Builds the standard basic rack for module m: addendum m and dedendum 1.25 m, so ha* = 1
        /// and hf* = 1.25.
        /// </summary>
        private static EstimatedParameters Parameters(double module, double beta = 0)
        {
            // Transverse angle from tan αt = tan α / cos β; β = 0 gives αt = α, and β = 15° gives
            // tan αt = 0.36397 / 0.96593 = 0.37681, so αt ≈ 20.65°. It is stored in
            // TanPressureAngle.
            double alphaT = Math.Atan(Math.Tan(Alpha) / Math.Cos(beta));
            return new EstimatedParameters
            {
                Module = module,
                RadPressureAngle = Alpha,
                TanPressureAngle = alphaT,
                RadToothLeaningAngle = beta,
                HaParameter = module,
                HfParameter = 1.25 * module
            };
        }

        [Fact]
        public void InvoluteFunctionIsTanMinusAngle()
        {
            // inv 20° = tan 20° − 0.349066 = 0.363970 − 0.349066 = 0.014904, checked to 15
            // decimals.
            Assert.Equal(0.014904383867336446, Inv.CalculateInv(Alpha), 15);
            Assert.Equal(0.0, Inv.CalculateInv(0), 15);
        }

        [Theory]
        [InlineData(0.0)]
        [InlineData(0.5)]
        [InlineData(-0.3)]
        public void WorkingPressureAngleSolvesInvoluteEquation(double offsetSum)
        {
            const double teethSum = 50;
            // Every calculation standard must give the same involute relation.
            foreach (GeometricCalculationStandard standard in Enum.GetValues(typeof(GeometricCalculationStandard)))
            {
                double alphaW = CalculateGearingAngle.Angle(Alpha, Alpha, offsetSum, teethSum, standard);
                // For xΣ = 0.5 and zΣ = 50 the added term is 2 · 0.5 · 0.36397 / 50 = 0.00728. A
                // negative sum gives αw below α, and zero gives αw = α.
                double expectedInv = Inv.CalculateInv(Alpha) + 2 * offsetSum * Math.Tan(Alpha) / teethSum;
                Assert.Equal(expectedInv, Inv.CalculateInv(alphaW), 9);
            }
        }

        [Fact]
        public void CenterDistanceOfUnshiftedPairIsHalfSumOfPitchDiameters()
        {
            // m = 2, z1 = 20, z2 = 30, без смещения: aw = m (z1 + z2) / 2 = 50.
            Assert.Equal(50.0, CalculateCenetrDistance.Distance(2, Alpha, 0, 50, Alpha), 9);
            // Косозубая передача: aw = m (z1 + z2) / (2 cos β).
            double beta = 15 * Math.PI / 180;
            double alphaT = Math.Atan(Math.Tan(Alpha) / Math.Cos(beta));
            // With αw equal to αt the cosine ratio is 1, so only the 1 / cos β factor remains: 50
            // / 0.96593 = 51.764.
            Assert.Equal(50.0 / Math.Cos(beta), CalculateCenetrDistance.Distance(2, alphaT, beta, 50, alphaT), 9);
        }

        [Theory]
        [InlineData(false, 20, 30, 0.5)]
        [InlineData(true, 20, 60, 0.2)]
        public void DinIsoCenterDistanceWorkingAngleAndOffsetSumAgree(bool internalGearing, double z1, double z2, double offsetSum)
        {
            var gearingType = internalGearing ? Plugin.Type.Internal : Plugin.Type.External;
            var parameters = Parameters(3, 10 * Math.PI / 180);
            // An internal pair works with the tooth difference, e.g. 60 − 20 = 40, not the sum.
            double teethSum = gearingType == Plugin.Type.External ? z1 + z2 : z2 - z1;
            double alphaT = parameters.TanPressureAngle;
            double alphaW = CalculateGearingAngle.Angle(alphaT, Alpha, offsetSum, teethSum, GeometricCalculationStandard.DinIso);

            double centerDistance = CenterDistanceDinIso.TeethNumberModel(gearingType, parameters, alphaW, z1, z2);
            double expected = teethSum * parameters.Module * Math.Cos(alphaT) / (2 * Math.Cos(parameters.RadToothLeaningAngle) * Math.Cos(alphaW));
            Assert.Equal(expected, centerDistance, 9);

            // Going back from the centre distance must reproduce the same working angle.
            Assert.Equal(alphaW, TangentGearingAngleWithCenterDistanceDinIso.Calculate(gearingType, parameters, z1, z2, centerDistance), 9);
            double sign = gearingType == Plugin.Type.External ? 1 : -1;
            // For internal gearing the helper returns the offset sum with its sign reversed. With
            // m = 3 the backlash term below is 0.1 / (6 · 0.34202) ≈ 0.0487.
            Assert.Equal(sign * offsetSum, GeneralOffsetDinIso.Calculate(TypeBackLash.Zero, gearingType, parameters, alphaW, z1, z2, 0), 9);
            // Боковой зазор уменьшает суммарное смещение на jn / (2 m sin α).
            Assert.Equal(sign * offsetSum - 0.1 / (2 * 3 * Math.Sin(Alpha)), GeneralOffsetDinIso.Calculate(TypeBackLash.NonZero, gearingType, parameters, alphaW, z1, z2, 0.1), 9);

            double dw1 = WorkingDiameterDinIso.CenterDistanceModel(gearingType, AnalysisType.Pinion, centerDistance, z1, z2);
            double dw2 = WorkingDiameterDinIso.CenterDistanceModel(gearingType, AnalysisType.Gear, centerDistance, z1, z2);
            // Working diameters keep the tooth ratio. For the internal case dw2 = 3 dw1 and aw =
            // (dw2 − dw1) / 2 = dw1.
            Assert.Equal(z2 / z1, dw2 / dw1, 9);
            Assert.Equal(centerDistance, (dw2 + sign * dw1) / 2, 9);
        }

        [Fact]
        public void TipAndRootDiametersFollowOffsetAndGearingType()
        {
            // m = 2, so ha = 2 and hf = 2.5. Pinion x m = 0.6 and gear x m = 0.2.
            var parameters = Parameters(2);
            var diameters = new Diameters { PinionPitchDiameter = 40, GearPitchDiameter = 120 };
            var offsets = new TypeModelData { OffsetFirstObj = 0.3, OffsetSecondObj = 0.1 };

            // da = d + 2 (x m + ha* m + k m)
            Assert.Equal(40 + 2 * (0.6 + 2 - 0.02), ExternalInternalDiametersDinIso.StandardExternalDa(Plugin.Type.External, AnalysisType.Pinion, parameters, diameters, offsets, -0.01), 9);
            // The last argument enters multiplied by the module: −0.01 gives −0.02 in the pinion
            // case above, and 0 here gives 124.4.
            Assert.Equal(120 + 2 * (0.2 + 2), ExternalInternalDiametersDinIso.StandardExternalDa(Plugin.Type.External, AnalysisType.Gear, parameters, diameters, offsets, 0), 9);
            // Внутреннее колесо: вершины внутри делительной окружности.
            Assert.Equal(120 - 2 * (0.2 + 2), ExternalInternalDiametersDinIso.StandardExternalDa(Plugin.Type.Internal, AnalysisType.Gear, parameters, diameters, offsets, 0), 9);

            // df = d - 2 (hf* m - x m), у внутреннего колеса наоборот.
            Assert.Equal(40 - 2 * (2.5 - 0.6), ExternalInternalDiametersDinIso.StandardInternalDf(Plugin.Type.External, AnalysisType.Pinion, 40, 0.3, 2, 2.5), 9);
            // The arguments are d, x, module and dedendum length. The pinion gives 40 − 3.8 =
            // 36.2, and the internal gear opens outward to 120 + 4.6 = 124.6.
            Assert.Equal(120 + 2 * (2.5 - 0.2), ExternalInternalDiametersDinIso.StandardInternalDf(Plugin.Type.Internal, AnalysisType.Gear, 120, 0.1, 2, 2.5), 9);

            // Расчёт пары по DIN/ISO, изготовление по стандарту: впадины колеса по hf* = 1.25, как у шестерни.
            var pair = new GearPair();
            var data = pair.Parameters;
            data.Model = Model.NumberGearTeeth;
            data.GeometricCalculationStandard = GeometricCalculationStandard.DinIso;
            data.GearManufacturingType = GearManufacturingType.AtStandard;
            data.ShiftModel = ShiftModel.Defined;
            data.PinionTeethNumber.Set(new IntParameter(20));
            data.GearTeethNumber.Set(new IntParameter(40));
            data.Module.Set(new DoubleParameter(2));
            data.OffsetSecondObj.Set(new DoubleParameter(0.2));
            data.ToothLeaningAngle.Set(new DoubleUnitParameter(0, SelroLia.StandardUnits.Angle.Degree));
            // The gear pitch diameter is 2 · 40 = 80, so Df2 = 80 − 4 · 1.05 = 75.8.
            Assert.Equal(80 - 2 * 2 * (1.25 - 0.2), CalculationVariants.GetItems(pair).ExternalInternalDiameters.Df2, 6);
        }

        [Fact]
        public void SpanMeasurementFollowsGost16532AndDinIsoFormulas()
        {
            // z = 20, x = 0, m = 2: zw = z / π (tg αx / cos² βb − 2x tg α / z − inv αt) + 0.5 = 2.72 → 3; W = m cos α [π (zw − 0.5) + z inv α].
            Assert.Equal(3, GeneralNormalLength.CalculateNumberTeeth(Parameters(2), 20, 0));
            // W = 2 cos 20° [π · 2.5 + 20 · 0.014904] = 1.87939 · 8.15207 ≈ 15.321.
            Assert.Equal(15.321, GeneralNormalLength.Calculate(Parameters(2), 20, 0, false, 0), 3);
            // Косозубое колесо z = 23, x = 0.3, β = 15°: zw = 3.79 → 4.
            Assert.Equal(4, GeneralNormalLength.CalculateNumberTeeth(Parameters(3, 15 * Math.PI / 180), 23, 0.3));
            // DIN/ISO: W = (k − 1) p_bn + s_bn, нормальный основной шаг p_bn = π m cos α.
            Assert.Equal(Math.PI * 2 * Math.Cos(Alpha), SpecialParameresByBasicDiamaterDinIso.CalculateNormalPitchB(Parameters(2)), 9);
        }

        [Fact]
        public void TipArcMiddlePointLiesOnTheBisectorOfItsEnds()
        {
            // Дуга окружности вершин: x = r sin φ, y = r cos φ (Arc.CalculateArc); средняя точка — на биссектрисе концов, и через ноль тоже.
            double[,] Point(double angle) => new[,] { { 20 * Math.Sin(angle), 20 * Math.Cos(angle) } };
            // The second pair of angles spans zero, so the middle angle is −0.05 and x comes out
            // negative.
            foreach (var (start, end) in new[] { (0.2, 0.6), (-0.3, 0.2) })
            {
                // The third argument is 40, twice the radius 20 used for the points.
                var middle = BisectorLinePoint.CalculateCoordinates(Point(start), Point(end), 40);
                Assert.Equal(20 * Math.Sin((start + end) / 2), middle[0, 0], 9);
                Assert.Equal(20 * Math.Cos((start + end) / 2), middle[0, 1], 9);
            }
        }
        [Fact]
        public void CenterDistanceModelFindsTheGearTeethAndSplitsTheShiftSumByTeethNumbers()
        {
            var pair = new GearPair();
            var data = pair.Parameters;
            data.Model = Model.CenterDistance;
            data.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
            data.ShiftModel = ShiftModel.GeneralOffsetOnProportionalTeethNumbersInfluence;
            data.CenterDistance.Set(new DoubleUnitParameter(63.5, SelroLia.StandardUnits.Length.Millimeter));
            data.PinionTeethNumber.Set(new IntParameter(20));
            data.Module.Set(new DoubleParameter(2));
            data.ToothLeaningAngle.Set(new DoubleUnitParameter(0, SelroLia.StandardUnits.Angle.Degree));

            // GetItems runs the whole pair calculation, including the search for z2 and the offset
            // split.
            var model = CalculationVariants.GetItems(pair).TypeModelData;

            // z2 = z1 (2 aw / (m z1) - 1) = 43.5, округлённое от нуля: 44; межосевое расстояние по найденному углу зацепления — заданное.
            Assert.Equal(44, model.GearTeethNumber);
            // The unshifted distance for zΣ = 64 is 64. Reaching 63.5 needs a working angle below
            // α, and that is why the offset sum must be negative.
            Assert.Equal(63.5, CalculateCenetrDistance.Distance(2, Alpha, 0, 64, model.GearingAngle), 6);
            Assert.True(model.GeneralOffset < 0);
            Assert.Equal(model.GeneralOffset, model.OffsetFirstObj + model.OffsetSecondObj, 9);
            // The sum is split in inverse proportion to tooth numbers, x1 / x2 = z2 / z1 = 2.2, so
            // the pinion takes the larger share.
            Assert.Equal(44.0 / 20, model.OffsetFirstObj / model.OffsetSecondObj, 9);
        }
    }
}
