// Stand-in for the SelroLia CAD host API (not the real host): a 2D circular (revolve) array.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Круговой массив 2D элементов.
    /// </summary>
    public class RevolveArray : PageObject
    {
        public RevolveArray(Document document) : base(document)
        {
        }

        /// <summary>
        /// Способ задания ряда.
        /// </summary>
        public RevolveArrayParameters Mode { get; set; }

        /// <summary>
        /// Полный угол ряда, градусы.
        /// </summary>
        public Parameter TotalAngle { get; set; } = new Parameter(360);

        /// <summary>
        /// Шаг ряда, градусы.
        /// </summary>
        public Parameter Step { get; set; } = new Parameter(360);

        /// <summary>
        /// Число копий.
        /// </summary>
        public Parameter Count { get; set; } = new Parameter(1);

        /// <summary>
        /// Задаёт ряд массива.
        /// </summary>
        public void SetRowParameters(RevolveArrayParameters mode, Parameter totalAngle, Parameter step, Parameter count)
        {
            Mode = mode;
            TotalAngle = totalAngle;
            Step = step;
            Count = count;
        }
    }
}
