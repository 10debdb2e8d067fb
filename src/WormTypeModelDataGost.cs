using System.Windows.Controls;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс модельных данных, определяющих тип червяка согласно ГОСТу
    /// </summary>
    internal class WormTypeModelDataGost
    {
        /// <summary>
        /// Тип профиля червяка согласно ГОСТу
        /// </summary>
        public WormProfilesTypeGost WormProfilesType
        {
            get;
            set;
        }
        /// <summary>
        /// Осевой модуль червяка
        /// </summary>
        public double AxialModule_m
        {
            get;
            set;
        }
        /// <summary>
        /// Способ задания передаточного отношения
        /// </summary>
        public WormRatioInputType RatioModel
        {
            get;
            set;
        }
        /// <summary>
        /// Передаточное число
        /// </summary>
        public double GearRatio_u
        {
            get;
            set;
        }
        /// <summary>
        /// Межосевое расстояние
        /// </summary>
        public double CenterDistance_aw
        {
            get;
            set;
        }
        /// <summary>
        /// Коэффициент смещения червяка
        /// </summary>
        public double ShiftCoefficien_x
        {
            // Not kept in sync with CenterDistance_aw. Use the static helpers below to convert
            // between the two.
            get;
            set;
        }
        /// <summary>
        /// Способ задания относительных параметров исходного контура
        /// </summary>
        public BasicRelativeParametersInputTypeGost BasicRelativeParametersInputType
        {
            get;
            set;
        }
        /// <summary>
        /// Коэффициент диаметра червяка
        /// </summary>
        public double DiameterQuotient_q1
        {
            get;
            set;
        }
        /// <summary>
        /// Возвращает коэффициент смещения по межосевому расстоянию
        /// </summary>
        public static double ShiftByCenterDistance(double axialModule_m, double centerDistance_aw, double teethNumberWheel_z2, double diameterQuotient_q1)
        {
            // x = aw / m - (z2 + q) / 2. With m 4, aw 100, z2 40 and q 10, this gives 25 - 25 = 0.
            // A module of 0 gives an infinite or NaN result.
            return centerDistance_aw / axialModule_m - 0.5 * (teethNumberWheel_z2 + diameterQuotient_q1);
        }
        /// <summary>
        /// Возвращает межосевое расстояние по коэффициенту смещения
        /// </summary>
        public static double CenterDistanceByShift(double axialModule_m, double shiftCoefficien_x, double teethNumberWheel_z2, double diameterQuotient_q1)
        {
            // The inverse of the method above: aw = (z2 + q + 2x) m / 2. With x 0.5 this gives 0.5
            // * 51 * 4 = 102, and 102 converts back to x = 0.5.
            return 0.5 * (teethNumberWheel_z2 + diameterQuotient_q1 + 2.0 * shiftCoefficien_x) * axialModule_m;
        }
        /// <summary>
        /// Число витков червяка и число зубьев червячного колеса
        /// </summary>
        public WormDoublePair TeethNumber_z
        {
            get;
            set;
        } = new WormDoublePair();
        /// <summary>
        /// Параметры исходного червяка согласно ГОСТу
        /// </summary>
        public WormTypeModelDataGost.BasicRackParameters BasicRack
        {
            get;
            set;
        } = new WormTypeModelDataGost.BasicRackParameters();
        /// <summary>
        /// Параметры шлифовального круга для червяка
        /// </summary>
        public WormTypeModelData.ToolParameters.GrindingWheelForWormParam ToolWheel
        {
            get;
            // Reuses the grinding-wheel parameter type nested in WormTypeModelData instead of a
            // separate GOST type.
            set;
        } = new WormTypeModelData.ToolParameters.GrindingWheelForWormParam();

        /// <summary>
        /// Класс, содержащий параметры исходного червяка согласно ГОСТу
        /// </summary>
        internal class BasicRackParameters
        {
            /// <summary>
            /// Коэффициент высоты головки исходного червяка согласно ГОСТу
            /// </summary>
            public double AddendumCoefficient_star_ha1
            {
                // Defaults are addendum coefficient 1.0, curvature coefficient 5.0 and dedendum
                // coefficient 1.0. The pressure angle and the last three coefficients have no
                // default and start at 0.
                get;
                set;
            } = 1.0;
            /// <summary>
            /// Радиальный зазор для червяка и червячного колеса
            /// </summary>
            public WormDoublePair RadialGap_c
            {
                get;
                // The radial gap is a worm/wheel pair that starts at zero for both.
                set;
            } = new WormDoublePair();
            /// <summary>
            /// Безразмерный коэффициент радиуса кривизны исходного червяка
            /// </summary>
            public double CurvatureRadius_star_ro0
            {
                get;
                set;
            } = 5.0;
            /// <summary>
            /// Входной параметр - коэффициент высоты ножки исходного контура
            /// </summary>
            public double DedendumCoefficient_star_hf1
            {
                get;
                set;
            } = 1.0;
            /// <summary>
            /// Угол профиля исходного червяка согласно ГОСТу
            /// </summary>
            public double PressureAngle_Alfa
            {
                get;
                set;
            }
            /// <summary>
            /// Входной параметр, обозначающий коэффициент полной высоты исходного контура по ГОСТу
            /// </summary>
            public double WholeDepthCoefficient_star_h1
            {
                get;
                set;
            }
            /// <summary>
            /// Входной параметр, обозначающий коэффициент толщины зуба исходного контура по ГОСТу
            /// </summary>
            public double ThicknessCoeff_star_s
            {
                get;
                set;
            }
            /// <summary>
            /// Входной параметр, обозначающий коэффициент радиуса галтели по ГОСТу
            /// </summary>
            public double CurvatureCoeff_star_rof1
            {
                get;
                set;
            }
        }
    }
}
