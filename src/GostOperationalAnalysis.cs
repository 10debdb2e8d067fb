namespace SelroLia.Gears.Plugin
{

    /// <summary>
    /// Inputs and results of the GOST-based operational analysis. Each double coefficient reads 0
    /// until it is assigned. Each object-valued member starts as its own new instance, so right
    /// after construction none is null and no two analyses share one.
    /// </summary>
    internal class GostOperationalAnalysisData
    {
        // Общие оперативные переменные: 

        /// <summary>
        /// Коэффициент, учитывающий динамические нагрузки
        /// </summary>
        public double CoefficientKH { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий внешние динамические нагрузки
        /// </summary>
        public double CoefficientKA { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий внутренние динамические нагрузки
        /// </summary>
        public double CoefficientKHupsilon { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий распределение нагрузки по ширине зуба колеса Поверхностная выносливость
        /// </summary>
        public double CoefficientKHbeta { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий распределение нагрузки между зубьями Поверхностная выносливость
        /// </summary>
        public double CoefficientKHalfa { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий механические свойства сопрягаемых поверхностей зубьев
        /// </summary>
        public double CoefficientZE { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий форму сопрягаемых поверхностей зубьев
        /// </summary>
        public double CoefficientZH { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий суммарную длину контактных линий
        /// </summary>
        public double CoefficientZepsilon { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий наклон зубьев
        /// </summary>
        public double CoefficientZbeta { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий состояние поверхности сопрягаемых зубьев
        /// </summary>
        public double CoefficientZR { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий динамические нагрузки
        /// </summary>
        public double CoefficientKF { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий внутренние динамические нагрузки
        /// </summary>
        public double DubbedCoefficientKA { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий динамические нагрузки
        /// </summary>
        public double CoefficientKFupsilon { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий распределение нагрузки по ширине зуба колеса
        /// </summary>
        public double CoefficientKFbeta { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий распределение нагрузки между зубьями:
        /// </summary>
        public double CoefficientKFalfa { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий наклон зубьев
        /// </summary>
        public double CoefficientYbeta { get; set; }

        /// <summary>
        /// Коэффициент, учитывающий перекрытие зубьев
        /// </summary>
        public double CoefficientYepsilon { get; set; }

        // Расчет контактного напряжения

        /// <summary>
        /// Коэффициент, учитывающий механические свойства сопрягаемых поверхностей зубьев
        /// </summary>
        public ContactStressDataObj CoefficientZN { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Коэффициент, учитывающий смазочный материал
        /// </summary>
        public ContactStressDataObj CoefficientZL { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Коэффициент, учитывающий окружную скорость
        /// </summary>
        public ContactStressDataObj CoefficientZupsilon { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Коэффициент, учитывающий состояние поверхности сопрягаемых зубьев
        /// </summary>
        public ContactStressDataObj CoefficientZomega { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Коэффициент, учитывающий размер колеса (измерения)
        /// </summary>
        public ContactStressDataObj CoefficientZX { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Предельное напряжение контакта, соответствующее базовому запасу выносливости
        /// </summary>
        public ContactStressDataObj SigmaHlim { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Минимальный коэффициент устойчивости
        /// </summary>
        public ContactStressDataObj SHmin { get; set; } = new ContactStressDataObj();

        // Расчет напряжения изгиба

        public BendingStressDataObj CoefficientKSt { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Коэффициент, учитывающий форму зуба при изгибе
        /// </summary>
        public BendingStressDataObj CoefficientYFS { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Коэффициент, учитывающий поведение
        /// </summary>
        public BendingStressDataObj CoefficientYN { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Коэффициент, учитывающий шероховатость переходной поверхности
        /// </summary>
        public BendingStressDataObj CoefficientYR { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Коэффициент, учитывающий размер
        /// </summary>
        public BendingStressDataObj CoefficientYX { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Коэффициент угла наклона сил в зацеплениях
        /// </summary>
        public BendingStressDataObj CoefficientYdelta { get; set; } = new BendingStressDataObj();

        // Другие создающие переменные
        public BendingStressDataObj CoefficientYT { get; set; } = new BendingStressDataObj();
        /// <summary>
        /// CoefficientYZ through CoefficientYA carry no description. Like CoefficientYT, each
        /// starts as a separate empty BendingStressDataObj.
        /// </summary>
        public BendingStressDataObj CoefficientYZ { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYg { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYd { get; set; } = new BendingStressDataObj();
        public BendingStressDataObj CoefficientYA { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Коэффициент, учитывающий форму зуба при изгибной нагрузке. (Fa)
        /// </summary>
        public BendingStressDataObj CoefficientYgSt { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Коэффициент, учитывающий угол между соответствующими силами
        /// </summary>
        public BendingStressDataObj CoefficientYdSt { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Коэффициент, учитывающий срок службы при увелечении изгибного напряжения 
        /// или повышения нагрузки во время остановки привода
        /// </summary>
        public BendingStressDataObj CoefficientYNmax { get; set; } = new BendingStressDataObj();

        // Данные для циклических режимов

        /// <summary>
        /// Ресурс контактной нагрузки
        /// </summary>
        public GostContactStressParameterData ContactStressParameter { get; set; } = new GostContactStressParameterData();

        /// <summary>
        /// Ресурс изгибных нагрузок
        /// </summary>
        public GostCBendingStressParameterData BendingStressParameter { get; set; } = new GostCBendingStressParameterData();
    }

    /// <summary>
    /// Contact-stress block, reached through GostOperationalAnalysisData.ContactStressParameter.
    /// Its SigmaHlim and SHmin are separate objects from the members of the same name on the
    /// parent, so writing one leaves the other unchanged. Per their descriptions, the
    /// ContactStressDataObj members hold the limits and the minimum factor. The
    /// GearingStandardizedParameter members hold the stresses, the actual factor, the cycle count
    /// and the hours. The first letter of СyclesNumberNL is the Cyrillic С, so a reference spelled
    /// with a Latin C will not resolve to it.
    /// </summary>
    internal class GostContactStressParameterData
    {
        ///<summary>
        /// Возможное контактное напряжение при предельной циклической нагрузке
        /// (Режим одиночной трансмиссии).
        /// </summary>
        public ContactStressDataObj SigmaHlim { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Максимально возможное контактное напряжение с учетом специфических нагрузок (статическая нагрузка)
        /// </summary>
        public ContactStressDataObj SigmaHPmax { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Минимальный коэффициент устойчивости
        /// </summary>
        public ContactStressDataObj SHmin { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Контактное напряжение (циклическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter SigmaH { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Макс контактное напряжение (статическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter SigmaHmax { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Фактический коэффициент устойчивости
        /// </summary>
        public GearingStandardizedParameter SH { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Количество циклов нагрузки при контакте (циклическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter СyclesNumberNL { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Ресурс (ч) при контактной нагрузке (циклическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter WorkResourceLL { get; set; } = new GearingStandardizedParameter();
    }

    /// <summary>
    /// Bending-stress block, reached through GostOperationalAnalysisData.BendingStressParameter.
    /// Per their descriptions, the BendingStressDataObj members hold the limits, the start/stop
    /// stresses and the minimum factor. The GearingStandardizedParameter members hold the stresses,
    /// the actual factor, the cycle count and the hours. Here too, СyclesNumberNL begins with the
    /// Cyrillic С.
    /// </summary>
    internal class GostCBendingStressParameterData
    {
        /// <summary>
        /// Возможное напряжение циклической изгибной нагрузки при граничных циклах нагрузки
        /// (Режим одиночной трансмиссии).
        /// </summary>
        public BendingStressDataObj SigmaFlimb0 { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Максимально возможное напряжение при изгибе зубьев с учетом специфических нагрузок (статическая нагрузка).
        /// </summary>
        public BendingStressDataObj SigmaFPmax { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Расчетное число зубьев при изгибных напряжениях, вызванных кратковременными перегрузками при запуске или остановке, 
        /// и напряжением во время резкого скачка при предельном уменьшении напряжения
        /// </summary>
        public BendingStressDataObj SigmaFSt { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Числовые переменные для нормальных изгибных напряжений, вызванных кратковременными перегрузками при запуске или остановке
        /// и напряжением во время резкого скачка при предельном уменьшении напряжения
        /// </summary>
        public BendingStressDataObj SigmaFSt0 { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Минимальный коэффициент устойчивости
        /// </summary>
        public BendingStressDataObj SFmin { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Нормальная изгибная нагрузка
        /// </summary>
        public GearingStandardizedParameter SigmaF { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Максимальное нормальное напряжение при изгибе (статическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter SigmaFmax { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Фактический коэффициент устойчивости
        /// </summary>
        public GearingStandardizedParameter SF { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Количество циклов нагрузки при изгибе (циклическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter СyclesNumberNL { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Ресурс (ч) при изгибной нагрузке (циклическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter WorkResourceLL { get; set; } = new GearingStandardizedParameter();

    }
}
