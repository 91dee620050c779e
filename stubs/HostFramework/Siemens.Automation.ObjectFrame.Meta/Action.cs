// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame.Meta
{
    public enum Action
    {
        None,
        Copy,
        ApplyConfiguration,
        DeleteAll,
        Move,
        CopyAndPaste = Copy,
        TOApplyConfiguration = ApplyConfiguration
    }
}
