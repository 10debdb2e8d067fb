using System;
using System.Xml.Serialization;
using SelroLia.UI;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Расчетные параметры точности для цилиндрической передачи ISO.
    /// </summary>
    [Serializable]
    public class IsoAccuracyAnalysisResultParameters
    {
        /// <summary>
        /// Максимальное отклонение шага.
        /// </summary>
        public DoubleDefaultPair Parameter_fpT { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Диапазон  завала эвольвентного профиля.
        /// </summary>
        public DoubleDefaultPair ParameterFpT { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Диапазон k  шагов.
        /// </summary>
        public DoubleDefaultPair ParameterFpkT { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Максимальное отклонение завала профиля.
        /// </summary>
        public DoubleDefaultPair Parameter_fHAlfaT { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Эвольвентное отклонение формы профиля.
        /// </summary>
        public DoubleDefaultParameter Parameter_ffAlfaT { get; set; } = new DoubleDefaultParameter(0);

        /// <summary>
        /// Диапазон эвольвентного отклонения формы профиля для каждой отдельной ступени.
        /// </summary>
        public DoubleDefaultPair ParameterFAlfaT { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Максимальное отклонение формы линии зуба.
        /// </summary>
        public DoubleDefaultPair Parameter_ffBetaT { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Диапазон отклонений формы линии зуба для отдельных ступеней.
        /// </summary>
        public DoubleDefaultPair ParameterFBetaT { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Диапазон радиального биения зубчатого венца.
        /// </summary>
        public DoubleDefaultPair ParameterFrT { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Комбинированная погрешность зацепления на радиальном компоненте.
        /// </summary>
        public DoubleDefaultPair ParameterFdoubleDashi { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Комбинированная кинематическая погрешность зацепления на радиальном компоненте.
        /// </summary>
        public DoubleDefaultPair Parameter_fDoubledashi { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Диапазон радиального биения зубчатого венца.
        /// </summary>
        public DoubleDefaultPair ParameterFr { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// Задать параметры согласно текущим значениям стандарта.
        /// </summary>
        /// <param name="iso">Настройки стандарта, из которых будут взяты параметры.</param>
        internal void AssignDefaults(IsoStandardizedAccuracyAnalysisData iso)
        {
            // Sections are read in the ISO 1328 group order: pitch, profile, helix, radial. iso
            // and each section are used without a null check. Every property of this class is
            // loaded from exactly one source entry.
            var isoPitchDeviations = iso.ISO1328PitchDeviations;
            Parameter_fpT.Load(isoPitchDeviations.Parameter_fpT);
            ParameterFpT.Load(isoPitchDeviations.ParameterFpT);
            ParameterFpkT.Load(isoPitchDeviations.ParameterFpkT);

            var isoProfileDeviations = iso.ISO1328ProfileDeviations;
            Parameter_fHAlfaT.Load(isoProfileDeviations.Parameter_fHAlfaT);
            // Parameter_ffAlfaT is a single DoubleDefaultParameter, while the other properties in
            // this section are pairs.
            Parameter_ffAlfaT.Load(isoProfileDeviations.Parameter_ffAlfaT);
            ParameterFAlfaT.Load(isoProfileDeviations.ParameterFAlfaT);

            var isoHelixDeviations = iso.ISO1328HelixDeviations;
            Parameter_ffBetaT.Load(isoHelixDeviations.Parameter_ffBetaT);
            ParameterFBetaT.Load(isoHelixDeviations.ParameterFBetaT);

            // ParameterFrT and ParameterFr share a description but are loaded from separate source
            // entries. Keep them mapped one to one.
            var isoRadialDeviations = iso.ISO1328RadialDeviations;
            ParameterFrT.Load(isoRadialDeviations.ParameterFrT);
            ParameterFdoubleDashi.Load(isoRadialDeviations.ParameterFdoubleDashi);
            Parameter_fDoubledashi.Load(isoRadialDeviations.Parameter_fDoubledashi);
            ParameterFr.Load(isoRadialDeviations.ParameterFr);
        }
    }
}
