// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.Meta
{
    /// <summary>The id of an object type: its number and the full name of the type.</summary>
    public class TypeId
    {
        public TypeId(int id, string fullName)
        {
            Id = id;
            FullName = fullName;
        }

        public int Id { get; }

        public string FullName { get; }

        public override string ToString() => FullName;
    }
}
