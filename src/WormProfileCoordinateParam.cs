namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс выходных (либо входящих) параметров, таких как координаты на осевом профиле, касательный угол профиля и тд
    /// </summary>
    internal class WormProfileCoordinateParam
    {
        /// <summary>
        /// Координата х на осевом профиле
        /// </summary>
        public double X
        {
            get;
            set;
        }
        /// <summary>
        /// Координата y на осевом профиле
        /// </summary>
        public double Y
        {
            get;
            set;
        }
        /// <summary>
        /// Угол координаты на осевом профиле. Полярный угол точки. XY=(R;Angle).
        /// </summary>
        public double Angle
        {
            // Angle is stored separately from X and Y. Setting one never updates the others.
            get;
            set;
        }
        /// <summary>
        /// Угол касательный
        /// </summary>
        public double TangentAngle
        {
            get;
            set;
        }
    }
}
