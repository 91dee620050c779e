// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication
{
    public interface IViewDomainLogic
    {
        void SetPayload(object payload);
        void SetView(IView view);
    }
}
