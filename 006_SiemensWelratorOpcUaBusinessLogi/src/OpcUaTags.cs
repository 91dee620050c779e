/*
 * Fixed name tables for OPC UA client configuration and storage DBs. StorageDb and ConfigDb list
 * DB variable names, and each has a TypeDictionary from variable name to a data type string; array
 * types carry a {0} slot for the upper bound. OpcUa_AttributeTags holds tag names for connection,
 * language, security and step-by-step configuration, and CoreId2TagMap translates core attribute
 * ids into some of those tag names. Values are plain strings, so editing one changes every use of
 * it.
 */
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    /// <summary>
    /// Contains tag names for the StorageDB
    /// </summary>
    public static class StorageDb
    {
        /// <summary>
        /// These are mutable static fields, not constants; reassigning one later changes the name
        /// elsewhere but not the keys already placed in TypeDictionary.
        /// </summary>
        public static string Variable = "Variable";
        public static string NodeStatusList = "NodeStatusList";
        public static string MethodStatusList = "MethodStatusList";
        public static string TimeStamps = "TimeStamps";
        public static string StatusList = "StatusList";
        public static string MethodResultList = "MethodResultList";

        /// <summary>
        /// Static field initializers run in textual order, so the name fields above are set when
        /// these keys are read; moved above them, the keys would be null and type initialization
        /// would fail. Variable has no entry, so indexing with it throws KeyNotFoundException. {0}
        /// is a composite-format slot: string.Format with 9 gives "Array[0..9] of DWord", ten
        /// elements.
        /// </summary>
        public static Dictionary<string, string> TypeDictionary =
            new Dictionary<string, string>()
            {
                {MethodResultList, "Array[0..{0}] of DWord"},
                {MethodStatusList, "Array[0..{0}] of DWord"},
                {NodeStatusList, "Array[0..{0}] of DWord"},
                {TimeStamps, "Array[0..{0}] of LDT"},
                {StatusList, "Array[0..{0}] of DWord"}
            };
    }

    /// <summary>
    /// Contains tag names as they appear in the OPC UA configuration blocks
    /// </summary>
    public static class OpcUa_AttributeTags
    {
        /// <summary>
        /// Get mapping dictionary between core ids and tag names
        /// </summary>
        public static Dictionary<string, string> CoreId2TagMap()
        {
            // A new dictionary is built on each call, so a caller may change its copy freely. Only
            // these eight core ids are mapped; e.g. "LocaleID2" gives "tag_LocaleId_2" and
            // "CertificateID" gives "OpcUaServerCertificate".
            return new Dictionary<string, string>()
            {
                {"ServerAddress",
                    ConnectionProperties.ServerIpAddress},
                {"ConnectionTimeout",
                    ConnectionProperties.CommunicationsTimeout},
                {"CertificateID",
                    SecurityProperties.CertificateId},
                {"LocaleID0",
                    LanguageProperties.LocaleId0},
                {"LocaleID1",
                    LanguageProperties.LocaleId1},
                {"LocaleID2",
                    LanguageProperties.LocaleId2},
                {"LocaleID3",
                    LanguageProperties.LocaleId3},
                {"LocaleID4",
                    LanguageProperties.LocaleId4}
            };
        }

        /// <summary>
        /// Tag names for properties in Connection configuration
        /// </summary>
        public static class ConnectionProperties
        {
            /// <summary>
            /// Connection tag names all share the tag_ prefix; only ServerIpAddress and
            /// CommunicationsTimeout are reachable through CoreId2TagMap.
            /// </summary>
            public const string ClientDeviceName = "tag_ClientDevice";

            public const string ClientDeviceImage = "tag_ClientDeviceImg";

            public const string ServerDeviceName = "tag_ServerDevice";

            public const string ConnectionName = "tag_ConnectionName";

            public const string ServerIpAddress = "tag_ServerIpAddress";

            public const string ServerUri = "tag_ServerUri";

            public const string ServerPort = "tag_ServerPort";

            public const string ServerPath = "tag_ServerPath";

            public const string CommunicationsTimeout = "tag_CommTimeout";

            public const string MonitorTime = "tag_MonitorTime";
        }

        /// <summary>
        /// Tag names for properties in Language configuration
        /// </summary>
        public static class LanguageProperties
        {
            /// <summary>
            /// Five locale tags numbered 0 to 4, each reached from the core id LocaleID0 to
            /// LocaleID4 with the same digit.
            /// </summary>
            public const string LocaleId0 = "tag_LocaleId_0";

            public const string LocaleId1 = "tag_LocaleId_1";

            public const string LocaleId2 = "tag_LocaleId_2";

            public const string LocaleId3 = "tag_LocaleId_3";

            public const string LocaleId4 = "tag_LocaleId_4";
        }

        /// <summary>
        /// Tag names for security properties
        /// </summary>
        public static class SecurityProperties
        {
            public const string SecurityMsgMode = "tag_SecurityMsgMode";

            public const string SecurityPolicy = "tag_SecurityPolicy";

            public const string CheckServerCertificate = "tag_CheckServerCertificate";

            public const string TransportProfile = "tag_TransportProfile";

            public const string UserIdentityTokenType = "tag_UserIdentityTokenType";

            public const string UserName = "tag_UserName";

            public const string Password = "tag_Password";

            /// <summary>
            /// Unlike the other security tags, this value has no tag_ prefix; CoreId2TagMap maps
            /// CertificateID to it.
            /// </summary>
            public const string CertificateId = "OpcUaServerCertificate";
        }

        /// <summary>
        /// Tag names in configuration steps
        /// </summary>
        public static class ConfigurationBySteps
        {
            /// <summary>
            /// Tag names for the step-by-step configuration; several come as a list tag plus a
            /// count tag, such as NodeIds and NodeIdCount.
            /// </summary>
            public const string ClientInterface = "tag_SelectClientInterface";

            public const string Req = "tag_REQ";

            public const string Timeout = "tag_Timeout";

            public const string Done = "tag_Done";

            public const string Busy = "tag_Busy";

            public const string Error = "tag_Error";

            public const string Status = "tag_Status";

            public const string StatusList = "tag_StatusList";

            public const string ConnectionHdl = "tag_ConnectionHdl";

            public const string NamespaceUrisCount = "tag_NamespaceUrisCount";

            public const string NamespaceUris = "tag_NamespaceUris";

            public const string NamespaceIndexes = "tag_NamespaceIndexes";

            public const string NodeIdCount = "tag_NodeIDCount";

            public const string NodeIds = "tag_NodeIDs";

            public const string NodeHdls = "tag_NodeHdls";

            public const string NodeStatusList = "tag_NodeStatusList";

            public const string NodeHdlCount = "tag_NodeHdlCount";

            public const string NodeAddInfos = "tag_NodeAddInfos";

            public const string LocalData = "tag_LocalData";

            public const string TimeStamps = "tag_TimeStamps";

            public const string ObjectNodeIds = "tag_ObjectNodeIDs";

            public const string MethodNodeIds = "tag_MethodNodeIDs";

            public const string NamespaceIndexCount = "tag_NamespaceIndexCount";

            public const string MethodHdls = "tag_MethodHdls";

            public const string MethodHdlCount = "tag_MethodHdlCount";

            public const string MethodHdl = "tag_MethodHdl";

            public const string InputArguments = "tag_InputArguments";

            public const string OutputArguments = "tag_OutputArguments";

            public const string ReadWriteList = "tag_ReadWriteList";

            public const string ReadList = "tag_ReadList";

            public const string WriteList = "tag_WriteList";

            public const string MethodList = "tag_MethodList";

            public const string Method = "tag_Method";

            public const string ServerEndpointUrl = "tag_ServerEndpointUrl";

            public const string SessionConnectInfo = "tag_SessionConnectInfo";

            public const string Variable = "tag_Variable";

            public const string MethodResult = "tag_MethodResult";
        }
    }

    /// <summary>
    /// Variable names in the configuration DB
    /// </summary>
    public static class ConfigDb
    {
        /// <summary>
        /// Unlike in StorageDb, the keys here are const strings fixed at compile time, so the
        /// dictionary's place before them does not matter. The collection initializer calls Add, so
        /// a key equal to an existing one would throw during type initialization. Entries with {0}
        /// need the upper bound formatted in, while LocaleIds has the fixed range 1..5: five
        /// elements, one for each LocaleIdN tag.
        /// </summary>
        public static Dictionary<string, string> TypeDictionary =
            new Dictionary<string, string>()
            {
                {Connection, "Struct"},
                {Namespaces, "Struct"},
                {ReadLists, "Struct"},
                {WriteLists, "Struct"},
                {MethodLists, "Struct"},
                {ConnectionVars.ConnectInfo, "OPC_UA_SessionConnectInfo"},
                {ConnectionVars.ConnectionHandle, "DWord"},
                {ConnectionVars.ServerEndpointUrl, "String[254]"},
                {ConnectionVars.ConnectInfoVars.SessionName, "WString[64]"},
                {ConnectionVars.ConnectInfoVars.ApplicationName, "WString[64]"},
                {ConnectionVars.ConnectInfoVars.SecurityMessageMode, "UDInt"},
                {ConnectionVars.ConnectInfoVars.SecurityPolicy, "UDInt"},
                {ConnectionVars.ConnectInfoVars.ServerUri, "String[254]"},
                {ConnectionVars.ConnectInfoVars.CheckServerCertificate, "Bool"},
                {ConnectionVars.ConnectInfoVars.TransportProfile, "UDInt"},
                {ConnectionVars.ConnectInfoVars.UserIdentityTokenType, "UDInt"},
                {ConnectionVars.ConnectInfoVars.UserTokenParam1, "WString[64]"},
                {ConnectionVars.ConnectInfoVars.UserTokenParam2, "WString[64]"},
                {ConnectionVars.ConnectInfoVars.CertificateId, "UDInt"},
                {ConnectionVars.ConnectInfoVars.SessionTimeout, "Time"},
                {ConnectionVars.ConnectInfoVars.MonitorConnection, "Time"},
                {ConnectionVars.ConnectInfoVars.LocaleIds, "Array[1..5] of String"},
                {NamespaceVars.NamespaceUris, "Array[0..{0}] of WString"},
                {NamespaceVars.ServerNamespaceIndexes, "Array[0..{0}] of UInt"},
                {NamespaceVars.NamespaceStatusList, "Array[0..{0}] of DWord"},
                {NamespaceVars.NamespaceCount, "UInt"},
                {NodeLists.NodeCount, "UInt"},
                {NodeLists.Nodes, "Array[0..{0}] of OPC_UA_NodeID"},
                {NodeLists.NodeHandles, "Array[0..{0}] of DWord"},
                {MethodListVars.MethodCount, "UInt"},
                {MethodListVars.ObjectNodes, "Array[0..{0}] of OPC_UA_NodeID"},
                {MethodListVars.MethodNodes, "Array[0..{0}] of OPC_UA_NodeID"},
                {MethodListVars.MethodHandles, "Array [0..{0}] of DWord"}
            };

        /// <summary>
        /// Top-level struct of the DB, typed Struct; its members are named in ConnectionVars.
        /// </summary>
        public const string Connection = "Connection";

        /// <summary>
        /// Contains variable names in the connection information structure
        /// </summary>
        public static class ConnectionVars
        {
            /// <summary>
            /// ConnectInfo is typed OPC_UA_SessionConnectInfo, whose members are named in
            /// ConnectInfoVars.
            /// </summary>
            public const string ConnectInfo = "ConnectInfo";

            public const string ConnectionHandle = "ConnectionHdl";

            public const string ServerEndpointUrl = "ServerEndpointUrl";

            public static class ConnectInfoVars
            {
                /// <summary>
                /// Text members are WString[64] except ServerUri, a String[254]; the enumerated
                /// settings are UDInt, and the two timing members are Time.
                /// </summary>
                public const string SessionName = "SessionName";

                public const string ApplicationName = "ApplicationName";

                public const string SecurityMessageMode = "SecurityMsgMode";

                public const string SecurityPolicy = "SecurityPolicy";

                public const string ServerUri = "ServerUri";

                public const string CheckServerCertificate = "CheckServerCertificate";

                public const string TransportProfile = "TransportProfile";

                public const string UserIdentityTokenType = "UserIdentityTokenType";

                public const string UserTokenParam1 = "UserTokenParam1";

                public const string UserTokenParam2 = "UserTokenParam2";

                public const string CertificateId = "CertificateID";

                public const string SessionTimeout = "SessionTimeout";

                public const string MonitorConnection = "MonitorConnection";

                public const string LocaleIds = "LocaleIDs";
            }
        }

        /// <summary>
        /// Namespaces, ReadLists, WriteLists and MethodLists are Struct entries in TypeDictionary,
        /// like Connection.
        /// </summary>
        public const string Namespaces = "Namespaces";

        /// <summary>
        /// Contains variable names in the namespace information structure.
        /// </summary>
        public static class NamespaceVars
        {
            /// <summary>
            /// All but NamespaceCount, a UInt, are arrays with the {0} bound.
            /// </summary>
            public const string NamespaceUris = "NamespaceURIs";
            public const string ServerNamespaceIndexes = "ServerNamespaceIndexes";
            public const string NamespaceStatusList = "NamespaceStatusList";
            public const string NamespaceCount = "NamespaceCount";
        }

        public const string ReadLists = "ReadLists";
        public const string WriteLists = "WriteLists";

        /// <summary>
        /// Contains variable names in the node ids and handles structure
        /// </summary>
        public static class NodeLists
        {
            /// <summary>
            /// NodeCount is a UInt; Nodes and NodeHdls are {0}-bounded arrays of OPC_UA_NodeID and
            /// DWord.
            /// </summary>
            public const string NodeCount = "NodeCount";

            public const string Nodes = "Nodes";

            public const string NodeHandles = "NodeHdls";

            public static class NodeVars
            {
                /// <summary>
                /// Member names inside an OPC_UA_NodeID; they have no TypeDictionary entries, so
                /// indexing it with them throws KeyNotFoundException.
                /// </summary>
                public const string NamespaceIndex = "NamespaceIndex";

                public const string Identifier = "Identifier";

                public const string IdentifierType = "IdentifierType";
            }

        }

        public const string MethodLists = "MethodLists";

        /// <summary>
        /// Contains variable names in the method lists structure
        /// </summary>
        public static class MethodListVars
        {
            /// <summary>
            /// MethodCount is a UInt; the two node lists and the handle list take the {0} bound.
            /// </summary>
            public const string MethodCount = "MethodCount";

            public const string ObjectNodes = "ObjectNodes";

            public const string MethodNodes = "MethodNodes";

            public const string MethodHandles = "MethodHdls";
        }



    }
}
