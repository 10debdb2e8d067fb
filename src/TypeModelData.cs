/*
 * Holds pair geometry. Its first five properties and Ratio repeat
 * PairGearingsParametersForMechanisms by name, alongside gearing angle, general offset, three work
 * depths and a rounded radius, as plain data.
 */
namespace SelroLia.Gears.Plugin
{
    class TypeModelData
    {
        public double PinionTeethNumber { get; set; }
        public double GearTeethNumber { get; set; }
        public double OffsetFirstObj { get; set; }
        public double OffsetSecondObj { get; set; }
        public double CenterDistance { get; set; }
        public double GearingAngle { get; set; }
        public double Ratio { get; set; }
        public double GeneralOffset { get; set; }
        public double WorkPinionDepth { get; set; }
        public double WorkGearDepth { get; set; }
        public double WorkDepth { get; set; }
        public double RoundedRadius { get; set; }
    }
}
