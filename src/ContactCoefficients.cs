/*
 * Holds the contact-stress coefficients of a gear pair, plus a small type that keeps one value for
 * the pinion and one for the gear. Every coefficient starts at 1 until AssignDefaults loads it
 * from a GostOperationalAnalysisData object, which supplies single coefficients directly and
 * per-wheel ones as pinion/gear pairs. WriteToReport then adds one row per coefficient to the
 * report's contact-stress table, and both wheel values of a per-wheel coefficient go into the same
 * row. These methods load the coefficient objects in place and never replace them.
 */
using System;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Pair of values, one per wheel, both starting at 1. They are public fields, so callers reach
	/// Pinion and Gear directly. The two Load overloads differ only in the data type they read
	/// from.
	/// </summary>
	[Serializable]
	class DoubleDefaultPair
	{
		public DoubleDefaultParameter Pinion = new DoubleDefaultParameter(1);
		public DoubleDefaultParameter Gear = new DoubleDefaultParameter(1);

        /// <summary>
        /// Fills the existing pinion object from the source pair's Pinion, then the gear object
        /// from its Gear; the objects themselves stay the same.
        /// </summary>
        internal void Load(BendingStressDataObj pair)
        {
            Pinion.Load(pair.Pinion);
            Gear.Load(pair.Gear);
        }

        /// <summary>
        /// Same steps as the bending-stress overload, reading a contact-stress pair instead.
        /// </summary>
        internal void Load(ContactStressDataObj pair)
        {
            Pinion.Load(pair.Pinion);
            Gear.Load(pair.Gear);
        }
    }

	//Параметр с базовым значением для контактной выносливости
	[Serializable]
	class ContactCoefficients : IStrengthAnalysisReportable
	{
		//Коэффициент контактной нагрузки
		public DoubleDefaultParameter CoefficientKH  { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент распределения нагрузки между зубьями, для прямозубой приозвольно
		public DoubleDefaultParameter CoefficientKA { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент, учитывающий динамическую нагрузку
		public DoubleDefaultParameter CoefficientKHupsilon { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент, учитывающий распределение нагрузки по обжатию зубъев
		public DoubleDefaultParameter CoefficientKHbeta { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент, учитывающий распределение нагрузки по ширине зубъев
		public DoubleDefaultParameter CoefficientKHalfa { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент, учитывающий механические свойства нагрузки
		public DoubleDefaultParameter CoefficientZE { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент, учитывающий форму сопряженных поверхностей 
		public DoubleDefaultParameter CoefficientZH { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент, учитывающий угол профиля
		public DoubleDefaultParameter CoefficientZepsilon { get; set; } = new DoubleDefaultParameter(1);

        //Коэффициент, учитывающий угол наклона зубьев
        public DoubleDefaultParameter CoefficientZbeta { get; set; } = new DoubleDefaultParameter(1);

        //Коэффициент долговечности с учетом влияния шлифования переходной поверхности зубьев YbL
        public DoubleDefaultParameter CoefficientZNPinion { get; set; } = new DoubleDefaultParameter(1);
        //Коэффициент долговечности с учетом влияния шлифования переходной поверхности зубьев YbL
        public DoubleDefaultParameter CoefficientZNGear { get; set; } = new DoubleDefaultParameter(1);
        //Фактор смазки 
        public DoubleDefaultParameter CoefficientZLPinion { get; set; } = new DoubleDefaultParameter(1);
		//Фактор смазки
		public DoubleDefaultParameter CoefficientZLGear { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент, учитывающий шероховатость сопряженных поверхностей
		public DoubleDefaultParameter CoefficientZR { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент, учитывающий окружную скоросность
		public DoubleDefaultParameter CoefficientZupsilonPinion { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент, учитывающий окружную скоросность
		public DoubleDefaultParameter CoefficientZupsilonGear { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент относительной кривизны
		public DoubleDefaultParameter CoefficientZomegaPinion { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент относительной кривизны
		public DoubleDefaultParameter CoefficientZomegaGear { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент размера зубчатого колеса
		public DoubleDefaultParameter CoefficientZXPinion { get; set; } = new DoubleDefaultParameter(1);
		//Коэффициент размера зубчатого колеса
		public DoubleDefaultParameter CoefficientZXGear { get; set; } = new DoubleDefaultParameter(1);

        /// <summary>
        /// Each property is loaded from the field of the same name in defaults. Where defaults
        /// holds a pair, its Pinion half feeds the matching Pinion property and its Gear half the
        /// matching Gear property.
        /// </summary>
        internal void AssignDefaults(GostOperationalAnalysisData defaults)
        {
			// The five load factors come first, then the Z factors; each call loads a different
			// object.
			CoefficientKH.Load(defaults.CoefficientKH);
			CoefficientKA.Load(defaults.CoefficientKA);
			CoefficientKHupsilon.Load(defaults.CoefficientKHupsilon);
			CoefficientKHbeta.Load(defaults.CoefficientKHbeta);
			CoefficientKHalfa.Load(defaults.CoefficientKHalfa);

			CoefficientZE.Load(defaults.CoefficientZE);
			CoefficientZH.Load(defaults.CoefficientZH);
			CoefficientZepsilon.Load(defaults.CoefficientZepsilon);
			CoefficientZbeta.Load(defaults.CoefficientZbeta);
			// ZN and ZL are split from pairs; swapping Pinion and Gear here would report one
			// wheel's value under the other.
			CoefficientZNPinion.Load(defaults.CoefficientZN.Pinion);
			CoefficientZNGear.Load(defaults.CoefficientZN.Gear);
			CoefficientZLPinion.Load(defaults.CoefficientZL.Pinion);
			CoefficientZLGear.Load(defaults.CoefficientZL.Gear);

			// ZR is read as a single value, so both wheels share it.
			CoefficientZR.Load(defaults.CoefficientZR);

			// The last three coefficients are again per wheel: Zupsilon, Zomega and ZX each feed a
			// pinion and a gear property.
			CoefficientZupsilonPinion.Load(defaults.CoefficientZupsilon.Pinion);
			CoefficientZupsilonGear.Load(defaults.CoefficientZupsilon.Gear);
			CoefficientZomegaPinion.Load(defaults.CoefficientZomega.Pinion);
			CoefficientZomegaGear.Load(defaults.CoefficientZomega.Gear);
			CoefficientZXPinion.Load(defaults.CoefficientZX.Pinion);
			CoefficientZXGear.Load(defaults.CoefficientZX.Gear);
		}

        /// <summary>
        /// Each row passes the coefficient's name resource, its symbol label resource and its value
        /// objects. Single coefficients pass one value; per-wheel ones pass the pinion value
        /// followed by the gear value.
        /// </summary>
        public void WriteToReport(StrengthAnalysisReport report)
        {
            // The nine single-value coefficients come first, in the order KH, KA, KHupsilon,
            // KHbeta, KHalfa, ZE, ZH, Zepsilon, Zbeta.
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientKH, Properties.Resources.IDS_CoefficientKHLabel, CoefficientKH);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientKA, Properties.Resources.IDS_CoefficientKALabel, CoefficientKA);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientKHupsilon, Properties.Resources.IDS_CoefficientKHupsilonLabel, CoefficientKHupsilon);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientKHbeta, Properties.Resources.IDS_CoefficientKHbetaLabel, CoefficientKHbeta);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientKHalfa, Properties.Resources.IDS_CoefficientKHalphaLabel, CoefficientKHalfa);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientZE, Properties.Resources.IDS_CoefficientZELabel, CoefficientZE);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientZH, Properties.Resources.IDS_CoefficientZHLabel, CoefficientZH);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientZepsilon, Properties.Resources.IDS_CoefficientZepsilonLabel, CoefficientZepsilon);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientZbeta, Properties.Resources.IDS_CoefficientZbetaLabel, CoefficientZbeta);
            // From here rows carry two values, except ZR, which stays single as in AssignDefaults.
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientZN, Properties.Resources.IDS_CoefficientZNLabel, CoefficientZNPinion, CoefficientZNGear);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientZL, Properties.Resources.IDS_CoefficientZLabel, CoefficientZLPinion, CoefficientZLGear);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientZR, Properties.Resources.IDS_CoefficientZRLabel, CoefficientZR);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientZupsilon, Properties.Resources.IDS_CoefficientZupsilonLabel, CoefficientZupsilonPinion, CoefficientZupsilonGear);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientZomega, Properties.Resources.IDS_CoefficientZomegaLabel, CoefficientZomegaPinion, CoefficientZomegaGear);
            report.ContactStressTable.AddRow(Properties.Resources.IDS_CoefficientZX, Properties.Resources.IDS_CoefficientZXLabel, CoefficientZXPinion, CoefficientZXGear);
        }
    }
}
