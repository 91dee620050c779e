namespace Siemens.Welrator.OpcUa.UserInterface
{
    /// <summary>
    /// Command identifiers dispatched by the host; each value is the full namespace-qualified
    /// handler name, so renaming a constant's string breaks routing to its handler.
    /// </summary>
    internal static class Commands
    {
        /// <summary>
        /// Adds a server interface file
        /// </summary>
        internal const string AddServerInterfaceFile = "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.AddServerInterfaceFile";

        /// <summary>
        /// Exports a OPC-UA server interface file
        /// </summary>
        internal const string ExportServerInterfaceFile = "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.ExportServerInterfaceFile";

        /// <summary>
        /// Adds a new client configuration
        /// </summary>
        internal const string AddNewClientConfiguration = "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.AddNewClientConfiguration";

    }

}
