namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Данные для контроля по DIN 3962 Teil 1
    /// </summary>
    internal class Din3962DataTeil1
    {
        /// <summary>
        /// Parameter_ff, Parameter_fHAlfa and ParameterFf hold a single AccuracyDataObj; the other
        /// parameters here are AccuracyDataPair. Every property starts with its own new instance.
        /// </summary>
        public AccuracyDataObj Parameter_ff { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Предельное значение параметра fHα. Параметр контроля fHαT
        /// </summary>
        public AccuracyDataObj Parameter_fHAlfa { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Параметр контроля ffα
        /// </summary>
        public AccuracyDataObj ParameterFf { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Предельное значение параметра fp. Параметр контроля fp
        /// </summary>
        public AccuracyDataPair Parameter_fp { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Предельное значение параметра fpe. Параметр контроля fpe
        /// </summary>
        public AccuracyDataPair Parameter_fpe { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Предельное значение параметра fu. Параметр контроля fu
        /// </summary>
        public AccuracyDataPair Parameter_fu { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Параметр контроля fpT
        /// </summary>
        public AccuracyDataPair ParameterFp { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Параметр контроля fpzT
        /// </summary>
        public AccuracyDataPair ParameterFpz8 { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Параметр контроля FrT
        /// </summary>
        public AccuracyDataPair ParameterFr { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Параметр контроля r
        /// </summary>
        public AccuracyDataPair ParameterRs { get; set; } = new AccuracyDataPair();
    }
}
