// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public interface IInitializationSupport
    {
    }
}
