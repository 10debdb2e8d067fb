/*
 * Holds the ISO operating inputs in three kinds of group. Per tooth there are material, quality
 * grade, yield strength, roughness and deviation values. For the gearing as a whole there are load
 * duration, safety factors and layout choices, plus the ISO coefficient, stress and load groups.
 * IsoOperatingParameters composes all of them, and its Assign passes Pinion, Gear and Gearing on
 * to their own Assign methods. Each OnDeserializedMethod here replaces members that a stream left
 * null with the same values the initializers use.
 */
using System;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    [Serializable]
    class IsoToothOperatingParameters
    {
        public IsoMaterialsAbbreviation IsoMaterialsAbbreviation { get; set; } = IsoMaterialsAbbreviation.VCarbonSteels;

        public IsoStrengthTypeQuality IsoStrengthTypeQuality { get; set; } = IsoStrengthTypeQuality.MQ;

        public DoubleUnitParameter YieldStrength { get; set; } = new DoubleUnitParameter(450, StandardUnits.Pressure.Megapascal);

        public bool CustomFlankSurfaceRoughnessSelected { get; set; }

        public DoubleParameter FlankSurfaceRoughness { get; set; } = new DoubleParameter(3.2);

        public bool CustomFilletSurfaceRoughnessSelected { get; set; }

        public DoubleParameter FilletSurfaceRoughness { get; set; } = new DoubleParameter(3.2);

        /// <summary>
        /// Fpb, FhBeta and FhBetaGrade start at 0.0. Because they are DoubleDefaultParameter
        /// objects, a default Load can overwrite them unless UseValue is set.
        /// </summary>
        public DoubleDefaultParameter ParameterFpb { get; set; } = new DoubleDefaultParameter(0.0);

        public DoubleDefaultParameter ParameterFhBeta { get; set; } = new DoubleDefaultParameter(0.0);

        public DoubleDefaultParameter ParameterFhBetaGrade { get; set; } = new DoubleDefaultParameter(0.0);

        /// <summary>
        /// The enums and both roughness flags are copied by value, and the three deviation
        /// parameters are taken over as the other instance's objects. YieldStrength and the two
        /// roughness values are not copied.
        /// </summary>
        public void Assign(IsoToothOperatingParameters other)
        {
            IsoMaterialsAbbreviation = other.IsoMaterialsAbbreviation;
            IsoStrengthTypeQuality = other.IsoStrengthTypeQuality;

            this.CustomFilletSurfaceRoughnessSelected = other.CustomFilletSurfaceRoughnessSelected;
            this.CustomFlankSurfaceRoughnessSelected = other.CustomFlankSurfaceRoughnessSelected;

            this.ParameterFpb = other.ParameterFpb;
            this.ParameterFhBeta = other.ParameterFhBeta;
            this.ParameterFhBetaGrade = other.ParameterFhBetaGrade;
        }

        /// <summary>
        /// Property initializers do not run during deserialization, so any of these five that is
        /// missing from the stream would be null. Each is restored to its initial value of 0.0 or
        /// 3.2.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        internal void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {
            if (ParameterFpb == null) ParameterFpb = new DoubleDefaultParameter(0.0);
            if (ParameterFhBeta == null) ParameterFhBeta = new DoubleDefaultParameter(0.0);
            if (ParameterFhBetaGrade == null) ParameterFhBetaGrade = new DoubleDefaultParameter(0.0);

            if (FlankSurfaceRoughness == null) FlankSurfaceRoughness = new DoubleParameter(3.2);
            if (FilletSurfaceRoughness == null) FilletSurfaceRoughness = new DoubleParameter(3.2);
        }
    }

    [Serializable]
    class IsoGearingOperatingParameters
    {
        public DoubleUnitParameter LoadStepNumber { get; set; } = new DoubleUnitParameter(1000, StandardUnits.Time.Hour);

        /// <summary>
        /// Both safety factors are plain doubles that start at 1 rather than default-aware
        /// parameters, so no Load can overwrite them.
        /// </summary>
        public double ContactStressSafetyFactor { get; set; } = 1;

        public double BendingStressSafetyFactor { get; set; } = 1;
        public ArrangementFigure ArrangementFigure { get; set; }
        public ContactPatternPositionVariants ContactPatternPositionVariants { get; set; }
        public TorquePositionVariants TorquePositionVariants { get; set; }
        public ISOLubricantViscosityClass ISOLubricantViscosityClass { get; set; }

        /// <summary>
        /// Copies the four layout enums and both safety factors. LoadStepNumber is not part of the
        /// copy.
        /// </summary>
        public void Assign(IsoGearingOperatingParameters other)
        {
            this.ArrangementFigure = other.ArrangementFigure;
            this.ContactPatternPositionVariants = other.ContactPatternPositionVariants;
            this.TorquePositionVariants = other.TorquePositionVariants;
            this.ISOLubricantViscosityClass = other.ISOLubricantViscosityClass;
            this.ContactStressSafetyFactor = other.ContactStressSafetyFactor;
            this.BendingStressSafetyFactor = other.BendingStressSafetyFactor;
        }
    }

    [Serializable]
    class IsoOperatingParameters
    {
        public IsoContactCoefficients ContactCoefficients { get; set; } = new IsoContactCoefficients();

        public IsoBendingCoefficients BendingCoefficients { get; set; } = new IsoBendingCoefficients();

        public IsoContactStress IsoContactStresses { get; set; } = new IsoContactStress();

        public IsoBendingStress IsoBendingStresses { get; set; } = new IsoBendingStress();

        public IsoLoadParameters IsoLoadParameters { get; set; } = new IsoLoadParameters();

        public IsoToothOperatingParameters Pinion { get; set; } = new IsoToothOperatingParameters();
        public IsoToothOperatingParameters Gear { get; set; } = new IsoToothOperatingParameters();

        public IsoGearingOperatingParameters Gearing { get; set; } = new IsoGearingOperatingParameters();

        public bool SameAsPinionGearParameters { get; set; }

        /// <summary>
        /// The five coefficient, stress and load groups are taken over as the other instance's
        /// objects, so both instances share them afterwards. The tooth and gearing objects stay
        /// this instance's own and receive their fields through Assign.
        /// </summary>
        public void Assign(IsoOperatingParameters other)
        {
            ContactCoefficients = other.ContactCoefficients;
            BendingCoefficients = other.BendingCoefficients;
            IsoContactStresses = other.IsoContactStresses;
            IsoBendingStresses = other.IsoBendingStresses;
            IsoLoadParameters = other.IsoLoadParameters;

            Pinion.Assign(other.Pinion);
            Gear.Assign(other.Gear);
            Gearing.Assign(other.Gearing);

            SameAsPinionGearParameters = other.SameAsPinionGearParameters;
        }

        /// <summary>
        /// Restores Pinion, Gear and Gearing with fresh default objects when the stream has none.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        internal void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {
            if (Pinion == null) Pinion = new IsoToothOperatingParameters();
            if (Gear == null) Gear = new IsoToothOperatingParameters();
            if (Gearing == null) Gearing = new IsoGearingOperatingParameters();
        }
    }
}
