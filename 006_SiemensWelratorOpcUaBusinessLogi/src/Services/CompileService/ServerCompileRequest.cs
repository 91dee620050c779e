/*
 * Compiles the OPC UA server interfaces of one controller target into stored records and writes
 * back only what changed. Init must run first: it resolves the controller target and one server
 * compile extension per product extension. CompileData then calls GetDataRecords. That method
 * checks each data record against configured limits and fills m_ASRecord_Bytes,
 * m_DataMapping_Bytes and m_ESRecords, keyed by interface id. CompileData compares these fresh
 * records with the CompiledServerInterface blobs kept in each interface's expando attribute set,
 * then rewrites parts, compiles new interfaces or recompiles all of them. Feedback messages go
 * through PrintFeedbackMessage to the message path factory, and Cleanup sets the record buffers to
 * null at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Schema;
using Siemens.Automation.Archiving;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Goto;
using Siemens.Automation.Basics.Resources;
using Siemens.Automation.Basics.Xml;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Compression;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.Interface;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.ObjectExchange.Interface.Common.Constants;
using Siemens.Automation.ObjectExchange.Interface.Operands;
using Siemens.Automation.ObjectExchange.Interface.Operands.Organization;
using Siemens.Automation.ObjectExchange.Operands.Common;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Interfaces.Resources;
using Siemens.Automation.ProjectManager;
using Siemens.Automation.ReleaseManagement.Log;
using Siemens.Automation.XRef;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus;
using Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa;
using Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.Protocol.OpcUa;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.ClientNodeSetChange;
using Siemens.Welrator.OpcUa.BusinessLogic.OfflineRuntimeFiles;
using Siemens.Welrator.OpcUa.BusinessLogic.OfflineRuntimeFiles.Model;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.XrefRuntimeFiles;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.OpcUa.Resources.Texts;
using Siemens.Welrator.OpcUa.Resources.Icon;
using OpcUa.Itf.Interfaces.ClientExtension;
using OpcUa.Itf.Interfaces.ClientExtension.CompileExtension;
using OpcUa.Itf.Interfaces.Model;
using OpcUa.Itf.Interfaces.PublicDomainObjects;
using OpcUa.Itf.Interfaces.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService
{
    /// <summary>
    /// Compile step for the server interfaces of one controller. Every stored result lives as a
    /// CoreBlob on the interface object itself, so a later compile can compare it with fresh data
    /// and rewrite only what differs.
    /// </summary>
    internal class ServerCompileRequest : CompileRequest
    {
        /// <summary>
        /// The low 16 bits of the prefix are zero, so adding a per-interface number (32, 48, 64 …)
        /// keeps that number in the low half. CompileData reads it back with RID &amp; 0xFFFF.
        /// </summary>
        private const int s_RidPrefix = unchecked((int)0x89460000);
        /// <summary>
        /// Used three ways: as the size of the zero-filled initial record buffers, as the length an
        /// encoded AS record or data mapping must exceed before it replaces that buffer, and as the
        /// thumbprint length in GetHashFromData.
        /// </summary>
        private const int c_EmptyRid = 32;
        /// <summary>
        /// CompileData starts nextRid at 32 - 16 = 16, which means "no stored RID seen". The first
        /// interface compiled from scratch therefore gets 32.
        /// </summary>
        private const int c_FirstInterfaceRid = 32;
        /// <summary>
        /// TryGetEncodedASDataRecordAndDataMapping encodes only when it is called with exactly this
        /// index; any other index yields size 0.
        /// </summary>
        private const int c_EncodedRecordIndex = 10;
        /// <summary>
        /// ES record indices start here and are incremented per ES record, so esDataRecords - 11 is
        /// the number of ES records handled so far.
        /// </summary>
        private const int c_EsInitialRecordIndex = 11;

        /// <summary>
        /// Fallback only: HandleAsDataInformation uses c_MaxNodeCount - 10 = 9990 when the config
        /// attribute is missing.
        /// </summary>
        private const uint c_MaxNodeCount = 10000; //T_MAX_CONFIGURED_NODES
        /// <summary>
        /// Fallback in KiB: ConsistencyCheck multiplies the attribute by 1024, so the default is
        /// 5120 * 1024 = 5,242,880 bytes.
        /// </summary>
        private const uint c_MaxMemoryUsage = 5 * 1024; //T_MAX_DR_MEMORY
        private const int c_MaxServerInterfaces = 10; //T_MAX_SERVERINTERFACES
        /// <summary>
        /// Fallback for each namespace-related attribute; ConsistencyCheck adds three of them
        /// (default 30), while HandleAsDataInformation uses one (default 10).
        /// </summary>
        private const uint c_MaxUserDefinedNamespacesAllowed = 10; //(T_MAX_COMPANIONSPECFILES + T_MAX_REFERENCENAMESPACEFILES)

        /// <summary>
        /// Written as bytes 6 and 7 of every ES header built by GetEsHeader.
        /// </summary>
        private const byte c_VersionHigh = 1;
        private const byte c_VersionLow = 0;

        /// <summary>
        /// Resolved once in the constructor by loading a DLC; it stays null when the working
        /// context or DLC manager is missing, and callers use ?. on it.
        /// </summary>
        private readonly IEvvazaBasicsFacade m_EvvazaBasicsFacade;
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
        /// <summary>
        /// Each entry supplies one IOpcUaServerCompileExtension per controller target in Init.
        /// </summary>
        private readonly IEnumerable<IOpcUaProductExtensions> m_ClientExtensions;

        /// <summary>
        /// Expando attribute name under which the serialized CompiledServerInterface blob is stored
        /// on each server interface.
        /// </summary>
        private const string s_CompiledInterfaceBlobAttribute = "CompiledInterfaceBlob";
        /// <summary>
        /// Stored beside the blob with the CompiledServerInterface's LastCompiled value.
        /// </summary>
        private const string s_LastCompiledAttribute = "LastCompiled";

        #region Journal attributes

        /// <summary>
        /// After an interface compiles successfully, its serialized journal is stored under these
        /// two names. RelevantChangesInJournal compares them with the next compile's journal.
        /// </summary>
        private const string s_StrcutreJournalChangesExpandoAttribute = "OPCUA.Expando.StructureJournalChanges";
        private const string s_MappingJournalChangesExpandoAttribute = "OPCUA.Expando.MappingJournalChanges";

        #endregion

        #region DataInformation attributes

        /// <summary>
        /// DLC loaded by GetServerInterfaceDataHandler; the loaded object is asked for an
        /// IDataHandler through IServiceProvider.
        /// </summary>
        private const string c_IDataHandlerDlcId = "Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc";

        /// <summary>
        /// Key of the data mapping bytes inside an AS data information; limited by
        /// OpcUaMaxMappingSizeDetermination.
        /// </summary>
        private const string c_DataMapping_bytes = "OPCUA.DATAMAPPING_BYTES";
        /// <summary>
        /// Key of extension bytes appended after the node set inside the compressed ES block.
        /// </summary>
        private const string c_ExtensionInformationData_bytes = "OPCUA.EXTENSION_BYTES";
        /// <summary>
        /// Service id passed to every feedback log call in this class except calls that rely on
        /// PrintFeedbackMessage's default.
        /// </summary>
        private const string g_OPCUAXMLServiceID = "AcfOpcUaFeedback";
        
        /// <summary>
        /// Written as a single byte (1 or 0) right after the ES header placeholder.
        /// </summary>
        private const string c_DataInformationAsRelevant_bool = "OPCUA.ASRELEVANT_BOOL";
        private const string c_DataInformationAuthor_str = "OPCUA.AUTHOR_STR";
        /// <summary>
        /// List of issue keys with message parameters; LogConsistencyIssues maps each key to a
        /// message id.
        /// </summary>
        private const string c_DataInformationConsistencyChecks_KvpStrMsgParams = "OPCUA.CONSISTENCYCHECK_KVP";
        private const string c_DataInformationData_bytes = "OPCUA.DATA_BYTES";
        private const string c_DataInformationDescriptions_KvpList = "OPCUA.DESCRIPTIONS_LIST";
        private const string c_DataInformationErrorArg1_str = "OPCUA.ERRORARG1_STR";
        private const string c_DataInformationErrorArg2_str = "OPCUA.ERRORARG2_STR";
        private const string c_DataInformationErrorCode_str = "OPCUA.ERRORCODE_STR";
        private const string c_DataInformationErrorName_str = "OPCUA.ERRORNAME_STR";
        /// <summary>
        /// GetDataMappingEncodingType picks this key or the next one by controller subtype. A false
        /// value under the chosen key is treated as a parser error.
        /// </summary>
        private const string c_DataInformationIsConsistentForNew1200Container_bool = "OPCUA.ISCONSISTENTFORASOM1200CONTAINER_BOOL";
        private const string c_DataInformationIsConsistentForNew1500Container_bool = "OPCUA.ISCONSISTENTFORASOM1500CONTAINER_BOOL";
        private const string c_DataInformationName_str = "OPCUA.NAME_STR";
        private const string c_DataInformationNamespaces_ListStr = "OPCUA.NAMESPACES_LISTSTR";
        private const string c_DataInformationNumberOfUserDefinedNamespaces_I32 = "OPCUA.NUMBEROFUSERDEFINEDNAMESPACES_I32";
        private const string c_DataInformationNumberOfUserDefinedNodes_I32 = "OPCUA.NUMBEROFUSERDEFINEDNODES_I32";
        private const string c_DataInformationSubtype_str = "OPCUA.SUBTYPE_STR";
        /// <summary>
        /// Value "AS" or "ES" decides how ConsistencyCheck handles a record; other values pass
        /// unchecked.
        /// </summary>
        private const string c_DataInformationType_str = "OPCUA.TYPE_STR";

        /// <summary>
        /// Each data record may carry a change journal under this key; GetDataRecords merges them
        /// into one.
        /// </summary>
        private const string c_ChangeJournal_str = "OPCUA.ChangeJournal";

        #endregion

        #region FeedbackMessageDefinition

        /// <summary>
        /// Message ids passed to the feedback context; the raw issue keys are mapped to them in
        /// LogConsistencyIssues and LogParseError.
        /// </summary>
        private const string c_OPCUACOMPILE_CONSISTENCY_CHECK_ARRAYDIM_MISMATCH = "CC_ERROR_CONSISTENCY_CHECK_ARRAYDIM_MISMATCH";
        private const string c_OPCUACOMPILE_CONSISTENCY_CHECK_TAG_MISSING = "CC_ERROR_CONSISTENCY_CHECK_TAG_MISSING";
        private const string c_OPCUACOMPILE_CONSISTENCY_CHECK_TYPE_MISMATCH = "CC_ERROR_CONSISTENCY_CHECK_TYPE_MISMATCH";
        private const string c_OPCUACOMPILE_CONSISTENCY_CHECK_ARRAYDIM_SETNULL = "CC_ERROR_CONSISTENCY_CHECK_ARRAYDIM_SETNULL";
        private const string c_OPCUACOMPILE_CONSISTENCY_CHECK_ARRAYDIM_PADZEROS = "CC_ERROR_CONSISTENCY_CHECK_ARRAYDIM_PADZEROS";
        private const string c_OPCUACOMPILE_CONSISTENCY_CHECK_ARRAYDIM_DROPDIMS = "CC_ERROR_CONSISTENCY_CHECK_ARRAYDIM_DROPDIMS";
        private const string c_OPCUACOMPILE_DUPLICATE_NODEID = "CC_ERROR_DUPLICATE_NODEID";
        private const string c_OPCUACOMPILE_EMPTY_INTERFACE = "CC_ERROR_EMPTY_INTERFACE";
        private const string c_OPCUACOMPILE_ERROR = "CC_ERROR_DR_ERROR";
        private const string c_OPCUACOMPILE_LOCALURN_USED_ID = "CC_ERROR_LOCAL_URN_USED";
        private const string c_OPCUACOMPILE_MAX_MEMORY_EXCEEDED_ID = "CC_ERROR_MAX_DR_MEMORY_EXCEEDED";
        private const string c_OPCUACOMPILE_MAX_NODES_EXCEEDED_ID = "CC_ERROR_MAX_NODE_COUNT_EXCEEDED";
        private const string c_OPCUACOMPILE_MAX_SERVERINTERFACES_EXCEEDED_ID = "CC_ERROR_MAX_SERVERINTERFACES_EXCEEDED";
        private const string c_OPCUACOMPILE_NUMBER_OF_NAMESPACES_EXCEEDED = "CC_ERROR_MAX_NUMBER_OF_NAMESPACES_EXCEEDED";
        private const string c_OPCUACOMPILE_UNKNOWN_REFERENCE = "CC_ERROR_UNKNOWN_REFERENCE";

        /* ASM Size exceeded */
        private const string c_OPCUACOMPILE_MAX_ASM_SIZE_EXCEEDED_ID = "CC_ERROR_MAX_ASM_SIZE_EXCEEDED";

        /* Data mapping Size exceeded */
        private const string c_OPCUACOMPILE_MAX_DATAMAPPING_SIZE_EXCEEDED_ID = "CC_ERROR_MAX_DATAMAPPING_SIZE_EXCEEDED";

        #endregion

        /// <summary>
        /// Set in Init by FindControllerTarget. While null, ResponsibleForServerInterfaceCompile
        /// returns false and PrintFeedbackMessage logs nothing.
        /// </summary>
        private ICoreObject m_ControllerTarget;

        /// <summary>
        /// The record is stored first on index 0.
        /// </summary>
        private byte[] m_ASRecord_Bytes = new byte[c_EmptyRid];
        /// <summary>
        /// The data mapping record is stored first on index 0.
        /// </summary>
        private byte[] m_DataMapping_Bytes = new byte[c_EmptyRid];
        /// <summary>
        /// Fresh ES records keyed by the interface core object id string, filled by
        /// HandleEsDataInformation and read by GetESRecord.
        /// </summary>
        private Dictionary<string, byte[]> m_ESRecords = new Dictionary<string, byte[]>();
        /// <summary>
        /// One extension per product extension for the current controller, or empty when no
        /// controller target was found.
        /// </summary>
        private IEnumerable<IOpcUaServerCompileExtension> m_OpcUaServerCompileExtensions;
        /// <summary>
        /// Stored counterparts of the fresh records, read from the interface blobs in CompileData
        /// before any comparison.
        /// </summary>
        private byte[] m_StoredASMRecord_Bytes = new byte[0];
        private byte[] m_StoredDataMapping_Bytes = new byte[0];
        private Dictionary<string, byte[]> m_StoredESRecords = new Dictionary<string, byte[]>();
        /// <summary>
        /// Set when some stored blob carries an ASM or data mapping. If either is missing, every
        /// interface is recompiled.
        /// </summary>
        private bool m_ASMExists = false;
        private bool m_DataMappingExists = false;
        /// <summary>
        /// Ensure only the first interface compiled by this instance carries the ASM binary and the
        /// data mapping; later ones carry ES data alone.
        /// </summary>
        private bool m_ASMCompiled = false;
        private bool m_DataMappingCompiled = false;
        /// <summary>
        /// Stored summary value per interface id, checked by the parameterless ConsistencyCheck.
        /// </summary>
        private Dictionary<string, uint> m_ConsistencySummaries = new Dictionary<string, uint>();

        public ServerCompileRequest(IWorkingContext workingContext, IOpcUaService opcUaService)
            : base(workingContext, opcUaService)
        {
            // Any of the three services can end up null here when a link in the ?. chain is
            // missing.
            m_EvvazaBasicsFacade = workingContext?.DlcManager?.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade;
            m_ObjectFrameNavigationService = opcUaService?.ServiceFactory?.GetService<IObjectFrameNavigationService>();
            m_ClientExtensions = opcUaService?.ServiceFactory
                ?.GetService<IEnumerable<IOpcUaProductExtensions>>();
        }



        /// <inheritdoc />
        public override void Init(ICommand command, IMessagePathFactory messagePathFactory,
            IDomainServiceProcessState domainServiceProcessState, ICompileData compileData,
            ICompileCommonData compileCommonData)
        {
            // Runs first because FindControllerTarget below reads m_CompileBase, a base-class
            // field.
            base.Init(command, messagePathFactory, domainServiceProcessState, compileData, compileCommonData);

            // The target is the first linked controller, or its leading redundant partner if it
            // has one.
            m_ControllerTarget = FindControllerTarget(m_EvvazaBasicsFacade, m_CompileBase);
            // ToList evaluates each extension once per Init, so later loops reuse the same
            // extension objects.
            m_OpcUaServerCompileExtensions = m_ControllerTarget != null
                ? m_ClientExtensions
                    .Select(t =>
                        t.GetOpcUaServerCompileExtension(m_ControllerTarget.Id.ToString())).ToList()
                : Enumerable.Empty<IOpcUaServerCompileExtension>();
        }

        /// <inheritdoc />
        protected override CompileReturnValue CompileData()
        {
            // Without an OPC UA-enabled controller target this compile step does nothing and
            // reports success.
            if (!ResponsibleForServerInterfaceCompile())
            {
                return CompileReturnValue.OK;
            }

            // When the base supplies no objects, a fresh empty list is used. The later Add calls
            // then never touch m_CompileData's list in that case.
            var objectsToCompile = m_CompileData.ObjectsToCompile.Any()
                ? m_CompileData.ObjectsToCompile
                : new List<ICoreObject>();

            IChangeJournal changeJournal;
            // A failed data record check or a failing client extension stops the compile before
            // any blob is written.
            if (!GetDataRecords(out changeJournal))
            {
                return CompileReturnValue.ERROR;
            }

            var dataChanged = false;
            // 16 marks "no stored RID"; see the numbering comment before the compile loop.
            var nextRid = c_FirstInterfaceRid - 16;
            IList<ICoreObject> interfacesToCompile = new List<ICoreObject>();

            // A forced rebuild skips reading stored blobs, so every object is recompiled and
            // numbering starts at 32.
            if (RebuildAllForced())
            {
                // no performant compile was possible, recompile all interfaces
                interfacesToCompile = objectsToCompile;
            }
            else
            {
                // 1. read the stored compiled interface records (data records)
                //    including a consistency cross-check on available data
                // 2. if one cross-check fails, all content is recompiled
                ICoreObject completeDataMappingInterface = null;
                // Collects stored ASM, data mapping, ES data and summaries from each interface's
                // blob before comparing with the fresh records.
                foreach (var item in objectsToCompile)
                {
                    // Objects without the expando attribute set cannot hold a blob; they are
                    // skipped and add no summary.
                    var opcUaExpandoData = item.GetAttributeSet(typeof(IOpcUaExpandoData))
                        as IGenericAttributeSet;
                    if (opcUaExpandoData == null)
                    {
                        continue;
                    }

                    CompiledServerInterface compiledInterface;
                    GetCompiledServerInterface(item, out compiledInterface);
                    if (compiledInterface != null)
                    {
                        // Tracks the highest stored low half. Example: stored RIDs with low halves
                        // 32 and 48 leave nextRid at 48.
                        if ((compiledInterface.RID & 0xFFFF) > nextRid)
                        {
                            nextRid = (int) compiledInterface.RID & 0xFFFF;
                        }

                        if (compiledInterface.ASMBinary != null)
                        {
                            // If several blobs carry an ASM, the last one in the loop wins.
                            m_StoredASMRecord_Bytes = compiledInterface.ASMBinary;
                            m_ASMExists = true;
                        }

                        if (compiledInterface.DataMapping != null)
                        {
                            m_StoredDataMapping_Bytes = compiledInterface.DataMapping;
                            m_DataMappingExists = true;
                            // Remembered so that a changed data mapping can be rewritten on the
                            // same interface that already holds it.
                            completeDataMappingInterface = item;
                        }

                        if (compiledInterface.ESData != null)
                        {
                            // Keyed by interface id; the same id appearing twice in
                            // objectsToCompile would make Add throw.
                            m_StoredESRecords.Add(item.Id.ToString(), compiledInterface.ESData);
                        }

                        m_ConsistencySummaries.Add(item.Id.ToString(), compiledInterface.Summary);
                    }
                }

                // Stored summaries that clash mean the stored blobs cannot be trusted, so all
                // interfaces are recompiled.
                if (!ConsistencyCheck())
                {
                    // error in repository detected, recompile all
                    interfacesToCompile = objectsToCompile;
                }
                else if (!m_ASMExists || !m_DataMappingExists)
                {
                    // ASM is missing -> recompile any server interface
                    interfacesToCompile = objectsToCompile;
                    // Numbering restarts at 32 because every interface is written again.
                    nextRid = c_FirstInterfaceRid - 16;
                }
                else
                {
                    // check ASM
                    if (!m_StoredASMRecord_Bytes.SequenceEqual(m_ASRecord_Bytes))
                    {
                        // recompile all server interfaces
                        interfacesToCompile = objectsToCompile;
                        nextRid = c_FirstInterfaceRid - 16;
                    }
                    else
                    {
                        // compare data mapping
                        if (!m_StoredDataMapping_Bytes.SequenceEqual(m_DataMapping_Bytes))
                        {
                            // update data mapping for already existing interface
                            dataChanged = !UpdateDataMapping(m_DataMapping_Bytes, completeDataMappingInterface);
                        }

                        // Walks the fresh ES records. An interface with a stored record is updated
                        // in place if the bytes differ; one without a stored record is new and
                        // gets compiled.
                        foreach (var encodedRecordWithCompleteServerInterfaceIdKey in m_ESRecords)
                        {
                            if (m_StoredESRecords.ContainsKey(
                                encodedRecordWithCompleteServerInterfaceIdKey.Key))
                            {
                                if (
                                    !encodedRecordWithCompleteServerInterfaceIdKey.Value.SequenceEqual(
                                        m_StoredESRecords[encodedRecordWithCompleteServerInterfaceIdKey.Key]))
                                {
                                    // update ES data for that server interface
                                    var asmBinaryInterface =
                                        m_ObjectFrameNavigationService?.LookupCoreObject(
                                            encodedRecordWithCompleteServerInterfaceIdKey.Key);

                                    // |= keeps an earlier failure from being cleared by a later
                                    // successful update.
                                    dataChanged |= !UpdateESData(encodedRecordWithCompleteServerInterfaceIdKey.Value,
                                        asmBinaryInterface);
                                }
                            }
                            else
                            {
                                // The key is the CoreObjectId string, which LookupCoreObject
                                // resolves back to the interface; an unresolved id is skipped.
                                var serverInterface =
                                    m_ObjectFrameNavigationService?.LookupCoreObject(
                                        encodedRecordWithCompleteServerInterfaceIdKey.Key);

                                // The All check keeps an interface from being queued twice.
                                if (serverInterface != null && interfacesToCompile.All(x => x.Id != serverInterface.Id))
                                {
                                    // compile that fresh server interface
                                    interfacesToCompile.Add(serverInterface);
                                }
                            }
                        }
                    }
                }

                // Interfaces not yet selected are added when their journal differs from the one
                // stored at their last compile.
                if (changeJournal != null)
                {
                    // select all on which relevant changes are taken place
                    foreach (var serverInterface in objectsToCompile.Except(interfacesToCompile))
                    {
                        if (RelevantChangesInJournal(serverInterface, changeJournal))
                        {
                            interfacesToCompile.Add(serverInterface);
                        }
                    }
                }
            }

            // compile items
            if (interfacesToCompile.Count > 0)
            {
                // New RIDs continue 16 above the highest stored low half. If the stored low halves
                // are 32 and 48, the first new interface gets 64 and the next 80. When nothing is
                // stored (or after a forced rebuild or a reset above), numbering
                // restarts at 32.
                var localUpdateId = nextRid >= c_FirstInterfaceRid
                    ? nextRid + 16
                    : c_FirstInterfaceRid;
                // Compiles in list order. Each success takes the current number and advances it by
                // 16.
                foreach (var item in interfacesToCompile)
                {
                    // Writes the new blob to the interface; the journal snapshot is stored only
                    // after that succeeds.
                    if (CreateServerInterfaceItem(item, localUpdateId))
                    {
                        var opcUaExpandoData = item.GetAttributeSet(typeof(IOpcUaExpandoData))
                            as IGenericAttributeSet;
                        if (opcUaExpandoData != null && changeJournal != null)
                        {
                            // These snapshots are what RelevantChangesInJournal compares with on
                            // the next compile.
                            opcUaExpandoData.SetAttribute(s_StrcutreJournalChangesExpandoAttribute,
                                changeJournal.GetSerializedStructureChangeJournalFor(item.Id.ToString()));
                            opcUaExpandoData.SetAttribute(s_MappingJournalChangesExpandoAttribute,
                                changeJournal.GetSerializedMappingChangeJournalFor(item.Id.ToString()));
                        }

                        // Advances only after a success, so a skipped number never appears between
                        // stored RIDs.
                        localUpdateId += 16;
                    }
                    else
                    {
                        // The first failed write stops the remaining interfaces and makes the
                        // compile report ERROR.
                        dataChanged = true;
                        break;
                    }
                }
            }

            // Cleanup runs on both success and failure paths that reach here, but not on the early
            // returns above.
            Cleanup();

            // ERROR means some write or update failed; unchanged data returns OK.
            return dataChanged == false ? CompileReturnValue.OK : CompileReturnValue.ERROR;
        }

        /// <summary>
        /// Groups interface ids by their stored summary value. The check fails if two interfaces
        /// share one value, or if more than one distinct value has the same one of the bits
        /// 0x10000000, 0x1000000 or 0x100000 set. Example: summaries 0x10000020 and 0x10000030 both
        /// have 0x10000000, so the second one returns false. With no summaries the result is true.
        /// </summary>
        private bool ConsistencyCheck()
        {
            var summaryGroups = m_ConsistencySummaries.ToLookup(x => x.Value, x => x.Key);
            var hasError = false;
            var hasWarning = false;
            var hasMessage = false;
            foreach (var consistencySummariesGroup in summaryGroups)
            {
                // Two interfaces with an identical summary value fail the check at once.
                if (consistencySummariesGroup.Count() > 1)
                {
                    // different cross-check values for same stamp and RID
                    return false;
                }

                // Only one distinct summary may carry this bit; the same rule repeats below for
                // 0x1000000 and 0x100000.
                if ((consistencySummariesGroup.Key & 0x10000000u) != 0)
                {
                    if (hasError)
                    {
                        return false;
                    }
                    hasError = true;
                }

                if ((consistencySummariesGroup.Key & 0x1000000u) != 0)
                {
                    if (hasWarning)
                    {
                        return false;
                    }
                    hasWarning = true;
                }

                if ((consistencySummariesGroup.Key & 0x100000u) != 0)
                {
                    if (hasMessage)
                    {
                        return false;
                    }
                    hasMessage = true;
                }
            }

            return true;
        }

        /// <summary>
        /// Only the byte buffers and ES dictionaries are released; flags, summaries and the
        /// controller target stay as they are.
        /// </summary>
        private void Cleanup()
        {
            m_ASRecord_Bytes = null;
            m_DataMapping_Bytes = null;
            m_ESRecords = null;
            m_StoredASMRecord_Bytes = null;
            m_StoredDataMapping_Bytes = null;
            m_StoredESRecords = null;
        }

        /// <summary>
        /// True when either the mapping or the structure journal for this interface differs from
        /// the serialized string stored on it at its last compile. An interface without the expando
        /// set returns false and is not queued by this check.
        /// </summary>
        private bool RelevantChangesInJournal(ICoreObject serverInterface, IChangeJournal changeJournal)
        {
            var interfaceId = serverInterface.Id.ToString();
            var expandoDataAttributes =
                serverInterface.GetAttributeSet(typeof(IOpcUaExpandoData))
                    as IGenericAttributeSet;
            return expandoDataAttributes != null &&
                   (!changeJournal.MappingChangesAreEqual(interfaceId,
                         (expandoDataAttributes.GetAttribute(s_MappingJournalChangesExpandoAttribute) as String)) ||
                    !changeJournal.StructureChangesAreEqual(interfaceId,
                        (expandoDataAttributes.GetAttribute(s_StrcutreJournalChangesExpandoAttribute) as String)));
        }

        /// <summary>
        /// Init must have run. The check reads the OpcUaFeatures attribute (default 0) and tests
        /// bit value 4. Example: 5 &amp; 4 = 4, so the target is responsible; 3 &amp; 4 = 0, so it
        /// is not.
        /// </summary>
        private bool ResponsibleForServerInterfaceCompile()
        {
            if (m_ControllerTarget == null)
            {
                return false;
            }

            var configObject = m_EvvazaBasicsFacade?.GetConfigObject(m_ControllerTarget);

            if (configObject == null)
            {
                return false;
            }

            var opcUaEnabled = ((IConfigObject) configObject).AttributeAccess.GetAnyAttribute("OpcUaFeatures",
                               new AttributeAccessCode(), 0)
                           & 4;
            return opcUaEnabled != 0;
        }

        /// <summary>
        /// Uses only the first object the link navigator returns. If that controller has a leading
        /// redundant partner, the first such partner replaces it.
        /// </summary>
        private ICoreObject FindControllerTarget(IEvvazaBasicsFacade facade, ICoreObject device)
        {
            var linkedObjects = facade?.LinkNavigator?.GetObjects(device,
                "LinkNavigator", "GetControllerTargetsForCompileExt");

            if (linkedObjects == null || linkedObjects.Count == 0)
            {
                return null;
            }

            var controllerTarget = linkedObjects[0];

            // The linked-object collection is disposable, so it is released right after picking
            // the partner.
            using (var leadingPartners = controllerTarget.TryGetLinkedObjects(DeviceItemBaseData.LeadingRedundantPartner,
                       GetLinkedObjectsFlags.ExcludeUnmanagedObjects))
            {
                if (leadingPartners != null && leadingPartners.Count > 0)
                {
                    controllerTarget = leadingPartners[0];
                }
            }

            return controllerTarget;
        }

        /// <summary>
        /// Returns true when every data record passes its check and the client extensions do not
        /// report failure. A null record list counts as an error but still reaches the extensions
        /// with a Failure state.
        /// </summary>
        private bool GetDataRecords(out IChangeJournal changeJournal)
        {
            var dataRecords =
                GetServerInterfaceDataHandler()?.GetDataInformations(m_ControllerTarget.Id.ToString());

            var opcUaDataConfigBase = m_EvvazaBasicsFacade?.GetConfigObject(m_ControllerTarget);
            // Starts empty and absorbs each record's journal; it is never left null by this
            // method.
            changeJournal = ChangeJournal.CreateNew();

            // One running total covers both AS and ES records, so all records together share the
            // single memory limit.
            uint memoryUsage = 0;
            var esDataRecords = c_EsInitialRecordIndex;
            var foundError = false;
            if (dataRecords == null)
            {
                foundError = true;
            }
            else
            {
                // Reset only when records exist; a null record list leaves the previous dictionary
                // in place.
                m_ESRecords = new Dictionary<string, byte[]>();
                foreach (var data in dataRecords)
                {
                    // The first failing record stops the loop; later records are neither checked
                    // nor merged into the journal.
                    if (!ConsistencyCheck(data, opcUaDataConfigBase, ref memoryUsage, ref esDataRecords))
                    {
                        foundError = true;
                        break;
                    }

                    var typedJournal = data.GetData<IChangeJournal>(c_ChangeJournal_str);
                    if (typedJournal != null)
                    {
                        changeJournal = changeJournal.MergeContent(typedJournal);
                    }
                }
            }

            // ClientExtensionGenerationFinished returns true on failure, so the result is negated.
            return !ClientExtensionGenerationFinished(dataRecords, foundError);
        }

        /// <summary>
        /// Starts from Success or Failure depending on error, then lets each compile extension add
        /// its result in order. Each extension sees the state combined so far. All feedback is
        /// logged and the method returns true when the final state is Failure.
        /// </summary>
        private bool ClientExtensionGenerationFinished(IList<IDataInformation> dataRecords, bool error)
        {
            // Only ES-type server interface records marked as included in runtime are passed on. A
            // missing name becomes "Unknown".
            var serverInterfaceProperties = OpcUaServerInterfacePropertiesCollection.PoolInterfaces(dataRecords
                ?.OfType<ServerInterfaceGenerateDataRecords.SeverInferfaceDataInformation>()
                .Where(t => t.IsIncludedInRuntime)
                .Select(t =>
                    OpcUaServerInterfaceProperties.From(t.GetData<string>(c_DataInformationName_str) ?? "Unknown",
                        t.CoreObjectId))
                .ToArray());

            var feedback =
                OpcUaFeedbackResult.From(error == false ? OpcUaCheckState.Success : OpcUaCheckState.Failure);
            foreach (var opcUaServerCompileExtension in m_OpcUaServerCompileExtensions)
            {
                feedback = OpcUaFeedbackResult.Combine(feedback,
                    opcUaServerCompileExtension.GenerationFinished(feedback.State, serverInterfaceProperties));
            }

            // Logged regardless of the outcome; LogMessages skips empty lists.
            LogMessages(feedback.FeedbackMetas.ToList());
            return feedback.State == OpcUaCheckState.Failure;
        }

        /// <summary>
        /// Reads the limits from the OPC UA config object, dispatches the record by its type, and
        /// updates the running memory total and ES index through the ref parameters. Returns false
        /// to stop GetDataRecords at this record.
        /// </summary>
        private bool ConsistencyCheck(IDataInformation data, IConfigObject opcUaConfigObject, ref uint memoryUsage,
            ref int esDataRecords)
        {
            // The attribute is in KiB; with the default, 5120 * 1024 = 5,242,880 bytes.
            var maxMemoryUsage = opcUaConfigObject.AttributeAccess.GetAnyAttribute(
                "MaxDownloadSizeDetermination", new AttributeAccessCode(), c_MaxMemoryUsage) * 1024;
            var maxNamespaceFiles = opcUaConfigObject.AttributeAccess.GetAnyAttribute(
                "MaxCompanionSpecFilesDetermination",
                new AttributeAccessCode(), c_MaxUserDefinedNamespacesAllowed);
            var maxRefNamespaceFiles = (int) opcUaConfigObject.AttributeAccess.GetAnyAttribute(
                "MaxServerInterfacesDetermination", new AttributeAccessCode(), c_MaxUserDefinedNamespacesAllowed);
            var maxReferenceNamespaceFiles = (int) opcUaConfigObject.AttributeAccess.GetAnyAttribute(
                "MaxReferenceNamespaceFilesDetermination",
                new AttributeAccessCode(), c_MaxUserDefinedNamespacesAllowed);
            // With all three attributes at their default of 10, the sum is 30. The sum becomes
            // HandleEsDataInformation's limit on ES records.
            var maxCombinedNamespacesAllowed = (int) maxNamespaceFiles + maxRefNamespaceFiles +
                                               maxReferenceNamespaceFiles;

            ((ServerInterfaceGenerateDataRecords.BaseDataInformation) data).MessagePathFactory = m_MessagePathFactory;

            // A false encoding flag means the record could not be used; its parser error and any
            // consistency issues are logged and the record fails.
            if (!data.GetData<bool>(GetDataMappingEncodingType()))
            {
                // parser error
                LogParseError(data.GetData<string>(c_DataInformationErrorCode_str),
                    data.GetData<string>(c_DataInformationErrorName_str),
                    data.GetData<string>(c_DataInformationErrorArg1_str),
                    data.GetData<string>(c_DataInformationErrorArg2_str));
                LogConsistencyIssues(
                    data.GetData<List<KeyValuePair<string, MessageCellParameters>>>(
                        c_DataInformationConsistencyChecks_KvpStrMsgParams));
                return false;
            }

            // Records of any other type pass with result true and add nothing to memory.
            var type = data.GetData<string>(c_DataInformationType_str);
            var result = true;
            if (type == "AS")
            {
                // AS consistency issues are logged whether or not the AS checks passed.
                result = HandleAsDataInformation(opcUaConfigObject, data, maxMemoryUsage, ref memoryUsage);
                LogConsistencyIssues(
                    data.GetData<List<KeyValuePair<string, MessageCellParameters>>>(
                        c_DataInformationConsistencyChecks_KvpStrMsgParams));
            }
            else if (type == "ES")
            {
                result = HandleEsDataInformation(data, maxMemoryUsage, maxCombinedNamespacesAllowed, ref memoryUsage,
                    ref esDataRecords);
            }

            return result;
        }

        /// <summary>
        /// Checks, in order, the node count, the local URN in the namespaces, the user-defined
        /// namespace count and the encoded sizes, then adds the AS record and data mapping size to
        /// memory. The first failure logs a message and returns false.
        /// </summary>
        private bool HandleAsDataInformation(IConfigObject opcUaConfigObject, IDataInformation asInfo,
            uint maxMemoryUsage,
            ref uint memoryUsage)
        {
            // Default limit is 10000 - 10 = 9990 nodes; 9990 passes and 9991 fails.
            var maxNodes = opcUaConfigObject.AttributeAccess.GetAnyAttribute("AsmMaxNodesDetermination",
                new AttributeAccessCode(), c_MaxNodeCount - 10);
            var nodeCount = asInfo.GetData<int>(c_DataInformationNumberOfUserDefinedNodes_I32);
            if (nodeCount > maxNodes)
            {
                LogCommonMessage(c_OPCUACOMPILE_MAX_NODES_EXCEEDED_ID, nodeCount, maxNodes);
                return false;
            }

            var nameSpaces = asInfo.GetData<List<string>>(c_DataInformationNamespaces_ListStr);
            var localServerUri = GetLocalServerURI(opcUaConfigObject.ConfigObject);
            // Compared case-insensitively; "URN:PLC" matches a local URI of "urn:plc".
            foreach (var ns in nameSpaces)
            {
                if (ns.Equals(localServerUri, StringComparison.InvariantCultureIgnoreCase))
                {
                    // local urn in use namespaces
                    LogCommonMessage(c_OPCUACOMPILE_LOCALURN_USED_ID, localServerUri);
                    return false;
                }
            }

            var userDefinedNamespaces = asInfo.GetData<int>(c_DataInformationNumberOfUserDefinedNamespaces_I32);
            // Unlike ConsistencyCheck's sum of three attributes, this limit comes from one
            // attribute with a default of 10.
            var maxCombinedNamespacesAllowed = opcUaConfigObject.AttributeAccess.GetAnyAttribute(
                "MaxCombinedNamespacesDetermination",
                new AttributeAccessCode(), c_MaxUserDefinedNamespacesAllowed);
            if (userDefinedNamespaces > maxCombinedNamespacesAllowed)
            {
                // too many namespaces in use
                LogCommonMessage(c_OPCUACOMPILE_NUMBER_OF_NAMESPACES_EXCEEDED, maxCombinedNamespacesAllowed);
                return false;
            }

            var asrecordlength = 0;
            // Also stores the encoded AS record and data mapping in the member buffers used by
            // CompileData.
            if (!TryGetEncodedASDataRecordAndDataMapping(opcUaConfigObject, asInfo, c_EncodedRecordIndex,
                out asrecordlength))
            {
                return false;
            }

            // Example: a 40,000-byte AS record plus a 2,000-byte data mapping adds 42,000 to the
            // total.
            memoryUsage += (uint) asrecordlength;
            if (memoryUsage > maxMemoryUsage)
            {
                // The message shows the limit in KiB, undoing the * 1024 from ConsistencyCheck.
                LogCommonMessage(c_OPCUACOMPILE_MAX_MEMORY_EXCEEDED_ID, (uint) maxMemoryUsage / 1024);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the ES record with the current index, checks memory, stores the record under its
        /// interface id and then checks the interface count. Example: with a limit of 30, the 31st
        /// ES record raises the index to 42, and 42 - 11 = 31 &gt; 30 fails.
        /// </summary>
        private bool HandleEsDataInformation(IDataInformation esInfo, uint maxMemoryUsage, int maxServerInterfaces,
            ref uint memoryUsage,
            ref int esDataRecords)
        {
            //Server Interface ES
            var esServerInterfaceRecord = CreateServerInterfaceDataRecord(esInfo, esDataRecords);
            // The memory check happens before storing, so an over-limit record is never added to
            // m_ESRecords.
            memoryUsage += (uint) esServerInterfaceRecord.Length;
            if (memoryUsage > maxMemoryUsage)
            {
                LogCommonMessage(c_OPCUACOMPILE_MAX_MEMORY_EXCEEDED_ID, (uint) maxMemoryUsage / 1024);
                return false;
            }

            // Records that are not SeverInferfaceDataInformation get the key "", and a second such
            // record would make Add throw.
            var id = (esInfo as ServerInterfaceGenerateDataRecords.SeverInferfaceDataInformation)?.CoreObjectId ?? "";
            m_ESRecords.Add(id, esServerInterfaceRecord);
            // The record is stored before the count check, so the failing record is still in
            // m_ESRecords.
            esDataRecords++;
            if ((esDataRecords - c_EsInitialRecordIndex) > maxServerInterfaces)
            {
                LogCommonMessage(c_OPCUACOMPILE_MAX_SERVERINTERFACES_EXCEEDED_ID, maxServerInterfaces);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Messages are shown under the controller's OPC UA server folder and carry paramObjects as
        /// their arguments.
        /// </summary>
        private void LogCommonMessage(string msgId, params object[] paramObjects)
        {
            PrintFeedbackMessage(m_ControllerTarget, msgId, GetServerInterfacesMessageCell(), g_OPCUAXMLServiceID,
                new MessageCellParameters(GetDisabledLocationNavigator(), paramObjects));
        }

        private IMessageCell GetServerInterfacesMessageCell()
        {
           // Feedback for this compile is anchored at the server folder of the controller target
           // rather than at a single interface.
           return m_MessagePathFactory.GetMessageCell(m_ObjectFrameNavigationService?.GetOpcUaServerFolder(m_ControllerTarget) as IBrowsable);
        }

        private void LogParseError(string errorCode, string errorName, string arg1, string arg2)
        {
            // A null errorCode also falls to the default case and is logged as the generic error.
            switch (errorCode)
            {
                case "DuplicateNode":
                    errorCode = c_OPCUACOMPILE_DUPLICATE_NODEID;
                    break;
                case "BadNodeId":
                    errorCode = c_OPCUACOMPILE_UNKNOWN_REFERENCE;
                    break;
                case "EmptyFile":
                    errorCode = c_OPCUACOMPILE_EMPTY_INTERFACE;
                    break;
                // No message here: consistency issues are logged separately by
                // LogConsistencyIssues, and NoError has nothing to report.
                case "ConsistencyCheck":
                case "NoError":
                    return;
                default:
                    errorCode = c_OPCUACOMPILE_ERROR;
                    break;
            }

            // that will show the faulty location AND the source location. 
            var issueItems = new[] {errorName ?? String.Empty, arg1 ?? String.Empty, arg2 ?? String.Empty};
            // Passing String.Empty as the params argument has no effect here, since msgParams is
            // non-null.
            PrintFeedbackMessage(m_ControllerTarget, errorCode, GetServerInterfacesMessageCell(), g_OPCUAXMLServiceID,
                new MessageCellParameters(GetDisabledLocationNavigator(), issueItems), String.Empty);
        }

        private void LogConsistencyIssues(List<KeyValuePair<string, MessageCellParameters>> issueList)
        {
            // A record without an issue list logs nothing.
            if (issueList == null)
            {
                return;
            }

            foreach (var item in issueList)
            {
                string errorCode;
                switch (item.Key)
                {
                    case "TYPE_MISMATCH":
                        errorCode = c_OPCUACOMPILE_CONSISTENCY_CHECK_TYPE_MISMATCH;
                        break;
                    case "ARRAYDIM_MISMATCH":
                        errorCode = c_OPCUACOMPILE_CONSISTENCY_CHECK_ARRAYDIM_MISMATCH;
                        break;
                    case "ARRAYDIM_SETNULL":
                        errorCode = c_OPCUACOMPILE_CONSISTENCY_CHECK_ARRAYDIM_SETNULL;
                        break;
                    case "ARRAYDIM_PADZEROS":
                        errorCode = c_OPCUACOMPILE_CONSISTENCY_CHECK_ARRAYDIM_PADZEROS;
                        break;
                    case "ARRAYDIM_DROPDIMS":
                        errorCode = c_OPCUACOMPILE_CONSISTENCY_CHECK_ARRAYDIM_DROPDIMS;
                        break;
                    default:
                        // Any key not listed above is reported as a missing tag.
                        errorCode = c_OPCUACOMPILE_CONSISTENCY_CHECK_TAG_MISSING;
                        break;
                }

                // Each issue keeps the message parameters it came with.
                PrintFeedbackMessage(m_ControllerTarget, errorCode, GetServerInterfacesMessageCell(),
                    g_OPCUAXMLServiceID, item.Value);
            }
        }

        /// <summary>
        /// Logs a feedback message for the given object.
        /// </summary>
        /// <param name="co"></param>
        /// <param name="messageId"></param>
        /// <param name="parent">Set this to null if the Object should be displayed on top-level.</param>
        /// <param name="serviceId"></param>
        /// <param name="msgParams"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        internal IMessageCell PrintFeedbackMessage(ICoreObject co, string messageId, IMessageCell parent = null,
            string serviceId = "Welrator.OpcUa.Feedback",
            MessageCellParameters msgParams = null, params string[] parameters)
        {
            // Nothing is logged when either is missing, even if co itself is set.
            if (m_ControllerTarget == null ||
                m_MessagePathFactory == null)
            {
                return null;
            }

            // Without a parent the message is attached to co's own cell, created with the "SW"
            // argument.
            var iMessageCell = parent ?? m_MessagePathFactory.GetMessageCell(co as IBrowsable, "SW");

            // When no msgParams are given, the string parameters are wrapped into new message
            // parameters.
            m_MessagePathFactory.FeedbackContext.Log(serviceId, messageId,
                m_MessagePathFactory.DisplayStrategy,
                msgParams ?? new MessageCellParameters(null, String.Empty, false, parameters), null,
                iMessageCell);
            // The cell is returned so a caller can nest further messages under it.
            return iMessageCell;
        }

        /// <summary>
        /// Forwards the extension feedback to the server interface consistency check service.
        /// Nothing is forwarded when the list is empty, the target is missing or the service cannot
        /// be resolved.
        /// </summary>
        private void LogMessages(ICollection<OpcUaFeedbackMeta> feedbackMetas)
        {
            var serverInterfaceConsistencyCheckService =
                m_OpcUaService.GetService<IServiceFactory>()?.GetService<IServerInterfaceConsistencyCheckService>();
            if (feedbackMetas.Any() && m_ControllerTarget != null && serverInterfaceConsistencyCheckService != null)
            {
                serverInterfaceConsistencyCheckService.ServerLogOverallFeedback(m_MessagePathFactory,
                    m_ControllerTarget, feedbackMetas);
            }
        }

        /// <summary>
        /// Every message from this class gets a location navigator built from this fixed command
        /// id.
        /// </summary>
        private ILocationNavigator GetDisabledLocationNavigator()
        {
            return StandardLocationNavigator.Create(new StandardLocationNavigatorData
            {
                CommandId = "<('_'<) (>'_')>"
            });
        }

        /// <summary>
        /// An absent ApplicationName yields the default String.Empty, giving just "urn:".
        /// </summary>
        private string GetLocalServerURI(IConfigBase configObj)
        {
            var nameApplication = ((IConfigObject) configObj).AttributeAccess.GetAnyAttribute("ApplicationName", 
                new AttributeAccessCode(), String.Empty);
            return $"urn:{EncodeToApplicationURN(nameApplication)}";
        }

        /// <summary>
        /// Encodes the name as UTF-8 and copies each byte below 128 that is not in AlwaysEscape.
        /// Every other byte becomes % plus two uppercase hex digits. Example: "PLC 1" gives
        /// "PLC%201", and "ä" (bytes C3 A4) gives "%C3%A4". Control bytes below 32 are copied as
        /// they are.
        /// </summary>
        private string EncodeToApplicationURN(string deviceName)
        {
            /* Gets Application URN, but does not extend the binary length to a full dword as URI-Extension in OPC UA does */

            var AlwaysEscape = "% \\\"/&<>[]^`{|}~?#";
            var ED = new char[16]
            {
                '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E',
                'F'
            };
            var BS = Encoding.UTF8.GetBytes(deviceName);
            var sb = new StringBuilder();
            foreach (var b in BS)
            {
                if (b <= 127 && AlwaysEscape.IndexOf((char) b) == -1)
                {
                    sb.Append((char) b);
                }
                else
                {
                    sb.Append('%');
                    sb.Append(ED[b >> 4]);
                    sb.Append(ED[b & 0x0F]);
                }
            }

            return sb.ToString();
        }

        private string GetDataMappingEncodingType()
        {
            // Only a subtype whose part before the first '.' is "S71200" selects the 1200 key.
            // Anything else, including a null target or subtype, selects the 1500 key.
            return m_ControllerTarget?.GetSubType()?.Split('.')[0] == "S71200"
                ? c_DataInformationIsConsistentForNew1200Container_bool
                : c_DataInformationIsConsistentForNew1500Container_bool;
        }

        private IDataHandler GetServerInterfaceDataHandler()
        {
            // Goes from the controller's config object through its working context to the DLC
            // manager, then asks the loaded DLC for an IDataHandler. A null config object or a DLC
            // that is not an IServiceProvider gives null.
            return
                ((((m_EvvazaBasicsFacade?.GetConfigObject(m_ControllerTarget))
                    ?.ConfigObject.EvvazaBasicsFacade.WorkingContext.DlcManager.Load(
                        c_IDataHandlerDlcId) as IServiceProvider)?.GetService(typeof(IDataHandler))) as IDataHandler);
        }

        /// <summary>
        /// Lays out an ES record as an 8-byte header, a relevance byte and the length-prefixed
        /// name. A zlib-compressed block follows with author, subtype, the description count and
        /// pairs, the node set and extension lengths, and then the raw node set and extension
        /// bytes. A non-ES record or an index below 11 gives an empty array.
        /// </summary>
        private byte[] CreateServerInterfaceDataRecord(IDataInformation dataInfo, int recordIndex)
        {
            if (dataInfo == null || dataInfo.GetData<string>(c_DataInformationType_str) != "ES" ||
                recordIndex < c_EsInitialRecordIndex)
            {
                return new byte[0];
            }

            using (var memoryStream = new MemoryStream())
            {
                // leaveOpen keeps memoryStream usable after the inner writers and the deflate
                // stream are disposed.
                using (var binWriter = new BinaryWriter(memoryStream, Encoding.UTF8, true))
                {
                    // Will write the ES-Header (which is unknown now and will definitely be corrected at the end of this method.)
                    binWriter.Write(new byte[8]);
                    binWriter.Write((byte) (dataInfo.GetData<bool>(c_DataInformationAsRelevant_bool) ? 1 : 0));
                    binWriter.Write(dataInfo.GetData<string>(c_DataInformationName_str));
                    // Disposing the deflate stream at the end of this block flushes all compressed
                    // bytes before the header is rewritten, so the length covers the whole block.
                    using (var zlibStreamWrapper =
                        new ZlibDeflateStream(memoryStream, CompressionMode.Compress, true))
                    {
                        using (var binWriterCompressedBlock =
                            new BinaryWriter(zlibStreamWrapper, Encoding.UTF8, true))
                        {
                            binWriterCompressedBlock.Write(dataInfo
                                .GetData<string>(c_DataInformationAuthor_str));

                            binWriterCompressedBlock.Write(
                                dataInfo.GetData<string>(c_DataInformationSubtype_str));

                            var descriptions =
                                dataInfo.GetData<List<KeyValuePair<string, string>>>(
                                    c_DataInformationDescriptions_KvpList);
                            // Count is written first so a reader knows how many key/value string
                            // pairs follow; it is 0 when the list is absent.
                            binWriterCompressedBlock.Write((uint) (descriptions?.Count ?? 0));
                            if (descriptions != null)
                            {
                                foreach (var description in descriptions)
                                {
                                    binWriterCompressedBlock.Write(description.Key);
                                    binWriterCompressedBlock.Write(description.Value);
                                }
                            }

                            var nodeSetData = dataInfo.GetData<byte[]>(c_DataInformationData_bytes);
                            // Both lengths are written before either byte block, so a reader can
                            // split the data that follows.
                            binWriterCompressedBlock.Write(nodeSetData.Length);

                            var extensionData = dataInfo.GetData<byte[]>(c_ExtensionInformationData_bytes);
                            binWriterCompressedBlock.Write(extensionData.Length);
                            if (nodeSetData.Length != 0)
                            {
                                // Written straight to the deflate stream after the lengths;
                                // BinaryWriter does not hold back bytes, so the order in the
                                // compressed block stays as written.
                                zlibStreamWrapper.Write(nodeSetData, 0, nodeSetData.Length);
                            }

                            if (extensionData.Length != 0)
                            {
                                zlibStreamWrapper.Write(extensionData, 0, extensionData.Length);
                            }
                        }
                    }

                    // Writes the ES-Header (it is not the same as the one recieved as an input in this instance.)
                    memoryStream.Position = 0;
                    // Length excludes the 8 header bytes. Example: a 120-byte record stores 112.
                    binWriter.Write(GetEsHeader((ushort) recordIndex, binWriter.BaseStream.Length - 8));
                }

                // ToArray returns the whole stream regardless of Position, so the rewritten header
                // and the rest are both included.
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Checks the encoded AS record and the data mapping against their KiB limits and keeps
        /// each in its member buffer. The out value is the sum of both buffer lengths. A non-AS
        /// record or an index other than 10 succeeds with size 0.
        /// </summary>
        private bool TryGetEncodedASDataRecordAndDataMapping(IConfigObject opcUaConfigObject,
            IDataInformation dataInfo,
            int recordIndex,
            out int asRecordAndDataMappingSize)
        {
            if (dataInfo == null || dataInfo.GetData<string>(c_DataInformationType_str) != "AS" ||
                recordIndex != c_EncodedRecordIndex)
            {
                asRecordAndDataMappingSize = 0;
                return true;
            }

            // Both limits default to 0 KiB, so without the attributes any non-empty AS record
            // fails the size check.
            var maxDataMappingSize = opcUaConfigObject.AttributeAccess.GetAnyAttribute(
                "OpcUaMaxMappingSizeDetermination",
                new AttributeAccessCode(), 0u);
            var maxModelSize = opcUaConfigObject.AttributeAccess.GetAnyAttribute(
                "MaxModelSizeDetermination", new AttributeAccessCode(), 0u);

            var encodedAsData = dataInfo.GetData<byte[]>(c_DataInformationData_bytes);
            // Example: MaxModelSizeDetermination = 512 allows up to 524,288 bytes. A null array
            // compares as false and passes.
            if (encodedAsData?.Length > (long) (maxModelSize) * 1024)
            {
                LogCommonMessage(c_OPCUACOMPILE_MAX_ASM_SIZE_EXCEEDED_ID, maxModelSize);
                asRecordAndDataMappingSize = 0;
                return false;
            }

            // Records of 32 bytes or fewer leave the previous buffer, initially 32 zero bytes, in
            // place.
            if ((encodedAsData?.Length ?? 0) > c_EmptyRid)
            {
                m_ASRecord_Bytes = encodedAsData;
            }


            var dataMapping = dataInfo.GetData<byte[]>(c_DataMapping_bytes);
            if (dataMapping?.Length > (long) maxDataMappingSize * 1024)
            {
                LogCommonMessage(c_OPCUACOMPILE_MAX_DATAMAPPING_SIZE_EXCEEDED_ID, maxDataMappingSize);
                asRecordAndDataMappingSize = 0;
                return false;
            }

            if ((dataMapping?.Length ?? 0) > c_EmptyRid)
            {
                m_DataMapping_Bytes = dataMapping;
            }

            // Uses the member buffers, so a short record still counts the 32 bytes of the buffer
            // it left in place.
            asRecordAndDataMappingSize = m_ASRecord_Bytes.Length + m_DataMapping_Bytes.Length;
            return true;
        }

        /// <summary>
        /// Header bytes 0–1 hold the type and bytes 2–5 the low 32 bits of the length, both written
        /// most significant byte first from BitConverter's little-endian output. Bytes 6–7 hold
        /// version 1.0. Example: type 11 and length 112 give 00 0B 00 00 00 70 01 00.
        /// </summary>
        private byte[] GetEsHeader(ushort headerType, long blockDataLength)
        {
            var esHeader = new byte[8];

            var headerTypeBytes = BitConverter.GetBytes(headerType);
            esHeader[0] = headerTypeBytes[1];
            esHeader[1] = headerTypeBytes[0];

            var blockDataLengthBytes = BitConverter.GetBytes(blockDataLength);
            esHeader[2] = blockDataLengthBytes[3];
            esHeader[3] = blockDataLengthBytes[2];
            esHeader[4] = blockDataLengthBytes[1];
            esHeader[5] = blockDataLengthBytes[0];

            esHeader[6] = c_VersionHigh;
            esHeader[7] = c_VersionLow;

            return esHeader;
        }

        private bool CreateServerInterfaceItem(ICoreObject coreObject, int nextRid)
        {
            // Example: nextRid 48 gives a RID whose low half is 48.
            var compiledInterface = new CompiledServerInterface {RID = (uint) (s_RidPrefix + nextRid)};

            // Once created, the server asm have the same data record.
            if (!m_ASMCompiled)
            {
                // The flags are set even if the write below fails, so no later interface in this
                // instance gets the ASM.
                compiledInterface.ASMBinary = m_ASRecord_Bytes;
                m_ASMCompiled = true;
            }

            // Once created, the data mapping have the same data record.
            if (!m_DataMappingCompiled)
            {
                compiledInterface.DataMapping = m_DataMapping_Bytes;
                m_DataMappingCompiled = true;
            }

            // every interface has an ES data record
            compiledInterface.ESData = GetESRecord(coreObject);

            // The thumbprint is taken from the current ASM buffer for every interface, including
            // those that carry no ASM binary.
            compiledInterface.Thumbprint = GetHashFromData(m_ASRecord_Bytes);

            // Returns false when the interface lacks the server configuration or expando attribute
            // set, which stops the compile loop.
            return UpdateServerInterfaceCoreObject(compiledInterface, coreObject);
        }

        /// <summary>
        /// Loads the stored blob, replaces only the data mapping and writes it back. Returns false
        /// when no blob is stored or the write fails.
        /// </summary>
        private bool UpdateDataMapping(byte[] data, ICoreObject asmBinaryInterface)
        {
            CompiledServerInterface compiledInterface;
            if (GetCompiledServerInterface(asmBinaryInterface, out compiledInterface))
            {
                compiledInterface.DataMapping = data;
                return UpdateServerInterfaceCoreObject(compiledInterface, asmBinaryInterface);
            }

            return false;
        }

        /// <summary>
        /// Same as UpdateDataMapping, but replaces the ES data.
        /// </summary>
        private bool UpdateESData(byte[] data, ICoreObject asmBinaryInterface)
        {
            CompiledServerInterface compiledInterface;
            if (GetCompiledServerInterface(asmBinaryInterface, out compiledInterface))
            {
                compiledInterface.ESData = data;
                return UpdateServerInterfaceCoreObject(compiledInterface, asmBinaryInterface);
            }

            return false;
        }

        /// <summary>
        /// An interface without a fresh ES record gets an empty array instead of null.
        /// </summary>
        private byte[] GetESRecord(ICoreObject serverInterface)
        {
            if (serverInterface == null)
            {
                return new byte[0];
            }

            var id = serverInterface.Id.ToString();
            if (m_ESRecords.ContainsKey(id))
            {
                return m_ESRecords[id];
            }

            return new byte[0];
        }

        /// <summary>
        /// Takes the last 32 bytes of data. Example: a 100-byte array gives bytes 68 to 99. Input
        /// shorter than 32 bytes gives 32 zero bytes.
        /// </summary>
        private byte[] GetHashFromData(byte[] data)
        {
            var hashBytes = new byte[c_EmptyRid];
            if (data.Length < c_EmptyRid)
            {
                return hashBytes;
            }

            Array.Copy(data, data.Length - c_EmptyRid, hashBytes, 0, c_EmptyRid);
            return hashBytes;
        }

        private bool UpdateServerInterfaceCoreObject(CompiledServerInterface compiledInterface,
            ICoreObject serverInterface)
        {
            // The interface must carry the server configuration attribute set, though nothing is
            // read from it here.
            if (!(serverInterface.GetAttributeSet(typeof(IOpcUaServerConfigurationData)) is
                IOpcUaServerConfigurationData))
            {
                return false;
            }

            var opcUaExpandoData = serverInterface.GetAttributeSet(typeof(IOpcUaExpandoData))
                as IGenericAttributeSet;
            if (opcUaExpandoData == null)
            {
                return false;
            }

            // Replaces the whole stored blob; the parts not set on compiledInterface are not
            // merged from the old blob here.
            var blob = CreateCompiledCoreBlob(compiledInterface);
            opcUaExpandoData.SetAttribute(s_CompiledInterfaceBlobAttribute, blob);
            opcUaExpandoData.SetAttribute(s_LastCompiledAttribute, compiledInterface.LastCompiled);
            return true;
        }

        private CoreBlob CreateCompiledCoreBlob(CompiledServerInterface compiledInterface)
        {
            var coreBlob = new CoreBlob();
            // The write stream is disposed before the blob is returned, so the serialized data is
            // complete.
            using (var stream = coreBlob.GetStream(default(BlobMode), FileAccess.Write))
            {
                // The forced-rebuild flag from the base class is passed through to the serializer.
                compiledInterface.ToStream(stream, RebuildAllForced());
            }

            return coreBlob;
        }

        private bool GetCompiledServerInterface(ICoreObject serverInterface,
            out CompiledServerInterface serverInterfaceObject)
        {
            // Returns false with a null result when the expando set or the stored blob is missing.
            var opcUaExpandoData = serverInterface.GetAttributeSet(typeof(IOpcUaExpandoData))
                as IGenericAttributeSet;
            if (opcUaExpandoData == null)
            {
                serverInterfaceObject = null;
                return false;
            }

            var interfaceObject = GetCompiledServerInterface(opcUaExpandoData);
            if (interfaceObject == null)
            {
                serverInterfaceObject = null;
                return false;
            }

            serverInterfaceObject = interfaceObject;

            return true;
        }

        private CompiledServerInterface GetCompiledServerInterface(IGenericAttributeSet attrSet)
        {
            // A missing attribute, or one that is not a CoreBlob, gives null.
            var coreBlob = attrSet.GetAttribute(s_CompiledInterfaceBlobAttribute) as CoreBlob;
            return coreBlob != null ? GetServerInterfaceBlob(coreBlob) : null;
        }

        private CompiledServerInterface GetServerInterfaceBlob(CoreBlob coreBlob)
        {
            using (var stream = coreBlob.GetStream(default(BlobMode), FileAccess.Read))
            {
                // Deserializes through a read stream that is closed when the method returns.
                return CompiledServerInterface.ToObject(stream);
            }
        }
    }
}
