// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IBaseActions
    {
        ILinkAccess LinkAccess { get; }
        bool CallMethod(IMethodData method);
    }
}
