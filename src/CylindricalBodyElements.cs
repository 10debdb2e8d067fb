using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    using SelroLia.Model.Model3D.Geometry;

    /// <summary>
    /// Геометрические параметры корпусов шестерни и колеса.
    /// </summary>
    class CylindricalBodyElements
    {
        /// <summary>
        /// Массив нескольких зубьев.
        /// </summary>
        public int ToothArrayValue { get; set; }   

        /// <summary>
        /// Контур тела.
        /// </summary>
        public PipePathSegment BodyContour { get; set; } = new PipePathSegment();

        /// <summary>
        /// Ось и путь.
        /// </summary>
        public PipePathSegment AxisAndPath { get; set; } = new PipePathSegment();

        /// <summary>
        /// Контур зуба с поворотом.
        /// </summary>
        public List<AdditionalPointParameters> ToothContourRotation { get; set; } = new List<AdditionalPointParameters>();

        /// <summary>
        /// Позиция детали.
        /// </summary>
        public Point3D PlanePositionPoint { get; set; } = new Point3D(0, 0, 0);
    }
}
