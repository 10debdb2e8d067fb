/*
 * Stores one double for the pinion and one for the gear; GetValue picks one by ToothType, and
 * Clone returns a new instance holding both.
 */
namespace SelroLia.Gears.Plugin
{
    using System;

    /// <summary>
    /// Класс хранения пары double.
    /// </summary>
    class DoublePair : ICloneable
    {
        public double Pinion { get; set; }

        public double Gear { get; set; }

        /// <summary>
        /// Any ToothType other than Pinion returns the Gear value.
        /// </summary>
        internal double GetValue(ToothType type)
        {
            if (type == ToothType.Pinion)
            {
                return Pinion;
            }

            return Gear;
        }

        public object Clone()
        {
            return new DoublePair { Pinion = this.Pinion, Gear = this.Gear };
        }
    }
}
