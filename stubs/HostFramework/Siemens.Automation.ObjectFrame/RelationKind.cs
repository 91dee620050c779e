// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>What a relation of the in-memory project leads to when no link of it is set.</summary>
    public enum RelationKind
    {
        Link,
        Children,
        Parent
    }
}
