using System;
using System.Xml.Serialization;
using SelroLia.Model.Units;
using SelroLia.UI;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Параметры контроля по DIN/ISO (параметры ручного ввода, которые не нужно передавать между разными анализами).
    /// </summary>
    [Serializable]
    class DinIsoStandardizedControlParameters
    {
        /// <summary>
        /// Число зубьев в локальном сечении, нормальном для пары шестерня-колесо
        /// </summary>
        public IntDefaultPair NumberOfTeethInGeneralNormalPair { get; set; } = new IntDefaultPair();

        /// <summary>
        /// Dv, Ke, Dp 
        /// </summary>
        public DoubleDefaultUnitPair SizeDUnits { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);

        /// <summary>
        /// Скопировать значения из указанного объекта.
        /// </summary>
        /// <param name="other">Объект, из которого нужно взять значения.</param>
        internal void Assign(DinIsoStandardizedControlParameters other)
        {
            NumberOfTeethInGeneralNormalPair.Assign(other.NumberOfTeethInGeneralNormalPair);
            SizeDUnits.Pinion.Set(other.SizeDUnits.Pinion.Value, other.SizeDUnits.Pinion.VariableHolder?.Value, other.SizeDUnits.Pinion.Unit);
            SizeDUnits.Pinion.UseValue = other.SizeDUnits.Pinion.UseValue;
            SizeDUnits.Gear.Set(other.SizeDUnits.Gear.Value, other.SizeDUnits.Gear.VariableHolder?.Value, other.SizeDUnits.Gear.Unit);
            SizeDUnits.Gear.UseValue = other.SizeDUnits.Gear.UseValue;
        }
    }
}
