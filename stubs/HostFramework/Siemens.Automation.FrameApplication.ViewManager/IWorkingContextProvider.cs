// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    public interface IWorkingContextProvider
    {

        IWorkingContext WorkingContext { get; }
    }
}
