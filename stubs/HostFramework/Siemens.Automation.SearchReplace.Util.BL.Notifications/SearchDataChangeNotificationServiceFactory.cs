// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.SearchReplace.Util.BL.Notifications
{
    public class SearchDataChangeNotificationServiceFactory
    {
        public SearchDataChangeNotificationServiceFactory(ICorePersistence corePersistence)
        {
        }

        public ISearchDataChangeNotificationService Create(IEnumerable<ObjectType> objectTypes, ModelChangedNotificationFilters filters) => new Service();

        private class Service : ISearchDataChangeNotificationService
        {
        }
    }
}
