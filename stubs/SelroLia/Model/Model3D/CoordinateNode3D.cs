// Stand-in for the SelroLia CAD host API (not the real host): a 3D node given by its coordinates.

using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// 3D узел по координатам.
    /// </summary>
    public class CoordinateNode3D : Node3D
    {
        public CoordinateNode3D(Document document) : base(document)
        {
        }

        public Parameter X { get; set; } = new Parameter(0);

        public Parameter Y { get; set; } = new Parameter(0);

        public Parameter Z { get; set; } = new Parameter(0);

        protected override ModelPoint3D GetPoint() => new ModelPoint3D(X, Y, Z, this);
    }
}
