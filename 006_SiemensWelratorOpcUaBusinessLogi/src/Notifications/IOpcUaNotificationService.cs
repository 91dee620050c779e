/*
 * Adds a client interface configuration as a core object and removes it by string object id.
 */
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    interface IOpcUaNotificationService
    {
        void AddClientInterfaceConfiguration(ICoreObject clientConfig);
        void RemoveClientInterfaceConfiguration(string objectId);
    }
}
