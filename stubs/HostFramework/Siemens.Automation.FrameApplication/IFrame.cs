// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.FrameApplication
{
    public interface IFrame : IServiceProvider
    {
        string Id { get; }
        IFrame ParentFrame { get; }
    }
}
