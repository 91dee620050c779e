// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.SearchReplace.Util.BL.Notifications.Filtering
{
    public interface IObjectCreatedOrDeletedNotificationFilter
    {
        bool MatchesFilter(ICoreObject coreObject);
    }
}
