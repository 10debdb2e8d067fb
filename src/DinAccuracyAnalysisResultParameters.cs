using System;
using SelroLia.UI;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Расчетные параметры точности для цилиндрической передачи DIN (по DIN 3962-3964).
    /// </summary>
    [Serializable]
    public class DinAccuracyAnalysisResultParameters
    {
        /// <summary>
        /// Получить или задать максимальное отклонение шага.
        /// </summary>
        public DoubleDefaultParameter Parameter_ff { get; set; } = new DoubleDefaultParameter();

        /// <summary>
        /// Получить или задать вероятное значение суммарной погрешности основного шага.
        /// </summary>
        public DoubleDefaultParameter Parameter_fHAlfa { get; set; } = new DoubleDefaultParameter();

        /// <summary>
        /// Получить или задать наибольшую кинематическую погрешность смежных зубьев (разность смежных шагов).
        /// </summary>
        public DoubleDefaultParameter ParameterFf { get; set; } = new DoubleDefaultParameter();

        /// <summary>
        /// Получить или задать разность шагов.
        /// </summary>
        public DoubleDefaultPair Parameter_fp { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Получить или задать разность накопленных шагов.
        /// </summary>
        public DoubleDefaultPair Parameter_fu { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Получить или задать накопленную погрешность.
        /// </summary>
        public DoubleDefaultPair ParameterFp { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Получить или задать накопленную погрешность восьми шагов.
        /// </summary>
        public DoubleDefaultPair ParameterFpz8 { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Получить или задать допуск на радиальное биение.
        /// </summary>
        public DoubleDefaultPair ParameterFr { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Получить или задать допуск торцевого биения.
        /// </summary>
        public DoubleDefaultPair ParameterRs { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Получить или задать параметры точности.
        /// </summary>
        public DoubleDefaultPair ParameterFBeta { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Получить или задать максимально возможное значение отклонения направления зуба fBetaf.
        /// </summary>
        public DoubleDefaultPair Parameter_fBetaf { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Получить или задать допуск размеров толщины по постоянной хорде при отсутствии и наличии переноса по высоте.
        /// </summary>
        public DoubleDefaultPair ParameterAsneTheSameEsns { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Получить или задать допуск размера толщины по постоянной хорде при наличии переноса по нормали.
        /// </summary>
        public DoubleDefaultPair ParameterTsn { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Получить или задать минимальное значение увеличения толщины зубьев для компенсации колебаний размера охвата при цементации.
        /// </summary>
        public DoubleDefaultParameter ParameterAae { get; set; } = new DoubleDefaultParameter();

        /// <summary>
        /// Получить или задать минимальное значение уменьшения толщины зубьев для компенсации колебаний размера охвата при цементации.
        /// </summary>
        public DoubleDefaultParameter ParameterAai { get; set; } = new DoubleDefaultParameter();

        /// <summary>
        /// Получить или задать суммарная погрешность направления зуба (биение).
        /// </summary>
        public DoubleDefaultParameter ParameterFSumBeta { get; set; } = new DoubleDefaultParameter();

        /// <summary>
        /// Получить или задать значения увеличения толщины зуба.
        /// </summary>
        public DoubleDefaultPair ParameterAdae { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Получить или задать значения уменьшения толщины зуба.
        /// </summary>
        public DoubleDefaultPair ParameterAdai { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Задать параметры согласно текущим значениям DIN.
        /// </summary>
        /// <param name="din">Настройки DIN, из которых будут взяты параметры.</param>
        internal void AssignDefaults(DinStandardizedAccuracyAnalysisData din)
        {
            // Every section is read from the same settings object, and din and each section are
            // used without a null check. ParameterAdae and ParameterAdai are not assigned here and
            // keep their current values.
            var din3962Part1 = din.Din3962DataTeil1;
            // Part 1 supplies the pitch and runout values. Each target property has the same name
            // as its source.
            Parameter_ff.Load(din3962Part1.Parameter_ff);
            Parameter_fHAlfa.Load(din3962Part1.Parameter_fHAlfa);
            ParameterFf.Load(din3962Part1.ParameterFf);
            Parameter_fp.Load(din3962Part1.Parameter_fp);
            Parameter_fu.Load(din3962Part1.Parameter_fu);
            ParameterFp.Load(din3962Part1.ParameterFp);
            ParameterFpz8.Load(din3962Part1.ParameterFpz8);
            ParameterFr.Load(din3962Part1.ParameterFr);
            ParameterRs.Load(din3962Part1.ParameterRs);

            // Part 2 supplies only the two helix values.
            var din3962Part2 = din.Din3962DataTeil2;
            ParameterFBeta.Load(din3962Part2.ParameterFBeta);
            Parameter_fBetaf.Load(din3962Part2.Parameter_fBetaf);

            // DIN 3967 supplies the two tooth thickness tolerances.
            var din3967 = din.Din3967Data;
            ParameterAsneTheSameEsns.Load(din3967.ParameterAsneTheSameEsns);
            ParameterTsn.Load(din3967.ParameterTsn);

            // DIN 3964 supplies the thickness change values and the helix sum. Its source name is
            // spelled Parameter_fSummBeta, unlike the target ParameterFSumBeta, so renaming either
            // one means updating this line by hand.
            var din3964 = din.Din3964Data;
            ParameterAae.Load(din3964.ParameterAae);
            ParameterAai.Load(din3964.ParameterAai);
            ParameterFSumBeta.Load(din3964.Parameter_fSummBeta);
        }
    }
}
