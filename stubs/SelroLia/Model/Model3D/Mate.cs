// Stand-in for the SelroLia CAD host API (not the real host): a mate (joint) of an assembly.

using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Сопряжение сборки.
    /// </summary>
    public class Mate : ModelObject
    {
        public Mate(Document document) : base(document)
        {
        }

        /// <summary>
        /// Тип сопряжения.
        /// </summary>
        public enum MateType
        {
            Coincidence,
            GearMate
        }

        public MateType Type { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public ModelAxis Element1 { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public ModelAxis Element2 { get; set; }

        /// <summary>
        /// Отношение углов поворота (первый элемент).
        /// </summary>
        public double AngAngRatio1 { get; set; } = 1;

        /// <summary>
        /// Отношение углов поворота (второй элемент).
        /// </summary>
        public double AngAngRatio2 { get; set; } = 1;

        /// <summary>
        /// Обратное направление вращения.
        /// </summary>
        public bool ReversedDirection { get; set; }

        public override ObjectType GroupType => ObjectType.Mate;
    }
}
