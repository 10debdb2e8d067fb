// Stand-in for the SelroLia CAD host API (not the real host): the style of a 2D outline.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Стиль линии изображения.
    /// </summary>
    public enum OutlineStyle
    {
        Normal,
        Leader
    }
}
