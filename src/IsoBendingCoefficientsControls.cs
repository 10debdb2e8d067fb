/*
 * Builds the bending-coefficient page of the ISO operating dialog and moves its values between the
 * controls and DialogData. The constructor lays out rows in a fixed order through the base class
 * Add* helpers and keeps each returned control in a property. LoadFromData fills every control
 * from the ISO bending coefficients and bending stresses, each with its default from
 * IsoOperationalAnalysisData. SaveToDialogData writes the same controls back to the same
 * parameters. A row added to one method therefore needs a matching entry in the other.
 */
using System.Diagnostics.CodeAnalysis;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;


namespace SelroLia.Gears.Plugin
{
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    internal class IsoBendingCoefficientsControls : BaseCoefficientControls<IsoOperationalAnalysisData>
    {
        /// <summary>
        /// Row captions handed to the Add* helpers; FactorYNT and FactorYNTStatic share one
        /// caption, so only their symbols tell the two rows apart.
        /// </summary>
        private static readonly string FactorKABending = "The Application factor";
        private static readonly string FactorKVBending = "The internal dynamic factor ";
        private static readonly string FactorKBetaBending = "The Face load factors";
        private static readonly string FactorKAlfaBending = "The Transverse load factors";
        private static readonly string FactorYF = "Tooth form factor";
        private static readonly string FactorYEpsilon = "SchraegenFaktor";
        private static readonly string FactorYS = "Stress correction factor";
        private static readonly string FactorYST = "Stress correction factor, relevant to the dimensions of the reference test gears";
        private static readonly string FactorYBeta = "Helix angle factor";
        private static readonly string FactorYB = "Rim thickness factor";
        private static readonly string FactorYDT = "Deep tooth factor";
        private static readonly string FactorYNT = "Life factor";
        private static readonly string FactorYNTStatic = "Life factor";
        private static readonly string FactorYDeltaRelT = "Relative notch sensitivity factor";
        private static readonly string FactorYRRelT = "Relative surface factor";
        private static readonly string FactorYX = "Size factor";
        private static readonly string SigmaFlim = "Nominal stress number (bending)";
        private static readonly string SigmaFG = "Tooth root stress limit";
        private static readonly string SigmaFGStatic = "The tooth root stress limit (static)";
        private static readonly string ToothFlanksBendingHardness = "Tooth flanks bending hardness";

        /// <summary>
        /// Each control property is assigned once in the constructor and then read by LoadFromData
        /// and SaveToDialogData; the private setters keep outside code from swapping a control
        /// after layout.
        /// </summary>
        public NumericInputControl FactorKABendingControl { get; private set; }

        public NumericInputControl FactorKVBendingControl { get; private set; }

        public NumericInputControl FactorKBetaBendingControl { get; private set; }

        public NumericInputControl FactorKAlfaBendingControl { get; private set; }

        public NumericControlPair FactorYFControl { get; private set; }

        /// <summary>
        /// Keeps the caption and numeric input together so LoadFromData can hide or show the whole
        /// row.
        /// </summary>
        public NumericWithStaticText FactorYEpsilonControl { get; private set; }

        public NumericControlPair FactorYSControl { get; private set; }

        public NumericControlPair FactorYSTControl { get; private set; }

        public NumericInputControl FactorYBetaControl { get; private set; }

        public NumericControlPair FactorYBControl { get; private set; }

        public NumericInputControl FactorYDTControl { get; private set; }

        public NumericControlPair FactorYNTControl { get; private set; }

        public NumericControlPair FactorYNTStaticControl { get; private set; }

        public NumericControlPair FactorYDeltaRelTControl { get; private set; }

        public NumericControlPair FactorYRRelTControl { get; private set; }

        public NumericControlPair FactorYXControl { get; private set; }

        public NumericControlPair SigmaFlimControl { get; private set; }

        public NumericControlPair SigmaFGControl { get; private set; }

        public NumericControlPair SigmaFGStaticControl { get; private set; }

        public HardnessGroupPair ToothFlanksBendingHardnessControl { get; private set; }

        /// <summary>
        /// The call order fixes the layout: the coefficient rows come before AddSeparator, and the
        /// stress rows and hardness pair come after it.
        /// </summary>
        public IsoBendingCoefficientsControls()
        {
            // Первая колонка
            AddColumnHeader(Resources.IDS_CoefficientsTitle);

            // Ka is created through the read-only helper, unlike the other single rows here, yet
            // it is still loaded and saved like the rest.
            FactorKABendingControl = AddSingleReadonlyParameter(FactorKABending, "Ka");
            FactorKVBendingControl = AddSingleParameter(FactorKVBending, "Kᵥ");
            FactorKBetaBendingControl = AddSingleParameter(FactorKBetaBending, "Kᵦ");
            FactorKAlfaBendingControl = AddSingleParameter(FactorKAlfaBending, "Kₐ");

            FactorYFControl = AddPair(FactorYF, "Yғ");
            FactorYEpsilonControl = AddNumericWithStaticText(FactorYEpsilon, "Yε");
            FactorYSControl = AddPair(FactorYS, "Yₛ");
            FactorYSTControl = AddPair(FactorYST, "Yₛₜ");
            FactorYBetaControl = AddSingleParameter(FactorYBeta, "Yᵦ");
            FactorYBControl = AddPair(FactorYB, "Yb");
            FactorYDTControl = AddSingleParameter(FactorYDT, "Yᴅᴛ");

            FactorYNTControl = AddPair(FactorYNT, "Yₙₜ");
            FactorYNTStaticControl = AddPair(FactorYNTStatic, "Yₙₜₛₜ");

            FactorYDeltaRelTControl = AddPair(FactorYDeltaRelT, "Yδᵣₑₗₜ");
            FactorYRRelTControl = AddPair(FactorYRRelT, "Yᵣᵣₑₗₜ");

            FactorYXControl = AddPair(FactorYX, "Yₓ");

            AddSeparator();

            // Вторая колонка
            AddHeader(Resources.IDS_StressParameters);

            SigmaFlimControl = AddPair(SigmaFlim, "");
            SigmaFGControl = AddPair(SigmaFG, "σғɢ");
            SigmaFGStaticControl = AddPair(SigmaFGStatic, "");

            // The hardness pair gives pinion and gear each a numeric input and a unit selector,
            // which the hardness Set overload and UpdateToothFlanksBendingHardnessParameter both
            // use.
            ToothFlanksBendingHardnessControl = AddHardnessPair(ToothFlanksBendingHardness, "H");
        }

        /// <summary>
        /// Reads bendingCoefficients and the bending stresses from the ISO block of dialogData and
        /// passes each stored parameter with its default to the matching Set overload; the defaults
        /// argument is only read here.
        /// </summary>
        internal override void LoadFromData(DialogData dialogData, IsoOperationalAnalysisData defaults)
        {
            StandardizedOperatingParameters sop = dialogData.OperatingCharacteristics.StandardizedOperatingParameters;
            IsoBendingCoefficients bendingCoefficients =
                sop.Iso.BendingCoefficients;

            // Each Set call below picks a base overload by control type: single input, pair, or
            // hardness pair.
            Set(FactorKABendingControl, bendingCoefficients.FactorKABending, defaults.FactorKABending);
            Set(FactorKVBendingControl, bendingCoefficients.FactorKVBending, defaults.FactorKVBending);
            Set(FactorKBetaBendingControl, bendingCoefficients.FactorKBetaBending, defaults.FactorKBetaBending);
            Set(FactorKAlfaBendingControl, bendingCoefficients.FactorKAlfaBending, defaults.FactorKAlfaBending);
            Set(FactorYFControl, bendingCoefficients.FactorYF, defaults.FactorYF);
            // The Yε row is visible only when the GOST block's operating standard is Din3990 and
            // is hidden for every other value.
            if (sop.Gost.OperatingStandard != StandaridizedOperatingStandard.Din3990)
            {
                FactorYEpsilonControl.Hide();
            }
            else
            {
                FactorYEpsilonControl.Show();
            }
            // Loaded whether or not the row is visible, so the control holds the stored value even
            // while hidden, and SaveToDialogData writes it back either way.
            Set(FactorYEpsilonControl.NumericControl, bendingCoefficients.FactorYEpsilon, defaults.FactorYEpsilon);
            Set(FactorYSControl, bendingCoefficients.FactorYS, defaults.FactorYS);
            Set(FactorYSTControl, bendingCoefficients.FactorYST, defaults.FactorYST);
            Set(FactorYBetaControl, bendingCoefficients.FactorYBeta, defaults.FactorYBeta);
            Set(FactorYBControl, bendingCoefficients.FactorYB, defaults.FactorYB);
            Set(FactorYDTControl, bendingCoefficients.FactorYDT, defaults.FactorYDT);
            Set(FactorYNTControl, bendingCoefficients.FactorYNT, defaults.FactorYNT);
            Set(FactorYNTStaticControl, bendingCoefficients.FactorYNTStatic, defaults.FactorYNTStatic);
            Set(FactorYDeltaRelTControl, bendingCoefficients.FactorYDeltaRelT, defaults.FactorYDeltaRelT);
            Set(FactorYRRelTControl, bendingCoefficients.FactorYRRelT, defaults.FactorYRRelT);
            Set(FactorYXControl, bendingCoefficients.FactorYX, defaults.FactorYX);

            // The same Iso block as sop.Iso, reached through the full path.
            var bendingStress = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoBendingStresses;
            Set(SigmaFlimControl, bendingStress.SigmaFlim, defaults.SigmaFlim);
            Set(SigmaFGControl, bendingStress.SigmaFG, defaults.SigmaFG);
            Set(SigmaFGStaticControl, bendingStress.SigmaFGStatic, defaults.SigmaFGStatic);

            // The hardness overload takes the value pair, the pinion units and the gear units,
            // then the three matching defaults in the same order.
            Set(ToothFlanksBendingHardnessControl, bendingCoefficients.ToothFlanksHardness,
                bendingCoefficients.TypeHardnessUnitPinion,
                bendingCoefficients.TypeHardnessUnitGear, defaults.ToothFlanksBendingHardness,
                defaults.ToothFlanksBendingHardnessUnitPinion, defaults.ToothFlanksBendingHardnessUnitGear);
        }

        /// <summary>
        /// Writes every control back through UpdateParameter, in the same parameter order as
        /// LoadFromData and including the Yε control when hidden; the hardness pair goes through
        /// the helper below because it also carries units.
        /// </summary>
        internal override void SaveToDialogData(DialogData dialogData)
        {
            IsoOperatingParameters isoOperatingParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Iso;
            IsoBendingCoefficients bendingCoefficients =
                isoOperatingParameters.BendingCoefficients;

            // The method never assigns a property of bendingCoefficients here, so updates reach
            // DialogData only through the parameter objects passed to UpdateParameter.
            UpdateParameter(FactorKABendingControl, bendingCoefficients.FactorKABending);
            UpdateParameter(FactorKVBendingControl, bendingCoefficients.FactorKVBending);
            UpdateParameter(FactorKBetaBendingControl, bendingCoefficients.FactorKBetaBending);
            UpdateParameter(FactorKAlfaBendingControl, bendingCoefficients.FactorKAlfaBending);
            UpdateParameter(FactorYFControl, bendingCoefficients.FactorYF);
            UpdateParameter(FactorYEpsilonControl.NumericControl, bendingCoefficients.FactorYEpsilon);
            UpdateParameter(FactorYSControl, bendingCoefficients.FactorYS);
            UpdateParameter(FactorYSTControl, bendingCoefficients.FactorYST);
            UpdateParameter(FactorYBetaControl, bendingCoefficients.FactorYBeta);
            UpdateParameter(FactorYBControl, bendingCoefficients.FactorYB);
            UpdateParameter(FactorYDTControl, bendingCoefficients.FactorYDT);
            UpdateParameter(FactorYNTControl, bendingCoefficients.FactorYNT);
            UpdateParameter(FactorYNTStaticControl, bendingCoefficients.FactorYNTStatic);
            UpdateParameter(FactorYDeltaRelTControl, bendingCoefficients.FactorYDeltaRelT);
            UpdateParameter(FactorYRRelTControl, bendingCoefficients.FactorYRRelT);
            UpdateParameter(FactorYXControl, bendingCoefficients.FactorYX);

            UpdateParameter(SigmaFlimControl, isoOperatingParameters.IsoBendingStresses.SigmaFlim);
            UpdateParameter(SigmaFGControl, isoOperatingParameters.IsoBendingStresses.SigmaFG);
            UpdateParameter(SigmaFGStaticControl, isoOperatingParameters.IsoBendingStresses.SigmaFGStatic);

            UpdateToothFlanksBendingHardnessParameter(ToothFlanksBendingHardnessControl, bendingCoefficients);
        }

        /// <summary>
        /// Stores the pinion value and unit, then the gear value and unit, copying each selected
        /// unit enum as is whether or not its selector is enabled.
        /// </summary>
        protected void UpdateToothFlanksBendingHardnessParameter(HardnessGroupPair control,
            IsoBendingCoefficients contactCoefficients)
        {
            UpdateParameter(control.Pinion.NumericControl, contactCoefficients.ToothFlanksHardness.Pinion);
            // Units are plain enum properties, assigned directly rather than through
            // UpdateParameter.
            contactCoefficients.TypeHardnessUnitPinion = control.Pinion.SelectControl.SelectedEnum;
            UpdateParameter(control.Gear.NumericControl, contactCoefficients.ToothFlanksHardness.Gear);
            contactCoefficients.TypeHardnessUnitGear = control.Gear.SelectControl.SelectedEnum;
        }
    }
}
