/*
 * Answers which standards a gear pair is set to use for control and accuracy analysis, through
 * IAnalysisResultsStatus. The constructor hands itself to the select control as its status source.
 * Each property reads the pair's current parameters on every call, so it follows later edits.
 */
using SelroLia.Gears.Calculation;
using SelroLia.Gears.Model;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    internal class ToleranceRangeTypeHandler : IAnalysisResultsStatus
    {
        private readonly ToleranceRangeTypeSelectControl _selectControl;
        private readonly GearPair _gearPair;

        /// <summary>
        /// True only for DinIso21771 control with the Din21773 option on and Din3962 accuracy; the
        /// next property requires the option off, so the two are never both true, though both can
        /// be false.
        /// </summary>
        public bool HasDinIso21771WithAppendix
        {
            get
            {
                var control = _gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters;
                var accuracy = _gearPair.Parameters.AccuracyAnalysisParameters.Standard;
                return control.ControlStandard == ControlStandard.DinIso21771 && control.UseDin21773 &&
                    accuracy == PrecisionAnalysisStandard.Din3962;
            }
        }

        public bool HasDinIso21771
        {
            get
            {
                var control = _gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters;
                return control.ControlStandard == ControlStandard.DinIso21771 && !control.UseDin21773 &&
                    _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Iso1328_1;
            }
        }

        /// <summary>
        /// True when accuracy is either Nothing or Gost9178_81 and control is either Nothing or
        /// Gost19274, in any combination.
        /// </summary>
        public bool HasPrecisionGost164381
        {
            get
            {
                ControlStandard standartCheck = _gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.ControlStandard;
                return (_gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Nothing ||
                            _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81) &&
                            (standartCheck == ControlStandard.Nothing || standartCheck == ControlStandard.Gost19274);
            }
        }

        /// <summary>
        /// Depends only on the accuracy standard, so it can be true together with
        /// HasDinIso21771WithAppendix.
        /// </summary>
        public bool HasPrecisionDin
        {
            get => _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Din3962;
        }

        public ToleranceRangeTypeHandler(GearPair gearPair, ToleranceRangeTypeSelectControl selectControl)
        {
            _gearPair = gearPair;
            _selectControl = selectControl;
            // After this assignment the control holds this handler as its Status, so the handler
            // must be created after the control exists.
            _selectControl.Status = this;
        }
    }
}
