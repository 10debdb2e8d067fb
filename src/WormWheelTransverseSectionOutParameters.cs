using System.Collections.Generic;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс выходных параметров расчета рабочих профилей червячного колеса в данном шаге
    /// </summary>
    internal class WormWheelTransverseSectionOutParameters
    {
        /// <summary>
        /// Остаточный коэффициент уравнения для расчета прямой, огибающей рабочие профили червячного колеса от точки впадины до точки
        /// в которой пересекаются левый боковой профиль и право боковой профиль
        /// </summary>
        public double DValue
        {
            // Same name as DValue in WormWheelProfilesCalculationParam, but stored separately.
            // Nothing keeps the two equal.
            get;
            set;
        }
        /// <summary>
        /// Массив (список) точек участка червячного колеса, который образовывает кривая огибающая кривой впадины (трохоиды) на правом боковом профиле червячного колеса
        /// </summary>
        public List<Point3D> WheelRightTrochSegment1
        {
            // The suffixes 1 to 6 number the segments from the right root trochoid, across the
            // tip, to the left trochoid and then the root. Each list starts empty, never null, so
            // an empty list means no points for that segment.
            get;
            set;
        } = new List<Point3D>();
        /// <summary>
        /// Массив (список) точек участка червячного колеса, который образовывает эвольвента на правом боковом профиле червячного колеса
        /// </summary>
        public List<Point3D> WheelRightEvolSegment2
        {
            get;
            set;
        } = new List<Point3D>();
        /// <summary>
        /// Массив (список) точек участка червячного колеса, который образовывает кривая огибающая кривой головки (трохоиды) на червячного колеса
        /// </summary>
        public List<Point3D> TipSegment3
        {
            // The tip segment is shared by both flanks, so it carries no side in its name.
            get;
            set;
        } = new List<Point3D>();
        /// <summary>
        /// Массив (список) точек участка червячного колеса, который образовывает эвольвента на левом боковом профиле червячного колеса
        /// </summary>
        public List<Point3D> WheelLeftEvolSegment4
        {
            get;
            set;
        } = new List<Point3D>();
        /// <summary>
        /// Массив (список) точек участка червячного колеса, который образовывает кривая огибающая кривой впадины (трохоиды) на левом боковом профиле червячного колеса
        /// </summary>
        public List<Point3D> WheelLeftTrochSegment5
        {
            get;
            set;
        } = new List<Point3D>();
        /// <summary>
        /// Массив (список) точек участка червячного колеса, который образовывает кривую огибающую кривой впадины червяка
        /// </summary>
        public List<Point3D> RootSegment6
        {
            // The root segment closes the numbering after the left trochoid.
            get;
            set;
        } = new List<Point3D>();
    }
}
