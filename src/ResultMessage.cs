/*
 * A closed set of status values: the private constructor leaves the static instances as the only
 * ones, and equality is by reference. Each starts locked and flagged as a warning. OK is the only
 * one that clears both, while the three Corrected values unlock calculation but stay warnings.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    public class ResultMessage
    {
        public bool LockCalculation { get; private set; } = true;
        public string Message { get; private set; } = "";
        public bool isWarning { get; private set; } = true;

        private ResultMessage() { }

        /// <summary>
        /// Static initializers run once, so every use of OK refers to one object, as GearData's
        /// default relies on.
        /// </summary>
        public static ResultMessage OK { get; } = new ResultMessage()
        {
            LockCalculation = false,
            Message = Resources.IDS_MessageOk,
            isWarning = false
        };

        public static ResultMessage InvalidToothPointing { get; } = new ResultMessage()
        {
            Message = Resources.IDS_MessageInvalidToothPointing
        };

        public static ResultMessage InvalidToolShift { get; } = new ResultMessage()
        {
            Message = Resources.IDS_MessageInvalidToothShift
        };
        /// <summary>
        /// Only LockCalculation is overridden here, so calculation is allowed while isWarning keeps
        /// its true default.
        /// </summary>
        public static ResultMessage DiameterCorrected { get; } = new ResultMessage()
        {
            LockCalculation = false,
            Message = Resources.IDS_MessageCorrectedDiameter
        };
        public static ResultMessage PinionRollerDiameterCorrected { get; } = new ResultMessage()
        {
            LockCalculation = false,
            Message = Resources.IDS_MessagePinionRollerDiameterCorrected
        };
        public static ResultMessage GearRollerDiameterCorrected { get; } = new ResultMessage()
        {
            LockCalculation = false,
            Message = Resources.IDS_MessageGearRollerDiameterCorrected
        };
        /// <summary>
        /// Like the other Invalid values, only the message is set, so calculation stays locked.
        /// </summary>
        public static ResultMessage InvalidTool { get; } = new ResultMessage()
        {
            Message = Resources.IDS_MessageInvalidTool
        };
        public static ResultMessage InvalidDaPinion { get; } = new ResultMessage()
        {
            Message = Resources.IDS_MessageInvalidDaPinion
        };
        public static ResultMessage InvalidDaGear { get; } = new ResultMessage()
        {
            Message = Resources.IDS_MessageInvalidDaGear
        };
        public static ResultMessage InvalidChamfer { get; } = new ResultMessage()
        {
            Message = Resources.IDS_MessageInvalidChamfer
        };
    }
}
