// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Automation.SearchReplace.Util.BL.Notifications.Filtering
{
    public interface ILinkChangedNotificationFilter
    {
        bool MatchesFilter(ICoreObject coreObject, ILinkChange linkChange);
    }
}
