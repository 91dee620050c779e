// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame.BusinessLogic
{
    public interface IBusinessLogicNotification
    {
    }
}
