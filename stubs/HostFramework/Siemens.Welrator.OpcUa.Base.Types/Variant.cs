// Part of the stand-in for the host framework.
namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>A value of a variable: its type, whether it is an array, and the value.</summary>
    public class Variant
    {
        public Variant(object type, bool isArray, object value)
        {
            Vtype = type;
            IsArray = isArray;
            Value = value;
        }

        public object Vtype { get; }

        public bool IsArray { get; }

        public object Value { get; }
    }
}
