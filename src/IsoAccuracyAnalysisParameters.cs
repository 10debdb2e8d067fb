using System;
using SelroLia.UI;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Параметры точности для цилиндрической передачи ISO.
    /// </summary>
    [Serializable]
    public class IsoAccuracyAnalysisParameters
    {
        /// <summary>
        /// Получить или задать параметры точности.
        /// </summary>
        public IsoAccuracyAnalysisResultParameters ResultParameters { get; set; } = new IsoAccuracyAnalysisResultParameters();
        
        /// <summary>
        /// Задать параметры согласно текущим значениям ISO.
        /// </summary>
        /// <param name="iso">Настройки ISO.</param>
        internal void AssignDefaults(IsoStandardizedAccuracyAnalysisData iso)
        {
            // All ISO defaults are loaded by the result parameters. This wrapper adds no values of
            // its own and passes iso on as it is.
            ResultParameters.AssignDefaults(iso);
        }
    }
}
