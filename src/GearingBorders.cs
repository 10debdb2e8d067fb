namespace SelroLia.Gears.Plugin
{
    class GearingBorders
    {
        /// <summary>
        /// Limits of the path of contact: two points with their radii and lengths, plus working
        /// diameters and angles. FirstPoint and SecondPoint stay null until assigned.
        /// </summary>
        public double PinionTriangleFirst { get; set; }
        public double PinionTriangleSecond { get; set; }
        public double LengthFirst { get; set; }
        public double LengthSecond { get; set; }
        public double TotalGearingLength { get; set; } //Активная линия зацепления
        public double[,] FirstPoint { get; set; }
        public double[,] SecondPoint { get; set; }
        public double FirstRadius { get; set; }
        public double SecondRadius { get; set; }
        public double CentralDistance { get; set; }
        public double PinionWorkingDiameter { get; set; } //Начальный диаметр шестерни расчетный
        public double GearWorkingDiameter { get; set; } //Начальный диаметр колеса расчетный
        public double WorkingAngleThicknessPinion { get; set; } //Рабочий угол зацепления шестерни
        public double WorkingAngleThicknessGear { get; set; } //Рабочий угол зацепления колеса
        public double AngleToGearing { get; set; } //Угол профиля исходного контура
        public double GearingAngle { get; set; } //Угол зацепления
        public double StartAnglePinion { get; set; } //Стартовый угол профили
        public double EndAnglePinion { get; set; } //Конечный угол профиля
    }
}
