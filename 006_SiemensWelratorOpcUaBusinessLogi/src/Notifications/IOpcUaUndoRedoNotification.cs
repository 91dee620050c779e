/*
 * Carries the model change types of an undo or redo together with the ids of the configurations it
 * touched.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    public interface IOpcUaUndoRedoNotification : IOpcUaNotification
    {
        ModelChangeTypes GetModelChangeTypes { get; }

        List<string> ConfigurationIds { get; }
    }
}
