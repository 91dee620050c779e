// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.Meta
{
    /// <summary>The number of an attribute set of the object model.</summary>
    public enum AttributeSetId
    {
        None = 0
    }
}
