// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IViewFrame : IServiceProvider
    {
        string Id { get; }
        dynamic IsClosed { get; set; }
        dynamic CanActivate { get; set; }
        dynamic Activate(params object[] args);
        System.Windows.Forms.Control FrameControl { get; set; }
        dynamic WorkingContext { get; set; }
        dynamic ParentFrame { get; set; }
        dynamic Close(params object[] args);
    }
}
