// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IFrame : System.IServiceProvider
    {
        System.Windows.Forms.Control FrameControl { get; set; }
        dynamic Activate(params object[] args);
        event EventHandler Closed;
        dynamic ParentFrame { get; set; }
        dynamic GetService(params object[] args);
    }
}
