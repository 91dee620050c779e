namespace Siemens.Welrator.OpcUa.UserInterface
{
    /// <summary>
    /// Keys that identify property pages; the strings are the lookup keys, so changing a value
    /// detaches the page registered under it.
    /// </summary>
    internal static class PropertyPageNames
    {
        /// <summary>
        /// Property page key for ConnectionConfiguration.
        /// </summary>
        internal const string ConnectionConfiguration = "ConnectionConfiguration";

        /// <summary>
        /// Property page key for ClientInterface.
        /// </summary>
        internal const string ClientInterface = "ClientInterface";

        /// <summary>
        /// Property page key for ConnectionParameter.
        /// </summary>
        internal const string ConnectionParameter = "ConnectionParameter";
      
        /// <summary>
        /// Property page key for Security.
        /// </summary>
        internal const string Security = "Security";
      
        /// <summary>
        /// Property page key for BlockParameter.
        /// </summary>
        internal const string BlockParameter = "BlockParameter";

        /// <summary>
        /// Property page key for SecurityParameter.
        /// </summary>    
        internal const string SecurityParameter = "SecurityParameter";

        /// <summary>
        /// Property page key for SampleGrid.
        /// </summary>    
        internal const string SampleGrid = "SampleGrid";

        /// <summary>
        /// Property page key for General.
        /// </summary>
        internal const string General = "General";

        /// <summary>
        /// Property page key for Information.
        /// </summary>
        internal const string Information = "Information";

        /// <summary>
        /// Property page key for Languages.
        /// </summary>
        internal const string Languages = "Languages";

        /// <summary>
        /// Property page key for Export.
        /// </summary>
        internal const string Export = "Export";

        /// <summary>
        /// Page keys with no summary; like the ones above, each value is a lookup key and must stay
        /// unique within this class.
        /// </summary>
        internal const string Namespaces = "Namespaces";
        internal const string BlockSpecific = "BlockSpecific";
        internal const string DataAccess = "DataAccess";
        internal const string MethodCall = "MethodCall";
        /// <summary>
        /// Key for the page showing OPC UA attributes of a node.
        /// </summary>
        internal const string OpcUaAttributes = "OpcUaAttributes";
    }
}
