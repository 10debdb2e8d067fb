using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Пара целочисленных параметров для шестерни и колеса.
    /// </summary>
    [Serializable]
    class IntDefaultPair
    {
        /// <summary>
        /// Параметр шестерни.
        /// </summary>
        public IntDefaultParameter Pinion = new IntDefaultParameter(0);

        /// <summary>
        /// Параметр колеса.
        /// </summary>
        public IntDefaultParameter Gear = new IntDefaultParameter(0);

        /// <summary>
        /// Скопировать значения из другого объекта.
        /// </summary>
        /// <param name="other">Объект, из которого нужно скопировать значения.</param>
        public void Assign(IntDefaultPair other)
        {
            // Copies into the existing Pinion and Gear objects instead of replacing them, so
            // references to them held elsewhere stay valid. A null other throws.
            Pinion.Assign(other.Pinion);
            Gear.Assign(other.Gear);
        }
    }
}
