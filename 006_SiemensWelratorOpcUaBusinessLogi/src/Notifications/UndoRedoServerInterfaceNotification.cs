/*
 * Builds an OnUndoRedoServerInterface notification from model change types and a change set. It
 * extracts the configuration id list from the change set's ConfigurationObjectIds entry and also
 * keeps the whole change set for receivers.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    internal class UndoRedoServerInterfaceNotification : IOpcUaUndoRedoNotification
    {
        public UndoRedoServerInterfaceNotification(ModelChangeTypes modelChangeTypes, Dictionary<string, object> changeset)
        {
            GetModelChangeTypes = modelChangeTypes;
            Changeset = changeset;
            // Without that key, the method returns early and ConfigurationIds stays null. A null
            // changeset throws NullReferenceException here.
            if (changeset.ContainsKey(NotificationSet.ConfigurationObjectIds) == false)
            {
                return;
            }
            // The as cast yields null when the stored value is not a List<string>; for example, a
            // string[] gives null rather than an exception.
            ConfigurationIds = changeset[NotificationSet.ConfigurationObjectIds] as List<string>;
        }

        public ModelChangeTypes GetModelChangeTypes { get; }

        public List<string> ConfigurationIds { get; }

        public Dictionary<string, object> Changeset { get; }

        #region IOpcUaNotification members

        public OpcUaNotificationType NotificationType => OpcUaNotificationType.OnUndoRedoServerInterface;

        #endregion
    }
}
