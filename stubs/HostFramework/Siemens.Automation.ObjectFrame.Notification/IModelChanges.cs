// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface IModelChanges
    {
        IEnumerable<ILinkChange> GetChangedObjects(object notificationId);
        IObjectChanges GetObjectChanges(object objectId);
    }
}
