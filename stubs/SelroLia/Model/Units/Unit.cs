// Stand-in for the SelroLia CAD host API (not the real host): a unit of measure with its conversion factor.

using System;

namespace SelroLia.Model.Units
{
    /// <summary>
    /// Единица измерения. Значение в основной единице СИ = значение * <see cref="Factor"/> + <see cref="Offset"/>.
    /// </summary>
    public class Unit
    {
        internal Unit(int index, string quantity, string name, string shortName, double factor, double offset = 0)
        {
            Index = index;
            Quantity = quantity;
            Name = name;
            ShortName = shortName;
            Factor = factor;
            Offset = offset;
        }

        /// <summary>
        /// Номер единицы в списке единиц приложения (постоянный: по нему единица сохраняется).
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// Величина (длина, угол, ...).
        /// </summary>
        public string Quantity { get; }

        public string Name { get; }

        /// <summary>
        /// Краткое обозначение.
        /// </summary>
        public string ShortName { get; }

        /// <summary>
        /// Множитель перевода в основную единицу СИ.
        /// </summary>
        public double Factor { get; }

        /// <summary>
        /// Сдвиг перевода в основную единицу СИ (температура).
        /// </summary>
        public double Offset { get; }

        /// <summary>
        /// Переводит значение из единицы <paramref name="from"/> в единицу <paramref name="to"/>.
        /// </summary>
        public static double Convert(Unit from, Unit to, double value)
        {
            if (from == null || to == null || from == to)
                return value;
            if (from.Quantity != to.Quantity)
                throw new ArgumentException($"Cannot convert {from.Name} to {to.Name}");
            return (value * from.Factor + from.Offset - to.Offset) / to.Factor;
        }

        /// <summary>
        /// Переводит значение из этой единицы в единицу <paramref name="target"/>.
        /// </summary>
        public double ConvertTo(Unit target, double value) => Convert(this, target, value);

        public override string ToString() => ShortName;
    }
}
