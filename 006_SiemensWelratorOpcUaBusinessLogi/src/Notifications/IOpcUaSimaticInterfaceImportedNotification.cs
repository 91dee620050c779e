/*
 * Carries the same import data as the server variant but does not extend IOpcUaNotification.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    interface IOpcUaSimaticInterfaceImportedNotification
    {
        string ConfigurationId { get; }
        string FileName { get; }
        object Nodes { get; }
        object ErrorInfo { get; }
    }
}
