// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface IAttributeChange
    {

        string AttributeName { get; }

        dynamic GetOldValue(params object[] args);
    }
}
