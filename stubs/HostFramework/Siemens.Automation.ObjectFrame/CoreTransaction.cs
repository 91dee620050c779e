// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>A transaction on the in-memory project: changes are kept as they are made.</summary>
    public sealed class CoreTransaction : Transaction
    {
    }
}
