// Part of the stand-in for the host framework.
namespace Siemens.Automation.FrameApplication
{
    /// <summary>What the user selected in the frame.</summary>
    public interface ISelectionProvider
    {
        object PrimarySelection { get; }
        object DomainSelection { get; }
        object WorkedOnObject { get; }
    }
}
