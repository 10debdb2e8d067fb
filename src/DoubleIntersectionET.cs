/*
 * Holds two doubles, Evol and Throhoid; Clone copies both into a new instance, which callers
 * receive as object.
 */
namespace SelroLia.Gears.Plugin
{
    using System;

    /// <summary>
    /// Класс для евольвенты и трохоиды.
    /// </summary>
    class DoubleIntersectionET : ICloneable
    {
        public double Evol { get; set; }

        public double Throhoid { get; set; }

        public object Clone()
        {
            return new DoubleIntersectionET { Evol = this.Evol, Throhoid = this.Throhoid };
        }
    }
}
