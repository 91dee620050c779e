// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    public interface IPathNavigator
    {
        void Create(IBrowsable browsable);
    }
}
