// Stand-in for the SelroLia CAD host API (not the real host): the units of measure of the application.

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model.Units.StandardUnits;

namespace SelroLia.Model.Units
{
    /// <summary>
    /// Единицы измерения приложения.
    /// </summary>
    public class UnitList : IEnumerable<Unit>
    {
        private static readonly Unit[] All =
        {
            Length.Meter, Length.Millimeter,
            Angle.Degree, Angle.Revolution,
            AngularVelocity.RevolutionsPerMinute,
            Density.GramPerCubicCentimeter, FlowRate.CubicMeterPerSecond,
            KinematicViscosity.SquareCentimeterPerSecond,
            Power.Watt, Pressure.Megapascal, Temperature.CelsiusDegree, Time.Hour, Torque.NewtonMeter
        };

        internal UnitList()
        {
        }

        /// <summary>
        /// Находит единицу по её номеру (<c>null</c>, если такой нет).
        /// </summary>
        public Unit FindUnit(int index) => All.FirstOrDefault(unit => unit.Index == index);

        public IEnumerator<Unit> GetEnumerator() => ((IEnumerable<Unit>)All).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
