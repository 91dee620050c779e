/*
 * Receives view event notifications and OPC UA server notifications on separate entry points, plus
 * a Cleanup call.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;

namespace Siemens.Welrator.OpcUa.UserInterface
{
    internal interface IInterfaceEditorViewDomainLogic
    {
        void HandleNotification(IEventNotification eventNotification);
        void HandleServerNotifications(IOpcUaNotification eventNotification);
        void Cleanup();
    }
}
