namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Each Guid is parsed in the static initializer, so a malformed literal would throw
    /// TypeInitializationException the first time any member of this class is touched.
    /// </summary>
    internal class PsParameters
    {
        public static readonly System.Guid GearingName = System.Guid.Parse("4cce9f53-3d40-4034-8bb2-f0711bbd3c00");
        public static readonly System.Guid GearType = System.Guid.Parse("4eb5b9db-c216-4f4f-9e60-fc7d198b23f7");
        public static readonly System.Guid FullName = System.Guid.Parse("b60552c4-eee0-458a-acf3-469330316bc1");
        public static readonly System.Guid ParameterName = System.Guid.Parse("df6655db-90ee-4b11-b7f3-e5dc439c0791");
        public static readonly System.Guid ParameterSymbol = System.Guid.Parse("d94e8669-c3a3-4715-8b22-b2f6692b329e");
        public static readonly System.Guid ParameterValue = System.Guid.Parse("863343ba-7b45-4eb5-bb97-20e8e9460d1e");
        public static readonly System.Guid IsRequired = System.Guid.Parse("086a4cf0-bb29-4ad6-a1d7-75a4d68cac55");
        public static readonly System.Guid IsControlParameter = System.Guid.Parse("bf50bc57-3ce2-45b7-b2c9-dea815ef8eed");
        public static readonly System.Guid IsReferenceParameter = System.Guid.Parse("d618a2f1-7b26-4d47-8770-76055c95a290");
        public static readonly System.Guid IncludeInReport = System.Guid.Parse("c55dfd45-138a-40a9-b96a-6b0e661de771");
    }

    /// <summary>
    /// Every member is created by its initializer, so a new instance and its subclasses never
    /// expose null top-level parameters. The Gear and Pinion inside a GearingStandardizedParameter
    /// are still null until assigned.
    /// </summary>
    internal class CommonStanardizedAnalysisData
    {
        /// <summary>
        /// Смещение
        /// </summary>
        public GearingStandardizedParameter Offset { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Номинальная толщина зуба по вершинам
        /// </summary>
        public GearingStandardizedParameter NormalThicknessTop { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Длина каждой общей нормали для контрольных профилей
        /// </summary>
        public GearingParameter SizeD { get; set; } = new GearingParameter();

        /// <summary>
        /// Размер по роликам для внешних зубчатых колес или размер от центра шарика до  противоположной боковой стороны впадины
        /// передачи для внутренних зубчатых колес.
        /// Размер измеряется от центра шарика роликов.
        /// </summary>
        public GearingParameter DimensionM { get; set; } = new GearingParameter();

        /// <summary>
        /// Длина хорды
        /// </summary>
        public GearingParameter LengthChord { get; set; } = new GearingParameter();
        
        /// <summary>
        /// Высота хорды (профиль прокладки)
        /// </summary>
        public GearingParameter HeightChord { get; set; } = new GearingParameter();
    }

    /// <summary>
    ///  Нормативный анализ результатов ГОСТ
    /// </summary>
    internal class GostStanardizedAnalysisData : CommonStanardizedAnalysisData
    {
        #region Coefficient
        /// <summary>
        /// These coefficients have no initializer and stay null until assigned, unlike the Gearing*
        /// properties below.
        /// </summary>
        public StandardizedParameter EndOverlapCoefficient { get; set; }

        public StandardizedParameter AxialOverlapCoefficient { get; set; }

        /// <summary>
        /// This is a plain double with no limits attached, so IsInRange cannot be applied to it.
        /// </summary>
        public double GenerallOverlapCoefficient { get; set; }
        #endregion

        public StandardizedParameter IneteferentionParameter { get; set; }

        /// <summary>
        /// Длина общей нормали
        /// </summary>
        public GearingStandardizedParameter GeneralNormalLength { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Предельное значение радиуса кривизны ∞ в точках, ограничивающих прямой участок
        /// профиля зуба или r = ∞
        /// </summary>
        public GearingStandardizedParameter CurvatureRadiusAtPointsDefiningChord { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Предельное значение радиуса кривизны ∞ в точках, ограничивающих прямой 
        /// участок профиля зуба или  r =∞
        /// </summary>
        public GearingStandardizedParameter CurvatureRadiusAtPointsDefiningNormalForUpperLimit { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Предельное значение w1, w2 (мм)
        /// </summary>
        public GearingStandardizedParameter CurvatureRadiusAtPointsDefiningNormalForLowerLimit { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Предельное значение r_TP
        /// </summary>
        public GearingStandardizedParameter CurvatureRadiusAtContactPointsForUpperLimit { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Предельное значение r_TP
        /// </summary>
        public GearingStandardizedParameter CurvatureRadiusAtContactPointsForLowerLimit { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Диаметр верхней части (верхняя калибровка)
        /// </summary>
        public GearingStandardizedParameter TopDiameter { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// диаметр нижней части (калибровка)
        /// </summary>
        public GearingStandardizedParameter BottomDiameter { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Радиус кривизны для граничных точек
        /// </summary>
        public GearingStandardizedParameter CurvatureRadiusAtBoundaryPoints {  get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Количество зубьев в каждой общей норме
        /// </summary>
        public GearingParameter NumberTeethInGeneralNormal { get; set; } = new GearingParameter();

        /// <summary>
        /// Радиус кривизны граничной точки
        /// </summary>
        public GearingParameter CurvatureRadiusAtBottomPoint { get; set; } = new GearingParameter();
    }

    /// <summary>
    ///  Нормативный анализ результатов ISO 21771
    /// </summary>
    internal class DinIso21771StandardizedData : CommonStanardizedAnalysisData
    {
        /// <summary>
        /// These ratios are plain doubles with no limits. Only the GOST data keeps the end and
        /// axial coefficients as StandardizedParameter.
        /// </summary>
        public double OverlapRatioCoefficient { get; set; }

        public double TransverceOverlapCoefficient { get; set; }
        public double GenerallOverlapCoefficient { get; set; }

        /// <summary>
        /// Количество зубов в общей норме для верхнего предела
        /// </summary>
        public GearingStandardizedParameter NumberTeethInGeneralNormalForUpperLimit { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Количество зубов в общей норме для нижнего предела
        /// </summary>
        public GearingStandardizedListParameter NumberTeethInGeneralNormalForLowerLimit { get; set; } = new GearingStandardizedListParameter();

        /// <summary>
        /// Зацепление в глубину
        /// </summary>
        public GearingStandardizedParameter Depth { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Длина общей нормы
        /// </summary>
        public GearingParameter GeneralNormalLength { get; set; } = new GearingParameter();
    }

    /// <summary>
    /// Both CheckRollDiameter flags start as true. An instance that is never configured reports
    /// both checks as enabled.
    /// </summary>
    internal class NumericalComputationData
    {
        /// <summary>
        /// Длина общей нормы
        /// </summary>
        public GearingParameter GeneralNormalLength { get; set; } = new GearingParameter();
        
        /// <summary>
        /// Количество зубов в общей норме для верхнего предела
        /// </summary>
        public GearingStandardizedParameter NumberTeethInGeneralNormalForUpperLimit { get; set; } = new GearingStandardizedParameter();
       
        /// <summary>
        /// Количество зубов в общей норме для нижнего предела
        /// </summary>
        public GearingStandardizedListParameter NumberTeethInGeneralNormalForLowerLimit { get; set; } = new GearingStandardizedListParameter();

        /// <summary>
        /// Зацепление в глубину
        /// </summary>
        public GearingStandardizedParameter Depth { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        ///Является ли каждая длина общей нормы безопасной
        /// </summary>
        public GearingStandardizedParameter SizeDForUpperLimit { get; set; } = new GearingStandardizedParameter();
       
        /// <summary>
        /// Является ли каждая длина общей нормы безопасной
        /// </summary>
        public GearingStandardizedParameter SizeDForLowerLimit { get; set; } = new GearingStandardizedParameter();
       
        /// <summary>
        /// Размер по роликам для внешних зубчатых колес или размер от центра шара до противоположной стороне 
        /// впадины передачи для внутренних зубчатых колес. Размер измеряется от центра шарика роликов.
        /// </summary>
        public GearingParameter DimensionM { get; set; } = new GearingParameter();
       
        /// <summary>
        /// Длина хорды
        /// </summary>
        public GearingParameter LengthChord { get; set; } = new GearingParameter();
        
        /// <summary>
        /// Высота хорды (профиль прокладки)
        /// </summary>
        public GearingParameter HeightChord { get; set; } = new GearingParameter();
        
        /// <summary>
        /// Длина хорды
        /// </summary>
        public GearingParameter LengthNormalChord { get; set; } = new GearingParameter();

        /// <summary>
        /// Высота хорды (профиль прокладки)
        /// </summary>
        public GearingParameter HeightNormalChord { get; set; } = new GearingParameter();

        /// <summary>
        /// Поверхность профиля зубьев шестерни
        /// </summary>
        public bool CheckRollDiameterPinion { get; set; } = true;
        
        /// <summary>
        ///  Поверхность профиля зубьев колеса
        /// </summary>
        public bool CheckRollDiameterGear { get; set; } = true;

    }

    /// <summary>
    /// Gear and Pinion have no initializer, so callers must assign them before reading Value or
    /// calling IsInRange.
    /// </summary>
    internal class GearingStandardizedParameter
    {
        /// <summary>
        /// Параметры колеса
        /// </summary>
        public StandardizedParameter Gear { get; set; }
        /// <summary>
        /// Параметры шестерни
        /// </summary>
        public StandardizedParameter Pinion { get; set; }
    }

    /// <summary>
    /// Unlike GearingStandardizedParameter, both sides are created eagerly and are never null after
    /// construction.
    /// </summary>
    internal class GearingStandardizedListParameter
    {
        /// <summary>
        /// Параметры шестерни
        /// </summary>
        public ListStandardizedParameter Pinion { get; set; } = new ListStandardizedParameter();
        /// <summary>
        /// Параметры колеса
        /// </summary>
        public ListStandardizedParameter Gear { get; set; } = new ListStandardizedParameter();
    }
    /// <summary>
    /// The inherited Value and limits are not linked to Values or SelectedIndex by any code in this
    /// class.
    /// </summary>
    internal class ListStandardizedParameter : StandardizedParameter
    {
        /// <summary>
        /// A new instance holds a single 0, so the default SelectedIndex of 0 points at an existing
        /// entry. Replacing Values with an empty list puts index 0 out of range.
        /// </summary>
        public System.Collections.Generic.List<double> Values { get; set; } = new System.Collections.Generic.List<double>() { 0 };
        /// <summary>
        /// This index is not range-checked against Values here.
        /// </summary>
        public int SelectedIndex { get; set; }
    }

    internal class GearingParameter
    {
        /// <summary>
        /// Both Gear and Pinion start at 0.
        /// </summary>
        public GearingParameter(){ }

        /// <summary>
        /// Колесо
        /// </summary>
        public double Gear { get; set; }
        /// <summary>
        /// Шестерня
        /// </summary>
        public double Pinion { get; set; }
    }

    /// <summary>
    /// Параметры для нормативного анализа
    /// </summary>
    internal class StandardizedParameter
    {
        /// <summary>
        /// Значение
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Нижний порог
        /// </summary>
        public double LowerLimit { get; set; } = double.MinValue;
        
        /// <summary>
        /// Верхний порог
        /// </summary>
        public double UpperLimit { get; set; } = double.MaxValue;
        
        /// <summary>
        /// Логическое условие
        /// </summary>
        public LimitCondition LimitCondition { get; set; }
        /// <summary>
        /// Unset limits default to double.MinValue and double.MaxValue, the extreme finite doubles,
        /// so every other finite value passes the check.
        /// </summary>
        internal bool IsInRange()
        {
            return IsInRange(Value);
        }

        /// <summary>
        /// Находится ли заданное значение в пределах параметра
        /// </summary>
        internal bool IsInRange(double value)
        {
            //Для проверки КП 
            switch (LimitCondition)
            {
                // Greater and Default use open bounds. With limits 1 and 2, a value of 1 fails
                // here but passes under any other condition.
                case LimitCondition.Greater:
                case LimitCondition.Default:
                    return LowerLimit < value && value < UpperLimit;
                default:
                    // Every other LimitCondition value uses closed bounds. NaN fails both branches
                    // because comparisons with NaN are false.
                    return LowerLimit <= value && value <= UpperLimit;
            }
        }
    }
}
