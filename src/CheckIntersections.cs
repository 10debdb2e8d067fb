/*
 * Pairs a point array with pinion angles; both stay null until assigned.
 */
namespace SelroLia.Gears.Plugin
{
    class CheckIntersections
    {
        public double[,] CoordinateCheckPoint { get; set; }
        public double[] IntersectionAnglePinion { get; set; }
    }
}
