// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.ViewManager.SubView
{
    public interface ISubView
    {
        System.Windows.Forms.Control Control { get; }
        string InstanceName { get; }
    }
}
