namespace SelroLia.Gears.Plugin
{

    /// <summary>
    /// Every property starts as a fresh empty object, so a new instance can be read without null
    /// checks until something assigns null. Values marked [мкм] are micrometres, while
    /// GostDevietionsForTableValues uses millimetres, so convert before comparing.
    /// </summary>
    class Din3962Teil1
    {
        /// <summary>
        /// Полная погрешность направления контакта зубьев цилиндрических передач без расточки и бочки [мкм].
        /// </summary>
        public AccuracyDataObj Parameter_ff
        {
            // Parameter_ff is for cylindrical gears and ParameterFf is for bevel gears. The names
            // differ only in underscore and case, so choose by gear type.
            get;
            set;
        } = new AccuracyDataObj();


        /// <summary>
        /// This holds an AccuracyDataObj like Parameter_ff, not an AccuracyDataPair like the table
        /// parameters below.
        /// </summary>
        public AccuracyDataObj Parameter_fHAlfa
        {
            get;
            set;
        } = new AccuracyDataObj();


        /// <summary>
        /// Полная погрешность направления контакта зубьев конических колес [мкм].
        /// </summary>
        public AccuracyDataObj ParameterFf
        {
            get;
            set;
        } = new AccuracyDataObj();








        /// <summary>
        /// Таблица 6a. Максимальное допускаемое фактическое значение накопленной погрешности шага f_p на шагах 
        /// z/8 для цилиндрических колес внешнего и внутреннего зацеплений [мкм].
        /// </summary>
        public AccuracyDataPair Parameter_fp
        {
            get;
            set;
        } = new AccuracyDataPair();

        /// <summary>
        /// Таблица 7a. Максимальное допускаемое фактическое эксцентриситетное значение накопленной погрешности шага f_pe на шагах z/8 
        /// для цилиндрических колес внешнего и внутреннего зацеплений [мкм].
        /// </summary>
        public AccuracyDataPair Parameter_fpe
        {
            get;
            set;
        } = new AccuracyDataPair();

        /// <summary>
        /// Таблица 10a. Максимальное допускаемое фактическое значение для однооборотного колебания колеса (или мальше усиления)
        /// вследствие включения зубьев, для цилиндрических колес внешнего и внутреннего зацеплений.
        /// </summary>
        public AccuracyDataPair Parameter_fu
        {
            get;
            set;
        } = new AccuracyDataPair();





        public AccuracyDataPair ParameterFp
        {
            get;
            set;
        } = new AccuracyDataPair();

        /// <summary>
        /// Таблица 7b. Максимальное допускаемое фактическое эксцентриситетное значение погрешности шага f_p8 для конических колес внешнего и внутреннего зацеплений [мкм].
        /// </summary>
        public AccuracyDataPair ParameterFpz8
        {
            get;
            set;
        } = new AccuracyDataPair();

        /// <summary>
        /// Таблица 10b. Максимальное допускаемое фактическое колебательное значение для однооборотного колебания f_r для конических колес внешнего и внутреннего зацеплений [мкм]
        /// </summary>
        public AccuracyDataPair ParameterFr
        {
            get;
            set;
        } = new AccuracyDataPair();

        /// <summary>
        /// Таблица 28. Максимальное допускаемое фактическое смещение зубонарезного долбяка R_s данного модуля m для отдельного значения диаметра d и ширины колеса b в миллиметрах.
        /// </summary>
        public AccuracyDataPair ParameterRs
        {
            get;
            set;
        } = new AccuracyDataPair();
    }


}
