// Part of the stand-in for the host framework.
namespace Siemens.Automation.XRef.Data
{
    /// <summary>The kind of an object shown in the cross-references; parts map their own kinds onto it.</summary>
    public enum XRefObjectType
    {
        None = 0
    }
}
