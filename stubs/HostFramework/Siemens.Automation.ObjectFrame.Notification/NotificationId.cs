// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.Notification
{
    public class NotificationId
    {
        public NotificationId(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
