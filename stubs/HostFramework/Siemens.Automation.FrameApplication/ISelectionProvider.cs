// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication
{
    public interface ISelectionProvider
    {
        object PrimarySelection { get; }
        object DomainSelection { get; }
        object WorkedOnObject { get; }
    }
}
