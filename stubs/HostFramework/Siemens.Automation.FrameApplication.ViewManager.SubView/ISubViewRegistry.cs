// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.ViewManager.SubView
{
    public interface ISubViewRegistry
    {
        void Register(object subView);

        void Unregister(object subView);
    }
}
