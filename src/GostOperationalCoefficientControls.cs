/*
 * Lays out the GOST contact-stress coefficients and stress limits in the base grid and maps them
 * to and from the Gost operating parameters of dialog data. The constructor adds rows in a fixed
 * order, which sets their grid positions. SaveToDialogData and LoadFromData address each control
 * by property, so their order does not depend on the layout. Coefficients go to
 * ContactCoefficients and stress values to ContactStresses, with defaults taken from
 * GostOperationalAnalysisData.
 */
namespace SelroLia.Gears.Plugin
{
    using SelroLia.Dialogs;
    using SelroLia.Gears.Plugin.Properties;
    using SelroLia.Model.Units;

    internal class GostOperationalCoefficientControls : BaseCoefficientControls<GostOperationalAnalysisData>
    {
        /// <summary>
        /// KH is built read-only, as are KHupsilon, KHbeta and KHalpha; the other single
        /// coefficients use the editable helper.
        /// </summary>
        public NumericInputControl CoefficientKHControl { get; private set; }

        public NumericInputControl CoefficientKAControl { get; private set; }

        public NumericInputControl CoefficientKHupsilonControl { get; private set; }

        public NumericInputControl CoefficientKHbetaControl { get; private set; }

        public NumericInputControl CoefficientKHalphaControl { get; private set; }

        public NumericInputControl CoefficientZEControl { get; private set; }

        public NumericInputControl CoefficientZHControl { get; private set; }

        public NumericInputControl CoefficientZepsilonControl { get; private set; }

        public NumericInputControl CoefficientZbetaControl { get; private set; }

        /// <summary>
        /// Coefficients that differ between pinion and gear are pairs; each side is saved to its
        /// own parameter.
        /// </summary>
        public NumericControlPair CoefficientZNPair { get; private set; }

        public NumericControlPair CoefficientZLPair { get; private set; }

        public NumericInputControl CoefficientZRControl { get; private set; }

        public NumericControlPair CoefficientZupsilonPair { get; private set; }

        public NumericControlPair CoefficientZomegaPair { get; private set; }

        public NumericControlPair CoefficientZXPair { get; private set; }

        /// <summary>
        /// Stress limit pairs: SigmaHlim and SigmaHPmax default to 0 MPa, while SHmin has no unit.
        /// </summary>
        public NumericControlPair SigmaHlimPair { get; private set; }

        public NumericControlPair SigmaHPmaxPair { get; private set; }

        public NumericControlPair SHminPair { get; private set; }

        /// <summary>
        /// Builds 21 rows: one column header, 15 coefficient rows, a separator, a section header
        /// and 3 stress rows, within the base grid's 30 rows.
        /// </summary>
        public GostOperationalCoefficientControls()
        {
            this.AddColumnHeader(Resources.IDS_CoefficientsTitle);
            this.CoefficientKHControl = this.AddSingleReadonlyParameter(Resources.IDS_CoefficientKH, Resources.IDS_CoefficientKHLabel);
            this.CoefficientKAControl = this.AddSingleParameter(Resources.IDS_CoefficientKA, Resources.IDS_CoefficientKALabel);
            this.CoefficientKHupsilonControl = this.AddSingleReadonlyParameter(Resources.IDS_CoefficientKHupsilon, Resources.IDS_CoefficientKHupsilonLabel);
            this.CoefficientKHbetaControl = this.AddSingleReadonlyParameter(Resources.IDS_CoefficientKHbeta, Resources.IDS_CoefficientKHbetaLabel);
            this.CoefficientKHalphaControl = this.AddSingleReadonlyParameter(Resources.IDS_CoefficientKHalfa, Resources.IDS_CoefficientKHalphaLabel);
            this.CoefficientZEControl = this.AddSingleParameter(Resources.IDS_CoefficientZE, Resources.IDS_CoefficientZELabel);
            this.CoefficientZepsilonControl = this.AddSingleParameter(Resources.IDS_CoefficientZepsilon, Resources.IDS_CoefficientZepsilonLabel);
            this.CoefficientZbetaControl = this.AddSingleParameter(Resources.IDS_CoefficientZbeta, Resources.IDS_CoefficientZbetaLabel);
            // ZH sits after Zbeta in the grid, though save and load handle it before Zepsilon;
            // only the grid position follows this order.
            this.CoefficientZHControl = this.AddSingleParameter(Resources.IDS_CoefficientZH, Resources.IDS_CoefficientZHLabel);
            this.CoefficientZNPair = this.AddPair(Resources.IDS_CoefficientZN, Resources.IDS_CoefficientZNLabel);
            this.CoefficientZLPair = this.AddPair(Resources.IDS_CoefficientZL, Resources.IDS_CoefficientZLabel);
            this.CoefficientZRControl = this.AddSingleParameter(Resources.IDS_CoefficientZR, Resources.IDS_CoefficientZRLabel);
            this.CoefficientZupsilonPair = this.AddPair(Resources.IDS_CoefficientZupsilon, Resources.IDS_CoefficientZupsilonLabel);
            this.CoefficientZomegaPair = this.AddPair(Resources.IDS_CoefficientZomega, Resources.IDS_CoefficientZomegaLabel);
            this.CoefficientZXPair = this.AddPair(Resources.IDS_CoefficientZX, Resources.IDS_CoefficientZXLabel);
            this.AddSeparator();

            this.AddHeader(Resources.IDS_StressParameters);
            // Unit overload of AddPair: both sides start at 0 MPa.
            this.SigmaHlimPair = this.AddPair(Resources.IDS_SigmaHlim, Resources.IDS_SigmaHlimLabel, StandardUnits.Pressure.Megapascal);
            this.SigmaHPmaxPair = this.AddPair(Resources.IDS_SigmaHPmax, Resources.IDS_SigmaHPmaxLabel, StandardUnits.Pressure.Megapascal);
            // SHmin uses the unit-less AddPair, so no unit is attached to it.
            this.SHminPair = this.AddPair(Resources.IDS_SHmin, Resources.IDS_SHminLabel);
        }

        /// <summary>
        /// Writes every control back. Each single coefficient sets UseValue from whether its input
        /// is unlocked and copies its value, e.g. KA unlocked at 1.25 stores UseValue true and
        /// Value 1.25.
        /// </summary>
        internal override void SaveToDialogData(DialogData dialogData)
        {
            var operatingParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
            var contacts = operatingParameters.ContactCoefficients;

            this.UpdateParameter(this.CoefficientKHControl, contacts.CoefficientKH);
            this.UpdateParameter(this.CoefficientKAControl, contacts.CoefficientKA);
            this.UpdateParameter(this.CoefficientKHupsilonControl, contacts.CoefficientKHupsilon);
            this.UpdateParameter(this.CoefficientKHbetaControl, contacts.CoefficientKHbeta);
            this.UpdateParameter(this.CoefficientKHalphaControl, contacts.CoefficientKHalfa);
            this.UpdateParameter(this.CoefficientZEControl, contacts.CoefficientZE);
            this.UpdateParameter(this.CoefficientZHControl, contacts.CoefficientZH);
            this.UpdateParameter(this.CoefficientZepsilonControl, contacts.CoefficientZepsilon);
            this.UpdateParameter(this.CoefficientZbetaControl, contacts.CoefficientZbeta);
            // Pairs are split into separate pinion and gear parameters of ContactCoefficients.
            this.UpdateParameter(this.CoefficientZNPair, contacts.CoefficientZNPinion, contacts.CoefficientZNGear);
            this.UpdateParameter(this.CoefficientZLPair, contacts.CoefficientZLPinion, contacts.CoefficientZLGear);
            this.UpdateParameter(this.CoefficientZRControl, contacts.CoefficientZR);
            this.UpdateParameter(this.CoefficientZupsilonPair, contacts.CoefficientZupsilonPinion, contacts.CoefficientZupsilonGear);
            this.UpdateParameter(this.CoefficientZomegaPair, contacts.CoefficientZomegaPinion, contacts.CoefficientZomegaGear);
            this.UpdateParameter(this.CoefficientZXPair, contacts.CoefficientZXPinion, contacts.CoefficientZXGear);

            // Which UpdateParameter overload handles each stress pair follows from the declared
            // type of the ContactStresses property passed in.
            this.UpdateParameter(this.SigmaHlimPair, operatingParameters.ContactStresses.SigmaHlimPair);
            this.UpdateParameter(this.SigmaHPmaxPair, operatingParameters.ContactStresses.SigmaHPmaxPair);
            this.UpdateParameter(this.SHminPair, operatingParameters.ContactStresses.SHminPair);
        }

        /// <summary>
        /// Inverse of SaveToDialogData: shows each default rounded to three decimals and unlocks
        /// only inputs whose stored parameter has UseValue set. Inputs for parameters without
        /// UseValue keep their current lock state.
        /// </summary>
        internal override void LoadFromData(DialogData dialogData, GostOperationalAnalysisData defaults)
        {
            var coeffs = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost.ContactCoefficients;
            this.Set(this.CoefficientKHControl, coeffs.CoefficientKH, defaults.CoefficientKH);
            this.Set(this.CoefficientKAControl, coeffs.CoefficientKA, defaults.CoefficientKA);
            this.Set(this.CoefficientKHupsilonControl, coeffs.CoefficientKHupsilon, defaults.CoefficientKHupsilon);
            this.Set(this.CoefficientKHbetaControl, coeffs.CoefficientKHbeta, defaults.CoefficientKHbeta);
            this.Set(this.CoefficientKHalphaControl, coeffs.CoefficientKHalfa, defaults.CoefficientKHalfa);
            this.Set(this.CoefficientZEControl, coeffs.CoefficientZE, defaults.CoefficientZE);
            this.Set(this.CoefficientZHControl, coeffs.CoefficientZH, defaults.CoefficientZH);
            this.Set(this.CoefficientZepsilonControl, coeffs.CoefficientZepsilon, defaults.CoefficientZepsilon);
            this.Set(this.CoefficientZbetaControl, coeffs.CoefficientZbeta, defaults.CoefficientZbeta);
            // Pair defaults come as one object holding both pinion and gear values, which the base
            // Set splits per side.
            this.Set(this.CoefficientZNPair, coeffs.CoefficientZNPinion, coeffs.CoefficientZNGear, defaults.CoefficientZN);
            this.Set(this.CoefficientZLPair, coeffs.CoefficientZLPinion, coeffs.CoefficientZLGear, defaults.CoefficientZL);
            this.Set(this.CoefficientZRControl, coeffs.CoefficientZR, defaults.CoefficientZR);
            this.Set(this.CoefficientZupsilonPair, coeffs.CoefficientZupsilonPinion, coeffs.CoefficientZupsilonGear, defaults.CoefficientZupsilon);
            this.Set(this.CoefficientZomegaPair, coeffs.CoefficientZomegaPinion, coeffs.CoefficientZomegaGear, defaults.CoefficientZomega);
            this.Set(this.CoefficientZXPair, coeffs.CoefficientZXPinion, coeffs.CoefficientZXGear, defaults.CoefficientZX);

            // The same Gost parameter set that holds coeffs, read again here for its
            // ContactStresses.
            var operatingParameter = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
            // Stress defaults come from ContactStressParameter; the Set overload chosen follows
            // from the types of each pair and default.
            this.Set(this.SigmaHlimPair, operatingParameter.ContactStresses.SigmaHlimPair, defaults.ContactStressParameter.SigmaHlim);
            this.Set(this.SigmaHPmaxPair, operatingParameter.ContactStresses.SigmaHPmaxPair, defaults.ContactStressParameter.SigmaHPmax);
            this.Set(this.SHminPair, operatingParameter.ContactStresses.SHminPair, defaults.ContactStressParameter.SHmin);
        }
    }
}
