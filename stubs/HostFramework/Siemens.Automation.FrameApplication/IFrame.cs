// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IFrame : IServiceProvider
    {
        string Id { get; }
        IFrame ParentFrame { get; }

        bool IsClosed { get; set; }
    }
}
