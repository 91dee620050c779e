// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface IModelChanges
    {
        dynamic GetChangedObjects(params object[] args);
        dynamic GetObjectChanges(params object[] args);
    }
}
