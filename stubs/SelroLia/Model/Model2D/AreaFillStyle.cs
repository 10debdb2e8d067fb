// Stand-in for the SelroLia CAD host API (not the real host): the fill style of a 2D area.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Способ заполнения штриховки.
    /// </summary>
    public enum AreaFillStyle
    {
        Diagonal,
        Solid
    }
}
