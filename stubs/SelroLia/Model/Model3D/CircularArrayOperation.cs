// Stand-in for the SelroLia CAD host API (not the real host): a 3D circular array operation.

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Круговой массив 3D операций.
    /// </summary>
    public class CircularArrayOperation : Operation
    {
        public CircularArrayOperation(Document document) : base(document)
        {
        }

        public ArrayDirectionType RotateType { get; set; }

        /// <summary>
        /// Шаг поворота, градусы.
        /// </summary>
        public Parameter RotateStep { get; set; } = new Parameter(0);
    }
}
