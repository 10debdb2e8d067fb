// Stand-in for the SelroLia CAD host API (not the real host): a 3D pipe path.

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// 3D путь.
    /// </summary>
    public class PipePath3D : Object3D
    {
        public PipePath3D(Document document) : base(document)
        {
        }
    }
}
