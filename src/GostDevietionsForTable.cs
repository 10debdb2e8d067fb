/*
 * Holds the millimetre values for the deviation table. The W, M and Sc sizes each have a pinion
 * and a gear entry with a nominal size and two limits, and the center distance has a single entry.
 * The calculation sets the limits as deviations from the nominal.
 */
namespace SelroLia.Gears.Plugin
{
    class GostDevietionsForTable
    {
        public GostDevietionsForTableObject DimensionW { get; set; } = new GostDevietionsForTableObject();
        public GostDevietionsForTableObject DimensionM { get; set; } = new GostDevietionsForTableObject();
        public GostDevietionsForTableObject DimensionSc { get; set; } = new GostDevietionsForTableObject();
        public GostDevietionsForTableValues CenterDistance { get; set; } = new GostDevietionsForTableValues();
    }

    /// <summary>
    /// Pinion and gear entries for one measured size.
    /// </summary>
    class GostDevietionsForTableObject
    {
        public GostDevietionsForTableValues Pinion { get; set; } = new GostDevietionsForTableValues();
        public GostDevietionsForTableValues Gear { get; set; } = new GostDevietionsForTableValues();
    }

    /// <summary>
    /// The upper limit is the bottom limit plus the tolerance, so it is the larger of the two.
    /// </summary>
    class GostDevietionsForTableValues
    {
        /// <summary>
        /// Номинальный размер [мм]
        /// </summary>
        public double Nominal { get; set; }

        /// <summary>
        /// Верхнее предельное отклонение [мм]
        /// </summary>
        public double UpperLimit { get; set; }


        /// <summary>
        /// Нижнее предельное отклонение [мм]
        /// </summary>
        public double BottomLimit { get; set; }
    }
}
