// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.SearchReplace.Util.BL.Notifications.Filtering
{
    public interface IObjectCreatedOrDeletedNotificationFilter
    {
        bool MatchesFilter(ICoreObject coreObject);
    }
}
