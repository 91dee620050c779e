/*
 * Adds a server interface as a core object, removes it by string id, and forwards an
 * IOpcUaNotification.
 */
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    interface IOpcUaServerInterfaceNotificationService
    {
        void AddServerInterface(ICoreObject serverInterface);
        void RemoveServerInterface(string serverInterfaceId);
        void Notify(IOpcUaNotification notification);
    }
}
