// Part of the stand-in for the host framework.

namespace Siemens.Automation.SearchReplace.Util.BL.Notifications
{
    public interface ISearchDataChangeNotificationService
    {
    }
}
