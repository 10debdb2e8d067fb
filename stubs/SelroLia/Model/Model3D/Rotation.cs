// Stand-in for the SelroLia CAD host API (not the real host): a 3D rotation (revolve) operation.

using System.Collections.Generic;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Операция вращения профиля вокруг оси.
    /// </summary>
    public class Rotation : Operation
    {
        public Rotation(Document document) : base(document)
        {
        }

        /// <summary>
        /// Угол вращения, градусы.
        /// </summary>
        public Parameter Angle { get; set; } = new Parameter(360);

        /// <summary>
        /// Первая точка оси.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelPoint3D FirstAxisPoint { get; set; }

        /// <summary>
        /// Вторая точка оси.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelPoint3D SecondAxisPoint { get; set; }

        /// <summary>
        /// Контуры профиля.
        /// </summary>
        public IList<ModelContour> Profile { get; } = new List<ModelContour>();
    }
}
