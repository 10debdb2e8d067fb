// Stand-in for the SelroLia CAD host API (not the real host): the alignment of a text.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Выравнивание текста.
    /// </summary>
    public enum TextAlignment
    {
        Left,
        Center,
        Right
    }
}
