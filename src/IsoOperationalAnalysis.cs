namespace SelroLia.Gears.Plugin
{

    /// <summary>
    /// Inputs and results of the ISO-based analysis. It has its own member set and shares no type
    /// with GostOperationalAnalysisData, so values cannot be passed from one to the other directly.
    /// A member ending in Static pairs with the cyclic member of the same stem, for example
    /// FactorZNT and FactorZNTStatic, or SigmaHG and SigmaHGStatic. Hardness units are kept as
    /// separate TypeHardnessUnit values for pinion and gear, while the hardness values themselves
    /// sit in a ContactStressDataObj or a BendingStressDataObj. Double factors read 0 until
    /// assigned. Object members start as fresh instances, so each nested parameter block belongs to
    /// one analysis object only.
    /// </summary>
    internal class IsoOperationalAnalysisData
    {
        /// <summary>
        /// Применяемый коэффициент
        /// </summary>
        public double FactorKAContact { get; set; }

        /// <summary>
        /// Коэффициент внутренних динамических нагрузок зуба при росте
        /// </summary>
        public double FactorKVContact { get; set; }

        /// <summary>
        /// Фактор распределения нагрузки в зуб колеса (контактная прочность)
        /// </summary>
        public double FactorKBetaContact { get; set; }

        /// <summary>
        /// Фактор распределения нагрузки между зубьями (контактная прочность)
        /// </summary>
        public double FactorKAlfaContact { get; set; }

        /// <summary>
        /// Модуль аксиальных зубчатых колес и передач
        /// </summary>
        public double FactorZH { get; set; }

        /// <summary>
        /// Фактор поднимающей пластины на фланце шестерни и цилиндрового зубчатого колеса внутренних прямых зубчатых колес
        /// </summary>
        public double FactorZBPinion { get; set; }

        /// <summary>
        /// Фактор поднимающей пластины на фланце шестерни и цилиндрового зубчатого колеса внутренних прямых зубчатых колес
        /// (для внешних шестерен и цилиндрового зубчатого колеса внешних прямых зубчатых колес Z = 1)
        /// </summary>
        public double FactorZDGear { get; set; }

        /// <summary>
        /// Фактор упругости
        /// </summary>
        public double FactorZE { get; set; }

        /// <summary>
        /// Фактор наклона листа
        /// </summary>
        public double FactorZEpsilon { get; set; }

        /// <summary>
        /// Спиральный индекс
        /// </summary>
        public double FactorZBeta { get; set; }

        /// <summary>
        /// Возможность достижения соответствующей относительно шероховатости поверхности зубьев
        /// </summary>
        public double FactorZW { get; set; }

        /// <summary>
        /// Возможность достижения соответствующей относительно статической шероховатости поверхности зубьев
        /// </summary>
        public double FactorZWStatic { get; set; }

        /// <summary>
        /// Нормативный вес единицы твердости поверхностей зубьев
        /// </summary>
        public TypeHardnessUnit ToothFlanksContactHardnessUnitPinion { get; set; }

        /// <summary>
        /// Нормативный вес единицы твердости поверхностей зубьев (2,1.. 2,5)
        /// </summary>
        public TypeHardnessUnit ToothFlanksContactHardnessUnitGear { get; set; }

        /// <summary>
        /// Фактор приоритета бендинга
        /// </summary>
        public double FactorKABending { get; set; }

        /// <summary>
        /// Фактор внутренней динамики зуб/зуб при уменьшении
        /// </summary>
        public double FactorKVBending { get; set; }

        /// <summary>
        /// Фактор распределения бендинга в зубья колеса (Ошибка изгиба)
        /// </summary>
        public double FactorKBetaBending { get; set; }

        /// <summary>
        /// Фактор распределения бендинга между зубьями
        /// </summary>
        public double FactorKAlfaBending { get; set; }

        /// <summary>
        /// Изгибный фактор приоритета зубьев
        /// </summary>
        public double FactorYEpsilon { get; set; }

        /// <summary>
        /// Спиральный индекс изгиба
        /// </summary>
        public double FactorYBeta { get; set; }

        /// <summary>
        /// Фактор размера зуба
        /// </summary>
        public double FactorYDT { get; set; }

        /// <summary>
        /// Нормативный вес единицы твердости поверхностей зубьев
        /// </summary>
        public TypeHardnessUnit ToothFlanksBendingHardnessUnitPinion { get; set; }
        /// <summary>
        /// Нормативный вес единицы твердости поверхностей зубьев (2,1.. 2,5)
        /// </summary>
        public TypeHardnessUnit ToothFlanksBendingHardnessUnitGear { get; set; }

        /// <summary>
        /// Фактор режима нулевой ведомой ведомой точностью
        /// </summary>
        public ContactStressDataObj FactorZNT { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Фактор режима нулевой ведомой точностью
        /// </summary>
        public ContactStressDataObj FactorZNTStatic { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Фактор смазки
        /// </summary>
        public ContactStressDataObj FactorZL { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Скоростной фактор
        /// </summary>
        public ContactStressDataObj FactorZv { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Коэффициент шероховатости боковой поверхности зубьев
        /// </summary>
        public ContactStressDataObj FactorZR { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Фактор размера
        /// </summary>
        public ContactStressDataObj FactorZX { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Ограничение контактирующего напряжения цикла возможного напряжения (напряжения затухания)
        /// </summary>
        public ContactStressDataObj SigmaHlim { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Фактическое углубленное контактное напряжение (циклическая нагрузка)
        /// </summary>
        public ContactStressDataObj SigmaHG { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Фактическое напряжение контакта при растяжении (статическая нагрузка)
        /// </summary>
        public ContactStressDataObj SigmaHGStatic { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Твердость поверхности зубчатой ​​передачи при контактной деформации
        /// </summary>
        public ContactStressDataObj ToothFlanksContactHardness { get; set; } = new ContactStressDataObj();

        // Расчет напряжения изгиба

        /// <summary>
        /// Фактор формы зуба
        /// </summary>
        public BendingStressDataObj FactorYF { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Факторы концентрации напряжений изгиба
        /// </summary>
        public BendingStressDataObj FactorYS { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Изгибная выносливость с учетом концентрации напряжения изгиба
        /// </summary>
        public BendingStressDataObj FactorYST { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Фактор торцевого заряда при изгибе (изгиб торцевого заряда)
        /// (B = 1 … 1,04)
        /// </summary>
        public BendingStressDataObj FactorYB { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Фактор режима изгиба (нулевая выносливость)
        /// </summary>
        public BendingStressDataObj FactorYNT { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Фактор режима изгиба (нулевая выносливость)
        /// </summary>
        public BendingStressDataObj FactorYNTStatic { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Фактор чувствительности к чрезмерному напряжению изгиба (вибрация ... удар)
        /// (dmin = 1.5 … 2)
        /// </summary>
        public BendingStressDataObj FactorYDeltaRelT { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Фактор чувствительности к чрезвычайно высокой нагрузке (вибрация ... удар)
        /// (dmin = 1.5 … 2)
        /// </summary>
        public BendingStressDataObj FactorYDeltaRelTStatic { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Высокая нагрузка на корень связанного зубного фактора
        /// </summary>
        public BendingStressDataObj FactorYRRelT { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Фактор размера (модуль)
        /// </summary>
        public BendingStressDataObj FactorYX { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Ограничивающий вариант торцевой поверхности (напряжение колебания)
        /// </summary>
        public BendingStressDataObj SigmaFlim { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Фактическое напряжение основания зацепления (циклическая нагрузка)
        /// </summary>
        public BendingStressDataObj SigmaFG { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Фактическое напряжение основания соединения при растяжении (статическая нагрузка)
        /// </summary>
        public BendingStressDataObj SigmaFGStatic { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Твердость боковой поверхности зубьев
        /// </summary>
        public BendingStressDataObj ToothFlanksBendingHardness { get; set; } = new BendingStressDataObj();


        /// <summary>
        /// Данные для режима циклической нагрузки 
        /// </summary>
        public IsoContactStressParameterData ContactStressParameter { get; set; } = new IsoContactStressParameterData();

        /// <summary>
        /// Данные для режима изгибающей нагрузки
        /// </summary>
        public IsoBendingStressParameterData BendingStressParameter { get; set; } = new IsoBendingStressParameterData();
    }

    /// <summary>
    /// Контактное напряжение
    /// </summary>
    internal class IsoContactStressParameterData
    {
        /// <summary>
        /// Фактическое контактное напряжение (циклическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter SigmaH { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Допуск (контактная выносливость) для расчета касательных напряжений
        /// </summary>
        public GearingStandardizedParameter SigmaHforSt { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Допустимое контактное напряжение для расчетов серии напряжений, если напряжения ниже предельного напряжения контакта и рассчитано напряжение колебания
        /// </summary>
        public GearingStandardizedParameter SigmaHforLimitedLife { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Фактор безопасности контакта (циклическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter SH { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Фактор безопасности контакта (статическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter SHStatic { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Нормативный вклад колеса и зубчатого колеса (постоянная длина кончика контакта) и номер цикла (циклические нагрузки)
        /// </summary>
        public GearingStandardizedParameter ContactServiceLife { get; set; } = new GearingStandardizedParameter();
    }

    /// <summary>
    /// Фактическое напряжение нагрузки
    /// </summary>
    internal class IsoBendingStressParameterData
    {
        /// <summary>
        /// Фактическое напряжение основания зацепления (циклическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter SigmaF { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Допускается (тормозящее напряжение) для расчетов напряжения
        /// </summary>
        public GearingStandardizedParameter SigmaFforSt { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Изгибающее напряжение, допустимое для расчетов напряжения при напряжениях значительно ниже предельного напряжения изгиба и при вычислении напряжения колебания
        /// </summary>
        public GearingStandardizedParameter SigmaFforLimitedLife { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Коэффициент безопасности нагрузки корня зуба (циклическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter SF { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Коэффициент безопасности для корневой нагрузки (статическая нагрузка)
        /// </summary>
        public GearingStandardizedParameter SFStatic { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Номер цикла соединения, связанного с нормативным вкладом колеса и зубчатого колеса (постоянная длина зацепления) (циклическое подавление)
        /// </summary>
        public GearingStandardizedParameter BendingServiceLife { get; set; } = new GearingStandardizedParameter();
    }
}
