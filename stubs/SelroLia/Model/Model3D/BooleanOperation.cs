// Stand-in for the SelroLia CAD host API (not the real host): a 3D boolean operation.

using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Булева операция над 3D операциями.
    /// </summary>
    public class BooleanOperation : Operation
    {
        public BooleanOperation(Document document) : base(document)
        {
        }

        /// <summary>
        /// Вид булевой операции.
        /// </summary>
        public enum FunctionType
        {
            Add,
            Cut,
            Intersect
        }

        public FunctionType Function { get; set; }

        public OperandsArray FirstOperands { get; } = new OperandsArray();

        public OperandsArray SecondOperands { get; } = new OperandsArray();

        /// <summary>
        /// Операнды булевой операции.
        /// </summary>
        public class OperandsArray : List<OperandsArray.Operand>
        {
            /// <summary>
            /// Операнд: операция и признак сохранения её тела.
            /// </summary>
            public class Operand
            {
                public Operand(Operation operation, bool keep)
                {
                    Operation = operation;
                    Keep = keep;
                }

                public Operation Operation { get; }

                public bool Keep { get; }
            }
        }

        protected override IEnumerable<ModelObject> GetParentObjects() =>
            FirstOperands.Concat(SecondOperands).Select(operand => (ModelObject)operand.Operation);

        internal override void WriteData(XElement element)
        {
            Write(element, "First", FirstOperands);
            Write(element, "Second", SecondOperands);
        }

        internal override void ReadData(XElement element)
        {
            Read(element, "First", FirstOperands);
            Read(element, "Second", SecondOperands);
        }

        private static void Write(XElement element, string name, OperandsArray operands)
        {
            foreach (var operand in operands.Where(o => o.Operation != null && !o.Operation.Deleted))
                element.Add(new XElement(name, new XAttribute("object", operand.Operation.ObjectId.Value), new XAttribute("Keep", operand.Keep ? "true" : "false")));
        }

        private void Read(XElement element, string name, OperandsArray operands)
        {
            operands.Clear();
            foreach (var operand in element.Elements(name))
                operands.Add(new OperandsArray.Operand(Document.GetObjectById(new ObjectId((int)operand.Attribute("object"))) as Operation, (bool)operand.Attribute("Keep")));
        }
    }
}
