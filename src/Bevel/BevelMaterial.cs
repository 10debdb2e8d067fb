namespace SelroLia.Gears.Plugin.Bevel
{
    /// <summary>
    /// Материал зубчатого колеса: имя в библиотеке материалов и его свойства
    /// </summary>
    public class BevelMaterial
    {
        /// <summary>
        /// Имя материала в библиотеке
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Плотность, кг/м3
        /// </summary>
        public double Density { get; set; }

        /// <summary>
        /// Модуль упругости, МПа
        /// </summary>
        public double ElasticModulus { get; set; }

        /// <summary>
        /// Коэффициент Пуассона
        /// </summary>
        public double PoissonRatio { get; set; }

        /// <summary>
        /// Copies every property from other into this instance, so holders of this object see the
        /// new material; other must not be null.
        /// </summary>
        internal void Assign(BevelMaterial other)
        {
            Name = other.Name;
            Density = other.Density;
            ElasticModulus = other.ElasticModulus;
            PoissonRatio = other.PoissonRatio;
        }
    }
}
