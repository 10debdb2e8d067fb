/*
 * Builds the contact-coefficient page of the ISO operating dialog and maps it to the ISO contact
 * coefficients and contact stresses in DialogData. The constructor creates the coefficient rows,
 * the stress rows, a hardness pair and a final row with two pit-permissibility selectors.
 * LoadFromData fills every control from stored values, with defaults from
 * IsoOperationalAnalysisData, and sets both selectors. SaveToDialogData writes the same controls
 * and selections back. Both methods must cover the same parameters for a load and save round trip
 * to keep every value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;


namespace SelroLia.Gears.Plugin
{
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    internal class IsoOperationalCoefficientsControls : BaseCoefficientControls<IsoOperationalAnalysisData>
    {
        /// <summary>
        /// Row captions for the Add* helpers; the two life factors, the two work hardening factors
        /// and the two pitting limits each share a caption and differ only by symbol.
        /// </summary>
        private static readonly string FactorKAContact = "The Application factor";
        private static readonly string FactorKVContact = "The internal dynamic factor";
        private static readonly string FactorKBetaContact = "The Face load factors";
        private static readonly string FactorKAlfaContact = "The Transverse load factors";
        private static readonly string FactorZH = "The Zone factor";
        private static readonly string FactorZBPinion = "Single pair tooth contact factors for the pinion, wheel";

        private static readonly string FactorZE = "The elasticity factor";
        private static readonly string FactorZEpsilon = "Contact ratio factor";
        private static readonly string FactorZBeta = "Helix angle factor";
        private static readonly string FactorZNT = "Life factor";
        private static readonly string FactorZNTStatic = "Life factor";
        private static readonly string FactorZL = "Lubricant factor";
        private static readonly string FactorZv = "Velocity factor";
        private static readonly string FactorZR = "Roughness factor affecting surface durability";
        private static readonly string FactorZW = "Work hardening factor";
        private static readonly string FactorZWStatic = "Work hardening factor";
        private static readonly string FactorZX = "Size factor";

        private static readonly string SigmaHlim = "Allowable stress number (contact)";
        private static readonly string SigmaHG = "Pitting stress limit (contact)";
        private static readonly string SigmaHGStatic = "Pitting stress limit (contact)";
        private static readonly string ToothFlanksBendingHardness = "Tooth flanks bending hardness";

        /// <summary>
        /// Each control property is set once in the constructor, then read by LoadFromData and
        /// SaveToDialogData.
        /// </summary>
        public NumericInputControl FactorKAContactControl { get; private set; }

        public NumericInputControl FactorKVContactControl { get; private set; }

        public NumericInputControl FactorKBetaContactControl { get; private set; }


        public NumericInputControl FactorKAlfaContactControl { get; private set; }


        public NumericInputControl FactorZHControl { get; private set; }

        /// <summary>
        /// One read-only row carrying two stored values, ZB for the pinion and ZD for the gear,
        /// which are loaded and saved together.
        /// </summary>
        public NumericControlPair FactorZBPinionZDGearControl { get; private set; }


        public NumericInputControl FactorZEControl { get; private set; }


        public NumericInputControl FactorZEpsilonControl { get; private set; }


        public NumericInputControl FactorZBetaControl { get; private set; }


        public NumericControlPair FactorZNTControl { get; private set; }

        public NumericControlPair FactorZNTStaticControl { get; private set; }

        public NumericControlPair FactorZLControl { get; private set; }

        public NumericControlPair FactorZvControl { get; private set; }

        public NumericControlPair FactorZRControl { get; private set; }


        public NumericInputControl FactorZWControl { get; private set; }


        public NumericInputControl FactorZWStaticControl { get; private set; }


        public NumericControlPair FactorZXControl { get; private set; }


        public NumericControlPair SigmaHlimControl { get; private set; }


        public NumericControlPair SigmaHGControl { get; private set; }


        public NumericControlPair SigmaHGStaticControl { get; private set; }


        /// <summary>
        /// Loaded with the contact hardness defaults and saved into contactCoefficients.
        /// </summary>
        public HardnessGroupPair ToothFlanksBendingHardnessControl { get; private set; }

        /// <summary>
        /// Both selectors are created in AddIsoPitSelectControls: the pinion one in grid column 1
        /// and the gear one in column 3 of the same row.
        /// </summary>
        public IsoPitsPermissibleSelectControl PinionIsoPitsPermissible { get; private set; }

        public IsoPitsPermissibleSelectControl GearIsoPitsPermissible { get; private set; }

        /// <summary>
        /// AddIsoPitSelectControls runs last, after the hardness pair, and places its selectors in
        /// whatever row currentRow points to at that moment.
        /// </summary>
        public IsoOperationalCoefficientsControls()
        {
            // Первая колонка
            AddColumnHeader(Resources.IDS_CoefficientsTitle);

            FactorKAContactControl = AddSingleParameter(FactorKAContact, "Kₐ");
            FactorKVContactControl = AddSingleParameter(FactorKVContact, "Kᵥ");
            FactorKBetaContactControl = AddSingleParameter(FactorKBetaContact, "Kᵦ");
            FactorKAlfaContactControl = AddSingleParameter(FactorKAlfaContact, "Kα");

            FactorZHControl = AddSingleParameter(FactorZH, "Zₕ");
            // Read-only pair variant; its two values are still loaded and saved like the editable
            // rows.
            FactorZBPinionZDGearControl = AddReadOnlyPair(FactorZBPinion, "Zʙ, Zᴅ");

            // Ze is the only single row on this page made through the read-only helper.
            FactorZEControl = AddSingleReadonlyParameter(FactorZE, "Zₑ");
            FactorZEpsilonControl = AddSingleParameter(FactorZEpsilon, "Zε");
            FactorZBetaControl = AddSingleParameter(FactorZBeta, "Zᵦ");

            FactorZNTControl = AddPair(FactorZNT, "Zₙₜ");
            FactorZNTStaticControl = AddPair(FactorZNTStatic, "Zₙₜₛₜ");

            FactorZLControl = AddPair(FactorZL, "Zₗ");
            FactorZvControl = AddPair(FactorZv, "Zᵥ");
            FactorZRControl = AddPair(FactorZR, "Zᵣ");

            // Zw and its static counterpart are single inputs here, so each maps to one stored
            // parameter.
            FactorZWControl = AddSingleParameter(FactorZW, "Zw");
            FactorZWStaticControl = AddSingleParameter(FactorZWStatic, "Zwₛₜ");

            FactorZXControl = AddPair(FactorZX, "Zₓ");

            AddSeparator();

            // Вторая колонка
            AddHeader(Resources.IDS_StressParameters);

            // The stress rows open the block after AddSeparator, and each one is a pair.
            SigmaHlimControl = AddPair(SigmaHlim, "σHₗᵢₘ");
            SigmaHGControl = AddPair(SigmaHG, "σHG");
            SigmaHGStaticControl = AddPair(SigmaHGStatic, "σHGₛₜ");

            ToothFlanksBendingHardnessControl = AddHardnessPair(ToothFlanksBendingHardness, "H");

            AddIsoPitSelectControls();
        }

        /// <summary>
        /// Places the selectors by hand instead of through an Add* helper. The header is added
        /// first, then both selectors go into the current row of CoeffGrid at columns 1 and 3, and
        /// each reports changes through the inherited OnSelectedItemChanged.
        /// </summary>
        private void AddIsoPitSelectControls()
        {
            AddHeader(Resources.IDS_IsoPitsBrief);
            PinionIsoPitsPermissible = new IsoPitsPermissibleSelectControl();
            CoeffGrid.SetControl(currentRow, 1, PinionIsoPitsPermissible);
            PinionIsoPitsPermissible.SelectedItemChanged += OnSelectedItemChanged;

            GearIsoPitsPermissible = new IsoPitsPermissibleSelectControl();
            CoeffGrid.SetControl(currentRow, 3, GearIsoPitsPermissible);
            GearIsoPitsPermissible.SelectedItemChanged += OnSelectedItemChanged;

            // The row counter is advanced here because the selectors were placed directly; without
            // this step, a later row would reuse the same row.
            currentRow++;
        }

        /// <summary>
        /// Reads the contact coefficients and contact stresses from the ISO block and sets each
        /// control with its stored value and default; the defaults object is only read.
        /// </summary>
        internal override void LoadFromData(DialogData dialogData, IsoOperationalAnalysisData defaults)
        {
            IsoContactCoefficients contactCoefficients = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Iso
                .ContactCoefficients;

            Set(FactorKAContactControl, contactCoefficients.FactorKAContact, defaults.FactorKAContact);
            Set(FactorKAContactControl, contactCoefficients.FactorKAContact, defaults.FactorKAContact);
            Set(FactorKVContactControl, contactCoefficients.FactorKVContact, defaults.FactorKVContact);
            Set(FactorKBetaContactControl, contactCoefficients.FactorKBetaContact, defaults.FactorKBetaContact);
            Set(FactorKAlfaContactControl, contactCoefficients.FactorKAlfaContact, defaults.FactorKAlfaContact);
            Set(FactorZHControl, contactCoefficients.FactorZH, defaults.FactorZH);
            // The ZB/ZD row takes both stored values first, then both defaults.
            Set(FactorZBPinionZDGearControl, contactCoefficients.FactorZBPinion, contactCoefficients.FactorZDGear,
                defaults.FactorZBPinion, defaults.FactorZDGear);

            Set(FactorZEControl, contactCoefficients.FactorZE, defaults.FactorZE);
            Set(FactorZEpsilonControl, contactCoefficients.FactorZEpsilon, defaults.FactorZEpsilon);
            Set(FactorZBetaControl, contactCoefficients.FactorZBeta, defaults.FactorZBeta);

            Set(FactorZNTControl, contactCoefficients.FactorZNT, defaults.FactorZNT);
            Set(FactorZNTStaticControl, contactCoefficients.FactorZNTStatic, defaults.FactorZNTStatic);
            Set(FactorZLControl, contactCoefficients.FactorZL, defaults.FactorZL);
            Set(FactorZvControl, contactCoefficients.FactorZv, defaults.FactorZv);
            Set(FactorZRControl, contactCoefficients.FactorZR, defaults.FactorZR);
            Set(FactorZWControl, contactCoefficients.FactorZW, defaults.FactorZW);
            Set(FactorZWStaticControl, contactCoefficients.FactorZWStatic, defaults.FactorZWStatic);
            Set(FactorZXControl, contactCoefficients.FactorZX, defaults.FactorZX);

            // The Iso block itself, which supplies the contact stresses and the two
            // pit-permissibility enums below.
            var staticParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Iso;
            Set(SigmaHlimControl, staticParameters.IsoContactStresses.SigmaHlim, defaults.SigmaHlim);
            Set(SigmaHGControl, staticParameters.IsoContactStresses.SigmaHG, defaults.SigmaHG);
            Set(SigmaHGStaticControl, staticParameters.IsoContactStresses.SigmaHGStatic, defaults.SigmaHGStatic);
            // Hardness defaults come from the contact fields of defaults, while the bending page
            // uses the bending ones.
            Set(ToothFlanksBendingHardnessControl,
                contactCoefficients.ToothFlanksHardness,
                contactCoefficients.TypeHardnessUnitPinion,
                contactCoefficients.TypeHardnessUnitGear,
                defaults.ToothFlanksContactHardness,
                defaults.ToothFlanksContactHardnessUnitPinion,
                defaults.ToothFlanksContactHardnessUnitGear
            );

            // Selectors are set directly from the stored enums, with no default applied.
            PinionIsoPitsPermissible.SelectedEnum = staticParameters.IsoContactStresses.PinionPitsPermissible;
            GearIsoPitsPermissible.SelectedEnum = staticParameters.IsoContactStresses.GearPitsPermissible;
        }

        /// <summary>
        /// Mirrors LoadFromData field for field, writing each control through UpdateParameter into
        /// the objects held by contactCoefficients and IsoContactStresses, then copying the two
        /// selector enums back.
        /// </summary>
        internal override void SaveToDialogData(DialogData dialogData)
        {
            IsoOperatingParameters isoOperatingParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Iso;
            IsoContactCoefficients contactCoefficients = isoOperatingParameters.ContactCoefficients;

            // The order matches LoadFromData; a parameter left out here would be loaded but never
            // saved.
            UpdateParameter(FactorKAContactControl, contactCoefficients.FactorKAContact);
            UpdateParameter(FactorKVContactControl, contactCoefficients.FactorKVContact);
            UpdateParameter(FactorKBetaContactControl, contactCoefficients.FactorKBetaContact);
            UpdateParameter(FactorKAlfaContactControl, contactCoefficients.FactorKAlfaContact);

            UpdateParameter(FactorZHControl, contactCoefficients.FactorZH);
            // Splits the pair back into its two stored values: pinion ZB first, gear ZD second.
            UpdateParameter(FactorZBPinionZDGearControl, contactCoefficients.FactorZBPinion, contactCoefficients.FactorZDGear);
            UpdateParameter(FactorZEControl, contactCoefficients.FactorZE);
            UpdateParameter(FactorZEpsilonControl, contactCoefficients.FactorZEpsilon);
            UpdateParameter(FactorZBetaControl, contactCoefficients.FactorZBeta);

            UpdateParameter(FactorZNTControl, contactCoefficients.FactorZNT);
            UpdateParameter(FactorZNTStaticControl, contactCoefficients.FactorZNTStatic);
            UpdateParameter(FactorZLControl, contactCoefficients.FactorZL);
            UpdateParameter(FactorZvControl, contactCoefficients.FactorZv);
            UpdateParameter(FactorZRControl, contactCoefficients.FactorZR);
            UpdateParameter(FactorZWControl, contactCoefficients.FactorZW);
            UpdateParameter(FactorZWStaticControl, contactCoefficients.FactorZWStatic);
            UpdateParameter(FactorZXControl, contactCoefficients.FactorZX);

            UpdateParameter(SigmaHlimControl, isoOperatingParameters.IsoContactStresses.SigmaHlim);
            UpdateParameter(SigmaHGControl, isoOperatingParameters.IsoContactStresses.SigmaHG);
            UpdateParameter(SigmaHGStaticControl, isoOperatingParameters.IsoContactStresses.SigmaHGStatic);

            UpdateToothFlanksBendingHardnessParameter(ToothFlanksBendingHardnessControl, contactCoefficients);

            // Pit selections are stored as plain enum assignments.
            isoOperatingParameters.IsoContactStresses.PinionPitsPermissible = PinionIsoPitsPermissible.SelectedEnum;
            isoOperatingParameters.IsoContactStresses.GearPitsPermissible = GearIsoPitsPermissible.SelectedEnum;
        }

        /// <summary>
        /// Same steps as the bending page's helper but for IsoContactCoefficients: pinion value and
        /// unit, then gear value and unit, with each unit copied from its selector whether or not
        /// it is enabled.
        /// </summary>
        protected void UpdateToothFlanksBendingHardnessParameter(HardnessGroupPair control,
            IsoContactCoefficients contactCoefficients)
        {
            UpdateParameter(control.Pinion.NumericControl, contactCoefficients.ToothFlanksHardness.Pinion);
            contactCoefficients.TypeHardnessUnitPinion = control.Pinion.SelectControl.SelectedEnum;
            UpdateParameter(control.Gear.NumericControl, contactCoefficients.ToothFlanksHardness.Gear);
            contactCoefficients.TypeHardnessUnitGear = control.Gear.SelectControl.SelectedEnum;
        }
    }
}
