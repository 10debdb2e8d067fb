// Stand-in for the SelroLia CAD host API (not the real host): a 3D profile given by a wire (path).

using System.Collections.Generic;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// 3D профиль по каркасу (пути).
    /// </summary>
    public class WireGeometryProfile : Object3D
    {
        public WireGeometryProfile(Document document) : base(document)
        {
            Geometry = new GeometryData(new ModelSheet(this));
        }

        /// <summary>
        /// Путь, задающий контур профиля.
        /// </summary>
        public Object3D Path { get; set; }

        public GeometryData Geometry { get; }

        protected override IEnumerable<ModelObject> GetParentObjects()
        {
            yield return Path;
        }

        /// <summary>
        /// Геометрия профиля.
        /// </summary>
        public class GeometryData
        {
            internal GeometryData(ModelSheet sheet)
            {
                Sheet = sheet;
            }

            /// <summary>
            /// Лист профиля.
            /// </summary>
            public ModelSheet Sheet { get; }
        }
    }
}
