using System.Collections.Generic;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс хранит точки профиля тела конического колеса, по участкам контура.
    /// </summary>
    class BevelBodyProfilePoints
    {
        /// <summary>
        /// Участок 1: линия по оси колеса.
        /// </summary>
        public List<Point3D> AxisLineSegment1 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Участок 2: верхняя линия.
        /// </summary>
        public List<Point3D> TopLineSegment2 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Участок 3: внутренняя линия.
        /// </summary>
        public List<Point3D> InnerLineSegment3 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Участок 4: линия конуса.
        /// </summary>
        public List<Point3D> ConeLineSegment4 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Участок 5: внешняя линия.
        /// </summary>
        public List<Point3D> OuterLineSegment5 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Участок 6: нижняя линия.
        /// </summary>
        public List<Point3D> BottomLineSegment6 { get; set; } = new List<Point3D>();
    }
}
