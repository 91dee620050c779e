// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.Meta
{
    /// <summary>The type of a core object and the attribute sets it has.</summary>
    public interface IObjectTypeInfo
    {
        string FullName { get; }

        string Name { get; }
        AttributeSetInfoCollection AttributeSets { get; }

        TypeId Id { get; }

        bool IsTypeOf(string typeFullName);

        bool IsTypeOf(System.Type type);

        bool IsTypeOf(object p0);
    }
}
