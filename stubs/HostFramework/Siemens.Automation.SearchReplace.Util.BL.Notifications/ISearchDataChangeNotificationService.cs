// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.SearchReplace.Util.BL.Notifications
{
    public interface ISearchDataChangeNotificationService
    {
    }
}
