// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Automation.SearchReplace.Util.BL.Notifications.Filtering
{
    public interface IAttributeChangedNotificationFilter
    {
        bool MatchesFilter(ICoreObject coreObject, IEnumerable<IAttributeChange> changedAttributes);
    }
}
