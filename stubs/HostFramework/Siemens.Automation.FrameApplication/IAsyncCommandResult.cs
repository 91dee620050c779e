// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication
{
    public interface IAsyncCommandResult
    {
        dynamic CommandResult { get; set; }
    }
}
