/*
 * Gathers the GOST operating inputs: the tooth parameters for pinion and gear, the skew and offset
 * values, maximum torque in newton-metres, load duration in hours, and the contact and bending
 * coefficient and stress groups. AssignDefaults fans the defaults object out to the four groups.
 * WriteToReport prints the two tooth tables and then each group. Assign takes values over from
 * another instance. OnDeserializedMethod restores the skew and offset parameters when a stream
 * leaves them null.
 */
using System;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс, который всегда сериализуется и который всегда загружается. Он остается в модели и хранит актуальные данные
    /// </summary>
    [Serializable]
    class GostOperatingParameters : IStrengthAnalysisReportable
    {
        public StandardizedOperatingToothParameters Pinion { get; set; } = new StandardizedOperatingToothParameters();

        public StandardizedOperatingToothParameters Gear { get; set; } = new StandardizedOperatingToothParameters();

        public DoubleDefaultParameter LineContactBearingSkew { get; set; } = new DoubleDefaultParameter(0);

        public DoubleDefaultParameter ToothDirectionOffset { get; set; } = new DoubleDefaultParameter(0);

        public DoubleDefaultUnitParameter MaxTorqueUnits { get; set; } = new DoubleDefaultUnitParameter(100, StandardUnits.Torque.NewtonMeter);

        public DoubleUnitParameter LoadStepNumber { get; set; } = new DoubleUnitParameter(1000, StandardUnits.Time.Hour);

        public ContactCoefficients ContactCoefficients { get; set; } = new ContactCoefficients();

        public ContactStresses ContactStresses { get; set; } = new ContactStresses();

        //Формула 9.48
        //Формула 9.34
        //KF = 1
        public BendingCoefficients BendingCoeffs { get; set; } = new BendingCoefficients();

        public BendingStresses BendingStresses { get; set; } = new BendingStresses();

        public StandaridizedOperatingStandard OperatingStandard { get; set; }

        public bool SameAsPinionGearParameters { get; set; }

        /// <summary>
        /// Pinion, Gear, ContactStresses and BendingStresses are updated in place through their own
        /// Assign. BendingCoeffs, LineContactBearingSkew and ToothDirectionOffset are taken over as
        /// the other instance's objects, so edits made through either instance afterwards reach
        /// both. ContactCoefficients is assigned directly as well. MaxTorqueUnits and
        /// LoadStepNumber are not copied.
        /// </summary>
        public void Assign(GostOperatingParameters other)
        {
            Pinion.Assign(other.Pinion);
            Gear.Assign(other.Gear);
            ContactCoefficients = other.ContactCoefficients;
            ContactStresses.Assign(other.ContactStresses);
            BendingCoeffs = other.BendingCoeffs;
            BendingStresses.Assign(other.BendingStresses);

            LineContactBearingSkew = other.LineContactBearingSkew;
            ToothDirectionOffset = other.ToothDirectionOffset;
            SameAsPinionGearParameters = other.SameAsPinionGearParameters;
            OperatingStandard = other.OperatingStandard;
        }

        //Вывод на печать
        public void WriteToReport(StrengthAnalysisReport report)
        {
            Pinion.WriteToTable(report.PinionParametersTable);

            Gear.WriteToTable(report.GearParametersTable);

            BendingCoeffs.WriteToReport(report);
            ContactCoefficients.WriteToReport(report);
            ContactStresses.WriteToReport(report);
            BendingStresses.WriteToReport(report);
        }

        /// <summary>
        /// The formatter does not run property initializers when it rebuilds an object, so a stream
        /// with no value for these two leaves them null. Both are reset here to a parameter holding
        /// 0, which keeps later reads off null.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        internal void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {
            if (LineContactBearingSkew == null) LineContactBearingSkew = new DoubleDefaultParameter(0);
            if (ToothDirectionOffset == null) ToothDirectionOffset = new DoubleDefaultParameter(0);
        }

        internal void AssignDefaults(GostOperationalAnalysisData defaults)
        {
            this.BendingCoeffs.AssignDefaults(defaults);
            ContactCoefficients.AssignDefaults(defaults);
            BendingStresses.AssignDefaults(defaults);
            ContactStresses.AssignDefaults(defaults);
        }
    }
}
