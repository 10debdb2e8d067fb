// Stand-in for the SelroLia CAD host API (not the real host): the identifier of a model object in its document.

namespace SelroLia.Model
{
    /// <summary>
    /// Идентификатор модельного объекта в документе.
    /// </summary>
    public class ObjectId
    {
        public ObjectId(int value)
        {
            Value = value;
        }

        /// <summary>
        /// Номер объекта в документе.
        /// </summary>
        public int Value { get; }

        /// <summary>
        /// Идентификатор не указывает ни на какой объект.
        /// </summary>
        public bool IsEmpty => Value == 0;

        public override bool Equals(object obj) => obj is ObjectId other && other.Value == Value;

        public override int GetHashCode() => Value;

        public override string ToString() => Value.ToString();

        public static bool operator ==(ObjectId a, ObjectId b) => Equals(a, b);

        public static bool operator !=(ObjectId a, ObjectId b) => !Equals(a, b);
    }
}
