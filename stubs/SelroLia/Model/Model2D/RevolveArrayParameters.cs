// Stand-in for the SelroLia CAD host API (not the real host): the way a row of a revolve array is given.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Способ задания ряда кругового массива.
    /// </summary>
    public enum RevolveArrayParameters
    {
        Step,
        TotalAngle
    }
}
