// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.Basics
{
    public interface ICopyContext
    {
        Siemens.Automation.ObjectFrame.Meta.Action Action { get; }
        dynamic OperationScope { get; }

        ICoreObject GetCopy(ICoreObject original);
    }
}
