/*
 * Registers server interfaces and client interface lists as core objects, removes them by string
 * id, and forwards an IOpcUaNotification.
 */
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    interface IOpcUaClientInterfaceNotificationService
    {
        void AddServerInterface(ICoreObject serverInterface);
        void RemoveServerInterface(string serverInterfaceId);
        void AddClientInterfaceList(ICoreObject clientInterfaceList);
        void RemoveClientInterfaceList(string objectId);
        void Notify(IOpcUaNotification notification);
    }
}
