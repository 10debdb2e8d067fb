using System.Windows.Controls;
using SelroLia.Model.Model3D.Geometry;


namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс, хранящий параметры, к которым можно обратиться при экспорте инфографики по ГОСТу
    /// </summary>
    internal class CalculationParametersGost
    {

        /// <summary>
        /// Параметры геометрии профилей червяка
        /// </summary>
        internal class AngleGost
        {
            /// <summary>
            /// Основной угол подъема витков на делительном цилиндре (ref)
            /// </summary>
            public double ReferenceLeadAngle_gamma
            {
                // Defaults to 0.0. The class never derives one lead angle from another, so any
                // angle left unset reads as zero.
                get;
                set;
            }
            /// <summary>
            /// Основной угол подъема витков на основном цилиндре
            /// </summary>
            public double BasicLeadAngle_gammab
            {
                get;
                set;
            }
            /// <summary>
            /// Рабочий угол подъема витков на начальном цилиндре (work)
            /// </summary>
            public double WorkLeadAngle_gammaw
            {
                get;
                set;
            }
            /// <summary>
            /// Угол исходного контура (угол профиля) в осевом сечении червяка
            /// </summary>
            public double PressureAngleAxial_alfax
            {
                // The axial and normal profile angles are stored independently. Nothing here keeps
                // the relation between them, so both have to be assigned.
                get;
                set;
            }
            /// <summary>
            /// Угол исходного контура (угол профиля) в нормальном сечении червяка
            /// </summary>
            public double PressureAngleNormal_alfan
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Параметры размеров, измеряемых при контроле точности исходного червяка и червячного колеса по ГОСТу
        /// </summary>
        internal class DiameterGost
        {
            /// <summary>
            /// Основной диаметр червяка (начальный)
            /// </summary>
            public double BasicWormDiameter_db1
            {
                // These two diameters are single values. The pair-typed members below hold
                // separate Worm and Wheel entries.
                get;
                set;
            }
            /// <summary>
            /// Рабочий диаметр червяка
            /// </summary>
            public double WorkWormDiameter_dw1
            {
                get;
                set;
            }
            /// <summary>
            /// Делительный диаметр
            /// </summary>
            public WormDoublePair ReferenceDiameter_d
            {
                // Starts as a new pair, so Worm and Wheel can be assigned directly without a null
                // check. Assigning null through the setter removes that guarantee.
                get;
                set;
            } = new WormDoublePair();
            /// <summary>
            /// Диаметры вершин зубьев
            /// </summary>
            public WormDoublePair TipDiameter_da
            {
                get;
                set;
            } = new WormDoublePair();
            /// <summary>
            /// Класс, содержащий стандартизованный параметр -"Наружный диаметр червячного колеса (dae2) Стандартизованный"
            /// </summary>
            public StandardizedParameter WormWheelOutsideDiameter_dae2
            {
                // Created with the enclosing object, like every object-valued member here. A fresh
                // instance never exposes null here unless it is reassigned.
                get;
                set;
            } = new StandardizedParameter();
        }

        /// <summary>
        /// Класс параметров, к которым можно обратиться при экспорте инфографики по контролю по ГОСТу
        /// </summary>
        internal class ControlDimension
        {
            /// <summary>
            /// Стандартизованная делительная толщина зуба червяка согласно ГОСТу
            /// </summary>
            public double ChordThickness_sa1
            {
                // All control dimensions are plain doubles that start at 0.0. None is computed
                // here, and a zero may simply mean the value was never filled.
                get;
                set;
            }
            /// <summary>
            /// Осевой шаг червяка - деление на поверхности вершин
            /// </summary>
            public double AxialPitch_p1
            {
                get;
                set;
            }
            /// <summary>
            /// Ход витка червяка
            /// </summary>
            public double Lead_pz1
            {
                get;
                set;
            }
            /// <summary>
            /// Высота перовой хорды
            /// </summary>
            public double HeightChord_ha1
            {
                get;
                set;
            }
            /// <summary>
            /// Диаметр ролика
            /// </summary>
            public double RollDiameter_D
            {
                get;
                set;
            }
            /// <summary>
            /// Размер по роликам
            /// </summary>
            public double RollDimension_M1
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Класс, объединяющий параметры, которые относятся к ISO
        /// </summary>
        internal class IsoParameters
        {
            /// <summary>
            /// Нормальный модуль червяка
            /// </summary>
            public double NormalModule_mn
            {
                // The ISO values are stored side by side without cross-checks. Module and pitch
                // are not kept consistent by this class.
                get;
                set;
            }
            /// <summary>
            /// Единичный ход червяка
            /// </summary>
            public double UnitLead_pzu1
            {
                get;
                set;
            }
            /// <summary>
            /// Нормальный шаг червяка
            /// </summary>
            public double NormalPitch_pn1
            {
                get;
                set;
            }
            /// <summary>
            /// Торцевой модуль червяка
            /// </summary>
            public double TransverseModule_mt2
            {
                get;
                set;
            }
            /// <summary>
            /// Торцевой шаг червяка
            /// </summary>
            public double TransversePitch_pt2
            {
                get;
                set;
            }
            /// <summary>
            /// Класс, содержащий параметры, необходимые для определения толщины витков червяка
            /// </summary>
            public WormWheelBasicDimensions.ThicknessParam Thickness
            {
                // Uses the nested ThicknessParam type of WormWheelBasicDimensions. It is created
                // eagerly so its fields can be written at once.
                get;
                set;
            } = new WormWheelBasicDimensions.ThicknessParam();
        }

        /// <summary>
        /// Высота витка червяка мм - h
        /// </summary>
        public double WormWholeDepth_h1
        {
            // Whole depth and addendum are separate values. This class does not ensure that the
            // addendum fits within the whole depth.
            get;
            set;
        }
        /// <summary>
        /// Высота витка червяка мм - ha
        /// </summary>
        public double WormAddendum_ha1
        {
            get;
            set;
        }
        /// <summary>
        /// Радиус кривизны фланговой поверхности червяка
        /// </summary>
        public double CurvatureRadius_rof1
        {
            get;
            set;
        }
        /// <summary>
        /// Ширина венца червяка
        /// </summary>
        public double WormFaceWidth_b1
        {
            get;
            set;
        }
        /// <summary>
        /// Ширина зуба червячного колеса
        /// </summary>
        public double WheelRimWidth_b2
        {
            get;
            set;
        }
        /// <summary>
        /// Радиус выемки поверхности вершин зубьев червячного колеса
        /// </summary>
        public double ThroatFormRadius_rk
        {
            get;
            set;
        }
        /// <summary>
        /// Класс, содержащий параметры геометрии профилей червяка согласно ГОСТ
        /// </summary>
        public CalculationParametersGost.AngleGost Angle
        {
            // Angle, Diameter, ContDimension, Iso and ShiftCoeff_x are all constructed here. A new
            // instance can therefore be walked to any leaf without null checks until one of them
            // is replaced.
            get;
            set;
        } = new CalculationParametersGost.AngleGost();
        /// <summary>
        /// Класс, содержащий параметры размеров, измеряемых при контроле точности исходного червяка и червячного колеса по ГОСТу
        /// </summary>
        public CalculationParametersGost.DiameterGost Diameter
        {
            get;
            set;
        } = new CalculationParametersGost.DiameterGost();
        /// <summary>
        /// Класс, содержащий параметры, к которым можно обратиться при экспорте инфографики по контролю по ГОСТу
        /// </summary>
        public CalculationParametersGost.ControlDimension ContDimension
        {
            get;
            set;
        } = new CalculationParametersGost.ControlDimension();
        /// <summary>
        /// Класс, объединяющий параметры, которые относятся к ISO
        /// </summary>
        public CalculationParametersGost.IsoParameters Iso
        {
            get;
            set;
        } = new CalculationParametersGost.IsoParameters();
        /// <summary>
        /// Класс, содержащий стандартизованный коэффициент смещения для стандартизованного червячного колеса
        /// </summary>
        public StandardizedParameter ShiftCoeff_x
        {
            // The shift coefficient is held as a StandardizedParameter, not a double. Code reading
            // it must go through that type rather than using a bare number.
            get;
            set;
        } = new StandardizedParameter();
    }
}
