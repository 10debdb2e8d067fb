using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using FastReport;
using FastReport.Export.Html;
using FastReport.Export.Pdf;
using SelroLia;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using Xunit;

namespace SelroLia.Gears.Plugin.Tests
{
    /// <summary>
    /// Стандартизованный геометрический анализ и отчёт, точность по ГОСТ 1643, прочность и её отчёт,
    /// оптимизация смещений, графики, анимация и диагностика. Окна (WPF) здесь не запускаются: тесты идут по тем же
    /// классам расчёта, отчёта и документа, которые вызывают обработчики окон.
    /// </summary>
    public class AnalysesTests
    {
        private readonly TFGearsPlugin plugin = (TFGearsPlugin)Application.LoadPlugin(new Factory());

        /// <summary>Экспорт подготовленного отчёта в память (программные экспортёры открывают файл через Process.Start).</summary>
        private class MemoryExporter : IReportExporter
        {
            public string Html;
            public byte[] Pdf;

            public void Export(Report report, string path)
            {
                using (var html = new MemoryStream())
                using (var pdf = new MemoryStream())
                {
                    report.Export(new HTMLExport { EmbedPictures = true, SinglePage = true, PageBreaks = false }, html);
                    report.Export(new PDFExport(), pdf);
                    Html = Encoding.UTF8.GetString(html.ToArray());
                    Pdf = pdf.ToArray();
                }
            }
        }

        private static GearData Calculate(GearPair pair)
        {
            return CalculationVariants.GetItems(pair, new CalculationOptions { ComputePlots = true }, new OffsetOptimisation());
        }

        /// <summary>Пара с материалами из библиотеки, как её считает CalculatedGearData.</summary>
        private static GearPair Pair(int z1, int z2, double m)
        {
            var document = CylindricalGearingTests.NewSavedDocument();
            var pair = CylindricalGearingTests.SpurPair(document, z1, z2, m);
            new MaterialLoader(document).ReloadMaterialParameters(pair);
            return pair;
        }

        private static GearPair ShiftedPair(int z1, int z2, double m, double x1, double x2)
        {
            var pair = Pair(z1, z2, m);
            pair.Parameters.ShiftModel = ShiftModel.Defined;
            pair.Parameters.OffsetFirstObj.Set(new DoubleParameter(x1));
            pair.Parameters.OffsetSecondObj.Set(new DoubleParameter(x2));
            return pair;
        }

        private static double Inv(double angle) => Math.Tan(angle) - angle;

        [Fact]
        public void StandardizedAnalysisGivesGost16532ControlSizesAndTheReportHoldsThem()
        {
            const double m = 2, x1 = 0.3, alpha = 20 * Math.PI / 180;
            var pair = ShiftedPair(20, 40, m, x1, -x1);
            var d = pair.Parameters;
            var g = Calculate(pair);

            var gost = StandardParametersGost.CalculateParam(d, g);
            // Постоянная хорда и её высота (ГОСТ 16532, табл. 4).
            double chord = m * (Math.PI / 2 * Math.Pow(Math.Cos(alpha), 2) + x1 * Math.Sin(2 * alpha));
            Assert.Equal(chord, gost.LengthChord.Pinion, 6);
            double da1 = m * (20 + 2 + 2 * x1);
            Assert.Equal(0.5 * (da1 - 20 * m - chord * Math.Tan(alpha)), gost.HeightChord.Pinion, 6);
            // Длина общей нормали W = m cosα [π(zw − 0.5) + z invα] + 2xm sinα; для z = 20, x = 0.3: zw = 3.
            double zw = gost.NumberTeethInGeneralNormal.Pinion;
            Assert.Equal(3, zw);
            double w = m * Math.Cos(alpha) * (Math.PI * (zw - 0.5) + 20 * Inv(alpha)) + 2 * x1 * m * Math.Sin(alpha);
            Assert.Equal(w, gost.GeneralNormalLength.Pinion.Value, 6);

            var din = StandartParametersDinIso.CalculateParamDINISO(d, g);
            var numerical = StandardParametersNumerical.CalculateParamNumerical(d, g);
            // Численный расчёт по построенному профилю: та же нормаль для выбранного им числа зубьев, та же хорда.
            double zwNumerical = numerical.NumberTeethInGeneralNormalForUpperLimit.Pinion.Value;
            double wNumerical = m * Math.Cos(alpha) * (Math.PI * (zwNumerical - 0.5) + 20 * Inv(alpha)) + 2 * x1 * m * Math.Sin(alpha);
            Assert.Equal(wNumerical, numerical.GeneralNormalLength.Pinion, 3);
            Assert.InRange(numerical.LengthChord.Pinion, chord - 1e-3, chord + 1e-3);
            Assert.Equal(chord, din.LengthChord.Pinion, 6);

            var report = new GeometricalAnalysisReport();
            report.WriteData(pair, g);
            var files = new MemoryExporter();
            new ReportGenerator(files).Generate(report);
            Assert.Contains(Utils.ToString(da1, 2), files.Html);
            Assert.Equal("%PDF", Encoding.ASCII.GetString(files.Pdf, 0, 4));
        }

        [Fact]
        public void Gost1643NormsFollowTheGradeAndAUserValueIsKept()
        {
            var document = CylindricalGearingTests.NewSavedDocument();
            var pair = CylindricalGearingTests.SpurPair(document, 20, 40, 2);
            var d = pair.Parameters;
            d.AccuracyAnalysisParameters.GostAccuracyGrade = 7;
            var data = new CalculatedGearData(pair, new MaterialLoader(document));
            var kinematics = data.GearData.AccuracyAnalysisResults.Gost.Gost1643KinematicsNorm;

            // ГОСТ 1643-81, степень 7, m = 2: F_r = 36 мкм (d ≤ 125, табл. 6); F_p по длине дуги L = πd/2 (табл. 7):
            // шестерня d = 40, L = 63 (50…80) → 36 мкм; колесо d = 80, L = 126 (80…160) → 45 мкм.
            Assert.Equal(36, kinematics.ParameterFr.Pinion.Value);
            Assert.Equal(36, kinematics.ParameterFp.Pinion.Value);
            Assert.Equal(45, kinematics.ParameterFp.Gear.Value);

            // Как AccuracyAnalysisHandler: окно результатов загружает нормы и значения пользователя и сохраняет их обратно.
            var results = d.AccuracyAnalysisParameters.Gost.ResultParameters;
            results.ParameterFr.Pinion.UseValue = true;
            results.ParameterFr.Pinion.Value = 50;
            var window = new GostAccuracyAnalysisResults(d, data);
            window.SaveToDialogData(d);
            Assert.True(results.ParameterFr.Pinion.UseValue);
            Assert.Equal(50, results.ParameterFr.Pinion.Value);
            Assert.False(results.ParameterFr.Gear.UseValue);
        }

        private static GearData Loaded(GearPair pair, double torque)
        {
            pair.Parameters.OperatingCharacteristics.SelectedAnalysisParameters = SelectedAnalysisParameters.RevolutionsAndTorque;
            pair.Parameters.OperatingCharacteristics.Torque = new DoubleUnitParameter(torque, StandardUnits.Torque.NewtonMeter);
            return Calculate(pair);
        }

        private static GostOperationalAnalysisData GostStrength(GearPair pair, GearData g)
        {
            return StandardOperationalСharacteristics.CalculateParamGost(pair.Parameters, g, StandardParametersGost.CalculateParam(pair.Parameters, g), StandardValuesLoader.Instance);
        }

        /// <summary>σH0 = ZE ZH Zε Zβ √(Ft / (b d1) · (u + 1) / u), Ft = 2000 T / d1 (ГОСТ 21354, ISO 6336-2); b = 35, d1 = 40, u = 2.</summary>
        private static double NominalContactStress(double zEHEpsilonBeta, double torque)
        {
            return zEHEpsilonBeta * Math.Sqrt(2000 * torque / 40 / (35 * 40) * 3 / 2);
        }

        [Fact]
        public void ContactStressFollowsTheHertzFormulaAndTheSafetyFactorIsTheRatioToTheLimit()
        {
            var pair = Pair(20, 40, 2);
            var gost = GostStrength(pair, Loaded(pair, 20));
            double sigmaH = gost.ContactStressParameter.SigmaH.Pinion.Value;
            double z = gost.CoefficientZE * gost.CoefficientZH * gost.CoefficientZepsilon * gost.CoefficientZbeta;
            // Сталь по стали: ZE = √(E / (2π (1 − ν²))) = 187 при E = 2·10⁵ МПа, ν = 0.3; ZH = √(2 / (sin α cos α)) = 2.495 при α = 20°.
            double steel = pair.Parameters.OperatingCharacteristics.PinionMaterial.ElasticModulus;
            Assert.Equal(Math.Sqrt(steel / (2 * Math.PI * (1 - 0.09))), gost.CoefficientZE, 3);
            Assert.Equal(Math.Sqrt(4 / Math.Sin(40 * Math.PI / 180)), gost.CoefficientZH, 3);
            Assert.Equal(NominalContactStress(z, 20) * Math.Sqrt(gost.CoefficientKH), sigmaH, 6);
            // S_H = σHlim Z_N Z_L Z_R Z_v Z_ω Z_X / σH.
            double limit = gost.SigmaHlim.Pinion * gost.CoefficientZN.Pinion * gost.CoefficientZL.Pinion * gost.CoefficientZR
                * gost.CoefficientZupsilon.Pinion * gost.CoefficientZomega.Pinion * gost.CoefficientZX.Pinion;
            Assert.Equal(limit / sigmaH, gost.ContactStressParameter.SH.Pinion.Value, 6);
            // ГОСТ 21354, табл. 14: улучшение, твёрдость ≤ 350 HB — σHlim = 2 HB + 70; значение пользователя заменяет табличное.
            var gostParameters = pair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
            Assert.Equal(2 * gostParameters.Pinion.SurfaceHardness + 70, gost.SigmaHlim.Pinion, 6);
            gostParameters.ContactStresses.SigmaHlimPair.Pinion.UseValue = true;
            gostParameters.ContactStresses.SigmaHlimPair.Pinion.Set(2 * gost.SigmaHlim.Pinion);
            var user = GostStrength(pair, Loaded(pair, 20));
            Assert.Equal(2 * gost.ContactStressParameter.SH.Pinion.Value, user.ContactStressParameter.SH.Pinion.Value, 6);
            gostParameters.ContactStresses.SigmaHlimPair.Pinion.UseValue = false;
            // Допускаемое при пиковой нагрузке: значение пользователя для контакта заменяет расчётное σHPmax.
            gostParameters.ContactStresses.SigmaHPmaxPair.Pinion.UseValue = true;
            gostParameters.ContactStresses.SigmaHPmaxPair.Pinion.Set(1234);
            Assert.Equal(1234, GostStrength(pair, Loaded(pair, 20)).ContactStressParameter.SigmaHPmax.Pinion, 6);
            gostParameters.ContactStresses.SigmaHPmaxPair.Pinion.UseValue = false;

            // Вдвое больший момент: σH0 в √2 раз больше.
            var twice = GostStrength(pair, Loaded(pair, 40));
            Assert.Equal(Math.Sqrt(2), twice.ContactStressParameter.SigmaH.Pinion.Value / Math.Sqrt(twice.CoefficientKH) / (sigmaH / Math.Sqrt(gost.CoefficientKH)), 6);

            // ISO 6336-2: σH = ZB σH0 √(KA KV KHβ KHα), S_H = σHG / σH.
            var iso = StandardOperationalСharacteristicsIso.CalculateParamIso(pair.Parameters, Loaded(pair, 40), StandardValuesLoader.Instance);
            double isoSigmaH = iso.ContactStressParameter.SigmaH.Pinion.Value;
            double isoNominal = NominalContactStress(iso.FactorZE * iso.FactorZH * iso.FactorZEpsilon * iso.FactorZBeta, 40);
            double k = iso.FactorKAContact * iso.FactorKVContact * iso.FactorKBetaContact * iso.FactorKAlfaContact;
            Assert.Equal(1, iso.FactorZBPinion * isoNominal * Math.Sqrt(k) / isoSigmaH, 6);
            Assert.Equal(iso.SigmaHG.Pinion / isoSigmaH, iso.ContactStressParameter.SH.Pinion.Value, 6);
            // ISO 6336-5, табл. 1, изгиб: V (легированная сталь), MQ, 300 HV — σFlim = 0.425 · 300 + 187; S_F — положительное отношение.
            var isoParameters = pair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Iso;
            isoParameters.Pinion.IsoMaterialsAbbreviation = IsoMaterialsAbbreviation.VAlloySteels;
            isoParameters.BendingCoefficients.ToothFlanksHardness.Pinion.UseValue = true;
            isoParameters.BendingCoefficients.ToothFlanksHardness.Pinion.Value = 300;
            isoParameters.BendingCoefficients.TypeHardnessUnitPinion = TypeHardnessUnit.HV;
            var bending = StandardOperationalСharacteristicsIso.CalculateParamIso(pair.Parameters, Loaded(pair, 40), StandardValuesLoader.Instance);
            Assert.Equal(314.5, bending.SigmaFlim.Pinion, 6);
            Assert.True(bending.BendingStressParameter.SF.Pinion.Value > 0);
            // Окно коэффициентов изгиба: у статического Yɴᴛ своё значение по умолчанию; Yε показан только по DIN 3990.
            var bendingPage = new IsoBendingCoefficientsControls();
            var standard = gostParameters.OperatingStandard;
            bendingPage.LoadFromData(pair.Parameters, bending);
            Assert.Equal(Math.Round(bending.FactorYNTStatic.Pinion, 3), bendingPage.FactorYNTStaticControl.Pinion.DefaultValue);
            Assert.False(bendingPage.FactorYEpsilonControl.NumericControl.IsVisible);
            gostParameters.OperatingStandard = StandaridizedOperatingStandard.Din3990;
            bendingPage.LoadFromData(pair.Parameters, bending);
            Assert.True(bendingPage.FactorYEpsilonControl.NumericControl.IsVisible);
            gostParameters.OperatingStandard = standard;
            // Долговечность по ISO 6336-2/3: на границе статической области (10⁵ циклов для контакта, 10⁴ для изгиба) — статическое значение.
            Assert.Equal(1600, IsoContactStressCalculation.CalculateSigmaHPLonglife(IsoDinSwitch.ISO6336, IsoMaterialsAbbreviation.VCarbonSteels, IsoPitsPermissible.NonPermissible, 1000, 1600, 1e5), 0);
            Assert.Equal(1250, IsoBendingStressCalculation.CalculateSigmaFPLongLife(IsoMaterialsAbbreviation.VCarbonSteels, 500, 1250, 1e4), 0);

            // Отчёт, как StrengthAnalysisReportHandler: значения по умолчанию из расчёта, затем WriteData и FastReport.
            var g = Loaded(pair, 40);
            pair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.AssignGostDefaults(twice);
            var report = new StrengthAnalysisReport(StandardValuesLoader.Instance);
            report.WriteData(pair, g, twice);
            var files = new MemoryExporter();
            new ReportGenerator(files).Generate(report);
            Assert.Contains(Utils.ToString(gost.CoefficientZE, 2), files.Html);
            Assert.Contains(Utils.ToString(g.AnalysisPlotData.ContactStress.Extremum.Y, 2), files.Html);
            Assert.Equal("%PDF", Encoding.ASCII.GetString(files.Pdf, 0, 4));
        }

        [Fact]
        public void OffsetOptimisationLowersTheMaximumContactStress()
        {
            var pair = Pair(18, 40, 2);
            double unshifted = Calculate(pair).AnalysisPlotData.MaximumContactStress;
            pair.Parameters.ShiftModel = ShiftModel.ContactStressOptimisation;
            pair.Parameters.OptimisationInput.MaximumStepNumber = 6;
            pair.Parameters.OptimisationInput.Step = 0.1;

            // Как OptimisationDialogHandler.OnDoWork; число шагов исчерпывается раньше, чем напряжение начинает расти.
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            var optimised = new CalculationOffsetOptimisation(pair, new CalculationOptions { ComputePlots = true }, new OptimisationContext(worker)).Optimize();
            double x1 = optimised.TypeModelData.OffsetFirstObj, x2 = optimised.TypeModelData.OffsetSecondObj;
            double stress = optimised.AnalysisPlotData.MaximumContactStress;
            // Положительное смещение шестерни увеличивает радиусы кривизны в зоне её ножки и снижает σH.
            Assert.InRange(x1, 0.1, 0.6 + 1e-9);
            Assert.True(stress > 0 && stress < unshifted);
            // Смещения, записанные в диалог (ShowCalculatedShifts), дают то же напряжение.
            Assert.Equal(stress, Calculate(ShiftedPair(18, 40, 2, x1, x2)).AnalysisPlotData.MaximumContactStress, 6);
        }

        [Fact]
        public void PlotsFollowTheContactRatioAndPeakAtTheReportedMaximum()
        {
            var pair = Pair(20, 40, 2);
            var g = Loaded(pair, 40);
            var plots = g.AnalysisPlotData;
            Assert.Equal(plots.MaximumContactStress, plots.ContactStress.Points.Max(p => p.Y));
            Assert.Equal(plots.MaximumContactStress, plots.ContactStress.Extremum.Y);
            Assert.Equal(plots.MaximumBendingStress, plots.BendingStress.Points.Max(p => p.Y));

            // Зуб шестерни в зацеплении εα шагов: при n1 = 60 мин⁻¹ и z1 = 20 шаг проходит за tp = 0.05 с.
            // Длина контактной линии прямозубой пары: 2b в зоне двухпарного зацепления, b — в однопарной (её доля 2 − εα).
            double epsilon = g.GearingCoefficients.TransverseGearingCoefficient, tp = 60.0 / 60 / 20;
            var line = plots.ContactLineLength.Points;
            double step = line[1].X - line[0].X;
            Assert.Equal(epsilon * tp, line.Last().X, 4);
            Assert.All(line, p => Assert.Contains(Math.Round(p.Y, 6), new[] { 35.0, 70.0 }));
            Assert.InRange(line.Count(p => Math.Round(p.Y) == 35) * step, (2 - epsilon) * tp - step, (2 - epsilon) * tp + step);
            // Скольжение исчезает в полюсе: отрезок зацепления до полюса √(ra2² − rb2²) − rw2 sin α проходится со скоростью rb1 ω1.
            double alpha = 20 * Math.PI / 180;
            double approach = Math.Sqrt(42 * 42 - Math.Pow(40 * Math.Cos(alpha), 2)) - 40 * Math.Sin(alpha);
            double pitchPointTime = approach / (20 * Math.Cos(alpha) * 2 * Math.PI);
            var slowest = plots.SlipSpeed.Points.OrderBy(p => p.Y).First();
            Assert.InRange(slowest.X, pitchPointTime - step / 2, pitchPointTime + step / 2);
        }

        [Fact]
        public void AnimationTurnsTheGearByTheGearRatioAndDiagnosticsShowTheCalculationMessages()
        {
            var pair = Pair(20, 40, 2);
            var animation = AnimationGearing.NewInstance(plugin, pair);
            var pinion = (Fragment)animation.GearPair.Pinion2D.GetValue();
            var gear = (Fragment)animation.GearPair.Gear2D.GetValue();
            // Как PlotHandler: фрагменты ставятся в выбранное положение зацепления, затем AnimationHandler вращает их по таймеру.
            var g0 = animation.CalculatedGearData.GearData;
            animation.UpdateGearingPosition(g0, g0.AnalysisPlotData.GearingInfo[5]);
            double Turn(double from, double to) => Math.IEEERemainder(to - from, 360);
            void Tick(double milliseconds, bool reverse, double pinionTurn)
            {
                double pinionStart = pinion.Angle.Value, gearStart = gear.Angle.Value;
                CreateGearingCmd.Rotate2DFragments(animation.Document, animation.GearPair, reverse, milliseconds);
                Assert.Equal(pinionTurn, Turn(pinionStart, pinion.Angle.Value), 6);
                Assert.Equal(pinionTurn * 20 / 40, Turn(gearStart, gear.Angle.Value), 6);
            }
            // n1 = 60 мин⁻¹: за 5 мс шестерня поворачивается на 1.8°, колесо — на угол шестерни · z1 / z2; обратный ход — в другую
            // сторону; длинный тик ограничен шестой частью углового шага шестерни (360° / z1 / 6 = 3°).
            Tick(5, false, -1.8);
            Tick(5, true, 1.8);
            Tick(50, false, -3);

            // Как ShowIntermediateGearData: сообщения расчёта — в диагностику документа, при пересчёте прежние убираются.
            var document = CylindricalGearingTests.NewSavedDocument();
            var diagnostics = new DiagnosticsHandler(document);
            diagnostics.UpdateMessages(g0);
            Assert.Empty(g0.GearingIntersections);
            Assert.Equal(0, document.Diagnostics.Count);
            // z = 10, x = 1.5: толщина зуба на окружности выступов sa = da (s / d + inv α − inv αa) < 0 — заострение, расчёт блокируется.
            var pointed = Calculate(ShiftedPair(10, 40, 2, 1.5, 0));
            diagnostics.UpdateMessages(pointed);
            var message = Assert.Single(document.Diagnostics.AsEnumerable());
            Assert.Equal(DiagnosticsMessageType.Error, message.Type);
            Assert.Equal(ResultMessage.InvalidToothPointing.Message, message.Text);
            // Межосевое расстояние меньше m (z1 + z2) / 2 при x = 0: зубья входят друг в друга.
            var close = Pair(20, 40, 2);
            close.Parameters.UseUserCenterDistance = true;
            close.Parameters.UserCenterDistance.Set(new DoubleParameter(58.5));
            var interfering = Calculate(close);
            Assert.NotEmpty(interfering.GearingIntersections);
            diagnostics.UpdateMessages(interfering);
            message = Assert.Single(document.Diagnostics.AsEnumerable());
            Assert.Equal(Properties.Resources.IDS_Intersections, message.Text);
            diagnostics.ClearMessages();
            Assert.Equal(0, document.Diagnostics.Count);
        }
    }
}
