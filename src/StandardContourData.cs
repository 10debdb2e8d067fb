/*
 * Holds plain data records: hardness readings in three scales, and the contour coefficients that
 * StandardValuesLoader reads. StandardContourData compares its five doubles through
 * Utils.DoublesAreEqual and hashes them in the same order.
 */
namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// One parsed line of the hardness resource, holding its first three fields as HB, HRC and HV.
    /// </summary>
    internal class Hardness
    {
        public double HB { get; set; }

        public double HRC { get; set; }

        public double HV { get; set; }
    }

    internal class StandardContourData : System.IEquatable<StandardContourData>
    {
        /// <summary>
        /// Угол профиля
        /// </summary>
        public double PressureAngle { get; set; }

        /// <summary>
        /// Коэффициент высоты головки
        /// </summary>
        public double TipDepthCoefficient { get; set; }

        /// <summary>
        /// Коэффициент радиального зазора
        /// </summary>
        public double RadialBacklashCoefficient { get; set; }

        /// <summary>
        /// Коэффициент граничной высоты зуба
        /// </summary>
        public double BoundaryToothDepthCoefficient { get; set; }

        /// <summary>
        /// Коэффициент радиуса скругления
        /// </summary>
        public double FilletRadius { get; set; }

        /// <summary>
        /// The as cast turns a null or differently typed object into null, which the typed overload
        /// then rejects.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as StandardContourData);
        }

        /// <summary>
        /// Each field is compared with Utils.DoublesAreEqual. A new property must be added both
        /// here and in GetHashCode.
        /// </summary>
        public bool Equals(StandardContourData other)
        {
            return other != null &&
                   Utils.DoublesAreEqual(PressureAngle, other.PressureAngle) &&
                   Utils.DoublesAreEqual(TipDepthCoefficient, other.TipDepthCoefficient) &&
                   Utils.DoublesAreEqual(RadialBacklashCoefficient, other.RadialBacklashCoefficient) &&
                   Utils.DoublesAreEqual(BoundaryToothDepthCoefficient, other.BoundaryToothDepthCoefficient) &&
                   Utils.DoublesAreEqual(FilletRadius, other.FilletRadius);
        }

        public override int GetHashCode()
        {
            // Starts from a constant seed, then for each field multiplies by -1521134295 and adds
            // that field's hash. Overflow wraps in the default unchecked context, and the field
            // order changes the result.
            var hashCode = 398092043;
            hashCode = hashCode * -1521134295 + PressureAngle.GetHashCode();
            hashCode = hashCode * -1521134295 + TipDepthCoefficient.GetHashCode();
            hashCode = hashCode * -1521134295 + RadialBacklashCoefficient.GetHashCode();
            hashCode = hashCode * -1521134295 + BoundaryToothDepthCoefficient.GetHashCode();
            hashCode = hashCode * -1521134295 + FilletRadius.GetHashCode();
            return hashCode;
        }
    }
}
