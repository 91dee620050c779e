// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The id of a core object; its text form is what the parts store and parse.</summary>
    public class ObjectId
    {
        private readonly string m_Value;

        public ObjectId(string value)
        {
            m_Value = value;
        }

        public static ObjectId Parse(string text) => new ObjectId(text);

        public override string ToString() => m_Value;

        public override bool Equals(object obj) => obj is ObjectId other && other.m_Value == m_Value;

        public override int GetHashCode() => m_Value?.GetHashCode() ?? 0;
    }
}
