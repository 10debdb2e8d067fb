/*
 * Holds bending-strength values for a gear pair as plain settable properties, with no calculation
 * of its own. Quantities that differ between the two wheels are BendingStressDataObj pairs, while
 * pair-wide coefficients such as KF, KA, Ybeta and Yepsilon are single doubles. Every pair
 * property starts as a fresh instance, so callers can set Pinion or Gear on it directly without
 * allocating it first.
 */
namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Уровень объекта данных изгибной прочности
    /// </summary>
    internal class BendingStressDataObj
    {
        /// <summary>
        /// Value for the pinion; Gear below holds the same quantity for the mating wheel, so one
        /// instance carries a single quantity for both wheels.
        /// </summary>
        public double Pinion { get; set; }

        public double Gear { get; set; }
    }

    /// <summary>
    /// Объект данных изгибной прочности (ГОСТ)
    /// </summary>
    internal class GostBendingStressData
    {
        /// <summary>
        /// Created here, so a freshly constructed object never returns null for this pair.
        /// </summary>
        public BendingStressDataObj CoefficientKSt { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj CoefficientYFS { get; set; } = new BendingStressDataObj();

        public double CoefficientKF { get; set; }

        public double CoefficientKA { get; set; }

        public double CoefficientKFupsilon { get; set; }

        public double CoefficientKFbeta { get; set; }

        public double CoefficientKFalfa { get; set; }

        public BendingStressDataObj CoefficientYN { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj CoefficientYR { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj CoefficientYX { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj CoefficientYdelta { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj CoefficientYT { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj CoefficientYZ { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj CoefficientYg { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj CoefficientYd { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj CoefficientYA { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj CoefficientYgSt { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj CoefficientYdSt { get; set; } = new BendingStressDataObj();

        public double CoefficientYbeta { get; set; }

        public double CoefficientYepsilon { get; set; }

        public BendingStressDataObj CoefficientYNmax { get; set; } = new BendingStressDataObj();

        /// <summary>
        /// Cycle counts and the LL resource use ContactStressDataObj rather than
        /// BendingStressDataObj. Both types expose the same Pinion and Gear doubles, but they are
        /// not interchangeable. The name begins with a Cyrillic С, so any reference to it must use
        /// that same character.
        /// </summary>
        public ContactStressDataObj СyclesNumberNL { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj СyclesNumberNK { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Single value shared by both wheels, unlike WorkResourceLL, which is kept per wheel.
        /// </summary>
        public double WorkResourceLK { get; set; }

        public ContactStressDataObj WorkResourceLL { get; set; } = new ContactStressDataObj();

        public BendingStressDataObj SigmaF { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SigmaFP { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SigmaFlimb { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SFmin { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SigmaFlimb0 { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SigmaFPmax { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SigmaFSt { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SigmaFSt0 { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SFStmin { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SigmaFmax { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SF { get; set; } = new BendingStressDataObj();

        public BendingStressDataObj SFSt { get; set; } = new BendingStressDataObj();
    }
}
