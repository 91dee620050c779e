// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.Meta
{
    /// <summary>The type of a core object and the attribute sets it has.</summary>
    public interface IObjectTypeInfo
    {
        string FullName { get; }
        AttributeSetInfoCollection AttributeSets { get; }
    }
}
