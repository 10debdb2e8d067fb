// Stand-in for the SelroLia CAD host API (not the real host): the type of an arrow of a line.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Тип стрелки линии.
    /// </summary>
    public enum ArrowType
    {
        None,
        Arrow
    }
}
