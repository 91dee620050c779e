// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface ICommandResult
    {
        CommandResult CommandResult { get; }
    }
}
