// Stand-in for the SelroLia CAD host API (not the real host): configuration enumerations.

namespace SelroLia
{
    public static class Configuration
    {
        public enum LineThicknessRepresentation
        {
            Logical,
            Physical
        }
    }
}
