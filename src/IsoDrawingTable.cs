/*
 * Fills the StraightDrawingTable hooks with ISO data: the ISO accuracy grade, chosen measurement
 * sizes, ISO 1328 accuracy values and the center distance. For tolerance rows, min/max limits are
 * turned into deviations from the nominal value and appended as a "[[upper^lower]]" suffix. The
 * accuracy values are only registered as defaults here. The base FillTable calls this hook before
 * looping over the configured user-control parameters, so AddReferenceParameter finds them.
 * StraightDrawingTable.NewInstance creates this class when isEngVersion is true.
 */
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    internal class IsoDrawingTable : StraightDrawingTable
    {
        public IsoDrawingTable(DialogData dialogData, ComputedData computedData, ProductStructureSettings settings) :
            base(dialogData, computedData, settings)
        {
        }

        /// <summary>
        /// The same six parameters, in the same order, that AddChosenParameters writes rows for.
        /// </summary>
        public static IEnumerable<PsTableParameter> GetContourChosenParameters()
        {
            yield return PsIsoTableParameters.ConstantToothChord;
            yield return PsIsoTableParameters.ToothChordHeight;
            yield return PsIsoTableParameters.YLengthChordScy;
            yield return PsIsoTableParameters.GeneralNormalLength;
            yield return PsIsoTableParameters.SizeByRoller;
            yield return PsIsoTableParameters.RollerDiameter;
        }

        /// <summary>
        /// Replaces the base class's Gost13755 with ISO.
        /// </summary>
        protected override ContourStandard GetSourceContourStandard()
        {
            return ContourStandard.ISO;
        }

        /// <summary>
        /// Turns absolute limits into offsets from the value. Value 50, lower 49.95 and upper 50.02
        /// give Upper ≈ +0.02 and Bottom ≈ -0.05, which FormatDeviations shows as
        /// "[[+0.02^-0.05]]". The lower limit comes before the upper here.
        /// </summary>
        private GostDevietionsForTableValues GetDeviations(double value, double lowerLimit, double upperLimit)
        {
            return new GostDevietionsForTableValues
            {
                UpperLimit = upperLimit - value,
                BottomLimit = lowerLimit - value
            };
        }

        /// <summary>
        /// Takes maxLimit before minLimit, the reverse of GetDeviations, so the arguments are
        /// swapped when passed on. Each side uses its own limits.
        /// </summary>
        protected void AddChosenParameterRow(PsTableParameter parameter, double pinionValue, double gearValue,
            DoublePair maxLimit, DoublePair minLimit)
        {
            var pinionDeviations = GetDeviations(pinionValue, minLimit.Pinion, maxLimit.Pinion);
            var gearDeviations = GetDeviations(gearValue, minLimit.Gear, maxLimit.Gear);

            AddChosenParameterRow(parameter, Utils.ToString(pinionValue, 3) + FormatDeviations(pinionDeviations),
                Utils.ToString(gearValue, 3) + FormatDeviations(gearDeviations));
        }

        protected override void AddPrecisionDegree()
        {
            // The grade is cast to double so it goes through the single-value numeric overload,
            // giving the same text on both sides.
            AddRow(PsTableParameter.PrecisionDegree, (double) _dialogData.AccuracyAnalysisParameters.IsoAccuracyGrade);
        }

        protected override void AddChosenParameters()
        {
            var isoStandardizedData = _computedData.DinIsoGeometricalData;
            var isoBacklashData = isoStandardizedData.Iso21771BacklashValue;

            // Constant chord, chord height and roller diameter are written without tolerances. The
            // other three rows take max/min limits from the ISO 21771 backlash data.
            AddChosenParameterRow(PsIsoTableParameters.ConstantToothChord, isoStandardizedData.LengthChord.Pinion,
                isoStandardizedData.LengthChord.Gear);
            AddChosenParameterRow(PsIsoTableParameters.ToothChordHeight, isoStandardizedData.HeightChord.Pinion,
                isoStandardizedData.HeightChord.Gear);
            AddChosenParameterRow(PsIsoTableParameters.YLengthChordScy, isoStandardizedData.YLengthChordScy.Pinion,
                isoStandardizedData.YLengthChordScy.Gear, isoBacklashData.YNormalChordMax,
                isoBacklashData.YNormalChordMin);
            AddChosenParameterRow(PsIsoTableParameters.GeneralNormalLength,
                isoStandardizedData.GeneralNormalLength.Pinion, isoStandardizedData.GeneralNormalLength.Gear,
                isoBacklashData.GeneralNormalLengthWkaMax, isoBacklashData.GeneralNormalLengthWkaMin);
            AddChosenParameterRow(PsIsoTableParameters.SizeByRoller, isoStandardizedData.DimensionM.Pinion,
                isoStandardizedData.DimensionM.Gear, isoBacklashData.DimensionMdkaMax, isoBacklashData.DimensionMdkaMin);
            AddChosenParameterRow(PsIsoTableParameters.RollerDiameter, isoStandardizedData.SizeD.Pinion,
                isoStandardizedData.SizeD.Gear);
        }

        /// <summary>
        /// Only registers defaults and adds no rows. Each value appears in the table only if its Id
        /// is among Settings.UserControlParameters and passes the base loop's filter. Registering
        /// two entries with the same Id throws.
        /// </summary>
        protected override void AddAccuracyParameters()
        {
            var isoAccuracyData = _computedData.GearData.AccuracyAnalysisResults.Iso;

            var pitchDeviations = isoAccuracyData.ISO1328PitchDeviations;
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_fpT, pitchDeviations.Parameter_fpT);
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_fpb, pitchDeviations.Parameter_fpb);
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFpT, pitchDeviations.ParameterFpT);
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFpkT, pitchDeviations.ParameterFpkT);

            var profileDeviations = isoAccuracyData.ISO1328ProfileDeviations;
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_fHAlfaT, profileDeviations.Parameter_fHAlfaT);
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_ffAlfaT,
                profileDeviations.Parameter_ffAlfaT.Value);
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFAlfaT, profileDeviations.ParameterFAlfaT);

            var helixDeviations = isoAccuracyData.ISO1328HelixDeviations;
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_fHBetaT, helixDeviations.Parameter_fHBetaT);
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_ffBetaT, helixDeviations.Parameter_ffBetaT);
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFBetaT, helixDeviations.ParameterFBetaT);

            var radialDeviations = isoAccuracyData.ISO1328RadialDeviations;
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFrT, radialDeviations.ParameterFrT);
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFdoubleDashi,
                radialDeviations.ParameterFdoubleDashi);
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_fDoubledashi,
                radialDeviations.Parameter_fDoubledashi);
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFrIso, radialDeviations.ParameterFr);
        }

        protected override void AddCenterDistance()
        {
            var deviationsFromCenter = _computedData.GearData.IntermediateParameters.IsoDeviationsParametersUserInput;
            // The dialog center distance is the nominal, with the min and max from the user-input
            // deviations turned into offsets.
            var deviations = GetDeviations((double) _dialogData.CenterDistance, deviationsFromCenter.CentralDistanceMin,
                deviationsFromCenter.CentralDistanceMax);
            // The DoubleUnitParameter overload writes the value plus suffix as one string for both
            // sides.
            AddDefaultReferenceParameter(PsTableParameter.CenterDistance, _dialogData.CenterDistance, deviations);
        }
    }
}
