// Stand-in for the SelroLia CAD host API (not the real host): the way the step of a circular array is given.

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Способ задания шага кругового массива.
    /// </summary>
    public enum ArrayDirectionType
    {
        Angle,
        Total
    }
}
