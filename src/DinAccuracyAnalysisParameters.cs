using System;
using System.Xml.Serialization;
using SelroLia.Model.Units;
using SelroLia.UI;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Параметры точности DIN.
    /// </summary>
    [Serializable]
    public class DinAccuracyAnalysisParameters
    {
        /// <summary>
        /// Получить или задать параметры точности.
        /// </summary>
        public DinAccuracyAnalysisResultParameters ResultParameters { get; set; } = new DinAccuracyAnalysisResultParameters();

        /// <summary>
        /// Степень точности колеса
        /// </summary>
        public int AccuracyGrade { get; set; } = 6;

        /// <summary>
        /// Степень точности шестерни
        /// </summary>
        public int AccuracyGradeGear { get; set; } = 6;

        /// <summary>
        /// Получить или задать, используются ли пользовательские степени точности для шестерни.
        /// </summary>
        public bool AccuracyGradeGearUser { get; set; } = false;

        /// <summary>
        /// DIN 3967. Абмассрайхе.
        /// </summary>
        public Din3967Abmassreiche Din3967Abmassreiche { get; set; }

        /// <summary>
        /// DIN 3967. Тоцеранцрайхе.
        /// </summary>
        public int Din3967Toleranzereiche { get; set; } = 21;

        /// <summary>
        /// Js
        /// </summary>
        public int Js { get; set; } = 6;

        /// <summary>
        /// Lg, мм
        /// </summary>
        public DoubleDefaultUnitPair ParameterLg { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);

        /// <summary>
        /// DIN3964. Основы.
        /// </summary>
        public Din3964BearingsBase Din3964BearingsBase { get; set; }

        /// <summary>
        /// ϑG°С
        /// </summary>
        public DoubleDefaultUnitParameter TemperatureG { get; set; } = new DoubleDefaultUnitParameter(20, StandardUnits.Temperature.CelsiusDegree);

        /// <summary>
        /// ϑR°С
        /// </summary>
        public DoubleDefaultUnitParameter TemperatureR { get; set; } = new DoubleDefaultUnitParameter(20, StandardUnits.Temperature.CelsiusDegree);

        /// <summary>
        /// ΑG
        /// </summary>
        public DoubleDefaultUnitParameter AlfaG { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.ThermalExpansionCoefficient._1PerDegree);

        /// <summary>
        /// ΑR
        /// </summary>
        public DoubleDefaultUnitParameter AlfaR { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.ThermalExpansionCoefficient._1PerDegree);

        /// <summary>
        /// rel(Wass)
        /// </summary>
        public DoubleDefaultParameter RelWasseraufnahme { get; set; } = new DoubleDefaultParameter();

        /// <summary>
        /// ΔJ-B
        /// </summary>
        [XmlElement(ElementName = "DeltaJB2")]
        public DoubleDefaultUnitParameter DeltaJB { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);

        /// <summary>
        /// ΔJ-E
        /// </summary>
        [XmlElement(ElementName = "DeltaJE2")]
        public DoubleDefaultUnitParameter DeltaJE { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);

        /// <summary>
        /// Учитывать по DIN 3967.
        /// </summary>
        public bool Include3967Annex { get; set; }

        /// <summary>
        /// Задать параметры по умолчанию.
        /// </summary>
        /// <param name="din">Текущие настройки DIN.</param>
        internal void AssignDefaults(DinStandardizedAccuracyAnalysisData din)
        {
            // Only ResultParameters is reset from din. Grades, temperatures and all other
            // properties keep their current values.
            ResultParameters.AssignDefaults(din);
        }

        /// <summary>
        /// Задать значения из другого объекта.
        /// </summary>
        /// <param name="other">Объект, из которого нужно получить значения.</param>
        public void Assign(DinAccuracyAnalysisParameters other)
        {
            // Every property is copied by plain assignment and nothing is cloned, so any
            // reference-typed value is then shared with other. A null other throws
            // NullReferenceException. A property added to the class must also be added here, or
            // Assign keeps the old value.
            ResultParameters = other.ResultParameters;
            AccuracyGrade = other.AccuracyGrade;
            AccuracyGradeGear = other.AccuracyGradeGear;
            AccuracyGradeGearUser = other.AccuracyGradeGearUser;
            // Din3967Abmassreiche and Din3964BearingsBase have no initializer, so an instance
            // never set keeps the default of its type.
            Din3967Abmassreiche = other.Din3967Abmassreiche;
            Din3967Toleranzereiche = other.Din3967Toleranzereiche;
            Js = other.Js;
            ParameterLg = other.ParameterLg;
            Din3964BearingsBase = other.Din3964BearingsBase;
            TemperatureG = other.TemperatureG;
            TemperatureR = other.TemperatureR;
            AlfaG = other.AlfaG;
            AlfaR = other.AlfaR;
            RelWasseraufnahme = other.RelWasseraufnahme;
            // DeltaJB and DeltaJE are stored in XML as DeltaJB2 and DeltaJE2. Those element names
            // must stay unchanged for existing files to load into these properties.
            DeltaJB = other.DeltaJB;
            DeltaJE = other.DeltaJE;
            Include3967Annex = other.Include3967Annex;
        }
    }
}
