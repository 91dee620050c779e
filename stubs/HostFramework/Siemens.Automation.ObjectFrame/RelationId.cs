// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The number of a relation between core objects.</summary>
    public enum RelationId
    {
        None = 0
    }
}
