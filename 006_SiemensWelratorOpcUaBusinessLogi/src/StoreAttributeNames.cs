/*
 * Constant keys for stored client interface attributes: the GUIDs and names of its configuration
 * and storage DBs, the linked interface, renaming markers, a node list, interface XML and linked
 * UDT data.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class StoreAttributeNames
    {
        public const string ClientInterfaceConfigDbGuidStr = "ConfigDbGuid";

        public const string ClientInterfaceStorageDbGuidStr = "StorageDbGuid";

        public const string ClientInterfaceConfigDbName = "ConfigDbName";

        public const string ClientInterfaceStorageDbName = "StorageDbName";

        /// <summary>
        /// The values use "OpcUaConfiguration" where the constant names say ClientInterface, so
        /// stored data carries the value strings, not the constant names.
        /// </summary>
        public const string AssociatedClientInterfaceGuid = "OpcUaConfigurationGuid";

        public const string AssociatedClientInterfaceName = "OpcUaConfigurationName";

        public const string DoNotRename = "DoNotRename";

        public const string LastGeneratedName = "LastGeneratedName";

        public const string NodeListForClientInterface = "ClientInterfaceList";

        public const string ClientInterfaceXml = "XmlClientInterface";

        public const string ServerInterfaceXml = "ServerInterfaceFile";

        public const string ServerInterfaceXmlExtensions = "ServerInterfaceXmlExtensions";

        public const string LinkedUdts = "LinkedUdts";

        public const string LinkageVersion = "LinkageVersion";

    }
}
