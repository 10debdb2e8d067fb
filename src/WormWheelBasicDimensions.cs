using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Основные размеры пары червяк-колесо
    /// </summary>
    internal class WormWheelBasicDimensions
    {
        /// <summary>
        /// Base-cylinder values that apply only to profile type I.
        /// </summary>
        internal class OnlyForTypeIParam
        {
            /// <summary>
            /// Угол подъема линии витка червяка на основном цилиндре gammab1
            /// </summary>
            public double BaseLeadAngleForIProfile_gammab1 { get; set; }

            /// <summary>
            /// Диаметр основного цилиндра червяка db1
            /// </summary>
            public double BaseDiameterForIProfile_db1 { get; set; }

            /// <summary>
            /// Основной нормальный шаг червяка pbn1
            /// </summary>
            public double BaseNormalPitch_pbn1 { get; set; }
        }
        /// <summary>
        /// Pair properties start as new instances, so callers can assign their members without
        /// allocating first.
        /// </summary>
        internal class DiametersParam
        {
            /// <summary>
            /// Делительный диаметр
            /// </summary>
            public WormDoublePair ReferenceDiameter_dm { get; set; } = new WormDoublePair();

            /// <summary>
            /// Диаметры вершин da
            /// </summary>
            public WormDoublePair TipDiameter_da { get; set; } = new WormDoublePair();

            /// <summary>
            /// Диаметры впадин df
            /// </summary>
            public WormDoublePair RootDiameter_df { get; set; } = new WormDoublePair();

            /// <summary>
            /// Наружный диаметр колеса
            /// </summary>
            public double OutsideDiameter_de2 { get; set; }

            /// <summary>
            /// Предельный наружный диаметр червячного колеса de2 max
            /// </summary>
            public double OutsideDiameterMax_de2max { get; set; }

            /// <summary>
            /// Предельный наружный диаметр червячного колеса de2 min
            /// </summary>
            public double OutsideDiameterMin_de2min { get; set; }




        }
        /// <summary>
        /// Depth values of the worm and the wheel. The pairs are pre-created for the same reason as
        /// in DiametersParam.
        /// </summary>
        internal class ToothDepthParam
        {
            /// <summary>
            ///Высота зуба h
            /// </summary>
            public WormDoublePair ReferenceToothDepth_h { get; set; } = new WormDoublePair();

            /// <summary>
            /// Высота головки зуба ham
            /// </summary>
            public WormDoublePair ReferenceAddendum_ham { get; set; } = new WormDoublePair();

            /// <summary>
            /// Высота ножки зуба hfm
            /// </summary>
            public WormDoublePair ReferenceDedendum_hfm { get; set; } = new WormDoublePair();

            /// <summary>
            /// Высота головки зуба колеса he2
            /// </summary>
            public double OutsideAddendumWheel_he2 { get; set; }
        }
        /// <summary>
        /// Filled by ThicknessParamCalc. Axial and normal values differ by a factor of cos(gamma).
        /// </summary>
        internal class ThicknessParam
        {
            /// <summary>
            /// Осевая толщина витка на делительном цилиндре smx1
            /// </summary>
            public double ReferenceAxialThreadThickness_smx1 { get; set; }

            /// <summary>
            /// Осевая ширина впадины на делительном цилиндре emx1
            /// </summary>
            public double ReferenceAxialSpaceWidth_emx1 { get; set; }

            /// <summary>
            /// Нормальная толщина витка sn1
            /// </summary>
            public double NormalThreadThickness_sn1 { get; set; }

            /// <summary>
            /// Нормальная ширина впадины en1
            /// </summary>
            public double NormalSpaceWidth_en1 { get; set; }

            /// <summary>
            /// Торцовая толщина зуба колеса на делительном цилиндре sm2
            /// </summary>
            public double ReferenceTransverseToothThickness_sm2 { get; set; }

            /// <summary>
            /// Торцовая ширина впадины колеса на делительном цилиндре em2
            /// </summary>
            public double ReferenceTransverseSpaceWidth_em2 { get; set; }

            /// <summary>
            /// Нормальная толщина зуба колеса sn2
            /// </summary>
            public double NormalToothThickness_sn2 { get; set; }

            /// <summary>
            /// Осевой боковой зазор
            /// </summary>
            public double AxialBacklash { get; set; }

            /// <summary>
            /// Нормальный боковой зазор jn1
            /// </summary>
            public double NormalBacklash { get; set; }
        }
        /// <summary>
        /// Face widths plus the static helpers that derive them from the diameters.
        /// </summary>
        internal class FaceWidthParam
        {
            /// <summary>
            /// Ширина венца червяка
            /// </summary>
            public double WormFaceWidth_b1 { get; set; }

            /// <summary>
            /// Ширина венца червяка минимальная
            /// </summary>
            public double WormFaceWidthMin_b1min { get; set; }

            /// <summary>
            /// Ширина обода червячного колеса
            /// </summary>
            public double WheelRimWidth_b2R { get; set; }

            /// <summary>
            /// Rim width depends on the standard. Any standard other than the two handled returns
            /// 0, and a negative radicand gives NaN.
            /// </summary>
            public static double WheelFaceWidth_b2RByOutsideDiameter_de2(WormCalcStandard calcStandard, double centreDistance_a, double rootDiameterWheel_df2, double outsideDiameter_de2, double referenceDiameter_dm1)
            {
                var b2R = 0.0;
                // Example: a = 100, df2 = 150, de2 = 176 gives sqrt(2500 - 576), about 43.9.
                if (calcStandard == WormCalcStandard.Gost19650) { b2R = Math.Sqrt(Math.Pow(2 * centreDistance_a - rootDiameterWheel_df2, 2) - Math.Pow(2 * centreDistance_a - outsideDiameter_de2, 2)); }
                // A chord of the circle of radius dm1/2 at distance a - de2/2 from its centre.
                // Example: dm1 = 40, a = 100, de2 = 176 gives 2*sqrt(400 - 144) = 32.
                if (calcStandard == WormCalcStandard.Din3975) { b2R = 2 * Math.Sqrt(Math.Pow(0.5 * referenceDiameter_dm1, 2) - Math.Pow(centreDistance_a - 0.5 * outsideDiameter_de2, 2)); }
                return b2R;
            }

            /// <summary>
            /// Both branches are algebraically equal, because 2*sqrt((de2/2)^2 - (a - da1/2)^2) =
            /// sqrt(de2^2 - (2a - da1)^2). Only the rounding differs.
            /// </summary>
            public static double WormFaceWidth_b1Calc(WormCalcStandard calcStandard, double centreDistance_a, double tipDiameterWorm_da1, double outsideDiameter_de2)
            {
                var result = 0.0;
                // Example: de2 = 176, a = 100, da1 = 48 gives sqrt(30976 - 23104), about 88.7.
                if (calcStandard == WormCalcStandard.Gost19650) { result = Math.Sqrt(Math.Pow(outsideDiameter_de2, 2) - Math.Pow(2 * centreDistance_a - tipDiameterWorm_da1, 2)); }
                if (calcStandard == WormCalcStandard.Din3975) { result = 2 * Math.Sqrt(Math.Pow(0.5 * outsideDiameter_de2, 2) - Math.Pow(centreDistance_a - 0.5 * tipDiameterWorm_da1, 2)); }
                return result;
            }
        }
        /// <summary>
        /// Centre distance together with pitch diameters and tip clearances of the pair.
        /// </summary>
        internal class MeshingParam
        {
            /// <summary>
            /// Межосевое расстояние
            /// </summary>
            public double CentreDistance_a { get; set; }

            /// <summary>
            /// Начальный диаметр dw
            /// </summary>
            public WormDoublePair PitchDiameter_dw { get; set; } = new WormDoublePair();

            /// <summary>
            /// Радиальный зазор c
            /// </summary>
            public WormDoublePair TipClearance_c { get; set; } = new WormDoublePair();


        }

        /// <summary>
        /// Угол наклона зубьев червячного колеса β
        /// </summary>
        public double ReferenceHelixAngle_betam1 { get; set; }

        /// <summary>
        /// Теоретическая толщина витка червяка и впадины колеса на начальных цилиндрах
        /// </summary>
        public static ThicknessParam ThicknessParamCalc(double axialPitch_px1, double referenceLeadAngle_gammam1, double threadThicknessCoefficientWorm_starSmx1, double axialBacklash, bool byTolerance, WormDoublePair toothThicknessTolerance)
        {
            // gamma is in radians. NormalToothThickness_sn2 and NormalBacklash are set only when
            // byTolerance, otherwise they stay 0.
            var result = new ThicknessParam();
            result.ReferenceAxialThreadThickness_smx1 = threadThicknessCoefficientWorm_starSmx1 * axialPitch_px1;
            // Example: px1 = 12.566 and a coefficient of 0.5 give smx1 = emx1 = 6.283.
            result.ReferenceAxialSpaceWidth_emx1 = axialPitch_px1 - result.ReferenceAxialThreadThickness_smx1;
            // Keeps the space width from before the worm tolerance. The wheel thickness below is
            // based on it, so the worm tolerance does not shift the wheel tooth.
            var emx1 = result.ReferenceAxialSpaceWidth_emx1;
            result.NormalThreadThickness_sn1 = result.ReferenceAxialThreadThickness_smx1 * Math.Cos(referenceLeadAngle_gammam1);
            if (byTolerance){
                // The tolerance is added in the normal section and then converted back to axial
                // through cos(gamma).
                result.NormalThreadThickness_sn1 += toothThicknessTolerance.Worm;
                result.ReferenceAxialThreadThickness_smx1 = result.NormalThreadThickness_sn1 / Math.Cos(referenceLeadAngle_gammam1);
                result.ReferenceAxialSpaceWidth_emx1 = axialPitch_px1 - result.ReferenceAxialThreadThickness_smx1;
            }
            // When byTolerance, this uses the adjusted axial space width.
            result.NormalSpaceWidth_en1 = result.ReferenceAxialSpaceWidth_emx1 * Math.Cos(referenceLeadAngle_gammam1);
            // Continuing the example, a backlash of 0.1 gives sm2 = 6.183 and em2 = 12.566 - 6.183
            // = 6.383.
            result.ReferenceTransverseToothThickness_sm2 = result.ReferenceAxialSpaceWidth_emx1 - axialBacklash;
            if (byTolerance){
                // Discards the value just computed and restarts from the untoleranced worm space.
                result.ReferenceTransverseToothThickness_sm2 = emx1 - axialBacklash;
                result.NormalToothThickness_sn2 = result.ReferenceTransverseToothThickness_sm2 * Math.Cos(referenceLeadAngle_gammam1);
                result.NormalToothThickness_sn2 += toothThicknessTolerance.Wheel;
                result.ReferenceTransverseToothThickness_sm2 =  result.NormalToothThickness_sn2 / Math.Cos(referenceLeadAngle_gammam1);
            }
            result.ReferenceTransverseSpaceWidth_em2 = axialPitch_px1 - result.ReferenceTransverseToothThickness_sm2;
            result.AxialBacklash = axialBacklash;
            if (byTolerance){
                // Recomputed from the adjusted worm space and wheel tooth, so the result reflects
                // both tolerances rather than the passed-in backlash.
                result.AxialBacklash = result.ReferenceAxialSpaceWidth_emx1 - result.ReferenceTransverseToothThickness_sm2;
                result.NormalBacklash = result.AxialBacklash * Math.Cos(referenceLeadAngle_gammam1);
            }
            return result;
        }

        /// <summary>
        /// Нормальный угол зацепления
        /// </summary>
        public double NormalPressureAngle_alfan { get; set; }

        /// <summary>
        /// Параметры основного цилиндра червяка для профиля типа I
        /// </summary>
        public OnlyForTypeIParam OnlyForTypeI { get; set; } = new OnlyForTypeIParam();

        /// <summary>
        /// Параметры диаметров колеса и червяка
        /// </summary>
        public DiametersParam Diameters { get; set; } = new DiametersParam();

        /// <summary>
        /// Размеры и толщины червяка и колеса
        /// </summary>
        public ThicknessParam Thickness { get; set; } = new ThicknessParam();

        /// <summary>
        /// Высоты зубьев червяка и колеса
        /// </summary>
        public ToothDepthParam ToothDepth { get; set; } = new ToothDepthParam();

        /// <summary>
        /// Радиус окружности ребра колеса rg2
        /// </summary>
        public double ThroatFormRadius_rg2 { get; set; }

        /// <summary>
        /// Предельный радиус окружности ребра колеса rg2 min
        /// </summary>
        public double ThroatFormRadiusMin_rg2min { get; set; }

        /// <summary>
        /// Ширина витка для червяка/зуба для колеса
        /// </summary>
        public FaceWidthParam FaceWidth { get; set; } = new FaceWidthParam();

        /// <summary>
        /// Параметры зацепления червячной передачи
        /// </summary>
        public MeshingParam Meshing { get; set; } = new MeshingParam();

    }


}
