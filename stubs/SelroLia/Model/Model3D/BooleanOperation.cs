// Stand-in for the SelroLia CAD host API (not the real host): boolean operation.

namespace SelroLia.Model.Model3D
{
    public class BooleanOperation : Operation
    {
        public enum FunctionType
        {
            Add,
            Cut,
            Intersect
        }

        public class OperandsArray
        {
            public class Operand
            {
            }
        }
    }
}
