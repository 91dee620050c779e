/*
 * Turns the server interface configurations stored under a CPU into data-information records and
 * turns incoming records back into stored configurations. GetDataInformations makes one "ES"
 * record per stored configuration. When at least one of them is enabled for runtime, it puts an
 * "AS" container record first, holding the enabled ones. Reading one of the container's
 * consistency flags triggers the real work: it parses every enabled XML interface into one node
 * set, lets product compile extensions map nodes, encodes the binary data record and runs
 * consistency checks. Byte, error, count, namespace and check-message queries then return the
 * results of that last generation. SetDataInformation takes only "ES" records and writes their
 * name, flags, texts, XML interface and extension bytes into a new configuration object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using OpcUa.Itf.Interfaces.ClientExtension;
using OpcUa.Itf.Interfaces.ClientExtension.CompileExtension;
using OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension;
using OpcUa.Itf.Interfaces.PublicDomainObjects;
using OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.Basics.Goto;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices;
using Siemens.Automation.Multiuser;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa;
using Siemens.Welrator.OpcUa.BusinessLogic.Adapter;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.ClientNodeSetChange;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.OpcUa.BusinessLogic.DataProvider;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;
using static Siemens.Welrator.OpcUa.Base.Types.UaNamespaces;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Acts as the IDataHandler for server interfaces. Export builds record objects that read their
    /// values lazily, and import writes a record's values through a configuration writer.
    /// </summary>
    internal class ServerInterfaceGenerateDataRecords : IDataHandler
    {
        private readonly OpcUaService m_OpcUaService;
        /// <summary>
        /// Keys that callers pass to IDataInformation.GetData. Each record class answers only the
        /// keys its overrides test for, and every other key falls through to the defaults in
        /// BaseDataInformation.
        /// </summary>
        private const string c_DataInformationType_str = "OPCUA.TYPE_STR";
        private const string c_DataInformationAsRelevant_bool = "OPCUA.ASRELEVANT_BOOL";
        private const string c_DataInformationName_str = "OPCUA.NAME_STR";
        private const string c_DataInformationData_bytes = "OPCUA.DATA_BYTES";
        private const string c_DataMapping_bytes = "OPCUA.DATAMAPPING_BYTES";
        private const string c_ExtensionInformationData_bytes = "OPCUA.EXTENSION_BYTES";
        private const string c_DataInformationIsConsistent_bool = "OPCUA.ISCONSISTENT_BOOL";
        private const string c_DataInformationIsConsistentForNew1500Container_bool = "OPCUA.ISCONSISTENTFORASOM1500CONTAINER_BOOL";
        private const string c_DataInformationIsConsistentForNew1200Container_bool = "OPCUA.ISCONSISTENTFORASOM1200CONTAINER_BOOL";
        private const string c_DataInformationAuthor_str = "OPCUA.AUTHOR_STR";
        private const string c_DataInformationSubtype_str = "OPCUA.SUBTYPE_STR";
        private const string c_DataInformationDescriptions_KvpList = "OPCUA.DESCRIPTIONS_LIST";
        private const string c_DataInformationCpuCoreObjectId_str = "OPCUA.CPUCOREOBJECTID_STR";
        private const string c_DataInformationNumberOfUserDefinedNodes_I32 = "OPCUA.NUMBEROFUSERDEFINEDNODES_I32";
        private const string c_DataInformationNumberOfUserDefinedNamespaces_I32 = "OPCUA.NUMBEROFUSERDEFINEDNAMESPACES_I32";
        private const string c_DataInformationNamespaces_ListStr = "OPCUA.NAMESPACES_LISTSTR";
        private const string c_DataInformationConsistencyChecks_KvpStrMsgParams = "OPCUA.CONSISTENCYCHECK_KVP";
        private const string c_DataInformationErrorCode_str = "OPCUA.ERRORCODE_STR";
        private const string c_DataInformationErrorName_str = "OPCUA.ERRORNAME_STR";
        private const string c_DataInformationErrorArg1_str = "OPCUA.ERRORARG1_STR";
        private const string c_DataInformationErrorArg2_str = "OPCUA.ERRORARG2_STR";
        private const string c_ChangeJournal_str = "OPCUA.ChangeJournal";

        /// <summary>
        /// Handed to every container record, which builds one compile extension per product from
        /// them when it generates the data record.
        /// </summary>
        private readonly IEnumerable<IOpcUaProductExtensions> m_ClientExtensions;

        internal ServerInterfaceGenerateDataRecords([NotNull] OpcUaService opcUaServer, IEnumerable<IOpcUaProductExtensions> clientExtensions)
        {
            m_OpcUaService = opcUaServer;
            m_ClientExtensions = clientExtensions;
        }

        /// <summary>
        /// Resolved again on every access. The null-conditional yields null when no IServiceFactory
        /// service is available.
        /// </summary>
        private IServerConfigurationDataProvider ServerConfigurationDataProvider
        {
            get
            {
                return m_OpcUaService.GetService<IServiceFactory>()
                    ?.GetService<IServerConfigurationDataProvider>();
            }
        }

        /// <summary>
        /// A new reader is built on every access, so it always reads through the navigation service
        /// that is current at that moment.
        /// </summary>
        private IServerConfigurationDataReader ServerConfigReader
        {
            get { return new ConfigurationDataReader(m_OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>()); }
        }

        /// <summary>
        /// A new writer is built on every access from the navigation service and the multiuser
        /// helper. SetDataInformation takes one instance and uses it for all its writes.
        /// </summary>
        private IServerConfigurationDataWriter ServerConfigWriter
        {
            get
            {
                IObjectFrameNavigationService objectFrameNavigationService = m_OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>();
                var multiUserHelper = m_OpcUaService.ServiceFactory.GetService<MultiUserHelper>();
                return new ConfigurationDataWriter(objectFrameNavigationService, multiUserHelper);
            }
        }

        /// <summary>
        /// Returns one "ES" record per configuration that the provider reports for the CPU, in
        /// provider order. Example: three configurations, two of them enabled, give four records:
        /// the container first, then all three "ES" records. The container holds only the two
        /// enabled ones.
        /// </summary>
        List<IDataInformation> IDataHandler.GetDataInformations(string cpuCoreObjectId)
        {
            var retDataInf = new List<IDataInformation>();
            var configDataProvider = ServerConfigurationDataProvider;
            var configReader = ServerConfigReader;
            var retContainerHasNodes = false;
            var retContainerData = new EncodedBinaryDataInformation(m_OpcUaService, m_ClientExtensions, cpuCoreObjectId);
            var configurationElements = configDataProvider.GetConfigurations(cpuCoreObjectId);
            foreach (var configurationElement in configurationElements)
            {
                var retServerInterfaceData = new SeverInferfaceDataInformation(m_OpcUaService);
                retServerInterfaceData.CoreObjectId = configurationElement.ConfigurationCoreObjectId;
                // The runtime flag is read once here and cached on the record. GetData for the
                // relevant-flag key and the container's generation both use this cached value.
                retServerInterfaceData.IsIncludedInRuntime = configReader.ReadRuntimeEnabledFlag(retServerInterfaceData.CoreObjectId);                
                retDataInf.Add(retServerInterfaceData);
                if (retServerInterfaceData.IsIncludedInRuntime)
                {
                    // The container keeps only enabled interfaces, so disabled configurations are
                    // listed but never parsed or encoded.
                    retContainerData.ServerInterfaceDataInfos.Add(retServerInterfaceData);
                    retContainerHasNodes = true;
                }
            }
            // With no configurations, or none enabled, no container is created, and the result
            // holds only the "ES" records or is empty.
            if (retContainerHasNodes)
            {
                // insert at first!
                retDataInf.Insert(0, retContainerData);
            }

            return retDataInf;
        }

        /// <summary>
        /// Imports one record as a new configuration object and returns false when nothing was
        /// created. The order matters because every write needs the id of the freshly created
        /// object.
        /// </summary>
        bool IDataHandler.SetDataInformation(IDataInformation dataInfo)
        {
            // Only "ES" records are importable. A container reports "AS" for the type key and is
            // rejected here, as is any record whose type key gives null or another value.
            if (dataInfo == null || (dataInfo.GetData<string>(c_DataInformationType_str) != "ES"))
                return false;

            var pNavSrv = m_OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>();
            var pCoreFactory = m_OpcUaService.ServiceFactory.GetService<ICoreObjectFactory>();
            // The parent folder is found from the record's CPU id. When the navigation service is
            // missing, the null-conditional leaves the parent null and the import stops below.
            var parentCoreObject = pNavSrv?.LookupServerConfigurationFolder(dataInfo.GetData<string>(c_DataInformationCpuCoreObjectId_str));

            if (parentCoreObject == null)
                return false;

            // The object is created with the record's name, and the four further arguments are
            // passed as null.
            var newConfigurationObject = pCoreFactory.CreateOpcUaServerConfigurationData(parentCoreObject, dataInfo.GetData<string>(c_DataInformationName_str), null, null, null, null);
            if (newConfigurationObject == null)
                return false;

            // The string form of the new object's id is the key for every writer call that
            // follows.
            var newConfigurationObjectId = newConfigurationObject.Id.ToString();
            var writer = ServerConfigWriter;
            writer.WriteRuntimeEnabledFlag(newConfigurationObjectId, dataInfo.GetData<bool>(c_DataInformationAsRelevant_bool));
            writer.Author(newConfigurationObjectId, dataInfo.GetData<string>(c_DataInformationAuthor_str));
            var subtype = dataInfo.GetData<string>(c_DataInformationSubtype_str);
            // An empty or null subtype is not written, so the new object keeps whatever subtype it
            // was created with.
            if (!subtype.IsNullOrEmpty())
                writer.Subtype(newConfigurationObjectId, subtype);
            writer.Comment(newConfigurationObjectId, dataInfo.GetData<List<KeyValuePair<string, string>>>(c_DataInformationDescriptions_KvpList));            
            // The data-bytes key must give a non-null array, because the MemoryStream constructor
            // rejects null. An "ES" record gives at least an empty array.
            using (var mem = new MemoryStream(dataInfo.GetData<byte[]>(c_DataInformationData_bytes)))
            {                
                writer.WriteXmlInterface(newConfigurationObjectId, mem);
            }
            var extensionData = dataInfo.GetData<byte[]>(c_ExtensionInformationData_bytes);
            // Extension bytes are optional. An "ES" record without extensions still gives four
            // bytes (a count of 0), which passes this check, and WriteXmlExtensions then writes
            // nothing.
            if (extensionData != null && extensionData.Length > 0)
            {
                using (var mem = new MemoryStream(extensionData))
                {
                    WriteXmlExtensions(writer, newConfigurationObjectId, mem);
                }
            }
            return true;
        }

        /// <summary>
        /// Decodes the format that SeverInferfaceDataInformation.GetByteArray produces: an Int32
        /// count, then for each entry a length-prefixed string, an Int32 and another
        /// length-prefixed string. The reads must stay in exactly that order.
        /// </summary>
        private void WriteXmlExtensions(IServerConfigurationDataWriter writer, string coreObjectId, MemoryStream stream)
        {
            var reader = new BinaryReader(stream);
            var extensionsCount = reader.ReadInt32();
            // A count of zero or less skips the writer call entirely, so the object's extensions
            // are not written at all.
            if (extensionsCount > 0)
            {
                var extensionsInformation = new List<IWelratorExtensionInformation>();
                // The loop runs count times (1 to count inclusive). Example: a count of 2 reads
                // two string/int/string triples in sequence.
                for (int i = 1; i <= extensionsCount; i++)
                {
                    var extensionInformation = new SimaticExtensionInfoFacade();
                    extensionInformation.DisplayNodeId = reader.ReadString();
                    extensionInformation.ExtensionId = reader.ReadInt32();
                    extensionInformation.ExtensionData = reader.ReadString();
                    extensionsInformation.Add(extensionInformation);
                }
                // All decoded entries are handed over in one call, in the order they were read.
                writer.WriteXmlExtensions(coreObjectId, extensionsInformation);
            }
        }

        /// <summary>
        /// A plain holder that lets decoded extension entries be passed to the writer as
        /// IWelratorExtensionInformation.
        /// </summary>
        private class SimaticExtensionInfoFacade : IWelratorExtensionInformation
        {
            public string DisplayNodeId { get; set; }
            public int ExtensionId { get; set; }
            public string ExtensionData { get; set; }
        }

        /// <summary>
        /// Maps typed GetData calls onto per-type virtual getters. Subclasses override only the
        /// keys they own, so an unknown key gives these defaults instead of failing.
        /// </summary>
        internal class BaseDataInformation : IDataInformation
        {
            public BaseDataInformation(OpcUaService opcUaService)
            {
                OpcUaService = opcUaService;
            }
            protected OpcUaService OpcUaService { get; set; }

            /// <summary>
            /// Built fresh on each access. SeverInferfaceDataInformation reads through it for every
            /// name, author, subtype, XML and comment query.
            /// </summary>
            protected IServerConfigurationDataReader ServerConfigReader
            {
                get { return new ConfigurationDataReader(OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>()); }
            }

            protected IServerConfigurationDataProvider ServerConfigurationDataProvider
            {
                get
                {
                    return OpcUaService.GetService<IServiceFactory>()
                        ?.GetService<IServerConfigurationDataProvider>();
                }
            }

            /// <summary>
            /// Set by the subclass constructors to "AS" (container) or "ES" (single interface) and
            /// returned for the type key.
            /// </summary>
            protected string InfoType { get; set; }

            /// <summary>
            /// When this is set, the container's consistency check also sends per-node compile
            /// feedback through IServerInterfaceConsistencyCheckService.
            /// </summary>
            public IMessagePathFactory MessagePathFactory { get; set; }

            /// <summary>
            /// Dispatches on the requested type and casts the boxed result back to T. For example,
            /// GetData&lt;bool&gt; with the relevant-flag key on an "ES" record reaches GetBoolData
            /// and unboxes the cached runtime flag.
            /// </summary>
            public T GetData<T>(string dataId)
            {
                if (typeof(T) == typeof(bool))
                {
                    return (T)GetBoolData(dataId);
                }
                if (typeof(T) == typeof(string))
                {
                    return (T)GetStringData(dataId);
                }
                if (typeof(T) == typeof(byte[]))
                {
                    return (T)GetByteArray(dataId);
                }
                if (typeof(T) == typeof(List<KeyValuePair<string, string>>))
                {
                    return (T)GetKvpListData(dataId);
                }
                if (typeof(T) == typeof(int))
                {
                    return (T)GetInt32Data(dataId);
                }
                if (typeof(T) == typeof(List<string>))
                {
                    return (T)GetListStringData(dataId);
                }
                if (typeof(T) == typeof(List<KeyValuePair<string, MessageCellParameters>>))
                {
                    return (T)GetKvpStringMessageCellParameters(dataId);
                }
                if (typeof(T) == typeof(IChangeJournal))
                {
                    return (T)GetChangeJournal(dataId);
                }
                // Any other requested type gives its default value. For example, GetData<long>
                // gives 0 and GetData of a class type gives null.
                return default(T);
            }

            /// <summary>
            /// An integer key that no override knows reads as 0.
            /// </summary>
            protected virtual object GetInt32Data(string dataId)
            {
                return 0;
            }

            /// <summary>
            /// The base class treats all three consistency keys as true, so a record that does not
            /// override them reports itself as consistent without any check. Every other bool key
            /// reads false.
            /// </summary>
            protected virtual object GetBoolData(string dataId)
            {                
                if (dataId == c_DataInformationIsConsistent_bool
                    || dataId == c_DataInformationIsConsistentForNew1500Container_bool 
                    || dataId == c_DataInformationIsConsistentForNew1200Container_bool)
                {
                    return true;
                }
                return false;
            }

            protected virtual object GetChangeJournal(string dataId)
            {
                return null;
            }

            /// <summary>
            /// The type key gives InfoType, and every other string key gives an empty string, not
            /// null.
            /// </summary>
            protected virtual object GetStringData(string dataId)
            {
                if (dataId == c_DataInformationType_str)
                { 
                    return InfoType; 
                }
                return string.Empty;
            }

            /// <summary>
            /// These reference-typed getters default to null, so callers must expect null for any
            /// key the concrete record does not supply.
            /// </summary>
            protected virtual object GetByteArray(string dataId)
            {
                return null;
            }

            protected virtual object GetKvpListData(string dataId)
            {
                return null;
            }

            protected virtual object GetKvpStringMessageCellParameters(string dataId)
            {
                return null;
            }

            protected virtual object GetListStringData(string dataId)
            {
                return null;
            }
        }

        /// <summary>
        /// The "AS" container record. Its consistency keys run the full generation, and the byte,
        /// error, count, namespace and check-message keys expose the results of the most recent
        /// run.
        /// </summary>
        internal class EncodedBinaryDataInformation : BaseDataInformation
        {
            /// <summary>
            /// Created once per container and kept across generations. Each GenerateServerData call
            /// opens a new recording on it, and the change-journal key returns it.
            /// </summary>
            private readonly IChangeJournal m_ChangeJournal = ChangeJournal.CreateNew();

            private readonly IEnumerable<IOpcUaProductExtensions> m_ProductExtensions;
            private readonly IOpcUaPublicDomainObjectsFactory m_OpcUaPublicDomainObjectsFactory;
            private readonly string m_CpuCoreObjectId;
            /// <summary>
            /// Replaced by a new parser in Init at the start of each generation. While it is still
            /// null, the error-string and node-count keys fall back to the base defaults.
            /// </summary>
            private IUaXmlParser m_Parser;
            /// <summary>
            /// Holds the encoded record. Init clears it, and it is set again only when encoding
            /// succeeds.
            /// </summary>
            private byte[] m_BinaryData;
            /// <summary>
            /// Filled only on the branch that runs when FDrecord is set, where the mapping is
            /// written to a separate stream.
            /// </summary>
            private byte[] m_DataMappingData;
            /// <summary>
            /// Holds message-id and navigation pairs produced by LogWarnings and cleared by Init.
            /// The consistency-check key returns it only when it is non-empty.
            /// </summary>
            private List<KeyValuePair<string, MessageCellParameters>> m_ConsistencyChecks = new List<KeyValuePair<string, MessageCellParameters>>();

            private readonly List<string> m_Namespaces = new List<string>();
            /// <summary>
            /// Filled by GetDataInformations with enabled interfaces only. GenerateServerData still
            /// checks each entry's flag, and GetPlcTarget takes its first element.
            /// </summary>
            public List<SeverInferfaceDataInformation> ServerInterfaceDataInfos { get; } = new List<SeverInferfaceDataInformation>();

            public EncodedBinaryDataInformation(OpcUaService opcUaService, IEnumerable<IOpcUaProductExtensions> productExtensions, string cpuCoreObjectId)
                : base(opcUaService)
            {
                m_ProductExtensions = productExtensions;
                m_CpuCoreObjectId = cpuCoreObjectId;
                m_OpcUaPublicDomainObjectsFactory = opcUaService.ServiceFactory.GetService<IOpcUaPublicDomainObjectsFactory>();
                // The "AS" type value makes SetDataInformation reject this record.
                InfoType = "AS";
            }
            /// <summary>
            /// Set to the failing interface's name when parsing fails, or to the exception message
            /// when encoding throws an ArgumentException. It is returned for the error-name key.
            /// </summary>
            public string ParseErrorName { get; set; }

            /// <summary>
            /// Outcome of one generation. The shown code returns exactly one member per run and
            /// never a combination, which is why GetBoolData can compare with ==.
            /// </summary>
            [Flags]
            public enum GeneratedServerDataStatus
            {
                NoError = 0,
                ParseError = 1 << 0,
                ConsistencyCheckError = 1 << 1,
                ConsistencyCheckWarnig = 1 << 2
            }

            private GeneratedServerDataStatus ServerDataStatusInfo { get; set; }

            /// <summary>
            /// Each consistency key runs a complete regeneration with its own option set, so the
            /// last key queried decides what the byte and error keys return afterwards. A
            /// warning-only outcome still counts as consistent.
            /// </summary>
            protected override object GetBoolData(string dataId)
            {
                if (dataId == c_DataInformationIsConsistent_bool)
                {
                    // The datamapping, data-structure and data-type flags are used here, without
                    // FDrecord, so generation takes the single-stream branch.
                    ServerDataStatusInfo = GenerateServerData(
                            UaDatarecordOptions.GenerateDatamapping 
                            | UaDatarecordOptions.GenerateDataStructure 
                            | UaDatarecordOptions.GenerateDataStructureDataTypes);
                    return ServerDataStatusInfo == GeneratedServerDataStatus.NoError
                           || ServerDataStatusInfo == GeneratedServerDataStatus.ConsistencyCheckWarnig;
                }
                if (dataId == c_DataInformationIsConsistentForNew1500Container_bool)
                {
                    // FDrecord sends generation through the extension-mapping branch, which writes
                    // the separate data mapping, using the rest-resource structure and data-type
                    // flags.
                    ServerDataStatusInfo = GenerateServerData(
                            UaDatarecordOptions.GenerateDatamapping 
                            | UaDatarecordOptions.GenerateDataStructureForRestResource
                            | UaDatarecordOptions.GenerateDataStructureDataTypesForRestResource
                            | UaDatarecordOptions.FDrecord);
                    return ServerDataStatusInfo == GeneratedServerDataStatus.NoError
                           || ServerDataStatusInfo == GeneratedServerDataStatus.ConsistencyCheckWarnig;
                }
                if (dataId == c_DataInformationIsConsistentForNew1200Container_bool)
                {
                    // Also takes the FDrecord branch but leaves out the rest-resource data types
                    // and embeds the data address identifier.
                    ServerDataStatusInfo = GenerateServerData(
                            UaDatarecordOptions.GenerateDatamapping 
                            | UaDatarecordOptions.GenerateDataStructureForRestResource
                            | UaDatarecordOptions.FDrecord
                            | UaDatarecordOptions.DataAddressIdentifierEmbedded);
                    return ServerDataStatusInfo == GeneratedServerDataStatus.NoError
                           || ServerDataStatusInfo == GeneratedServerDataStatus.ConsistencyCheckWarnig;
                }

                return base.GetBoolData(dataId);
            }

            /// <summary>
            /// Returns the live list itself. The next generation clears and refills it, and any
            /// caller holding the reference sees that change.
            /// </summary>
            protected override object GetListStringData(string dataId)
            {
                if (dataId == c_DataInformationNamespaces_ListStr)
                {
                    return m_Namespaces;
                }
                return null;
            }

            /// <summary>
            /// Error details come from the parser's node set, so they describe the most recent
            /// generation. Before any generation they fall back to the type key or an empty string.
            /// </summary>
            protected override object GetStringData(string dataId)
            {
                if (m_Parser != null)
                {
                    if (dataId == c_DataInformationErrorName_str)
                    {
                        return ParseErrorName;
                    }
                    if (dataId == c_DataInformationErrorCode_str)
                    {
                        // The three error keys return the error type, line number and line
                        // position, each converted to a string, so callers need no knowledge of
                        // the error type.
                        return m_Parser.UaNodeSet.ErrorInfo.Type.ToString();
                    }
                    if (dataId == c_DataInformationErrorArg1_str)
                    {
                        return m_Parser.UaNodeSet.ErrorInfo.LineNumber.ToString();
                    }
                    if (dataId == c_DataInformationErrorArg2_str)
                    {
                        return m_Parser.UaNodeSet.ErrorInfo.LinePosition.ToString();
                    }
                }

                return base.GetStringData(dataId);
            }

            /// <summary>
            /// Only the change-journal key returns the shared journal. Other keys give the base
            /// null.
            /// </summary>
            protected override object GetChangeJournal(string dataId)
            {
                if (dataId == c_ChangeJournal_str)
                {
                    return m_ChangeJournal;
                }
                return base.GetChangeJournal(dataId);
            }

            /// <summary>
            /// Counts describe the node set of the last generation. Before the first generation
            /// both keys read 0 through the base.
            /// </summary>
            protected override object GetInt32Data(string dataId)
            {
                if (m_Parser != null && dataId == c_DataInformationNumberOfUserDefinedNodes_I32)
                {
                    // The node count is cast to int so the boxed value unboxes correctly in
                    // GetData<int>.
                    return (int)m_Parser.UaNodeSet.NumberOfUserDefinedNodes;
                }
                if (m_Parser != null && dataId == c_DataInformationNumberOfUserDefinedNamespaces_I32)
                {
                    return m_Parser.UaNodeSet.GlobalNamespaces.NumberOfUserDefinedNamespaces;
                }
                return base.GetInt32Data(dataId);
            }

            /// <summary>
            /// An empty list is reported as null, so callers can treat null as "no messages".
            /// </summary>
            protected override object GetKvpStringMessageCellParameters(string dataId)
            {
                if (m_ConsistencyChecks.Count > 0 && dataId == c_DataInformationConsistencyChecks_KvpStrMsgParams)
                {
                    return m_ConsistencyChecks;
                }
                return base.GetKvpStringMessageCellParameters(dataId);
            }

            /// <summary>
            /// Builds a message cell that navigates to the interface object with the failing node
            /// as the error argument. Its parameters are the node's name, local data and data block
            /// type, with null replaced by an empty string.
            /// </summary>
            private MessageCellParameters GetNavigationInfo(string coreObjectId, UaDataServerNode node)
            {
                var pNav = OpcUaService.GetService<IServiceFactory>()
                        ?.GetService<IObjectFrameNavigationService>();
                // Without a navigation service both command objects are null, and the message can
                // still be created.
                var structCore = pNav?.LookupCoreObject(coreObjectId);
                var structParent = structCore?.GetParent();
                var commandObjects = new ArrayList() { structCore, structParent };
                var prop = new StandardLocationNavigatorData
                {
                    CommandId = "OpcUaClientEditor.GoToList",
                    CommandObjects = commandObjects,
                    CommandArguments = new NameObjectCollection()
                    {
                        { "ErrorNode", node.NodeId }
                    }
                };
                return new MessageCellParameters(StandardLocationNavigator.Create(prop), new object[] { node.NodeName ?? string.Empty, node.LocalData ?? string.Empty, node.DataBlockDataType ?? string.Empty });
            }

            /// <summary>
            /// Turns each encoding warning into a consistency message. Example: a
            /// PadZerosToArrayDimension warning on some node adds "ARRAYDIM_PADZEROS" with
            /// navigation to that node's configuration object.
            /// </summary>
            private void LogWarnings(List<Tuple<UaDatarecordUtils.EncodingWarnings, NodeId>> listOfWarnings)
            {
                foreach (var pair in listOfWarnings)
                {
                    // The node is looked up by the warning's id, and its FilterId serves both as
                    // the owner id for the wrapper and as the navigation target.
                    var node = m_Parser.UaNodeSet.Lookup(pair.Item2);
                    var newNode = new UaDataServerNode(m_Parser.UaNodeSet, node as UaInstance,
                        OpcUaService.GetService<IServiceFactory>(), node.FilterId);
                    string msgId;
                    // Only two warning kinds are tested. Any other kind is reported as
                    // "ARRAYDIM_DROPDIMS".
                    if (pair.Item1 == UaDatarecordUtils.EncodingWarnings.SetNullToArrayDimension)
                        msgId = "ARRAYDIM_SETNULL";
                    else if (pair.Item1 == UaDatarecordUtils.EncodingWarnings.PadZerosToArrayDimension)
                        msgId = "ARRAYDIM_PADZEROS";
                    else
                        msgId = "ARRAYDIM_DROPDIMS";
                    m_ConsistencyChecks.Add(new KeyValuePair<string, MessageCellParameters>(msgId, GetNavigationInfo(node.FilterId, newNode)));
                }
            }

            /// <summary>
            /// Checks every node that carries a server interface extension and condenses the
            /// outcome. Any node error makes the result ConsistencyCheckError; otherwise any node
            /// warning makes it ConsistencyCheckWarnig; otherwise it is NoError.
            /// </summary>
            private GeneratedServerDataStatus CheckConsistency(List<Tuple<UaDatarecordUtils.EncodingWarnings, NodeId>> listOfWarnings, ICoreObject plcTarget, IOpcUaFeatureService featureService)
            {
                var nodesWithSVExtension = m_Parser.UaNodeSet.NodesWithSeverInterfaceExtension;
                bool runDataMappingtest = false;
                bool hasErrors = false;
                // Groups checked nodes by their FilterId, which is the owning configuration, and
                // keeps only nodes with non-empty LocalData. This grouping is what the compile
                // feedback receives.
                var dict = new Dictionary<string, List<UaDataServerNode>>();
                string cvarName = string.Empty;

                // Encoding warnings are added to the check messages first, so they come before
                // anything else the run adds.
                LogWarnings(listOfWarnings);

                var iStructureItemParserService = OpcUaService.ServiceFactory.GetService<IStructureItemParserService>();

                foreach (var node in nodesWithSVExtension)
                {
                    UaDataServerNode newNode = new UaDataServerNode(m_Parser.UaNodeSet, node as UaInstance, OpcUaService.GetService<IServiceFactory>(), node.FilterId);
                    // The parser service is attached only for the check and cleared right after,
                    // so the wrapper does not keep it.
                    newNode.StructureItemParserService = iStructureItemParserService;
                    // execute consistenccheck for all clients
                    newNode.ConsistencyCheck(plcTarget, featureService, OpcUaModelState.Offline);
                    newNode.StructureItemParserService = null;
                    cvarName = node.FilterId;
                    if (!string.IsNullOrEmpty(newNode?.LocalData))
                    {
                        if (!dict.ContainsKey(cvarName))
                        {
                            dict.Add(cvarName, new List<UaDataServerNode>());                            
                        }
                        dict[cvarName].Add(newNode);
                    }

                    // Errors and warnings are gathered across all nodes instead of stopping at the
                    // first one, so every node gets checked.
                    if (newNode.HasConsistencyCheckError)
                        hasErrors = true;
                    
                    if (newNode.HasConsistencyCheckWarning)
                        runDataMappingtest = true;
                }

                var consistencyCheckService = OpcUaService.GetService<IServiceFactory>()
                        ?.GetService<IServerInterfaceConsistencyCheckService>();
                // Without the consistency-check service the result is NoError, whatever errors or
                // warnings the nodes reported.
                if (consistencyCheckService == null)
                    return GeneratedServerDataStatus.NoError;

                if (MessagePathFactory != null)
                {
                    consistencyCheckService.ServerLogCompileFeedback(dict, MessagePathFactory, GetPlcTarget());
                }
                
                // Example: two nodes, one with a warning and none with an error, give
                // ConsistencyCheckWarnig, which GetBoolData still accepts as consistent.
                if (!hasErrors)
                {
                    return runDataMappingtest
                        ? GeneratedServerDataStatus.ConsistencyCheckWarnig
                        : GeneratedServerDataStatus.NoError;
                }

                return GeneratedServerDataStatus.ConsistencyCheckError;
            }

            /// <summary>
            /// Resets per-run state before a generation. The new parser discards the previous node
            /// set, so error and count queries reflect only the coming run.
            /// </summary>
            private void Init()
            {
                m_Parser = UaXmlParserFactory.Create();
                m_BinaryData = null;
                m_Namespaces.Clear();
                m_ConsistencyChecks.Clear();
            }

            /// <summary>
            /// Runs one full generation. It parses enabled interfaces into one node set and pools
            /// the interface properties. If parsing succeeded, it encodes the record, letting
            /// extensions map nodes first on the FDrecord branch. It then returns ParseError, or
            /// the result of the consistency check.
            /// </summary>
            private GeneratedServerDataStatus GenerateServerData(UaDatarecordOptions options)
            {
                var configReader = ServerConfigReader;
                bool parsedSomething = false;
                
                Init();           
                // Every change that extensions make during this run goes into a new recording,
                // which closes when the block ends, even on a return or an exception.
                using (var recorder = m_ChangeJournal.StartNewRecording())
                {
                    // Built before parsing, so every product's compile extension exists before any
                    // node is mapped. A null product list throws here.
                    var extensions = new ServerClientExtensions(m_ProductExtensions, recorder, m_CpuCoreObjectId, m_OpcUaPublicDomainObjectsFactory);
                    foreach (SeverInferfaceDataInformation serverInferfaceDataInformation in ServerInterfaceDataInfos)
                    {
                        if (serverInferfaceDataInformation.IsIncludedInRuntime)
                        {
                            parsedSomething = true;
                            using (var xmlInterfaceStream = configReader.ReadXmlInterface(serverInferfaceDataInformation.CoreObjectId))
                            {
                                // Each interface is parsed into the same node set, tagged with its
                                // configuration id, with namespace URIs dropped.
                                if (!m_Parser.ParseStream(xmlInterfaceStream, serverInferfaceDataInformation.CoreObjectId,
                                    UaXmlParserOptions.ParseFlags.DropNamespaceUris))
                                {
                                    // Parsing stops at the first failing interface, and later
                                    // interfaces are not parsed. The failing interface's name is
                                    // kept for the error-name key.
                                    ParseErrorName = serverInferfaceDataInformation.GetData<string>(c_DataInformationName_str);
                                    break;
                                }
                                
                                // Stored extension entries replace those in the freshly parsed
                                // nodes of this interface only, identified by its configuration
                                // id.
                                var simaticExtensions = configReader.ReadXmlExtensions(serverInferfaceDataInformation.CoreObjectId);
                                if (simaticExtensions != null)
                                {
                                    m_Parser.UaNodeSet.ReplaceSimaticExtensionInformation(simaticExtensions, serverInferfaceDataInformation.CoreObjectId);
                                }
                            }
                        }
                    }

                    // All contained interfaces are pooled here, not only the parsed ones. A null
                    // name is replaced by "Unknown".
                    var infos = OpcUaServerInterfacePropertiesCollection.PoolInterfaces(ServerInterfaceDataInfos.Select(
                        t => OpcUaServerInterfaceProperties.From(t.GetData<string>(c_DataInformationName_str) ?? "Unknown", t.CoreObjectId)).ToArray());

                    // Get namespaces
                    foreach (var ns in m_Parser.UaNodeSet.GlobalNamespaces.Namespaces)
                    {
                        // Namespaces are collected even after a parse error, so the namespace key
                        // reflects whatever was parsed.
                        m_Namespaces.Add(ns.Name);
                    }

                    var listOfWarnings = new List<Tuple<UaDatarecordUtils.EncodingWarnings, NodeId>>();

                    // Encoding happens only when at least one interface was parsed and the node
                    // set has no error. Otherwise the data bytes stay null.
                    if (parsedSomething && !m_Parser.UaNodeSet.HasErrorInfo)
                    {
                        // Parsing is closed first, then the default node set is added, and only
                        // then is the record encoded over the complete set.
                        m_Parser.ParseStreamsCompleted();

                        m_Parser.PostParseAddOpcUaDefaultNodeSet();
                        using (var mem = new MemoryStream())
                        {                            
                            try
                            {                                
                                // Without FDrecord, the record is written with a fixed set of
                                // flags (datamapping, data structure, data types), which is the
                                // same set the plain consistency key passes.
                                if (!options.HasFlag(UaDatarecordOptions.FDrecord))
                                {                            
                                    // for S7-1500                                    
                                    UaNodeSetUtils.WriteEncodedDataRecord(
                                        mem,
                                        m_Parser.UaNodeSet,
                                        listOfWarnings,
                                        UaDatarecordOptions.GenerateDatamapping
                                        | UaDatarecordOptions.GenerateDataStructure
                                        | UaDatarecordOptions.GenerateDataStructureDataTypes);
                                }
                                else
                                {
                                    // Extensions map their nodes before encoding, so anything they
                                    // change through the recorder is already part of the node set
                                    // that gets encoded.
                                    extensions.MappingNodes(m_Parser.UaNodeSet, infos);
                                    // for Asom 
                                    using (var mappingMemory = new MemoryStream())
                                    {
                                        // This overload writes the data record to mem and the data
                                        // mapping to mappingMemory. It uses the lookup service to
                                        // resolve mapping against the PLC.
                                        UaNodeSetUtils.WriteEncodedDataRecord(
                                            mem,
                                            m_Parser.UaNodeSet,
                                            listOfWarnings,
                                            options,
                                            mappingMemory,
                                            GetDataMappingLookupService());
                                        m_DataMappingData = mappingMemory.ToArray();
                                    }
                                }
                                // The record is kept only when encoding finished without an
                                // ArgumentException.
                                m_BinaryData = mem.ToArray();
                            }
                            catch(ArgumentException ae)
                            {
                                // When Exception is thrown, currently only for: "Number of elements in ArrayDimensions does not match ValueRank"
                                m_Parser.UaNodeSet.SetErrorInfo(UaNodeSet.ErrorInformation.ErrorType.Unknown, "");
                                // An ArgumentException from encoding marks the node set as failed,
                                // so the run returns ParseError, and the exception message becomes
                                // the error name.
                                ParseErrorName = ae.Message;
                            }
                        }
                    }

                    // The consistency check runs only when the node set carries no error, so a
                    // parse or encoding failure adds no check messages beyond the ones Init
                    // cleared.
                    return m_Parser.UaNodeSet.HasErrorInfo
                        ? GeneratedServerDataStatus.ParseError
                        : CheckConsistency(listOfWarnings, GetPlcTarget(), GetFeatureService());
                }
            }

            /// <summary>
            /// A new lookup service is built per call, bound to the current PLC target and the
            /// structure item parser service.
            /// </summary>
            private IDataMappingLookupService GetDataMappingLookupService()
            {
                var structureItemParserService = OpcUaService.ServiceFactory.GetService<IStructureItemParserService>();
                return new DataMappingLookupService(GetPlcTarget(), structureItemParserService);
            }

            /// <summary>
            /// Resolves the PLC from the first contained interface's configuration object via
            /// GetTarget. GetDataInformations creates a container only with at least one entry, and
            /// this lookup depends on that.
            /// </summary>
            private ICoreObject GetPlcTarget()
            {
                var navigationService = OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>();
                // We cannot use GetParent in the first data element configuration (container element, without any children (not relevant)), because plc is not parent for the configuration data.
                var plc = navigationService.LookupCoreObject(ServerInterfaceDataInfos[0]?.CoreObjectId)?.GetTarget();
                return plc;
            }

            private IOpcUaFeatureService GetFeatureService()
            {
                var featureService = OpcUaService.ServiceFactory.GetService<IOpcUaFeatureService>();
                return featureService;
            }

            /// <summary>
            /// Both arrays stay null until a generation sets them, and the mapping array is set
            /// only on the FDrecord branch.
            /// </summary>
            protected override object GetByteArray(string dataId)
            {
                if (dataId == c_DataInformationData_bytes)
                {
                    return m_BinaryData;
                }
                if (dataId == c_DataMapping_bytes)
                {
                    return m_DataMappingData;
                }
                return null;
            }

            /// <summary>
            /// Routes parsed objects to product compile extensions. Each extension receives the
            /// objects whose type, or an ancestor type in a non-zero namespace, matches one of its
            /// object-type filters.
            /// </summary>
            private class ServerClientExtensions
            {
                /// <summary>
                /// Maps each compile extension to the unique client name of the product it came
                /// from. CallExtensions sets that name on the recorder before calling the
                /// extension.
                /// </summary>
                private readonly Dictionary<IOpcUaServerCompileExtension, string> m_CompileExtensionWithNames;
                private readonly IOpcUaPublicDomainObjectsFactory m_DomainObjectsFactory;
                private readonly IChangeRecorder m_ChangeRecorder;

                public ServerClientExtensions(IEnumerable<IOpcUaProductExtensions> productExtensions, IChangeRecorder changeRecorder, string controllerId, IOpcUaPublicDomainObjectsFactory domainObjectsFactory)
                {
                    if (productExtensions == null)
                    {
                        throw new ArgumentNullException(nameof(productExtensions));
                    }
                    if (changeRecorder == null)
                    {
                        throw new ArgumentNullException(nameof(changeRecorder));
                    }

                    m_ChangeRecorder = changeRecorder;
                    m_DomainObjectsFactory = domainObjectsFactory;
                    m_CompileExtensionWithNames = new Dictionary<IOpcUaServerCompileExtension, string>();
                    // Products are visited ordered by UniqueClientName. If two products return the
                    // same extension instance, Dictionary.Add throws on the duplicate key.
                    foreach (var clientMapping in productExtensions.OrderBy(t => t.UniqueClientName))
                    {
                        var extension = clientMapping.GetOpcUaServerCompileExtension(controllerId);
                        
                        m_CompileExtensionWithNames.Add(extension, clientMapping.UniqueClientName);
                    }
                }

                /// <summary>
                /// Runs three steps: resolve each extension's type filters to node ids, pick the
                /// matching objects per extension, then convert them and call each extension.
                /// </summary>
                public void MappingNodes(UaNodeSet parserUaNodeSet, OpcUaServerInterfacePropertiesCollection dataInformations)
                {
                    var nameDictionary = GetFilteredExtensionsObjectTypes(parserUaNodeSet);
                    var selectedObjects = SelectObjectsForExtensions(parserUaNodeSet, nameDictionary);
                    CallExtensions(parserUaNodeSet, dataInformations, selectedObjects);
                }

                /// <summary>
                /// Builds a lookup from object-type node id to every extension whose filter names
                /// that type. Several extensions may share one type.
                /// </summary>
                private Dictionary<NodeId, IList<IOpcUaServerCompileExtension>> GetFilteredExtensionsObjectTypes(UaNodeSet parserUaNodeSet)
                {
                    var retDictionary = new Dictionary<NodeId, IList<IOpcUaServerCompileExtension>>();
                    foreach (var opcUaServerCompileExtension in m_CompileExtensionWithNames.Keys)
                    {
                        GetFilteredObjectTypes(parserUaNodeSet, opcUaServerCompileExtension, retDictionary);
                    }

                    return retDictionary;
                }

                private void GetFilteredObjectTypes(UaNodeSet parserUaNodeSet, IOpcUaServerCompileExtension opcUaServerCompileExtension, Dictionary<NodeId, IList<IOpcUaServerCompileExtension>> nameDictionary)
                {
                    foreach (var identifier in opcUaServerCompileExtension.ObjectTypeIdentifiersFilter)
                    {
                        GetFilteredObjectTypes(parserUaNodeSet, opcUaServerCompileExtension, nameDictionary, identifier);
                    }
                }

                /// <summary>
                /// An identifier that cannot be resolved against this node set is skipped silently,
                /// so a filter for a type that was not loaded matches nothing.
                /// </summary>
                private void GetFilteredObjectTypes(UaNodeSet parserUaNodeSet, IOpcUaServerCompileExtension opcUaServerCompileExtension, Dictionary<NodeId, IList<IOpcUaServerCompileExtension>> nameDictionary, OpcUaNodeIdBase identifier)
                {
                    NodeId nodeId;
                    if (m_DomainObjectsFactory.TryCreateNodeId(identifier, parserUaNodeSet, out nodeId))
                    {
                        IList<IOpcUaServerCompileExtension> values;
                        if (!nameDictionary.TryGetValue(nodeId, out values))
                        {
                            values = new List<IOpcUaServerCompileExtension>();
                            nameDictionary.Add(nodeId, values);
                        }
                        values.Add(opcUaServerCompileExtension);
                    }
                }

                /// <summary>
                /// Only UaObject nodes with a type definition and IsObject set are considered. Each
                /// is matched against the filters by walking its type chain.
                /// </summary>
                private Dictionary<IOpcUaServerCompileExtension, List<UaObject>> SelectObjectsForExtensions(UaNodeSet parserUaNodeSet, IDictionary<NodeId, IList<IOpcUaServerCompileExtension>> filteredExtensionsObjectTypes)
                {
                    var selectedObjectsForExtensions = new Dictionary<IOpcUaServerCompileExtension, List<UaObject>>();

                    var objects = parserUaNodeSet.UaNodes
                        .Select(t => t.Value)
                        .OfType<UaObject>()
                        .Where(t => t.TypeDefinitionRef != null && t.IsObject);
                    foreach (var uaObject in objects)
                    {
                        AddSelectedObjects(parserUaNodeSet, filteredExtensionsObjectTypes, uaObject, selectedObjectsForExtensions);
                    }

                    return selectedObjectsForExtensions;
                }

                /// <summary>
                /// Walks the type chain from the most derived type upward and stops at the first
                /// type that any filter names. Example: for an object of type B derived from A,
                /// where extension X filters A and extension Y filters B, only Y receives the
                /// object.
                /// </summary>
                private void AddSelectedObjects(UaNodeSet parserUaNodeSet, IDictionary<NodeId, IList<IOpcUaServerCompileExtension>> filteredExtensionsObjectTypes, UaObject uaObject, Dictionary<IOpcUaServerCompileExtension, List<UaObject>> selectedObjects)
                {
                    foreach (var objectType in GetAllObjectTypesWithParents(uaObject.TypeDefinitionRef.RefNodeId, parserUaNodeSet))
                    {
                        if (AddSelectedObjects(filteredExtensionsObjectTypes, uaObject, selectedObjects, objectType))
                            break;
                    }
                }

                /// <summary>
                /// Yields the type and then its supertypes recursively. The walk ends at a node
                /// that is not an object type or that lies in namespace index 0, so base types in
                /// that namespace never match a filter.
                /// </summary>
                private IEnumerable<UaObjectType> GetAllObjectTypesWithParents(NodeId refNodeId, UaNodeSet parserUaNodeSet)
                {
                    var objectType = parserUaNodeSet.Lookup(refNodeId) as UaObjectType;
                    if (objectType != null && objectType.NodeId.GlobalNSIndex != 0)
                    {
                        yield return objectType;
                        foreach (var baseObjectType in GetAllObjectTypesWithParents(objectType.SuperNodeId, parserUaNodeSet))
                        {
                            yield return baseObjectType;
                        }
                    }
                }

                /// <summary>
                /// Returns true when this type has filters, which tells the caller to stop walking
                /// further up the chain.
                /// </summary>
                private bool AddSelectedObjects(IDictionary<NodeId, IList<IOpcUaServerCompileExtension>> filteredExtensionsObjectTypes, UaObject uaObject, Dictionary<IOpcUaServerCompileExtension, List<UaObject>> selectedObjects, UaObjectType objectType)
                {
                    IList<IOpcUaServerCompileExtension> opcUaServerCompileExtensions;
                    if (filteredExtensionsObjectTypes.TryGetValue(objectType.NodeId, out opcUaServerCompileExtensions))
                    {
                        AddSelectedObjects(uaObject, selectedObjects, opcUaServerCompileExtensions);
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Adds the object to the list of every extension that filtered this type and
                /// creates each list on first use.
                /// </summary>
                private void AddSelectedObjects(UaObject uaObject, Dictionary<IOpcUaServerCompileExtension, List<UaObject>> selectedObjects, IList<IOpcUaServerCompileExtension> opcUaServerCompileExtensions)
                {
                    foreach (var opcUaServerCompileExtension in opcUaServerCompileExtensions)
                    {
                        List<UaObject> list;
                        if (!selectedObjects.TryGetValue(opcUaServerCompileExtension, out list))
                        {
                            list = new List<UaObject>();
                            selectedObjects.Add(opcUaServerCompileExtension, list);
                        }
                        list.Add(uaObject);
                    }
                }

                /// <summary>
                /// Converts each selected object into a public domain object linked to the
                /// recorder, then calls the owning extension once with all its objects.
                /// </summary>
                private void CallExtensions(UaNodeSet parserUaNodeSet, OpcUaServerInterfacePropertiesCollection dataInformations, Dictionary<IOpcUaServerCompileExtension, List<UaObject>> selectedObjectsForExtensions)
                {
                    foreach (var selectedObject in selectedObjectsForExtensions)
                    {
                        var selectedOpcUaPublicObjects = new List<IOpcUaObject>();
                        foreach (var uaObject in selectedObject.Value)
                        {
                            IOpcUaObject opcUaObject;
                            if (!m_DomainObjectsFactory.TryCreateOpcUaNode(uaObject, dataInformations, parserUaNodeSet, m_ChangeRecorder, out opcUaObject))
                            {
                                // This exception is not an ArgumentException, so the catch in
                                // GenerateServerData does not handle it and it leaves the
                                // generation.
                                throw new InvalidOperationException("The object must be created!");
                            }
                            selectedOpcUaPublicObjects.Add(opcUaObject);
                        }
                        // Set client name
                        m_ChangeRecorder.SetClientName(m_CompileExtensionWithNames[selectedObject.Key]);
                        // The extension receives the pooled interface properties along with its
                        // objects, so it can relate each node to its configuration.
                        selectedObject.Key.MappingNodes(selectedOpcUaPublicObjects, dataInformations);
                    }
                }
            }
        }

        /// <summary>
        /// The "ES" record for one stored configuration. Apart from the cached runtime flag, every
        /// value is read from the configuration object when it is asked for.
        /// </summary>
        internal class SeverInferfaceDataInformation : BaseDataInformation
        {
            internal SeverInferfaceDataInformation(OpcUaService opcUaService) : base(opcUaService)
            {
                InfoType = "ES";
            }
            public string CoreObjectId { get; set; }
            public bool IsIncludedInRuntime { get; set; }

            /// <summary>
            /// The relevant-flag key returns the flag cached by GetDataInformations, not a fresh
            /// read.
            /// </summary>
            protected override object GetBoolData(string dataId)
            {
                if (dataId == c_DataInformationAsRelevant_bool)
                {
                    return IsIncludedInRuntime;
                }
                return base.GetBoolData(dataId);
            }

            /// <summary>
            /// Each of these keys reads through a new reader on every call, so repeated queries hit
            /// the configuration object again.
            /// </summary>
            protected override object GetStringData(string dataId)
            {
                if (dataId == c_DataInformationName_str)
                {
                    return ServerConfigReader.Name(CoreObjectId);
                }
                if (dataId == c_DataInformationAuthor_str)
                {
                    return ServerConfigReader.Author(CoreObjectId);
                }
                if (dataId == c_DataInformationSubtype_str)
                {
                    return ServerConfigReader.Subtype(CoreObjectId);
                }
                return base.GetStringData(dataId);
            }

            protected override object GetByteArray(string dataId)
            {
                // Copies the stored XML interface into an array. When the reader returns no
                // stream, the null-conditional skips the copy and an empty array is returned.
                if (dataId == c_DataInformationData_bytes)
                {
                    using (var stream = ServerConfigReader.ReadXmlInterface(CoreObjectId))
                    using (var mem = new MemoryStream())
                    {
                        stream?.CopyTo(mem);
                        return mem.ToArray();
                    }
                }
                // Serializes extensions into the format WriteXmlExtensions decodes. Example: two
                // entries give a 2, then each entry's display node id, extension id and data. No
                // extensions give only a 4-byte count of 0.
                if (dataId == c_ExtensionInformationData_bytes)
                {
                    var serverInterfaceSimaticExtensions = ServerConfigReader.ReadXmlExtensions(CoreObjectId);
                    using (var mem = new MemoryStream())
                    {
                        var writer = new BinaryWriter(mem);
                        if (serverInterfaceSimaticExtensions == null)
                        {
                            writer.Write(0);
                            return mem.ToArray();
                        }
                        writer.Write(serverInterfaceSimaticExtensions.Count);
                        foreach (var extensionInfo in serverInterfaceSimaticExtensions)
                        {
                            writer.Write(extensionInfo.DisplayNodeId);
                            writer.Write(extensionInfo.ExtensionId);
                            writer.Write(extensionInfo.ExtensionData);
                        }
                        return mem.ToArray();
                    }
                }
                return base.GetByteArray(dataId);
            }

            /// <summary>
            /// The descriptions key returns the stored comment list, and every other key gives
            /// null.
            /// </summary>
            protected override object GetKvpListData(string dataId)
            {
                if (dataId == c_DataInformationDescriptions_KvpList)
                {
                    return ServerConfigReader?.Comment(CoreObjectId);
                }
                return null;
            }
        }
    }
}
