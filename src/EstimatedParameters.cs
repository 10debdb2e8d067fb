/*
 * Holds the basic tooth-form inputs: angles, module, height and gap coefficients, pitches and
 * Parameter counterparts. Only the three angle properties carry a unit note.
 */
namespace SelroLia.Gears.Plugin
{
    class EstimatedParameters
    {
        public double RadToothLeaningAngle { get; set; }//В радианах
        public double RadPressureAngle { get; set; }//В радианах
        public double TanPressureAngle { get; set; }//В радианах
        public double Module { get; set; }
        /// <summary>
        /// Each Ha, Hi, Hf and FilletRadius coefficient has a matching Parameter property, and
        /// nothing here keeps the two consistent with Module.
        /// </summary>
        public double HaCoefficient { get; set; }
        public double HiCoefficient { get; set; }
        public double HfCoefficient { get; set; }
        public double RadialGapCoefficient { get; set; }
        public double NormalPitch { get; set; }
        public double TransversePitch { get; set; }
        public double AxialPith { get; set; }
        public double HaParameter { get; set; }
        public double HiParameter { get; set; }
        public double HfParameter { get; set; }
        public double FilletRadiusCoefficient { get; set; }
        public double FilletRadiusParameter { get; set; }
    }
}
