// Part of the stand-in for the host framework.
using Siemens.Automation.SearchReplace.Util.BL.Notifications.Filtering;

namespace Siemens.Automation.SearchReplace.Util.BL.Notifications
{
    public class ModelChangedNotificationFilters
    {
        public IObjectCreatedOrDeletedNotificationFilter ObjectCreated { get; set; }

        public IObjectCreatedOrDeletedNotificationFilter ObjectDeleted { get; set; }

        public ILinkChangedNotificationFilter LinkChanged { get; set; }

        public IAttributeChangedNotificationFilter AttributeChanged { get; set; }
    }
}
