// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IAsyncCommandResult
    {
        dynamic CommandResult { get; set; }
    }
}
