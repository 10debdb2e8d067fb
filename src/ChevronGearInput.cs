using System;
using System.Xml.Serialization;
using SelroLia.Model.Units;
using SelroLia.UI;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Параметры шевронности для одной из шестерен.
    /// </summary>
    [Serializable]
    public class ChevronGearInput
    {
        /// <summary>
        /// Диаметр впадины.
        /// </summary>
        public DoubleDefaultUnitParameter GrooveDiameter { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Глубина впадины.
        /// </summary>
        public DoubleUnitParameter GrooveDepth { get; set; } = new DoubleUnitParameter(0.0, StandardUnits.Length.Millimeter);
    }
}
