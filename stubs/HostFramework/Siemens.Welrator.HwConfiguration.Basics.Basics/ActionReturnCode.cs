// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public enum ActionReturnCode
    {
        Success,
        Failed,
        Cancelled,
        Ok = Success
    }
}
