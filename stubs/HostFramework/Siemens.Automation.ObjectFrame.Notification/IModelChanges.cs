// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface IModelChanges
    {
        ICoreObject CoreObject { get; }

        IEnumerable<ILinkChange> GetChangedObjects(object notificationId);

        IObjectChanges GetObjectChanges(object objectId);

        IEnumerable<ObjectId> GetChangedObjects(NotificationId notificationId);

        IObjectChanges GetObjectChanges(ObjectId objectId);
    }
}
