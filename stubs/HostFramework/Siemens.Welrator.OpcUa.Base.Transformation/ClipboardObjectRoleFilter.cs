// Part of the stand-in for the host framework.
namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    /// <summary>Which clipboard objects are read: the selected ones or all.</summary>
    public enum ClipboardObjectRoleFilter
    {
        MatchSelected,
        MatchAll,
        MatchExtended
    }
}
