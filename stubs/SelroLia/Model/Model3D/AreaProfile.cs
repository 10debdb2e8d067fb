// Stand-in for the SelroLia CAD host API (not the real host): a 3D profile made from a 2D area.

using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// 3D профиль по штриховке.
    /// </summary>
    public class AreaProfile : Object3D
    {
        public AreaProfile(Document document) : base(document)
        {
        }

        /// <summary>
        /// Геометрия профиля.
        /// </summary>
        public GeometryData Geometry { get; } = new GeometryData();

        /// <summary>
        /// Геометрия профиля.
        /// </summary>
        public class GeometryData
        {
            /// <summary>
            /// Контур листа профиля.
            /// </summary>
            public ModelContour SheetContour { get; set; } = new ModelContour();
        }
    }
}
