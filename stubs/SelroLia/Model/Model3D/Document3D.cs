// Stand-in for the SelroLia CAD host API (not the real host): 3D document helpers.

namespace SelroLia.Model.Model3D
{
    public static class Document3D
    {
    }
}
