namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Параметры, полученные на первом этапе расчета для всех максмумов и минимумов на статье ISO
    /// </summary>
    class IsoFirstCalculationBacklash
    {
        /// <summary>
        /// Боковой зазор jbn максимальное значение (jbn,min).
        /// </summary>
        public double BacklashJbnMax { get; set; }

        /// <summary>
        /// Боковой зазор jbn среднее значение (jbn,m).
        /// </summary>
        public double BacklashJbnMiddle { get; set; }

        /// <summary>
        /// Боковой зазор jbn минимальное значение (jbn,max).
        /// </summary>
        public double BacklashJbnMin { get; set; }

        /// <summary>
        /// Боковой зазор jwt максимальное значение (jwt,min).
        /// </summary>
        public double BacklashJwtMax { get; set; }

        /// <summary>
        /// Боковой зазор jwt минимальное значение (jwt,max).
        /// </summary>
        public double BacklashJwtMin { get; set; }

        /// <summary>
        /// Боковой зазор jr максимальное значение (jr,min).
        /// </summary>
        public double BacklashJrMax { get; set; }

        /// <summary>
        /// Боковой зазор jr минимальное значение (jr,max).
        /// </summary>
        public double BacklashJrMin { get; set; }

        /// <summary>
        /// First-stage upper limit of tooth thickness Syn for pinion and gear; both parts start at
        /// zero until assigned.
        /// </summary>
        public DoublePair ToothThicknessSynMax { get; set; } = new DoublePair();

        /// <summary>
        /// Lower-limit counterpart of ToothThicknessSynMax, also zero by default.
        /// </summary>
        public DoublePair ToothThicknessSynMin { get; set; } = new DoublePair();        
    }
}
