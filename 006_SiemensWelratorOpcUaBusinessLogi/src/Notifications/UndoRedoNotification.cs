/*
 * Carries the model change types and affected configuration ids of an undo or redo as an
 * OnUndoRedo notification. Both values are reachable only through explicit
 * IOpcUaUndoRedoNotification members.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    internal class UndoRedoNotification : IOpcUaUndoRedoNotification
    {
        private readonly ModelChangeTypes m_ModelChangeTypes;
        private readonly List<string> m_ConfigurationIds;

        public UndoRedoNotification(ModelChangeTypes modelChangeTypes, List<string> configurationIds)
        {
            m_ModelChangeTypes = modelChangeTypes;
            // The list is kept by reference, not copied, and may be null.
            m_ConfigurationIds = configurationIds;
        }

        ModelChangeTypes IOpcUaUndoRedoNotification.GetModelChangeTypes => m_ModelChangeTypes;

        List<string> IOpcUaUndoRedoNotification.ConfigurationIds => m_ConfigurationIds;

        #region IOpcUaNotification members

        public OpcUaNotificationType NotificationType => OpcUaNotificationType.OnUndoRedo;

        #endregion
    }
}
