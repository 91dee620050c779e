/*
 * Reports an import of a server interface. It carries the configuration id, the source file name,
 * the imported nodes and error info as untyped objects, and whether the import came through an
 * Openness call. All values are fixed after construction.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    internal class ServerInterfaceImportedNotification : IOpcUaServerInterfaceImportedNotification
    {
        /// <summary>
        /// isOpennessCall defaults to false when callers omit it.
        /// </summary>
        public ServerInterfaceImportedNotification(string configurationId, string fileName, object nodes, object errorInfo, bool isOpennessCall = false)
        {
            ConfigurationId = configurationId;
            FileName = fileName;
            // Nodes and ErrorInfo are typed object, so receivers must cast them to the type they
            // expect.
            Nodes = nodes;
            ErrorInfo = errorInfo;
            IsOpennessCall = isOpennessCall;
        }

        public string ConfigurationId { get; }

        public string FileName { get; }

        public object Nodes { get; }

        public object ErrorInfo { get; }

        public bool IsOpennessCall { get; }

        #region IOpcUaNotification Member

        public OpcUaNotificationType NotificationType => OpcUaNotificationType.OnServerInterfaceHasBeenImported;

        #endregion
    }
}
