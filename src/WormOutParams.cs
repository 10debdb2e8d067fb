/*
 * Holds the results of a worm-pair geometry calculation: an error code that starts at Ok, and an
 * output object that gathers section point lists, body contours, axes, assembly placement and
 * additional results. Every list and nested object starts as a new, empty instance, so readers
 * find them non-null unless a setter replaces them. The two section flags start true.
 */
using System.Collections.Generic;
using SelroLia.Gears.Plugin;
using SelroLia.Gears.Plugin.Worm;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Проверка входных параметров
    /// </summary>
    internal class WormCheckParameters
    {
        /// <summary>
        /// Starts as Ok, so an instance reports no error until some step assigns a different code.
        /// </summary>
        internal WormErrorCode ErrorCodes { get; set; } = WormErrorCode.Ok;
    }

    internal class WormOutParameters
    {
        /// <summary>
        /// Угол поворота червяка для продувки попзуба
        /// </summary>
        public double WormSectionRotationAngle { get; set; }
        /// <summary>
        /// Осевое сечение червяка
        /// </summary>
        public WormAxialSectionOutParameters WormSection { get; set; } = new WormAxialSectionOutParameters();

        /// <summary>
        /// Торцевое сечение червячного колеса
        /// </summary>
        public List<WormWheelTransverseSectionOutParameters> WheelSections { get; set; } = new List<WormWheelTransverseSectionOutParameters>();

        /// <summary>
        /// Точки для сопряжения нижних частей зубьев колеса
        /// </summary>
        public List<List<Point3D>> WheelSectionMatchPointsList { get; set; } = new List<List<Point3D>>();

        public List<PipePathPoint> WormWheelBodyContour { get; set; } = new List<PipePathPoint>();
        public List<PipePathPoint> WormBodyContour { get; set; } = new List<PipePathPoint>();

        /// <summary>
        /// Worm and wheel each get their own axis and their own assembly-positioning instance, so
        /// the two sides share no objects.
        /// </summary>
        public WormWheelAxis WormAxis { get; set; } = new WormWheelAxis();
        public WormWheelAxis WheelAxis { get; set; } = new WormWheelAxis();
        public AssemblyPositioningParams WormAssembly { get; set; } = new AssemblyPositioningParams();
        public AssemblyPositioningParams WheelAssembly { get; set; } = new AssemblyPositioningParams();

        public WormAdditionalOutParametersCalculation AdditionalOutParameters { get; set; } = new WormAdditionalOutParametersCalculation();

        /// <summary>
        /// Both flags read as correct until code sets them to false.
        /// </summary>
        public bool SectionNumberIsCorrect { get; set; } = true;
        public bool SectionLineIsCorrect { get; set; } = true;
    }

    #region Осевое сечение червяка
    /// <summary>
    /// Four point lists, numbered 1 to 4 in their names: right flank, tip, left flank, root.
    /// </summary>
    internal class WormAxialSectionOutParameters
    {
        public List<Point3D> WormRightEvolSegment1 { get; set; } = new List<Point3D>();
        public List<Point3D> TipSegment2 { get; set; } = new List<Point3D>();
        public List<Point3D> WormLeftEvolSegment3 { get; set; } = new List<Point3D>();
        public List<Point3D> RootSegment4 { get; set; } = new List<Point3D>();
    }
    #endregion
}
