
/*
 * Holds the accuracy settings of a worm pair for a GOST branch and a DIN 3967 branch, along with
 * the computed tolerance values shown back to the user. AccuracyInput owns one object per branch
 * and forwards every Assign, LoadIntermediate and OnBeforeRecalculate call to both, whichever
 * AccuracyStandard is selected. OnBeforeRecalculate syncs the wheel grades that are tied to the
 * worm grade. LoadIntermediate pulls results out of ComputedWormData into the Results and
 * Din3967Results objects. Assign copies user choices between instances; the computed results are
 * left for LoadIntermediate to refill.
 */
namespace SelroLia.Gears.Plugin.Worm
{
    /// <summary>
    /// Root of the accuracy input. AccuracyStandard records which branch is selected, but no method
    /// here reads it, so Gost and Din are both kept up to date at all times.
    /// </summary>
    public class AccuracyInput
    {
        public AccuracyStandard AccuracyStandard { get; set; }

        /// <summary>
        /// Created with the object, so Assign, LoadIntermediate and OnBeforeRecalculate can call
        /// into it without a null check.
        /// </summary>
        public AccuracyInputGost Gost { get; set; } = new AccuracyInputGost();

        public AccuracyInputDin Din { get; set; } = new AccuracyInputDin();

        /// <summary>
        /// Copies the selected standard, then delegates to each branch's own Assign. The receiving
        /// object therefore keeps its own Gost and Din instances instead of sharing those of other.
        /// </summary>
        internal void Assign(AccuracyInput other)
        {
            AccuracyStandard = other.AccuracyStandard;
            Gost.Assign(other.Gost);
            Din.Assign(other.Din);
        }

        /// <summary>
        /// Both branches load even though only one standard is active. Each branch's results object
        /// returns early by itself when ComputedWormData has no section for it.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            Gost.LoadIntermediate(computedWormData);
            Din.LoadIntermediate(computedWormData);
        }

        /// <summary>
        /// Each branch copies its worm grade over its wheel grade when its same-as-worm flag is
        /// set, so a calculation run after this sees matching grades.
        /// </summary>
        public void OnBeforeRecalculate()
        {
            Gost.OnBeforeRecalculate();
            Din.OnBeforeRecalculate();
        }
    }

    /// <summary>
    /// GOST branch settings: accuracy grades, coupling and backlash types, plus the Results object
    /// that LoadIntermediate fills from the computed GOST data.
    /// </summary>
    public class AccuracyInputGost
    {
        public bool DifferentAccuracyGrade { get; set; }

        public bool NormFilterRange { get; set; }

        /// <summary>
        /// Every grade in this class starts at 7, matching the two DIN grade defaults.
        /// </summary>
        public int CommonAccuracyGrade { get; set; } = 7;

        public int KinematicNormGrade { get; set; } = 7;

        public int SmoothNormWormGrade { get; set; } = 7;

        public int SmoothNormWheelGrade { get; set; } = 7;

        /// <summary>
        /// When true, OnBeforeRecalculate overwrites SmoothNormWheelGrade with SmoothNormWormGrade,
        /// so a separate wheel grade entered by the user does not survive that call.
        /// </summary>
        public bool SmoothSameAsWorm { get; set; } = true;

        public int ContactNormGrade { get; set; } = 7;

        public WormCouplingAccuracyTypeGost3675 CouplingAccuracy { get; set; } = WormCouplingAccuracyTypeGost3675.H;

        public bool UserBacklashAccuracyType { get; set; } = false;

        public WormBacklashAccuracyTypeGost3675 BacklashAccuracy { get; set; } = WormBacklashAccuracyTypeGost3675.h;

        public AccuracyInputGostResults Results { get; set; } = new AccuracyInputGostResults();

        /// <summary>
        /// Copies each user setting. Results is not copied; it is filled through LoadIntermediate.
        /// </summary>
        public void Assign(AccuracyInputGost other)
        {
            DifferentAccuracyGrade = other.DifferentAccuracyGrade;
            NormFilterRange = other.NormFilterRange;
            CommonAccuracyGrade = other.CommonAccuracyGrade;
            KinematicNormGrade = other.KinematicNormGrade;
            SmoothNormWormGrade = other.SmoothNormWormGrade;
            SmoothNormWheelGrade = other.SmoothNormWheelGrade;
            SmoothSameAsWorm = other.SmoothSameAsWorm;
            ContactNormGrade = other.ContactNormGrade;
            CouplingAccuracy = other.CouplingAccuracy;
            UserBacklashAccuracyType = other.UserBacklashAccuracyType;
            BacklashAccuracy = other.BacklashAccuracy;
        }

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            Results.LoadIntermediate(computedWormData);
        }

        /// <summary>
        /// Example: SmoothNormWormGrade 8, SmoothNormWheelGrade 6 and SmoothSameAsWorm true give a
        /// wheel grade of 8. With the flag false the wheel stays at 6. The worm grade is never
        /// changed here.
        /// </summary>
        public void OnBeforeRecalculate()
        {
            if (SmoothSameAsWorm)
            {
                SmoothNormWheelGrade = SmoothNormWormGrade;
            }
        }
    }

    /// <summary>
    /// Read-back of the computed GOST tolerance values, filled in LoadIntermediate from the
    /// Kinematics, Smooth, Contact and Backlash sections of the computed data. Every value starts
    /// at 0 micrometres except KParameterWheel, which is created without a unit.
    /// </summary>
    public class AccuracyInputGostResults
    {
        public DoubleDefaultUnitParameter ParameterFr { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter ParameterFc { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter ParameterFdoubleDashi { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter ParameterFdashi { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter ParameterFdashio { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultVarParameter KParameterWheel { get; set; } = new DoubleDefaultVarParameter(0);

        public DoubleDefaultUnitParameter ParameterFpk { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter ParameterFp { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fhs { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fh { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fhk { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fPx { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fPxk { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_ff1 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fr { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fPt { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_ff2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fdoubledashi { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fzzo { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fzk { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fa { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fx { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fsumm { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_jnmin { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter ParameterEss { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter ParameterTs { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter ParameterEsi { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter ParameterEss2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter ParameterTs2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter ParameterEsi2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        /// <summary>
        /// Returns without touching any property when the computed data has no GOST accuracy
        /// section, so earlier values stay in place. Otherwise each property is passed its
        /// counterpart from one of the four sections, and the property names match the computed
        /// names one to one.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            WormStandardAccuracyParameters accgost = computedWormData.AccuracyGost;
            if (accgost == null)
            {
                return;
            }

            ParameterFr.Load(accgost.Kinematics.ParameterFr);
            ParameterFc.Load(accgost.Kinematics.ParameterFc);
            ParameterFdoubleDashi.Load(accgost.Kinematics.ParameterFdoubleDashi);
            ParameterFdashi.Load(accgost.Kinematics.ParameterFdashi);
            ParameterFdashio.Load(accgost.Kinematics.ParameterFdashio);
            KParameterWheel.Load(accgost.Kinematics.KParameterWheel);
            ParameterFpk.Load(accgost.Kinematics.ParameterFpk);
            ParameterFp.Load(accgost.Kinematics.ParameterFp);

            Parameter_fhs.Load(accgost.Smooth.Parameter_fhs);
            Parameter_fh.Load(accgost.Smooth.Parameter_fh);
            Parameter_fhk.Load(accgost.Smooth.Parameter_fhk);
            Parameter_fPx.Load(accgost.Smooth.Parameter_fPx);
            Parameter_fPxk.Load(accgost.Smooth.Parameter_fPxk);
            Parameter_ff1.Load(accgost.Smooth.Parameter_ff1);
            Parameter_fr.Load(accgost.Smooth.Parameter_fr);
            Parameter_fPt.Load(accgost.Smooth.Parameter_fPt);
            Parameter_ff2.Load(accgost.Smooth.Parameter_ff2);
            Parameter_fdoubledashi.Load(accgost.Smooth.Parameter_fdoubledashi);
            Parameter_fzzo.Load(accgost.Smooth.Parameter_fzzo);
            Parameter_fzk.Load(accgost.Smooth.Parameter_fzk);

            Parameter_fa.Load(accgost.Contact.Parameter_fa);
            Parameter_fx.Load(accgost.Contact.Parameter_fx);
            Parameter_fsumm.Load(accgost.Contact.Parameter_fsumm);

            // The backlash section carries two sets of Ess, Ts and Esi values, held here in the
            // properties without and with the 2 suffix.
            Parameter_jnmin.Load(accgost.Backlash.Parameter_jnmin);
            ParameterEss.Load(accgost.Backlash.ParameterEss);
            ParameterTs.Load(accgost.Backlash.ParameterTs);
            ParameterEsi.Load(accgost.Backlash.ParameterEsi);
            ParameterEss2.Load(accgost.Backlash.ParameterEss2);
            ParameterTs2.Load(accgost.Backlash.ParameterTs2);
            ParameterEsi2.Load(accgost.Backlash.ParameterEsi2);
        }
    }

    /// <summary>
    /// DIN branch settings: separate worm and wheel grades, the Din3967Abmassreiche and
    /// Din3967Toleranzereiche selections, and the computed values held in Din3967Results.
    /// </summary>
    public class AccuracyInputDin
    {
        public int AccuracyGradeWorm { get; set; } = 7;

        public int AccuracyGradeWheel { get; set; } = 7;

        public bool AccuracyGradeSameAsWorm { get; set; } = true;

        public Din3967Abmassreiche Din3967Abmassreiche { get; set; }

        /// <summary>
        /// Starts at 21. Din3967Abmassreiche has no initializer, so it starts at its enum's default
        /// value.
        /// </summary>
        public int Din3967Toleranzereiche { get; set; } = 21;

        public AccuracyDin3967ResultsInput Din3967Results { get; set; } = new AccuracyDin3967ResultsInput();

        /// <summary>
        /// Copies the settings and hands Din3967Results to its own Assign, which carries over only
        /// ChosenParams.
        /// </summary>
        public void Assign(AccuracyInputDin other)
        {
            AccuracyGradeWorm = other.AccuracyGradeWorm;
            AccuracyGradeWheel = other.AccuracyGradeWheel;
            AccuracyGradeSameAsWorm = other.AccuracyGradeSameAsWorm;
            Din3967Abmassreiche = other.Din3967Abmassreiche;
            Din3967Toleranzereiche = other.Din3967Toleranzereiche;
            Din3967Results.Assign(other.Din3967Results);
        }

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            Din3967Results.LoadIntermediate(computedWormData);
        }

        /// <summary>
        /// Same sync rule as the GOST branch. With AccuracyGradeSameAsWorm true, a worm grade of 6
        /// and a wheel grade of 9 become 6 and 6; the worm grade is never changed.
        /// </summary>
        public void OnBeforeRecalculate()
        {
            if (AccuracyGradeSameAsWorm)
            {
                AccuracyGradeWheel = AccuracyGradeWorm;
            }
        }
    }

    /// <summary>
    /// Computed DIN 3967 values: 18 single micrometre values plus three pairs with Pinion and Gear
    /// sides. ChosenParams says which two of the three pairs Asne, Asni and Tsn are in use.
    /// </summary>
    public class AccuracyDin3967ResultsInput
    {
        public DoubleDefaultUnitParameter Parameter_fpx { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fux { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_Fpz { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_Falfa1 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_Fr1 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_Fdashi1 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fdashi1 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fHalfa1 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_ffalfa1 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fp2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fu2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_Fp2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_Falfa2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_Fr2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_Fdashi2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fdashi2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_fHalfa2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitParameter Parameter_ffalfa2 { get; set; } = new DoubleDefaultUnitParameter(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitPair Asne { get; set; } = new DoubleDefaultUnitPair(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitPair Asni { get; set; } = new DoubleDefaultUnitPair(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        public DoubleDefaultUnitPair Tsn { get; set; } = new DoubleDefaultUnitPair(0, SelroLia.Model.Units.StandardUnits.Length.Micrometer);

        /// <summary>
        /// Has no initializer, so it starts at the enum's default value. LoadIntermediate marks
        /// nothing unused for any value outside the three cases it handles.
        /// </summary>
        public AccuracyDin3967ChosenParams ChosenParams { get; set; }

        /// <summary>
        /// Only ChosenParams is copied; every other property here is filled by LoadIntermediate.
        /// </summary>
        public void Assign(AccuracyDin3967ResultsInput other)
        {
            ChosenParams = other.ChosenParams;
        }

        /// <summary>
        /// Returns early, leaving all old values, when ComputedWormData.AccuracyDin is null.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            WormStandardAccuracyParametersDin ads = computedWormData.AccuracyDin;
            if (ads == null)
            {
                return;
            }

            Parameter_fpx.Load(ads.Parameter_fpx);
            Parameter_fux.Load(ads.Parameter_fux);
            Parameter_Fpz.Load(ads.Parameter_Fpz);
            Parameter_Falfa1.Load(ads.Parameter_Falfa1);
            Parameter_Fr1.Load(ads.Parameter_Fr1);
            Parameter_Fdashi1.Load(ads.Parameter_Fdashi1);
            Parameter_fdashi1.Load(ads.Parameter_fdashi1);
            Parameter_fHalfa1.Load(ads.Parameter_fHalfa1);
            Parameter_ffalfa1.Load(ads.Parameter_ffalfa1);
            Parameter_fp2.Load(ads.Parameter_fp2);
            Parameter_fu2.Load(ads.Parameter_fu2);
            Parameter_Fp2.Load(ads.Parameter_Fp2);
            Parameter_Falfa2.Load(ads.Parameter_Falfa2);
            Parameter_Fr2.Load(ads.Parameter_Fr2);
            Parameter_Fdashi2.Load(ads.Parameter_Fdashi2);
            Parameter_fdashi2.Load(ads.Parameter_fdashi2);
            Parameter_fHalfa2.Load(ads.Parameter_fHalfa2);
            Parameter_ffalfa2.Load(ads.Parameter_ffalfa2);

            // The computed pairs have Worm and Wheel sides, which are loaded into the Pinion and
            // Gear sides of each pair.
            Asne.Pinion.Load(ads.BacklashDin3967.Param_Asne.Worm);
            Asne.Gear.Load(ads.BacklashDin3967.Param_Asne.Wheel);

            Asni.Pinion.Load(ads.BacklashDin3967.Param_Asni.Worm);
            Asni.Gear.Load(ads.BacklashDin3967.Param_Asni.Wheel);

            Tsn.Pinion.Load(ads.BacklashDin3967.Param_Tsn.Worm);
            Tsn.Gear.Load(ads.BacklashDin3967.Param_Tsn.Wheel);

            // Runs after all three pairs are loaded, so a pair marked unused still holds its
            // computed values. Example: AsneAndTsn leaves Asne and Tsn as they are and marks Asni
            // unused.
            switch (ChosenParams)
            {
                case AccuracyDin3967ChosenParams.AsneAndAsni:
                    Tsn.MarkUnused();
                    break;
                case AccuracyDin3967ChosenParams.AsneAndTsn:
                    Asni.MarkUnused();
                    break;
                case AccuracyDin3967ChosenParams.AsniAndTsn:
                    Asne.MarkUnused();
                    break;
            }
        }
    }
}
