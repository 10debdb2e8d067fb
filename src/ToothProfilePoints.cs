using System.Collections.Generic;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс хранит точки профиля зуба в сечении, по участкам контура.
    /// </summary>
    class ToothProfilePoints
    {
        /// <summary>
        /// Участок 1: дуга впадины.
        /// </summary>
        public List<Point3D> BottomArcPathSegment1 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Участок 2: левая переходная кривая (трохоида).
        /// </summary>
        public List<Point3D> LeftThrohoidPathSegment2 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Участок 3: левая эвольвента.
        /// </summary>
        public List<Point3D> LeftEvolPathSegment3 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Участок 4: дуга вершины.
        /// </summary>
        public List<Point3D> TipArcPathSegment4 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Участок 5: правая эвольвента.
        /// </summary>
        public List<Point3D> RightEvolPathSegment5 { get; set; } = new List<Point3D>();

        /// <summary>
        /// Участок 6: правая переходная кривая (трохоида).
        /// </summary>
        public List<Point3D> RightThrohoidPathSegment6 { get; set; } = new List<Point3D>();
    }
}
