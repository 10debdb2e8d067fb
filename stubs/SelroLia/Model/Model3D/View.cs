// Stand-in for the SelroLia CAD host API (not the real host): a window (view) of a document.

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Окно документа.
    /// </summary>
    public class View
    {
        internal View()
        {
        }
    }
}
