namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Данные для контроля согласно DIN 3967
    /// </summary>
    internal class Din3967Data
    {
        /// <summary>
        /// Наибольшее значение разности Jupsilon расчетного и действительного
        /// размера по роликам / шарикам во впадинах и вершинах зубчатого венца
        /// </summary>
        public double DeltaJUpsilon { get; set; }

        /// <summary>
        /// Предельное значение разности Jupsilon
        /// расчетного и действительного размера во впадинах и вершинах зубчатого венца у колес внешнего
        /// зацепления
        /// </summary>
        public double DeltaJae { get; set; }

        /// <summary>
        /// Предельное значение разности Jupsilon
        /// расчетного и действительного размера во впадинах и вершинах зубчатого венца у колес внутреннего
        /// зацепления
        /// </summary>
        public double DeltaJai { get; set; }

        /// <summary>
        /// Максимальное значение разности Jbeta расчетного и действительного размера по роликам / шарикам вершинах и впадинах зубчатого венца
        /// </summary>
        public double DeltaJSummBeta { get; set; }

        /// <summary>
        /// Наибольшее значение разности QF расчетного и действительного значения
        /// </summary>
        public double DeltaJQ { get; set; }

        /// <summary>
        /// Предельные значения размера по роликам шарикам. TjMax
        /// </summary>
        public double JtMax { get; set; }

        /// <summary>
        /// Предельные значения размера по роликам шарикам. TjMin
        /// </summary>
        public double JtMin { get; set; }

        /// <summary>
        /// Предельные значения длины общей нормали. Wn
        /// </summary>
        public double JbnMax { get; set; }

        /// <summary>
        /// Предельные значения длины общей нормали. Wn
        /// </summary>
        public double JbnMin { get; set; }

        /// <summary>
        /// Предельные значения длины общей нормали. WWt
        /// </summary>
        public double JwtMax { get; set; }

        /// <summary>
        /// Предельные значения длины общей нормали. WWt
        /// </summary>
        public double JwtMin { get; set; }

        /// <summary>
        /// Предельные значения торцового биения зубчатого венца. TjFR max
        /// </summary>
        public double JrMax { get; set; }

        /// <summary>
        /// Предельные значения торцового биения зубчатого венца. TjFR min
        /// </summary>
        public double JrMin { get; set; }

        /// <summary>
        /// Наибольшее значение разности Jasne расчетного и действительно-
        /// го размера вершин и впадин
        /// </summary>
        public AccuracyDataPair ParameterAsneTheSameEsns { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Колебание измерительного межосевого расстояния за оборот колеса.
        /// </summary>
        public AccuracyDataPair ParameterTsn { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Накопленная погрешность окружного шага зубчатого
        /// колеса
        /// </summary>
        public AccuracyDataPair DeltaJF { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Наибольшее значение разности aē расчетного и действительного
        /// межосевого расстояния зубчатой колесной пары
        /// </summary>
        public AccuracyDataPair ParameterAdae { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Отношение интервала их изменения к предельному значению
        /// aē колебания межосевого расстояния за один оборот колеса
        /// </summary>
        public AccuracyDataPair ParameterAdai { get; set; } = new AccuracyDataPair();
    }
}
