namespace Siemens.Welrator.OpcUa.BusinessLogic.XRef
{
    ///
    /// <summary>
    /// Enumerations with all xref events for Siemens.Welrator.OpcUa.BusinessLogic
    /// </summary>
    ///
    internal enum OpcUAObjectType
    {
        /// <summary>
        /// Contains only list of data node.
        /// </summary>
        ListDataNodeClass = 0x3000,
        /// <summary>
        /// Server interface.
        /// </summary>
        ServerInterfaceClass = 0x3001,
        /// <summary>
        /// Server interface folder.
        /// </summary>
        ServerInterfaceFolder = 0x3002
    }
}
