using System;
using SelroLia.Gears.Plugin.Worm;
using SelroLia.Model.Model2D;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Holds the geometric parameters of a worm pair, grouped into nested classes. Every group
    /// property starts with a new instance, so a fresh object never has a null group unless one is
    /// set to null later. Clone is the only deep copy, and it lists every value by hand.
    /// </summary>
    internal class WormStandardGeometricalParameters: ICloneable
    {
        /// <summary>
        /// Модуль
        /// </summary>
        internal class StandardModule
        {
            /// <summary>
            /// Осевой модуль [мм]
            /// </summary>
            public double AxialModule_mx1 { get; set; }

            /// <summary>
            /// Нормальный модуль [мм]
            /// </summary>
            public double NormalModule_mn { get; set; }

            /// <summary>
            /// Торцевой модуль [мм]
            /// </summary>
            public double TransverseModule_mt2 { get; set; }
        }

        public StandardModule Module { get; set; } = new StandardModule();

        /// <summary>
        /// Шаг
        /// </summary>
        internal class StandardPitch
        {
            /// <summary>
            /// Осевой шаг [мм]
            /// </summary>
            public double AxialPitch_px1 { get; set; }

            /// <summary>
            /// Нормальный шаг [мм]
            /// </summary>
            public double NormalPitch_pn1 { get; set; }
            
            /// <summary>
            /// Торцевой шаг [мм]
            /// </summary>
            public double TransversePitch_pt2 { get; set; }

            /// <summary>
            /// Основной нормальный шаг [мм]
            /// </summary>
            public double BaseNormalPitch_pbn1 { get; set; }

            /// <summary>
            /// Ход [мм]
            /// </summary>
            public double Lead_pz1 { get; set; }

            /// <summary>
            /// Удельный ход [мм]
            /// </summary>
            public double UnitLead_pzu1 { get; set; }

            /// <summary>
            /// Коэффициент диаметра червяка []
            /// </summary>
            public double DiameterQuotient_q1 { get; set; }
        }

        public StandardPitch Pitch { get; set; } = new StandardPitch();

        /// <summary>
        /// Holds one value for the wheel and one for the worm. Clone copies the Wheel and Worm
        /// members one at a time.
        /// </summary>
        public WormDoublePair TeethNumber_z { get; set; } = new WormDoublePair();

        /// <summary>
        /// Углы
        /// </summary>
        internal class StandardAngle
        {
            /// <summary>
            /// Начальный делительный угол подъёма червяка [рад]
            /// </summary>
            public double ReferenceLeadAngle_gammam1 { get; set; }

            /// <summary>
            /// Начальный угол наклона зуба червячного колеса [рад]
            /// </summary>
            public double ReferenceHelixAngle_betam1 { get; set; }

            /// <summary>
            /// Нормальный угол исходного контура [рад]
            /// </summary>
            public double NormalPressureAngle_alfan { get; set; }

            /// <summary>
            /// Торцевой угол исходного контура [рад]
            /// </summary>
            public double TransversePressureAngle_alfat { get; set; }

            /// <summary>
            /// Основной делительный угол подъёма червяка в сечении N-N [рад]
            /// </summary>
            public double BaseLeadAngleForIProfile_gammab1 { get; set; }
        }

        public StandardAngle Angle { get; set; } = new StandardAngle();

        /// <summary>
        /// Inherits the five fields of StandardAngle and adds three tool and lead angles, eight
        /// values in all.
        /// </summary>
        internal class StandardAngleInDg : StandardAngle
        {
            public double ToolNormalPressureAngle_alfa0n { get; set; }

            public double ToolTransversePressureAngle_alfa0t { get; set; }
            /// <summary>
            /// Начальный угол подъёма произвольного витка [рад]
            /// </summary>
            public double ReferenceLeadAngle_gamma0 { get; set; }
        }

        /// <summary>
        /// This is a separate instance from Angle, and the inherited fields are stored twice.
        /// Writing Angle.NormalPressureAngle_alfan never changes
        /// AngleInDg.NormalPressureAngle_alfan, so each must be set and copied on its own.
        /// </summary>
        public StandardAngleInDg AngleInDg { get; set; } = new StandardAngleInDg();

        /// <summary>
        /// Диаметры и радиусы
        /// </summary>
        internal class StandardDiameterAndRadius
        {
            /// <summary>
            /// Начальный диаметр [мм]
            /// </summary>
            public WormDoublePair ReferenceDiameter_dm { get; set; } = new WormDoublePair();

            /// <summary>
            /// Диаметр вершин зубьев [мм]
            /// </summary>
            public WormDoublePair TipDiameter_da { get; set; } = new WormDoublePair();

            /// <summary>
            /// Диаметр впадин зубьев [мм]
            /// </summary>
            public WormDoublePair RootDiameter_df { get; set; } = new WormDoublePair();

            /// <summary>
            /// Явный делительный диаметр [мм]
            /// </summary>
            public WormDoublePair PitchDiameter_dw { get; set; } = new WormDoublePair();

            /// <summary>
            /// Наружный диаметр червячного колеса [мм]
            /// </summary>
            public StandardizedParameter OutsideDiameter_de2 { get; set; } = new StandardizedParameter();

            /// <summary>
            /// Радиус впадин боковой поверхности [мм]
            /// </summary>
            public StandardizedParameter ThroatFormRadius_rg2 { get; set; } = new StandardizedParameter();

            /// <summary>
            /// Основной диаметр для I-профиля червяка [мм]
            /// </summary>
            public double BaseDiameterForIProfile_db1 { get; set; }
        }

        public StandardDiameterAndRadius DiameterAndRadius { get; set; } = new StandardDiameterAndRadius();

        /// <summary>
        /// Размеры
        /// </summary>
        internal class StandardDepth
        {
            /// <summary>
            /// Высота зуба колеса над начальной прямой [мм]
            /// </summary>
            public double OutsideAddendumWheel_he2 { get; set; }

            /// <summary>
            /// Высота зуба [мм]
            /// </summary>
            public WormDoublePair ReferenceToothDepth_h { get; set; } = new WormDoublePair();

            /// <summary>
            /// Высота головки зуба [мм]
            /// </summary>
            public WormDoublePair ReferenceAddendum_ham { get; set; } = new WormDoublePair();

            /// <summary>
            /// Высота ножки зуба [мм]
            /// </summary>
            public WormDoublePair ReferenceDedendum_hfm { get; set; } = new WormDoublePair();

            /// <summary>
            /// Радиальный зазор [мм]
            /// </summary>
            public WormDoublePair TipClearance_c { get; set; } = new WormDoublePair();
        }

        public StandardDepth Depth { get; set; } = new StandardDepth();

        /// <summary>
        /// Размеры, определяющие толщину зуба 
        /// </summary>
        internal class StandardThickness
        {
            /// <summary>
            /// Торцевая (окружная) толщина зуба на делительном цилиндре  [мм]
            /// </summary>
            public double ReferenceTransverseToothThickness_sm2 { get; set; }

            /// <summary>
            /// Торцевая (окружная) ширина впадины на делительном цилиндре [мм]
            /// </summary>
            public double ReferenceTransverseSpaceWidth_em2 { get; set; }

            /// <summary>
            /// Осевая (окружная) толщина витка червяка на делительном цилиндре [мм]
            /// </summary>
            public double ReferenceAxialThreadThickness_smx1 { get; set; }

            /// <summary>
            /// Осевая (окружная) ширина впадины червяка на делительном цилиндре [мм]
            /// </summary>
            public double ReferenceAxialSpaceWidth_emx1 { get; set; }

            /// <summary>
            /// Коэффициент смещения для впадины червяка []
            /// </summary>
            public StandardizedParameter ProfileShiftCoefficientWorm_x { get; set; } = new StandardizedParameter();

            /// <summary>
            /// Полная толщина витка фрезы-червяка [мм]
            /// </summary>
            public double NormalThreadThickness_sn1 { get; set; }

            /// <summary>
            /// Нормальная ширина впадины фрезы-червяка [мм]
            /// </summary>
            public double NormalSpaceWidth_en1 { get; set; }

            /// <summary>
            /// Коэффициент смещения зубчатого венца червячного колеса []
            /// </summary>
            public double ProfileShiftCoefficientWheel_x2 { get; set; }

            /// <summary>
            /// Осевой боковой зазор червячной передачи [мм]
            /// </summary>
            public double AxialBacklash { get; set; }

            /// <summary>
            /// Коэффициент толщины витка червяка []
            /// </summary>
            public double ThreadThicknessCoefficientWorm_starSmx1 { get; set; }
        }

        public StandardThickness Thickness { get; set; } = new StandardThickness();

        /// <summary>
        /// Ширина зубчатого венца
        /// </summary>
        internal class FaceWidthParam
        {
            /// <summary>
            /// Длина нарезанной части червяка [мм]
            /// </summary>
            public StandardizedParameter WormFaceWidth_b1 { get; set; } = new StandardizedParameter();

            /// <summary>
            /// Ширина зубчатого венца червячного колеса [мм]
            /// </summary>
            public StandardizedParameter WheelRimWidth_b2R { get; set; } = new StandardizedParameter();

            /// <summary>
            /// FaceWidthParam has no property of this type. No instance of this class carries big
            /// chamfer values, and Clone copies none.
            /// </summary>
            internal class WheelChamferParam
            {
                /// <summary>
                /// Угол большой фаски [рад]
                /// </summary>
                public double BigChamferAngle_phi2 { get; set; }

                /// <summary>
                /// Длина большой фаски [мм]
                /// </summary>
                public double BigChamferLength_b_phi2 { get; set; }
            }

            /// <summary>
            /// Фаска зуба червячного колеса && нарезанной части червяка
            /// </summary>
            internal class WormWheelChamferParam
            {
                /// <summary>
                /// Фаска боковой кромки
                /// </summary>
                public bool IsChamfer { get; set; }

                internal class ChamferParam
                {
                    /// <summary>
                    /// Величина первого смещения [мм]
                    /// </summary>
                    public double Offset1 { get; set; }

                    /// <summary>
                    /// Величина второго смещения [мм]
                    /// </summary>
                    public double Offset2 { get; set; }
                }

                /// <summary>
                /// Левая фаска
                /// </summary>
                public ChamferParam LeftChamfer { get; set; } = new ChamferParam();

                /// <summary>
                /// Правая фаска
                /// </summary>
                public ChamferParam RightChamfer { get; set; } = new ChamferParam();
            }

            /// <summary>
            /// WheelChamfer and WormChamfer are two independent instances of the same type. Each
            /// holds its own IsChamfer flag and its own left and right offsets.
            /// </summary>
            public WormWheelChamferParam WheelChamfer { get; set; } = new WormWheelChamferParam();

            public WormWheelChamferParam WormChamfer { get; set; } = new WormWheelChamferParam();
        }

        public FaceWidthParam FaceWidth { get; set; } = new FaceWidthParam();

        /// <summary>
        /// Специальный инструмент
        /// </summary>
        internal class SpecialTool
        {
            /// <summary>
            /// Нормальный угол исходного контура фрезы-червяка [рад]
            /// alfa0n
            /// </summary>
            public double ToolNormalPressureAngle_alfa0n { get; set; }

            /// <summary>
            /// Торцевой угол исходного контура фрезы-червяка [рад]
            /// alfa0t
            /// </summary>
            public double ToolTransversePressureAngle_alfa0t { get; set; }

            /// <summary>
            /// Диаметр вершин зубьев шлифовального круга [мм]
            /// </summary>
            public double TipDiameter_DGa { get; set; }

            /// <summary>
            /// Материал круга, материал галтели круга ro_GM
            /// </summary>
            public double CurvatureRadius_roGm { get; set; }

            /// <summary>
            /// Межосевое расстояние станка для шлифовки (Дополнительный диаметр круг-червяк) [мм]
            /// </summary>
            public double GrindingWheelCentreDistance_a0 { get; set; }

            /// <summary>
            /// Номинальный радиус шлифовального круга [мм]
            /// </summary>
            public double GrindingWheelNominalRadius_RGm { get; set; }

            /// <summary>
            /// Радиус (начальный делительный) режущей части червячной модульной фрезы [мм]
            /// </summary>
            public double WormToolСuttingRadius_ra0 { get; set; }
        }

        public SpecialTool Tool { get; set; } = new SpecialTool();

        /// <summary>
        /// Исходный контур червячных передач
        /// </summary>
        internal class BasicRackParam
        {
            /// <summary>
            /// Коэффициент высоты головки цилиндрических передач с эвольвентным начальным контуром 
            /// </summary>
            public WormDoublePair AddendumCoefficient_star_ham { get; set; } = new WormDoublePair();

            /// <summary>
            /// Коэффициент высоты ножки цилиндрических передач с эвольвентным начальным контуром 
            /// </summary>
            public WormDoublePair DedendumCoefficient_star_hfm { get; set; } = new WormDoublePair();
        }

        public BasicRackParam BasicRack { get; set; } = new BasicRackParam();

        /// <summary>
        /// Исходный контур ГОСТ 19036-94
        /// </summary>
        internal class BasicRackGostParam
        {
            /// <summary>
            /// Угол профиля исходного контура передачи (альфа)
            /// </summary>
            public double PressureAngle_Alfa { get; set; }

            /// <summary>
            /// Коэффициент высоты головки зуба исходного контура
            /// </summary>
            public double AddendumCoeff_star_ha1 { get; set; }

            /// <summary>
            /// Коэффициент высоты ножки зуба исходного контура
            /// </summary>
            public double DedendumCoeff_star_hf1 { get; set; }

            /// <summary>
            /// Коэффициент высоты зуба исходного контура
            /// </summary>
            public double DepthCoeff_star_h1 { get; set; }

            /// <summary>
            /// Коэффициент толщины исходного контура
            /// </summary>
            public double ThicknessCoeff_star_s { get; set; }

            /// <summary>
            /// Коэффициент граничной высоты головки зуба исходного контура
            /// </summary>
            public double CurvatureCoeff_star_rof1 { get; set; }

            /// <summary>
            /// Радиальный зазор в зацеплении исходного контура 
            /// </summary>
            public WormDoublePair RadialGapCoef_star_c { get; set; } = new WormDoublePair();

            /// <summary>
            /// Коэффициент радиуса закругления вершин зубьев реечного инструмента, исходя из учета износа в начале работы           
            /// </summary>
            public double CurvatureCoeff_star_ro0 { get; set; }
        }

        public BasicRackGostParam BasicRackGost { get; set; } = new BasicRackGostParam();

        /// <summary>
        /// Исходный рейка инструмента
        /// </summary>
        internal class ToolBasicRackGostParam : BasicRackGostParam
        {
            /// <summary>
            /// Виртуальное число зубьев реечного инструмента
            /// </summary>
            public double TeethNumber_z10 { get; set; }

            /// <summary>
            /// Модуль инструмента
            /// </summary>
            public double Module_m0 { get; set; }

            /// <summary>
            /// Коэффициент диаметра червяка инструмента
            /// </summary>
            public double DiameterQuotient_q0 { get; set; }

            /// <summary>
            /// Начальный угол подъёма канавок инструмента
            /// </summary>
            public double ReferenceLeadAngle_gamma0 { get; set; }
        }

        /// <summary>
        /// Inherits every field of BasicRackGostParam and adds z10, m0, q0 and gamma0. It is a
        /// separate instance from BasicRackGost, so the shared coefficients can differ between the
        /// gear's rack and the tool's rack.
        /// </summary>
        public ToolBasicRackGostParam ToolGost { get; set; } = new ToolBasicRackGostParam();

        /// <summary>
        /// Предельные значения параметров
        /// </summary>
        internal class InputLimitsParam
        {
            /// <summary>
            /// Наружный диаметр червячного колеса максимальное предельное отклонение [мм]
            /// </summary>
            public double OutsideDiameterMax_de2max { get; set; }

            /// <summary>
            /// Наружный диаметр червячного колеса минимальное предельное отклонение [мм]
            /// </summary>
            public double OutsideDiameterMin_de2min { get; set; }

            /// <summary>
            /// Радиус впадин боковой поверхности минимальное предельное отклонение [мм]
            /// </summary>
            public double ThroatFormRadiusMin_rg2min { get; set; }

            /// <summary>
            /// Длина нарезанной части червяка минимальные предельное отклонение [мм]
            /// </summary>
            public double WormFaceWidthMin_b1min { get; set; }

            /// <summary>
            /// Ширина зубчатого венца червячного колеса максимальные предельное отклонение [мм]
            /// </summary>
            public double WheelFaceWidthMax_b2Hmax { get; set; }

            /// <summary>
            /// Ширина зубчатого венца червячного колеса минимальные предельное отклонение [мм]
            /// </summary>
            public double WheelFaceWidthMin_b2Hmin { get; set; }

            /// <summary>
            /// Ширина зубчатого венца червячного колеса минимальные для рельса отклонение [мм]
            /// </summary>
            public double WheelRimWidthMin_b2Rmin { get; set; }
        }

        /// <summary>
        /// Профили
        /// </summary>
        internal class ProfileParam
        {
            /// <summary>
            /// АИН
            /// </summary>
            internal class AINProfilesParam
            {
                /// <summary>
                /// Коэффициент a1 []
                /// </summary>
                public double Coefficient_a1 { get; set; }

                /// <summary>
                /// Коэффициент a2 []
                /// </summary>
                public double Coefficient_a2 { get; set; }

                /// <summary>
                /// Коэффициент a3 []
                /// </summary>
                public double Coefficient_a3 { get; set; }

                /// <summary>
                /// Параметр A []
                /// </summary>
                public double Parameter_A { get; set; }

                /// <summary>
                /// Коэффициент a4 []
                /// </summary>
                public double Coefficient_a4 { get; set; }
            }

            /// <summary>
            /// КЦ
            /// </summary>
            internal class KCProfilesParam
            {
                /// <summary>
                /// Коэффициент c1 для КЦ
                /// </summary>
                public double Coefficient_c1 { get; set; }

                /// <summary>
                /// Номинальная координата X круга
                /// </summary>
                public double GrindingWheelNominalXCoordinate_xGm { get; set; }
            }

            public AINProfilesParam AINProfiles { get; set; } = new AINProfilesParam();

            public KCProfilesParam KCProfiles { get; set; } = new KCProfilesParam();
        }

        public ProfileParam Profile { get; set; } = new ProfileParam();

        /// <summary>
        /// Проверочные параметры
        /// </summary>
        internal class CheckParameters
        {
            /// <summary>
            /// Проверка взаимосвязи между фаской зуба червячного колеса (червяка) и наружным диаметром и диаметром окружности впадин зуба червячного колеса.
            /// </summary>
            public bool ChamferAndRg2AndDe2IsCorrect { get; set; } = true;

            /// <summary>
            /// Проверка общих параметров червячного колеса
            /// </summary>
            public bool GeneralParametersIsCorrect { get; set; } = true;

            /// <summary>
            /// Проверка взаимосвязи расчетных фасок
            /// </summary>
            public bool WormCalculationChamferIsCorrect { get; set; } = true;
        }

        /// <summary>
        /// All three flags start as true. A new object, or one whose checks have never run, reports
        /// every check as correct.
        /// </summary>
        public CheckParameters Check { get; set; } = new CheckParameters();

        /// <summary>
        /// Фаски исходного контура 
        /// </summary>
        internal class CalculationChamfers
        {
            /// <summary>
            /// Угол
            /// </summary>
            public double Angle { get; set; } = 45;

            /// <summary>
            /// Фаска исходного контура зубьев колеса и червяка
            /// </summary>
            public bool CalculationChamferIsCorrect { get; set; }

            /// <summary>
            /// Ширина
            /// </summary>
            public double Offset1 { get; set; } = 1;

            /// <summary>
            /// Типы фасок червяка и колеса
            /// </summary>
            public TypeGearsChamers TypeChamfers { get; set; }
        }
        /// <summary>
        /// Starts with Angle = 45 and Offset1 = 1. CalculationChamferIsCorrect starts false, unlike
        /// the Check flags, which start true.
        /// </summary>
        public CalculationChamfers WormCalculationChamfer { get; set; } = new CalculationChamfers();

        /// <summary>
        /// Для расчета прочности по ISO 14521
        /// </summary>
        internal class ForStrengthCalculationByIso14521
        {
            /// <summary>
            /// Толщина обода sk
            /// </summary>
            public double RimThickness_sk { get; set; }

            /// <summary>
            /// Расстояние между подшипниками l1
            /// </summary>
            public double BearingSpacing_l1 { get; set; }

            /// <summary>
            /// Расстояние между подшипниками (от колеса к приводу)l11
            /// </summary>
            public double BearingSpacing_l11 { get; set; }

            /// <summary>
            /// Расстояние между подшипниками (от червяка к колесу) l12
            /// </summary>
            public double BearingSpacing_l12 { get; set; }
        }

        public ForStrengthCalculationByIso14521 ForIso14521 { get; set; } = new ForStrengthCalculationByIso14521();

        /// <summary>
        /// Для проведения стандартного контроля между разными стандартами
        /// </summary>
        internal class ForStandardControl
        {
            /// <summary>
            /// Диаметр ролика для контроля толщины зуба червяка D [мм]
            /// </summary>
            public double GostRollDiameter_D { get; set; }

            /// <summary>
            /// Высота хорды зуба червяка h [мм]
            /// </summary>
            public double DinHeightChord_h { get; set; }

            /// <summary>
            /// Высота хорды зуба по ДИН [мм]
            /// </summary>
            public double DinHeightChordWheel_h { get; set; }

            /// <summary>
            /// Диаметр ролика для контроля по ДИН [мм]
            /// </summary>
            public double DinRollDiameter_D { get; set; }

            /// <summary>
            /// Диаметр ролика для контроля по ДИН червячное колесо
            /// </summary>
            public double DinRollDiameterWheel_D { get; set; }

            /// <summary>
            /// Число охватываемых при контроле зубьев червячного колеса
            /// </summary>
            public int WheelMeasureTeethNumber_k { get; set; }
        }

        public ForStandardControl StandardControl { get; set; } = new ForStandardControl();


        public double GearRatio_u { get; set; }
        public double CentreDistance_a { get; set; }

        /// <summary>
        /// Makes a deep copy by hand. Each leaf value is read from this object and written into the
        /// new object's own nested instances, so changing the copy never affects the source. The
        /// result is typed as object, and callers must cast it back.
        /// </summary>
        public object Clone()
        {
            // The new instance builds its nested objects from the property initializers. It
            // therefore starts with the Check flags true and the chamfer defaults 45 and 1. Any
            // value left out of the list below keeps that default in the copy instead of the
            // source's value, so a property added to any nested class needs a matching line here.
            var a = new WormStandardGeometricalParameters();
            
            // Every line reads through a nested group property of this object. These properties
            // have public setters, so if any group has been set to null, Clone throws
            // NullReferenceException partway through.
            a.Angle.BaseLeadAngleForIProfile_gammab1 = Angle.BaseLeadAngleForIProfile_gammab1;
            a.Angle.NormalPressureAngle_alfan = Angle.NormalPressureAngle_alfan;
            a.Angle.TransversePressureAngle_alfat = Angle.TransversePressureAngle_alfat;
            a.Angle.ReferenceHelixAngle_betam1 = Angle.ReferenceHelixAngle_betam1;
            a.Angle.ReferenceLeadAngle_gammam1 = Angle.ReferenceLeadAngle_gammam1;
            // AngleInDg is copied apart from Angle, including its five inherited angles, because
            // the two hold independent values.
            a.AngleInDg.BaseLeadAngleForIProfile_gammab1 = AngleInDg.BaseLeadAngleForIProfile_gammab1;
            a.AngleInDg.NormalPressureAngle_alfan = AngleInDg.NormalPressureAngle_alfan;
            a.AngleInDg.TransversePressureAngle_alfat = AngleInDg.TransversePressureAngle_alfat;
            a.AngleInDg.ReferenceHelixAngle_betam1 = AngleInDg.ReferenceHelixAngle_betam1;
            a.AngleInDg.ReferenceLeadAngle_gammam1 = AngleInDg.ReferenceLeadAngle_gammam1;
            a.AngleInDg.ToolNormalPressureAngle_alfa0n = AngleInDg.ToolNormalPressureAngle_alfa0n;
            a.AngleInDg.ToolTransversePressureAngle_alfa0t = AngleInDg.ToolTransversePressureAngle_alfa0t;
            a.AngleInDg.ReferenceLeadAngle_gamma0 = AngleInDg.ReferenceLeadAngle_gamma0;
            // Only the Wheel and Worm members of each WormDoublePair are copied. A member added to
            // WormDoublePair would fall back to its default in the copy.
            a.BasicRack.AddendumCoefficient_star_ham.Wheel = BasicRack.AddendumCoefficient_star_ham.Wheel;
            a.BasicRack.AddendumCoefficient_star_ham.Worm = BasicRack.AddendumCoefficient_star_ham.Worm;
            a.BasicRack.DedendumCoefficient_star_hfm.Wheel = BasicRack.DedendumCoefficient_star_hfm.Wheel;
            a.BasicRack.DedendumCoefficient_star_hfm.Worm = BasicRack.DedendumCoefficient_star_hfm.Worm;
            a.BasicRackGost.AddendumCoeff_star_ha1 = BasicRackGost.AddendumCoeff_star_ha1;
            a.BasicRackGost.CurvatureCoeff_star_rof1 = BasicRackGost.CurvatureCoeff_star_rof1;
            a.BasicRackGost.DedendumCoeff_star_hf1 = BasicRackGost.DedendumCoeff_star_hf1;
            a.BasicRackGost.DepthCoeff_star_h1 = BasicRackGost.DepthCoeff_star_h1;
            a.BasicRackGost.PressureAngle_Alfa = BasicRackGost.PressureAngle_Alfa;
            a.BasicRackGost.RadialGapCoef_star_c.Wheel = BasicRackGost.RadialGapCoef_star_c.Wheel;
            a.BasicRackGost.RadialGapCoef_star_c.Worm = BasicRackGost.RadialGapCoef_star_c.Worm;
            a.BasicRackGost.ThicknessCoeff_star_s = BasicRackGost.ThicknessCoeff_star_s;
            a.BasicRackGost.CurvatureCoeff_star_ro0 = BasicRackGost.CurvatureCoeff_star_ro0;
            // ToolGost repeats the BasicRackGost fields because it is its own instance. Its last
            // four lines cover the members that only the tool rack has.
            a.ToolGost.AddendumCoeff_star_ha1 = ToolGost.AddendumCoeff_star_ha1;
            a.ToolGost.CurvatureCoeff_star_rof1 = ToolGost.CurvatureCoeff_star_rof1;
            a.ToolGost.DedendumCoeff_star_hf1 = ToolGost.DedendumCoeff_star_hf1;
            a.ToolGost.DepthCoeff_star_h1 = ToolGost.DepthCoeff_star_h1;
            a.ToolGost.PressureAngle_Alfa = ToolGost.PressureAngle_Alfa;
            a.ToolGost.RadialGapCoef_star_c.Wheel = ToolGost.RadialGapCoef_star_c.Wheel;
            a.ToolGost.RadialGapCoef_star_c.Worm = ToolGost.RadialGapCoef_star_c.Worm;
            a.ToolGost.ThicknessCoeff_star_s = ToolGost.ThicknessCoeff_star_s;
            a.ToolGost.CurvatureCoeff_star_ro0 = ToolGost.CurvatureCoeff_star_ro0;
            a.ToolGost.TeethNumber_z10 = ToolGost.TeethNumber_z10;
            a.ToolGost.Module_m0 = ToolGost.Module_m0;
            a.ToolGost.DiameterQuotient_q0 = ToolGost.DiameterQuotient_q0;
            a.ToolGost.ReferenceLeadAngle_gamma0 = ToolGost.ReferenceLeadAngle_gamma0;
            a.CentreDistance_a = CentreDistance_a;
            // The check results are copied instead of being left at their default of true. This
            // keeps a failed check failed in the copy.
            a.Check.ChamferAndRg2AndDe2IsCorrect = Check.ChamferAndRg2AndDe2IsCorrect;
            a.Check.GeneralParametersIsCorrect = Check.GeneralParametersIsCorrect;
            a.Check.WormCalculationChamferIsCorrect = Check.WormCalculationChamferIsCorrect;
            a.Depth.OutsideAddendumWheel_he2 = Depth.OutsideAddendumWheel_he2;
            a.Depth.ReferenceAddendum_ham.Wheel = Depth.ReferenceAddendum_ham.Wheel;
            a.Depth.ReferenceAddendum_ham.Worm = Depth.ReferenceAddendum_ham.Worm;
            a.Depth.ReferenceDedendum_hfm.Wheel = Depth.ReferenceDedendum_hfm.Wheel;
            a.Depth.ReferenceDedendum_hfm.Worm = Depth.ReferenceDedendum_hfm.Worm;
            a.Depth.ReferenceToothDepth_h.Wheel = Depth.ReferenceToothDepth_h.Wheel;
            a.Depth.ReferenceToothDepth_h.Worm = Depth.ReferenceToothDepth_h.Worm;
            a.Depth.TipClearance_c.Wheel = Depth.TipClearance_c.Wheel;
            a.Depth.TipClearance_c.Worm = Depth.TipClearance_c.Worm;
            a.DiameterAndRadius.BaseDiameterForIProfile_db1 = DiameterAndRadius.BaseDiameterForIProfile_db1;
            // Each StandardizedParameter is copied as its four members: LimitCondition,
            // LowerLimit, UpperLimit and Value. Omitting one would leave that member at its
            // default in the copy.
            a.DiameterAndRadius.OutsideDiameter_de2.LimitCondition = DiameterAndRadius.OutsideDiameter_de2.LimitCondition;
            a.DiameterAndRadius.OutsideDiameter_de2.LowerLimit = DiameterAndRadius.OutsideDiameter_de2.LowerLimit;
            a.DiameterAndRadius.OutsideDiameter_de2.UpperLimit = DiameterAndRadius.OutsideDiameter_de2.UpperLimit;
            a.DiameterAndRadius.OutsideDiameter_de2.Value = DiameterAndRadius.OutsideDiameter_de2.Value;
            a.DiameterAndRadius.PitchDiameter_dw.Wheel = DiameterAndRadius.PitchDiameter_dw.Wheel;
            a.DiameterAndRadius.PitchDiameter_dw.Worm = DiameterAndRadius.PitchDiameter_dw.Worm;
            a.DiameterAndRadius.ReferenceDiameter_dm.Wheel = DiameterAndRadius.ReferenceDiameter_dm.Wheel;
            a.DiameterAndRadius.ReferenceDiameter_dm.Worm = DiameterAndRadius.ReferenceDiameter_dm.Worm;
            a.DiameterAndRadius.RootDiameter_df.Wheel = DiameterAndRadius.RootDiameter_df.Wheel;
            a.DiameterAndRadius.RootDiameter_df.Worm = DiameterAndRadius.RootDiameter_df.Worm;
            a.DiameterAndRadius.ThroatFormRadius_rg2.LimitCondition = DiameterAndRadius.ThroatFormRadius_rg2.LimitCondition;
            a.DiameterAndRadius.ThroatFormRadius_rg2.LowerLimit = DiameterAndRadius.ThroatFormRadius_rg2.LowerLimit;
            a.DiameterAndRadius.ThroatFormRadius_rg2.UpperLimit = DiameterAndRadius.ThroatFormRadius_rg2.UpperLimit;
            a.DiameterAndRadius.ThroatFormRadius_rg2.Value = DiameterAndRadius.ThroatFormRadius_rg2.Value;
            a.DiameterAndRadius.TipDiameter_da.Wheel = DiameterAndRadius.TipDiameter_da.Wheel;
            a.DiameterAndRadius.TipDiameter_da.Worm = DiameterAndRadius.TipDiameter_da.Worm;
            // Both chamfers are copied in full: IsChamfer plus Offset1 and Offset2 for the left
            // and the right side.
            a.FaceWidth.WheelChamfer.IsChamfer = FaceWidth.WheelChamfer.IsChamfer;
            a.FaceWidth.WheelChamfer.LeftChamfer.Offset1 = FaceWidth.WheelChamfer.LeftChamfer.Offset1;
            a.FaceWidth.WheelChamfer.LeftChamfer.Offset2 = FaceWidth.WheelChamfer.LeftChamfer.Offset2;
            a.FaceWidth.WheelChamfer.RightChamfer.Offset1 = FaceWidth.WheelChamfer.RightChamfer.Offset1;
            a.FaceWidth.WheelChamfer.RightChamfer.Offset2 = FaceWidth.WheelChamfer.RightChamfer.Offset2;
            a.FaceWidth.WheelRimWidth_b2R.LimitCondition = FaceWidth.WheelRimWidth_b2R.LimitCondition;
            a.FaceWidth.WheelRimWidth_b2R.LowerLimit = FaceWidth.WheelRimWidth_b2R.LowerLimit;
            a.FaceWidth.WheelRimWidth_b2R.UpperLimit = FaceWidth.WheelRimWidth_b2R.UpperLimit;
            a.FaceWidth.WheelRimWidth_b2R.Value = FaceWidth.WheelRimWidth_b2R.Value;
            a.FaceWidth.WormChamfer.IsChamfer = FaceWidth.WormChamfer.IsChamfer;
            a.FaceWidth.WormChamfer.LeftChamfer.Offset1 = FaceWidth.WormChamfer.LeftChamfer.Offset1;
            a.FaceWidth.WormChamfer.LeftChamfer.Offset2 = FaceWidth.WormChamfer.LeftChamfer.Offset2;
            a.FaceWidth.WormChamfer.RightChamfer.Offset1 = FaceWidth.WormChamfer.RightChamfer.Offset1;
            a.FaceWidth.WormChamfer.RightChamfer.Offset2 = FaceWidth.WormChamfer.RightChamfer.Offset2;
            a.FaceWidth.WormFaceWidth_b1.LimitCondition = FaceWidth.WormFaceWidth_b1.LimitCondition;
            a.FaceWidth.WormFaceWidth_b1.LowerLimit = FaceWidth.WormFaceWidth_b1.LowerLimit;
            a.FaceWidth.WormFaceWidth_b1.UpperLimit = FaceWidth.WormFaceWidth_b1.UpperLimit;
            a.FaceWidth.WormFaceWidth_b1.Value = FaceWidth.WormFaceWidth_b1.Value;
            a.ForIso14521.RimThickness_sk = ForIso14521.RimThickness_sk;
            a.ForIso14521.BearingSpacing_l1 = ForIso14521.BearingSpacing_l1;
            a.ForIso14521.BearingSpacing_l11 = ForIso14521.BearingSpacing_l11;
            a.ForIso14521.BearingSpacing_l12 = ForIso14521.BearingSpacing_l12;
            a.GearRatio_u = GearRatio_u;
            a.Module.AxialModule_mx1 = Module.AxialModule_mx1;
            a.Module.NormalModule_mn = Module.NormalModule_mn;
            a.Module.TransverseModule_mt2 = Module.TransverseModule_mt2;
            a.Pitch.AxialPitch_px1 = Pitch.AxialPitch_px1;
            a.Pitch.BaseNormalPitch_pbn1 = Pitch.BaseNormalPitch_pbn1;
            a.Pitch.DiameterQuotient_q1 = Pitch.DiameterQuotient_q1;
            a.Pitch.Lead_pz1 = Pitch.Lead_pz1;
            a.Pitch.NormalPitch_pn1 = Pitch.NormalPitch_pn1;
            a.Pitch.TransversePitch_pt2 = Pitch.TransversePitch_pt2;
            a.Pitch.UnitLead_pzu1 = Pitch.UnitLead_pzu1;
            a.Profile.AINProfiles.Coefficient_a1 = Profile.AINProfiles.Coefficient_a1;
            a.Profile.AINProfiles.Coefficient_a2 = Profile.AINProfiles.Coefficient_a2;
            a.Profile.AINProfiles.Coefficient_a3 = Profile.AINProfiles.Coefficient_a3;
            a.Profile.AINProfiles.Coefficient_a4 = Profile.AINProfiles.Coefficient_a4;
            a.Profile.AINProfiles.Parameter_A = Profile.AINProfiles.Parameter_A;
            a.Profile.KCProfiles.Coefficient_c1 = Profile.KCProfiles.Coefficient_c1;
            a.Profile.KCProfiles.GrindingWheelNominalXCoordinate_xGm = Profile.KCProfiles.GrindingWheelNominalXCoordinate_xGm;
            a.StandardControl.GostRollDiameter_D = StandardControl.GostRollDiameter_D;
            a.StandardControl.DinHeightChord_h = StandardControl.DinHeightChord_h;
            a.StandardControl.DinHeightChordWheel_h = StandardControl.DinHeightChordWheel_h; 
            a.StandardControl.DinRollDiameter_D = StandardControl.DinRollDiameter_D;
            a.StandardControl.DinRollDiameterWheel_D = StandardControl.DinRollDiameterWheel_D;
            a.StandardControl.WheelMeasureTeethNumber_k = StandardControl.WheelMeasureTeethNumber_k;
            a.TeethNumber_z.Wheel = TeethNumber_z.Wheel;
            a.TeethNumber_z.Worm = TeethNumber_z.Worm;
            a.Thickness.AxialBacklash = Thickness.AxialBacklash;
            a.Thickness.NormalSpaceWidth_en1 = Thickness.NormalSpaceWidth_en1;
            a.Thickness.NormalThreadThickness_sn1 = Thickness.NormalThreadThickness_sn1;
            a.Thickness.ProfileShiftCoefficientWheel_x2 = Thickness.ProfileShiftCoefficientWheel_x2;
            // ProfileShiftCoefficientWorm_x is a StandardizedParameter, so it gets all four
            // members like the diameters and widths.
            a.Thickness.ProfileShiftCoefficientWorm_x.Value = Thickness.ProfileShiftCoefficientWorm_x.Value;
            a.Thickness.ProfileShiftCoefficientWorm_x.LimitCondition = Thickness.ProfileShiftCoefficientWorm_x.LimitCondition;
            a.Thickness.ProfileShiftCoefficientWorm_x.LowerLimit = Thickness.ProfileShiftCoefficientWorm_x.LowerLimit;
            a.Thickness.ProfileShiftCoefficientWorm_x.UpperLimit = Thickness.ProfileShiftCoefficientWorm_x.UpperLimit;
           
            a.Thickness.ReferenceAxialSpaceWidth_emx1 = Thickness.ReferenceAxialSpaceWidth_emx1;
            a.Thickness.ReferenceAxialThreadThickness_smx1 = Thickness.ReferenceAxialThreadThickness_smx1;
            a.Thickness.ReferenceTransverseSpaceWidth_em2 = Thickness.ReferenceTransverseSpaceWidth_em2;
            a.Thickness.ReferenceTransverseToothThickness_sm2 = Thickness.ReferenceTransverseToothThickness_sm2;
            a.Thickness.ThreadThicknessCoefficientWorm_starSmx1 = Thickness.ThreadThicknessCoefficientWorm_starSmx1;
            a.Tool.CurvatureRadius_roGm = Tool.CurvatureRadius_roGm;
            a.Tool.GrindingWheelCentreDistance_a0 = Tool.GrindingWheelCentreDistance_a0;
            a.Tool.GrindingWheelNominalRadius_RGm = Tool.GrindingWheelNominalRadius_RGm;
            a.Tool.TipDiameter_DGa = Tool.TipDiameter_DGa;
            a.Tool.ToolNormalPressureAngle_alfa0n = Tool.ToolNormalPressureAngle_alfa0n;
            a.Tool.ToolTransversePressureAngle_alfa0t = Tool.ToolTransversePressureAngle_alfa0t;
            a.Tool.WormToolСuttingRadius_ra0 = Tool.WormToolСuttingRadius_ra0;
            // These lines replace the copy's defaults of 45 and 1 with the source's values.
            // Without them, every clone would report the default chamfer regardless of the source.
            a.WormCalculationChamfer.Angle = WormCalculationChamfer.Angle;
            a.WormCalculationChamfer.CalculationChamferIsCorrect = WormCalculationChamfer.CalculationChamferIsCorrect;
            a.WormCalculationChamfer.Offset1 = WormCalculationChamfer.Offset1;
            a.WormCalculationChamfer.TypeChamfers = WormCalculationChamfer.TypeChamfers;
            return a;
        }  
    }
}
