/*
 * Holds basic diameter, YoungModule and PoissonRatio for both pinion and gear as plain data.
 */
namespace SelroLia.Gears.Plugin
{
    class InputParameresStrength
    {
        public double BasicDiameterPinion { get; set; }
        public double BasicDiameterGear { get; set; }
        public double YoungModulePinion { get; set; }
        public double YoungModuleGear { get; set; }
        public double PoissonRatioPinion { get; set; }
        public double PoissonRatioGear { get; set; }
    }

}
