// Stand-in for the SelroLia CAD host API (not the real host): a 3D loft operation.

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Операция по сечениям.
    /// </summary>
    public class LoftOperation : Operation
    {
        public LoftOperation(Document document) : base(document)
        {
        }
    }
}
