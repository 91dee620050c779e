using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    interface ISimaticInterfaceNotificationHandler
    {
        /// <summary>
        /// Is called when a change occurs.
        /// </summary>
        /// <param name="changeSet">
        /// Is the assigned models, without an instance it is a class diagram type and events are not
        /// capture.
        /// Key is the property name.
        /// If the value is null the model has thrown a change event.
        /// </param>
        void OnModelChange(Dictionary<string, object> changeSet, bool fromUndoRedo);
    }
}
