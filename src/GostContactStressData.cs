/*
 * Holds contact-strength values for a gear pair as settable properties, laid out like the bending
 * data. Per-wheel quantities are ContactStressDataObj pairs created on construction, and pair-wide
 * coefficients are doubles. The KH…Max group keeps a second set of load coefficients beside the KH
 * set.
 */
namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Уровень объекта данных контактной прочности
    /// </summary>
    internal class ContactStressDataObj
    {
        public double Pinion { get; set; }

        public double Gear { get; set; }
    }

    /// <summary>
    /// Объект данных контактной прочности (ГОСТ)
    /// </summary>
    internal class GostContactStressData
    {
        public ContactStressDataObj WorkingDepth { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// CalculateCoefficientKH forms this as KA * KHupsilon * KHbeta * KHalfa; with 1, 1.1, 1.05
        /// and 1 that gives 1.155.
        /// </summary>
        public double CoefficientKH { get; set; }

        public double CoefficientKA { get; set; }

        public double CoefficientKHupsilon { get; set; }

        public double CoefficientKHbeta { get; set; }

        public double CoefficientKHalfa { get; set; }

        public double CoefficientKHMax { get; set; }

        public double CoefficientKHupsilonMax { get; set; }

        public double CoefficientKHbetaMax { get; set; }

        public double CoefficientKHalfaMax { get; set; }

        public double CoefficientZE { get; set; }

        public double CoefficientZH { get; set; }

        public double CoefficientZepsilon { get; set; }

        public double CoefficientZbeta { get; set; }

        public double CoefficientZR { get; set; }

        /// <summary>
        /// CalculateSigmaH scales SigmaH0 by the square root of KH, so 500 with KH 1.21 gives 550.
        /// </summary>
        public double SigmaH { get; set; }

        public double SigmaH0 { get; set; }

        public double SigmaHmax { get; set; }

        public ContactStressDataObj CoefficientZN { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj CoefficientZL { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj CoefficientZupsilon { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj CoefficientZomega { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj CoefficientZX { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj SigmaHP { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj SigmaHlim { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj SHmin { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj SigmaHPmax { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// CalculateSH divides the limit stress multiplied by ZN, ZL, ZR, Zupsilon, Zomega and ZX
        /// by SigmaH, so the factor is kept per wheel while SigmaH is a single value.
        /// </summary>
        public ContactStressDataObj SH { get; set; } = new ContactStressDataObj();

        /// <summary>
        /// Begins with a Cyrillic С, like its counterpart in the bending data.
        /// </summary>
        public ContactStressDataObj СyclesNumberNL { get; set; } = new ContactStressDataObj();

        public ContactStressDataObj СyclesNumberNK { get; set; } = new ContactStressDataObj();

        public double WorkResourceLK { get; set; }

        public ContactStressDataObj WorkResourceLL { get; set; } = new ContactStressDataObj();
    }
}
