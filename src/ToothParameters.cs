/*
 * Holds twelve angular tooth thickness values as pinion/gear pairs at six places: working with
 * cutter, working, Pith, Da, Df and basic. There is no logic, each value defaults to 0, and the
 * cutter and plain working pairs are kept as separate properties.
 */
namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс для сохранения промежуточных результатов прогтраммы.
    /// </summary>
    class ToothParameters
    {
        public double WorkingAngleThicknessPinionCutter { get; set; }
        public double WorkingAngleThicknessGearCutter { get; set; }
        public double WorkingAngleThicknessPinion { get; set; }
        public double WorkingAngleThicknessGear { get; set; }
        public double PithAngleThicknessPinion { get; set; }
        public double PithAngleThicknessGear { get; set; }
        public double DaAngleThicknessPinion { get; set; }
        public double DaAngleThicknessGear { get; set; }
        public double DfAngleThicknessPinion { get; set; }
        public double DfAngleThicknessGear { get; set; }
        public double BasicAngleThicknessPinion { get; set; }
        public double BasicAngleThicknessGear { get; set; }
    }
}
