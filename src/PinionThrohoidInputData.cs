/*
 * Has the same eleven double properties as GearThrohoidInputData for the pinion: diameters,
 * angles, a rounded radius, cutter diameter, centre distance and TetaCutter. All default to 0 and
 * nothing checks them.
 */
namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс для сохранения входныхе данных для шестерни для построения трохоиды.
    /// </summary>
    class PinionThrohoidInputData
    {
        public double PitchDiameter { get; set; }
        public double Df { get; set; }
        public double TanPresseAngle { get; set; }
        public double AngleThicknessPitch { get; set; }
        public double RoundedRadius { get; set; }
        public double WorkDiameterObj { get; set; }
        public double WorkDiameterCutter { get; set; }
        public double DaCutter { get; set; }
        public double CutterCenerDistance { get; set; }
        public double AngleThicknessWork { get; set; }
        public double TetaCutter { get; set; }
    }
}
