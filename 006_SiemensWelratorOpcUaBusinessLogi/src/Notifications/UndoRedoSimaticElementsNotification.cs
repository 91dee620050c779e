/*
 * Carries the model change types, configuration ids and data block core objects for an undo or
 * redo of Simatic elements as an OnUndoRedoSimaticElements notification. All three values are
 * public read-only properties that hold the caller's objects by reference.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    internal class UndoRedoSimaticElementsNotification : IOpcUaUndoRedoNotification
    {
        public UndoRedoSimaticElementsNotification(ModelChangeTypes modelChangeTypes,
                                                   List<string> configurationIds,
                                                   List<ICoreObject> dataBlocks)
        {
            GetModelChangeTypes = modelChangeTypes;
            ConfigurationIds = configurationIds;
            DataBlocks = dataBlocks;
        }

        public ModelChangeTypes GetModelChangeTypes { get; }

        public List<string> ConfigurationIds { get; }

        public List<ICoreObject> DataBlocks { get; }

        #region IOpcUaNotification members

        public OpcUaNotificationType NotificationType => OpcUaNotificationType.OnUndoRedoSimaticElements;

        #endregion
    }
}
