using System;
namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Данные полей
    /// </summary>
    internal class WormTypeModelData : ICloneable
    {

        #region ПАРАМЕТРЫ ПЕРЕДАЧИ
        /// <summary>
        /// Стандарт расчета червячной передачи
        /// </summary>
        public WormCalcStandard CalcStandard { get; set; }

        /// <summary>
        /// Тип ввода модуль/шаг
        /// </summary>
        public WormPitchModuleInputType WormPitchModuleInputType { get; set; }

        /// <summary>
        /// Модуль/шаг из выпадающего списка
        /// </summary>
        public WormPitchModuleType WormPitchModuleType { get; set; }

        /// <summary>
        /// Параметры модуля/шага передачи и передачи
        /// </summary>
        public PitchModuleParmeters PitchModule { get; set; } = new PitchModuleParmeters();

        /// <summary>
        /// Основные формулы для расчета по ГОСТу
        /// </summary>
        public BasicRelativeParametersInputType BasicRelativeParametersInputType { get; set; }

        /// <summary>
        /// Параметры основного расчета
        /// </summary>
        public BaiscRelativeParameres BaiscRelative { get; set; } = new BaiscRelativeParameres();

        /// <summary>
        /// Способ задания передаточного числа
        /// </summary>
        public WormRatioInputType RatioModel { get; set; }

        /// <summary>
        /// Число зубьев
        /// </summary>
        public WormDoublePair TeethNumber_z { get; set; } = new WormDoublePair();

        /// <summary>
        /// Параметры исходного червяка
        /// </summary>
        public WormProfilesType WormProfilesType { get; set; }

        /// <summary>
        /// Относительная толщина червяка. Коэффициент Sмx1*
        /// </summary>
        public double ThreadThicknessCoefficientWorm_starSmx1 { get; set; } = 0.5;

        /// <summary>
        /// Размеры режущего инструмента
        /// </summary>
        public ToolParameters Tool { get; set; } = new ToolParameters();

        /// <summary>
        /// Базовый контур для зуботочения
        /// </summary>
        public BasicRackParameters BasicRack { get; set; } = new BasicRackParameters();

        /// <summary>
        /// Базовый контур по ГОСТу
        /// </summary>
        public WormStandardGeometricalParameters.BasicRackGostParam BasicRackGost { get; set; } = new WormStandardGeometricalParameters.BasicRackGostParam();

        /// <summary>
        /// Параметры инструмента
        /// </summary>
        public WormStandardGeometricalParameters.ToolBasicRackGostParam ToolGost { get; set; } = new WormStandardGeometricalParameters.ToolBasicRackGostParam();

        /// <summary>
        /// Способ задания угла подъема
        /// </summary>
        public SelroLia.Gears.Plugin.Worm.WormLeadAngleTilt WormLeadAngleType { get; set; }

        /// <summary>
        /// Коэффициент смещения червяка
        /// </summary>
        public StandardizedParameter ProfileShiftCoefficientWormGost_x { get; set; } = new StandardizedParameter();

        /// <summary>
        /// Дополнительные параметры ввода червяка
        /// </summary>
        public WormAdditionalParameters WormAdditional { get; set; } = new WormAdditionalParameters();

        /// <summary>
        /// Дополнительные параметры ввода колеса
        /// </summary>
        public WheelAdditionalParameters WheelAdditional { get; set; } = new WheelAdditionalParameters();

        /// <summary>
        /// Настройка точности геометрии профиля
        /// </summary>
        public UserGeomAccuracyInput UserGeomAccuracy { get; set; } = new UserGeomAccuracyInput();

        /// <summary>
        /// Передаточное число из выпадающего списка
        /// </summary>
        public double GearRatio_u { get; set; }
        #endregion//ПАРАМЕТРЫ ПЕРЕДАЧИ


        #region ПАРАМЕТРЫ ТОЧНОСТИ ЗУБЧАТОЙ ПЕРЕДАЧИ
        /// <summary>
        /// Параметры, связанные с расчетом на точность зубьев
        /// </summary>
        public DeviationsParameters DeviationsParam { get; set; } = new DeviationsParameters();

        /// <summary>
        /// Осевой боковой зазор
        /// </summary>
        public double AxialBacklash { get; set; }

        #endregion//ПАРАМЕТРЫ ТОЧНОСТИ ЗУБЧАТОЙ ПЕРЕДАЧИ


        #region ВНУТРЕННИЕ ПЕРЕКЛЮЧАТЕЛИ
        /// <summary>
        /// Параметры внутренних переключателей
        /// </summary>
        public InternalSwitchCalcType InternalSwitchCalc { get; set; } = new InternalSwitchCalcType();
        #endregion//ВНУТРЕННИЕ ПЕРЕКЛЮЧАТЕЛИ


        // a centre_distance расчетное межосевое расстояние, dm1 - делительный диаметр червяка, x2 - коэффициент смещения колеса, gamma_m1 - угол подъема линии витка червяка (демонстрационный)
        internal class BaiscRelativeParameres
        {
            /// <summary>
            /// Межосевое расстояние a
            /// </summary>
            public double CentreDistance_a { get; set; }

            /// <summary>
            /// Делительный диаметр червяка dm1
            /// </summary>
            public double ReferenceDiameterWorm_dm1 { get; set; }

            /// <summary>
            /// Угол наклона линии витка червяка gammam1
            /// </summary>
            public double ReferenceLeadAngle_gammam1 { get; set; }

            /// <summary>
            /// Коэффициент смещения исходного профиля колеса α2
            /// </summary>
            public double ProfileShiftCoefficientWheel_x2 { get; set; }

            /// <summary>
            /// Если пользователей ввел межосевое расстояние и другие числовые параметры. False - если все расчетные
            /// </summary>
            public bool ParametersIsCorrections { get; set; } = true;
        }


        /// <summary>
        /// Параметры шага\модуля
        /// </summary>
        internal class PitchModuleParmeters
        {

            /// <summary>
            /// Осевой модуль
            /// </summary>
            public double AxialModule_mx1 { get; set; }

            /// <summary>
            /// Нормальный модуль
            /// </summary>
            public double NormalModule_mn { get; set; }

            /// <summary>
            /// Торцовый модуль
            /// </summary>
            public double TransverseModule_mt2 { get; set; }

            /// <summary>
            /// Осевой шаг
            /// </summary>
            public double AxialPitch_px1 { get; set; }

            /// <summary>
            /// Нормальный шаг
            /// </summary>
            public double NormalPitch_pn1 { get; set; }

            /// <summary>
            /// Торцовый шаг
            /// </summary>
            public double TransversePitch_pt2 { get; set; }

            /// <summary>
            /// Ход винтовой червячной линии
            /// </summary>
            public double Lead_pz1 { get; set; }

            /// <summary>
            /// Удельный ход зубьев червяка
            /// </summary>
            public double UnitLead_pzu1 { get; set; }

            /// <summary>
            /// Коэффициент диаметра червяка
            /// </summary>
            public double DiameterQuotient_q1 { get; set; }

        }

        /// <summary>
        /// Параметры исходного червяка
        /// </summary>
        internal class ToolParameters
        {
            /// <summary>
            /// Нормальный угол исходного профиля α0n
            /// </summary>
            public double ToolNormalPressureAngle_alfa0n { get; set; }

            /// <summary>
            /// Торцовый угол исходного профиля α0t
            /// </summary>
            public double ToolTransversePressureAngle_alfa0t { get; set; }

            //---Для шлифовального круга

            /// <summary>
            /// Параметры червячного шлифовального круга
            /// </summary>
            public GrindingWheelForWormParam ToolGrindingWheel { get; set; } = new GrindingWheelForWormParam();

            /// <summary>
            /// Параметры червячного шлифовального круга
            /// </summary>
            internal class GrindingWheelForWormParam
            {
                /// <summary>
                /// Диаметр окружности выступов DGa
                /// </summary>
                public double TipDiameter_DGa { get; set; }

                /// <summary>
                /// Максимальный радиус кривизны roGm
                /// </summary>
                public double CurvatureRadius_roGm { get; set; }
            }

        }

        /// <summary>
        /// Параметры базовой рейки
        /// </summary>
        internal class BasicRackParameters
        {

            /// <summary>
            /// Коэффициент высоты головки зуба исходного контура
            /// </summary>
            public WormDoublePair AddendumCoefficient_star_ham { get; set; } = new WormDoublePair();

            /// <summary>
            /// Коэффициент глубины впадины исходного профиля
            /// </summary>
            public WormDoublePair DedendumCoefficient_star_hfm { get; set; } = new WormDoublePair();

        }

        /// <summary>
        /// Дополнительные параметры червяка
        /// </summary>
        internal class WormAdditionalParameters
        {
            /// <summary>
            /// Ширина венца червяка
            /// </summary>
            public double WormFaceWidth_b1 { get; set; }

            /// <summary>
            /// Ширину венца червяка задал пользователь
            /// </summary>
            public bool UserWormFaceWidth_b1 { get; set; }

            /// <summary>
            /// Параметры фасок обода на левом торце
            /// </summary>
            public ChamferParam LeftChamfer { get; set; } = new ChamferParam();

            /// <summary>
            /// Параметры фасок обода на правом торце
            /// </summary>
            public ChamferParam RightChamfer { get; set; } = new ChamferParam();

            /// <summary>
            /// В модели есть фаска на ободе червяка
            /// </summary>
            public bool IsChamfer { get; set; }

            /// <summary>
            /// Параметры фаски обода вычисляются от диаметра вала
            /// </summary>
            public bool CalculationChamferByShaftDiameter { get; set; }

        }

        /// <summary>
        /// Дополнительные параметры колеса
        /// </summary>
        internal class WheelAdditionalParameters
        {
            /// <summary>
            /// Наружный диаметр колеса
            /// </summary>
            public double OutsideDiameter_de2 { get; set; }

            /// <summary>
            /// Наружный диаметр колеса задал пользователь
            /// </summary>
            public bool UserOutsideDiameter_de2 { get; set; }

            /// <summary>
            /// Ширина обода червячного колеса
            /// </summary>
            public double WheelRimWidth_b2R { get; set; }

            /// <summary>
            /// Ширина обода червячного колеса задал пользователь
            /// </summary>
            public bool UserWheelRimWidth_b2R { get; set; }

            /// <summary>
            /// Радиус окружности ребра колеса
            /// </summary>
            public double ThroatFormRadius_rg2 { get; set; }

            /// <summary>
            /// Радиус окружности ребра колеса задал пользователь
            /// </summary>
            public bool UserThroatFormRadius_rg2 { get; set; }

            /// <summary>
            /// Параметры фасок обода на левом торце
            /// </summary>
            public ChamferParam LeftChamfer { get; set; } = new ChamferParam();

            /// <summary>
            /// Параметры фасок обода на правом торце
            /// </summary>
            public ChamferParam RightChamfer { get; set; } = new ChamferParam();

            /// <summary>
            /// В модели есть фаска на ободе червячного колеса
            /// </summary>
            public bool IsChamfer { get; set; }
        }

        /// <summary>
        /// Параметры фаски обода
        /// </summary>
        internal class ChamferParam
        {

            /// <summary>
            /// Длина фаски обода 1 (поперек зубьев)
            /// </summary>
            public double Offset1 { get; set; }

            /// <summary>
            /// Длина фаски обода 2 (вдоль зубьев)
            /// </summary>
            public double Offset2 { get; set; }

        }


        /// <summary>
        /// Настройка точности геометрии профиля
        /// </summary>
        internal class UserGeomAccuracyInput
        {
            /// <summary>
            /// Число точек сечения левого эвольвентного участка червяка N_L
            /// </summary>
            public int WormLeftEvolPointNumber { get; set; } = 7;

            /// <summary>
            /// Число точек сечения правого эвольвентного участка червяка N_R
            /// </summary>
            public int WormRightEvolPointNumber { get; set; } = 7;

            /// <summary>
            /// Число точек сечения левого эвольвентного участка колеса N_L
            /// </summary>
            public int WheelLeftEvolPointNumber { get; set; } = 7;

            /// <summary>
            /// Число точек сечения правого эвольвентного участка колеса N_R
            /// </summary>
            public int WheelRightEvolPointNumber { get; set; } = 7;

            /// <summary>
            /// Число точек сечения левого трохоидного участка колеса N_L
            /// </summary>
            public int WheelLeftTrochPointNumber { get; set; } = 7;

            /// <summary>
            /// Число точек сечения правого трохоидного участка колеса N_R
            /// </summary>
            public int WheelRightTrochPointNumber { get; set; } = 7;

            /// <summary>
            /// Сечения для трансляции D
            /// </summary>
            public int DSectionNumber { get; set; } = 7;

            /// <summary>
            /// Строить трохоиду
            /// </summary>
            public bool TrochCreate { get; set; } = true;
        }

        /// <summary>
        /// Параметры внутренних переключателей
        /// </summary>
        internal class InternalSwitchCalcType
        {
            /// <summary>
            /// Тип расчета коэффициента смещения (для подбора)
            /// </summary>
            public WormOffsetCalculationType OffsetCalculationType { get; set; }

            /// <summary>
            /// Тип расчета профиля колеса
            /// </summary>
            public WormProfilesXoffsetType XoffsetType { get; set; } = WormProfilesXoffsetType.ByDelta2;

            /// <summary>
            /// Тип расчета червячного колеса
            /// </summary>
            public WormRelativeDiameterType RelativeDiameterType { get; set; } = WormRelativeDiameterType.ByPitchDiameter_dw;

            /// <summary>
            /// Тип расчета производных в алгоритме Ньютона
            /// </summary>
            public WormWheelDerivatesCalcType DerivatesCKCalcType { get; set; } = WormWheelDerivatesCalcType.Numerical;

        }

        /// <summary>
        /// Параметры, связанные с расчетом на точность зубьев
        /// </summary>
        internal class DeviationsParameters
        {
            /// <summary>
            /// Расчет выполняется по допускам толщины червяка и колеса
            /// </summary>
            public bool IsByDeviations { get; set; }

            /// <summary>
            /// Отклонения толщины зуба нормальные δtn*m
            /// </summary>
            public WormDoublePair ThicknessNormalDeviations { get; set; } = new WormDoublePair();

        }

        public object Clone() => new WormTypeModelData()
        {
            AxialBacklash = this.AxialBacklash,

            BaiscRelative = new BaiscRelativeParameres
            {
                CentreDistance_a = this.BaiscRelative.CentreDistance_a,
                ProfileShiftCoefficientWheel_x2 = this.BaiscRelative.ProfileShiftCoefficientWheel_x2,
                ReferenceDiameterWorm_dm1 = this.BaiscRelative.ReferenceDiameterWorm_dm1,
                ReferenceLeadAngle_gammam1 = this.BaiscRelative.ReferenceLeadAngle_gammam1,
                ParametersIsCorrections = this.BaiscRelative.ParametersIsCorrections
            },
            BasicRack = new BasicRackParameters
            {
                AddendumCoefficient_star_ham =
                {
                    Wheel = this.BasicRack.AddendumCoefficient_star_ham.Wheel,
                    Worm = this.BasicRack.AddendumCoefficient_star_ham.Worm
                },
                DedendumCoefficient_star_hfm =
                {
                    Wheel = this.BasicRack.DedendumCoefficient_star_hfm.Wheel,
                    Worm = this.BasicRack.DedendumCoefficient_star_hfm.Worm
                }
            },
            BasicRackGost = new WormStandardGeometricalParameters.BasicRackGostParam
            {
                AddendumCoeff_star_ha1 = this.BasicRackGost.AddendumCoeff_star_ha1,
                CurvatureCoeff_star_rof1 = this.BasicRackGost.CurvatureCoeff_star_rof1,
                DedendumCoeff_star_hf1 = this.BasicRackGost.DedendumCoeff_star_hf1,
                DepthCoeff_star_h1 = this.BasicRackGost.DepthCoeff_star_h1,
                PressureAngle_Alfa = this.BasicRackGost.PressureAngle_Alfa,
                RadialGapCoef_star_c =
                {
                    Wheel = this.BasicRackGost.RadialGapCoef_star_c.Wheel,
                    Worm = this.BasicRackGost.RadialGapCoef_star_c.Worm
                },
                ThicknessCoeff_star_s = this.BasicRackGost.ThicknessCoeff_star_s,
                CurvatureCoeff_star_ro0 = this.BasicRackGost.CurvatureCoeff_star_ro0
            },
            ToolGost = new WormStandardGeometricalParameters.ToolBasicRackGostParam
            {
                AddendumCoeff_star_ha1 = this.ToolGost.AddendumCoeff_star_ha1,
                CurvatureCoeff_star_rof1 = this.ToolGost.CurvatureCoeff_star_rof1,
                DedendumCoeff_star_hf1 = this.ToolGost.DedendumCoeff_star_hf1,
                DepthCoeff_star_h1 = this.ToolGost.DepthCoeff_star_h1,
                PressureAngle_Alfa = this.ToolGost.PressureAngle_Alfa,
                RadialGapCoef_star_c =
                {
                    Wheel = this.ToolGost.RadialGapCoef_star_c.Wheel,
                    Worm = this.ToolGost.RadialGapCoef_star_c.Worm
                },
                ThicknessCoeff_star_s = this.ToolGost.ThicknessCoeff_star_s,
                CurvatureCoeff_star_ro0 = this.ToolGost.CurvatureCoeff_star_ro0,
                TeethNumber_z10 = this.ToolGost.TeethNumber_z10,
                Module_m0 = this.ToolGost.Module_m0,
                DiameterQuotient_q0 = this.ToolGost.DiameterQuotient_q0,
                ReferenceLeadAngle_gamma0 = this.ToolGost.ReferenceLeadAngle_gamma0
            },

            BasicRelativeParametersInputType = this.BasicRelativeParametersInputType,

            CalcStandard = this.CalcStandard,

            DeviationsParam = new DeviationsParameters
            {
                IsByDeviations = this.DeviationsParam.IsByDeviations,
                ThicknessNormalDeviations = new WormDoublePair
                {
                    Wheel = this.DeviationsParam.ThicknessNormalDeviations.Wheel,
                    Worm = this.DeviationsParam.ThicknessNormalDeviations.Worm
                }
            },
            GearRatio_u = this.GearRatio_u,

            InternalSwitchCalc = new InternalSwitchCalcType
            {
                XoffsetType = this.InternalSwitchCalc.XoffsetType,
                OffsetCalculationType = this.InternalSwitchCalc.OffsetCalculationType,
                RelativeDiameterType = this.InternalSwitchCalc.RelativeDiameterType,
                DerivatesCKCalcType = this.InternalSwitchCalc.DerivatesCKCalcType
            },

            ProfileShiftCoefficientWormGost_x = new StandardizedParameter
            {
                Value = this.ProfileShiftCoefficientWormGost_x.Value,
                UpperLimit = this.ProfileShiftCoefficientWormGost_x.UpperLimit,
                LowerLimit = this.ProfileShiftCoefficientWormGost_x.LowerLimit,
                LimitCondition = this.ProfileShiftCoefficientWormGost_x.LimitCondition
            },

            PitchModule = new PitchModuleParmeters
            {
                AxialModule_mx1 = this.PitchModule.AxialModule_mx1,
                AxialPitch_px1 = this.PitchModule.AxialPitch_px1,
                DiameterQuotient_q1 = this.PitchModule.DiameterQuotient_q1,
                Lead_pz1 = this.PitchModule.Lead_pz1,
                NormalModule_mn = this.PitchModule.NormalModule_mn,
                NormalPitch_pn1 = this.PitchModule.NormalPitch_pn1,
                TransverseModule_mt2 = this.PitchModule.TransverseModule_mt2,
                TransversePitch_pt2 = this.PitchModule.TransversePitch_pt2,
                UnitLead_pzu1 = this.PitchModule.UnitLead_pzu1
            },

            RatioModel = this.RatioModel,

            TeethNumber_z = new WormDoublePair
            {
                Wheel = this.TeethNumber_z.Wheel,
                Worm = this.TeethNumber_z.Worm
            },
            ThreadThicknessCoefficientWorm_starSmx1 = this.ThreadThicknessCoefficientWorm_starSmx1,

            Tool = new ToolParameters
            {
                ToolGrindingWheel = new ToolParameters.GrindingWheelForWormParam
                {
                    TipDiameter_DGa = this.Tool.ToolGrindingWheel.TipDiameter_DGa,
                    CurvatureRadius_roGm = this.Tool.ToolGrindingWheel.CurvatureRadius_roGm
                },
                ToolNormalPressureAngle_alfa0n = this.Tool.ToolNormalPressureAngle_alfa0n,
                ToolTransversePressureAngle_alfa0t = this.Tool.ToolTransversePressureAngle_alfa0t
            },

            UserGeomAccuracy = new UserGeomAccuracyInput
            {
                DSectionNumber = this.UserGeomAccuracy.DSectionNumber,
                WheelLeftEvolPointNumber = this.UserGeomAccuracy.WheelLeftEvolPointNumber,
                WheelLeftTrochPointNumber = this.UserGeomAccuracy.WheelLeftTrochPointNumber,
                WheelRightEvolPointNumber = this.UserGeomAccuracy.WheelRightEvolPointNumber,
                WheelRightTrochPointNumber = this.UserGeomAccuracy.WheelRightTrochPointNumber,
                WormLeftEvolPointNumber = this.UserGeomAccuracy.WormLeftEvolPointNumber,
                WormRightEvolPointNumber = this.UserGeomAccuracy.WormRightEvolPointNumber,
                TrochCreate = this.UserGeomAccuracy.TrochCreate
            },

            WheelAdditional = new WheelAdditionalParameters
            {
                IsChamfer = this.WheelAdditional.IsChamfer,
                LeftChamfer = new ChamferParam
                {
                    Offset1 = this.WheelAdditional.LeftChamfer.Offset1,
                    Offset2 = this.WheelAdditional.LeftChamfer.Offset2
                },
                OutsideDiameter_de2 = this.WheelAdditional.OutsideDiameter_de2,
                RightChamfer = new ChamferParam
                {
                    Offset1 = this.WheelAdditional.RightChamfer.Offset1,
                    Offset2 = this.WheelAdditional.RightChamfer.Offset2
                },
                ThroatFormRadius_rg2 = this.WheelAdditional.ThroatFormRadius_rg2,
                UserOutsideDiameter_de2 = this.WheelAdditional.UserOutsideDiameter_de2,
                UserThroatFormRadius_rg2 = this.WheelAdditional.UserThroatFormRadius_rg2,
                UserWheelRimWidth_b2R = this.WheelAdditional.UserWheelRimWidth_b2R,
                WheelRimWidth_b2R = this.WheelAdditional.WheelRimWidth_b2R
            },

            WormAdditional = new WormAdditionalParameters
            {
                CalculationChamferByShaftDiameter = this.WormAdditional.CalculationChamferByShaftDiameter,
                IsChamfer = this.WormAdditional.IsChamfer,
                LeftChamfer = new ChamferParam
                {
                    Offset1 = this.WormAdditional.LeftChamfer.Offset1,
                    Offset2 = this.WormAdditional.LeftChamfer.Offset2
                },
                RightChamfer = new ChamferParam
                {
                    Offset1 = this.WormAdditional.RightChamfer.Offset1,
                    Offset2 = this.WormAdditional.RightChamfer.Offset2
                },
                UserWormFaceWidth_b1 = this.WormAdditional.UserWormFaceWidth_b1,
                WormFaceWidth_b1 = this.WormAdditional.WormFaceWidth_b1
            },

            WormLeadAngleType = this.WormLeadAngleType,
            WormPitchModuleInputType = this.WormPitchModuleInputType,
            WormPitchModuleType = this.WormPitchModuleType,
            WormProfilesType = this.WormProfilesType


        };

    }
}
