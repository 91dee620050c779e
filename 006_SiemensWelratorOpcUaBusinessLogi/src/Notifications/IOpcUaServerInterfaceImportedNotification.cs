/*
 * Reports a server interface import: the configuration id, the file name, the nodes and error info
 * as untyped objects, and whether the call came through Openness.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    interface IOpcUaServerInterfaceImportedNotification : IOpcUaNotification
    {
        string ConfigurationId { get; }
        string FileName { get; }
        object Nodes { get; }
        object ErrorInfo { get; }
        bool IsOpennessCall { get; }
    }
}
