// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.Meta
{
    /// <summary>Whether an attribute set is part of the object type (None) or holds attributes added by name.</summary>
    public enum ExpandoType
    {
        None,
        Dynamic
    }
}
