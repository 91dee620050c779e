/*
 * Wraps an OPC UA server instance from a parsed node set as an editable data node. It reports the
 * node's attributes as display text, stores a local-data mapping as an extension on the instance,
 * and checks that mapping. ConsistencyCheck is the main path: it clears the error flags, evaluates
 * the mapped path, checks that the target accepts struct, array or method mappings, and resolves
 * the path to a structure item or, failing that, a tag. It then compares data types, checks the
 * accessible and writable settings of the item and its data block, and runs product
 * consistency-check extensions for typed objects. The flags are read through
 * HasConsistencyCheckWarning and HasConsistencyCheckError and can be copied between nodes with
 * UpdateError. ReInitialize rebinds the node to a changed node set and patches the data type and
 * encoding ids in its cached node information.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Siemens.Automation.Archiving.Implementation;
using Siemens.Automation.Basics;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.APC;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.DataBaseEntry;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.ObjectFrame.Runtime;
using Siemens.Automation.ObjectFrame.Services.Interfaces;
using Siemens.Welrator.HwConfiguration.Itf.ServerInterface;
using Siemens.Welrator.OpcUa.Base.Builder;
using Siemens.Welrator.OpcUa.Base.Builder.WelratorInformationModel;
using Siemens.Welrator.OpcUa.Base.Codesys;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.Base.Types.Internal;
using Siemens.Welrator.OpcUa.BusinessLogic.ClientNodeSetChange;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaInformation;
using Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.Datatype;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.Datatype.Codesys.Attributes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.Datatype.Signature;
using Siemens.Welrator.OpcUa.BusinessLogic.Utils;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes.NodeSetHandlers;
using Siemens.Welrator.OpcUa.Resources;
using OpcUa.Itf.Interfaces.ClientExtension;
using OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension;
using OpcUa.Itf.Interfaces.PublicDomainObjects;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    internal class UaDataServerNode : UaDataNode
    {
        /// <summary>
        /// Set only by FindTag when a tag lookup succeeds.
        /// </summary>
        private IBLTag m_Tag;
        protected readonly IServiceFactory m_ServiceFactory;
        private readonly ILocalDataValidatorService m_DataValidatorService;
        private readonly IOpcUaPublicDomainObjectsFactory m_OpcUaPublicDomainObjectsFactory;
        /// <summary>
        /// Id of the server interface object in the object frame; used for service lookups, for
        /// finding the interface list handler and for tag and data block searches.
        /// </summary>
        protected readonly string m_ConfigurationObjectId;
        /// <summary>
        /// Data type text of whatever the mapping last resolved to, whether a structure item or a
        /// tag; DataBlockDataType returns it unchanged, so it is null until a lookup succeeds.
        /// </summary>
        private string m_DataTypeOfStructuredItem;
        /// <summary>
        /// Exact browse name that marks the input-argument variable of a method; any other argument
        /// variable is treated as output.
        /// </summary>
        protected const string s_InputArguments = "InputArguments";
        /// <summary>
        /// Search key that replaces InputArguments in GetSearchKey, because the data names of
        /// argument nodes end with the method's name.
        /// </summary>
        private const string s_Inputs = "Inputs";
        protected const string s_OutputArguments = "OutputArguments";
        private const string s_Outputs = "Outputs";

        /// <summary>
        /// BaseName strips this suffix, matched case-insensitively, from method mappings before
        /// they are looked up.
        /// </summary>
        private const string s_MethodSuffix = ".Method";
        private const string s_ErrorMarker = " X";
        /// <summary>
        /// Extension key used when unregistering the local-data extension of a variable, and also
        /// when registering it.
        /// </summary>
        private const int m_ExtensionKeyForVariable = 16;
        /// <summary>
        /// Extension key used when unregistering the local-data extension of a method; registering
        /// a method goes through an overload without a key.
        /// </summary>
        private const int m_ExtensionKeyForMethods = 17;
        /// <summary>
        /// Placeholder text returned by GetPropertyValue when an attribute does not apply to this
        /// kind of node or has no information behind it.
        /// </summary>
        protected const string m_FillValue = "- - -";
        /// <summary>
        /// Raw extension data read from the instance at construction; the second constructor also
        /// copies it into LocalData for variables.
        /// </summary>
        protected string m_LocalPathOfStructuredItem;
        private IStructureItemParserService m_StructureItemParserService;

        /// <summary>
        /// Built once per constructor from UaServerInstance and NodeType; the first constructor
        /// leaves it null, so attribute lookups that read it need one of the other constructors.
        /// </summary>
        protected UaNodeInformation NodeInformation { set; get; }

        /// <summary>
        /// Typed view of the inherited instance; it is null when no instance is bound.
        /// </summary>
        protected UaInstance UaServerInstance
        {
            get { return UaInstance as UaInstance; }
        }

        public bool IsStruct { set; get; }

        public bool IsArray { set; get; }

        /// <summary>
        /// An explicitly set parser service wins; otherwise the getter asks the service factory
        /// again on each read. The constructors set it from the factory, so the fallback only
        /// matters once it has been set to null.
        /// </summary>
        public IStructureItemParserService StructureItemParserService
        {
            get
            {
                return m_StructureItemParserService ?? m_ServiceFactory?.GetService<IStructureItemParserService>();
            }
            set { m_StructureItemParserService = value; }
        }

       /// <summary>
       /// Starts as an OK result and is reset to OK by ClearErrorFlags; extension results are
       /// combined into it during ConsistencyCheck.
       /// </summary>
       public OpcUaNodeConsistencyCheckResult ExtensionPointConsistencyCheckResult { get; protected set; } =
            OpcUaNodeConsistencyCheckResult.OkResult();

        /// <summary>
        /// Builds a node with no instance or node set behind it. NodeInformation stays null and
        /// HasChildren keeps its default of false.
        /// </summary>
        public UaDataServerNode(
            IDataNode dataNode,
            [NotNull] IServiceFactory serviceFactory,
            [NotNull] string configurationObjectId,
            IDataNode parent) : base(null, null)
        {
            // A missing factory is rejected at once, because every service this node uses comes
            // from it.
            if (serviceFactory == null)
            {
                throw new Exception("Servicefactory must not be null !");
            }

            UaInstance = null;
            m_ConfigurationObjectId = configurationObjectId;
            m_ServiceFactory = serviceFactory;
            StructureItemParserService = serviceFactory.GetService<IStructureItemParserService>();
            m_DataValidatorService = serviceFactory.GetService<ILocalDataValidatorService>();
            m_OpcUaPublicDomainObjectsFactory = serviceFactory.GetService<IOpcUaPublicDomainObjectsFactory>();
            HasTypeError = false;
            HasLocalDataError = false;
            ErrorType = ErrorTypeConsistencyCheck.NoError;
        }

        /// <summary>
        /// Builds a node around a node-set instance. The steps run in a fixed order: flags are set
        /// from the variable or method, local data is evaluated, then NodeInformation is created
        /// from the NodeType chosen so far, and finally ResolveNodeType replaces NodeType with the
        /// information's display string.
        /// </summary>
        public UaDataServerNode(UaNodeSet uaNodeSet, UaInstance uaInstance,
            [NotNull] IServiceFactory serviceFactory,
            [NotNull] string configurationObjectId, IDataNode parent = null) : base(uaNodeSet, uaInstance)
        {
            if (serviceFactory == null)
            {
                throw new Exception("Servicefactory must not be null !");
            }

            UaInstance = uaInstance;
            m_ConfigurationObjectId = configurationObjectId;
            m_ServiceFactory = serviceFactory;
            StructureItemParserService = serviceFactory.GetService<IStructureItemParserService>();
            m_DataValidatorService = serviceFactory.GetService<ILocalDataValidatorService>();
            m_OpcUaPublicDomainObjectsFactory = serviceFactory.GetService<IOpcUaPublicDomainObjectsFactory>();
            HasTypeError = false;
            HasLocalDataError = false;
            IsArray = false;
            ErrorType = ErrorTypeConsistencyCheck.NoError;
            var uaVariable = uaInstance as UaVariable;
            // Defaults to the instance's own child flag; argument variables override it below with
            // their argument count.
            HasChildren = uaInstance?.HasChild ?? false;

            if (uaVariable != null)
            {
                // An argument variable has children when it holds at least one argument; for
                // example, a method with two inputs gives the InputArguments variable HasChildren
                // true.
                if (uaVariable.IsArgument)
                {
                    HasChildren = uaVariable.Arguments.Count > 0;
                    // Ordinal comparison, so only the exact name InputArguments counts as input;
                    // every other argument variable, whatever its browse name, is marked as
                    // output.
                    var isInputArgument = string.CompareOrdinal(uaVariable.BrowseName.Name, s_InputArguments) == 0;
                    IsInputArgument = isInputArgument;
                    IsOutputArgument = !isInputArgument;
                    WelratorDataType = "Argument";
                }
                else
                    WelratorDataType = uaVariable.WelratorTypeDisplayStr;

                IsArray = uaVariable.IsArray;
                ValueRank = uaVariable.ValueRank;

                if (uaVariable.WelratorExtensionInformation != null)
                {
                    // The mapping text stored in the instance's local-data extension becomes both
                    // the displayed LocalData and the raw local path; it is null when the
                    // extension has no local-data entry.
                    LocalData = m_LocalPathOfStructuredItem = uaVariable.GetLocalDataExtension()?.ExtensionData;

                    // A non-empty node type string from the base class replaces NodeType before
                    // the node information is created from it.
                    if (!string.IsNullOrEmpty(WelratorNodeTypeStr))
                    {
                        NodeType = WelratorNodeTypeStr;
                    }
                }
            }
            else
            {
                // For methods, only the raw local path is taken from the extension; LocalData is
                // not set here.
                var uaMethod = UaInstance as UaMethod;
                if (uaMethod != null)
                    m_LocalPathOfStructuredItem = uaMethod?.GetLocalDataExtension()?.ExtensionData;
            }

            // A missing instance or data type counts as not a structure.
            IsStruct = uaInstance?.DataType?.IsStructure ?? false;

            IsValid = true;
            // Evaluates local data only when an instance is bound, so the mapped path is known
            // before the node information is built.
            Initialize();

            NodeInformation = UaNodeInformationFactory.Create(UaServerInstance, NodeType);
            ResolveNodeType();
        }

        /// <summary>
        /// Variant that also records the core object id. It sets only the array and structure flags
        /// from the instance; LocalData, the argument flags and IsValid are left at their defaults.
        /// </summary>
        public UaDataServerNode(UaNodeSet uaNodeSet, UaInstance uaInstance,
            [NotNull] IServiceFactory serviceFactory,
            [NotNull] string configurationObjectId, IDataNode parent, string coreObjectId) : base(uaNodeSet, uaInstance)
        {
            if (serviceFactory == null)
            {
                throw new Exception("Servicefactory must not be null !");
            }

            UaInstance = uaInstance;
            m_CoreObjectId = coreObjectId;
            m_ConfigurationObjectId = configurationObjectId;
            m_ServiceFactory = serviceFactory;
            StructureItemParserService = serviceFactory.GetService<IStructureItemParserService>();
            m_DataValidatorService = serviceFactory.GetService<ILocalDataValidatorService>();
            m_OpcUaPublicDomainObjectsFactory = serviceFactory.GetService<IOpcUaPublicDomainObjectsFactory>();
            HasTypeError = false;
            HasLocalDataError = false;
            IsArray = false;
            ErrorType = ErrorTypeConsistencyCheck.NoError;
            var uaVariable = uaInstance as UaVariable;

            if (uaVariable != null)
            {
                IsArray = uaVariable.IsArray;
            }

            IsStruct = uaInstance?.DataType?.IsStructure ?? false;

            Initialize();

            NodeInformation = UaNodeInformationFactory.Create(UaServerInstance, NodeType);
            ResolveNodeType();
        }

        /// <summary>
        /// Answers attribute queries for display. Attributes not handled here, and the name
        /// attributes of nodes that are not missing references, fall through to the base class.
        /// </summary>
        public override string GetPropertyValue(string attribute)
        {
            switch (attribute)
            {
                case "BrowseName":
                case "NodeName":
                    // A node whose instance is a missing reference shows a localized placeholder
                    // name instead of its browse name.
                    if (IsMissingReference)
                    {
                        return new MultiLanguageString("ServerInterfaceMissingReferenceNodeName", typeof(Resources.Feedback)).ToString();
                    }
                    break;

                case "LocalData":
                    return LocalData;

                // Answers with the node class held in NodeInformation, converted to text.
                case "DataType":
                    {
                        var uaNodeInformation = NodeInformation;
                        var nodeClass = uaNodeInformation.NodeClass;
                        return nodeClass.ToString();
                    }

                case "WriteMask":
                    {
                        var uaNodeInformation = NodeInformation;
                        var writeMaskT = uaNodeInformation.WriteMask;
                        return writeMaskT.ToString();
                    }

                case "ValueRank":
                    {
                        // Variables, structures, arrays and tags take the value rank from their
                        // node information (variable or data type information). Other nodes, and
                        // nodes whose information is of another kind, use the ValueRank stored on
                        // this node.
                        if (IsVariable || IsStruct || IsArray || IsTag)
                        {
                            if (NodeInformation is UaVariableInformation variableInformation)
                                return variableInformation.ValueRank.ToString();

                            if (NodeInformation is UaDataTypeInformation dataTypeInformation)
                                return dataTypeInformation.ValueRank.ToString();
                        }

                        return ValueRank.ToString();
                    }

                case "ArrayDimension":
                    {
                        // Variable-like nodes without variable information show the placeholder;
                        // the other nodes show the placeholder when no dimensions are set.
                        if (IsVariable || IsStruct || IsArray || IsTag)
                        {
                            var variableInformation = NodeInformation as UaVariableInformation;
                            return variableInformation?.DisplayArrayDimensionString() ?? m_FillValue;
                        }
                        else
                        {
                            if (ArrayDimensions == null)
                                return m_FillValue;
                            return ArrayDimensions.ToString();
                        }
                    }

                case "AccessLevel":
                    {
                        if (IsVariable || IsStruct || IsArray || IsTag)
                        {
                            var canRead = false;
                            var canWrite = false;
                            if (NodeInformation is UaVariableInformation variableInformation)
                            {
                                var accessLevel = variableInformation.AccessLevel;
                                // Bit 1 of the access level allows reading and bit 2 allows
                                // writing. For example, level 3 gives "RD/WR", level 1 gives "RD",
                                // level 2 gives "WR" and level 0 gives the placeholder.
                                canRead = ((accessLevel & 1u) == 1u);
                                canWrite = ((accessLevel & 2u) == 2u);
                            }

                            if (canRead && canWrite)
                                return "RD/WR";

                            return canRead ? "RD" : (canWrite ? "WR" : m_FillValue);
                        }
                        else
                        {
                            return m_FillValue;
                        }
                    }

                // The raw access level as a number, for any node whose information is variable
                // information, whatever the node flags say.
                case "AccessLevelInt":
                    {
                        if (NodeInformation is UaVariableInformation variableInformation)
                        {
                            return variableInformation.AccessLevel.ToString();
                        }
                        else
                        {
                            return m_FillValue;
                        }
                    }

                case "MinSamplingInterval":
                    {
                        if (NodeInformation is UaVariableInformation variableInformation)
                        {
                            return variableInformation.MinimumSamplingInterval.ToString();
                        }
                        else
                        {
                            return m_FillValue;
                        }
                    }

                case "EventNotifier":
                    {
                        // Only objects with object information report an event notifier; every
                        // other node gets the placeholder.
                        if (IsObject)
                        {
                            if (NodeInformation is UaObjectInformation objectInformation)
                                return objectInformation.EventNotifier.ToString();
                        }
                        return m_FillValue;
                    }

                case "DataBlockDataType":
                    return DataBlockDataType;

                default:
                    break;
            }

            return base.GetPropertyValue(attribute);
        }

        /// <summary>
        /// Setting LocalData rewrites the mapping extension on the instance and then asks the
        /// interface list service to persist the interface extensions. Other attributes go to the
        /// base class.
        /// </summary>
        public override void SetPropertyValue(string attribute, object value)
        {
            if (attribute == "LocalData")
            {
                SetLocalDataMapping(value as string);

                IServerInterfaceListNodeService service = m_ServiceFactory.GetService<IServerInterfaceListNodeService>();
                // If no interface list handler exists for this configuration object, the new
                // mapping lives only in the node set and nothing is stored.
                IInterfaceListHandler IListHandler = service.TryFindSimaticList(m_ConfigurationObjectId);
                if (IListHandler == null)
                    return;

                service?.TryStoreInterfaceExtensions(IListHandler);
            }
            else
            {
                base.SetPropertyValue(attribute, value);
            }
        }

        /// <summary>
        /// Set when the target reports that structure or array mappings are errors; this flag, the
        /// method one below and an extension error are what make HasConsistencyCheckError true.
        /// </summary>
        public bool HasStructMappingNotSupportedError { get; protected set; }
        public bool HasMethodMappingNotSupportedError { get; protected set; }

        /// <summary>
        /// Set when the mapped path resolves to neither a structure item nor a tag, or when the tag
        /// lookup fails.
        /// </summary>
        public bool HasLocalDataError { get; protected set; }
        public bool HasTypeError { get; protected set; }
        public bool HasHmiOpcUaAccessibleError { get; protected set; }
        public bool HasHmiOpcUaWritableError { get; protected set; }
   
        public bool HasDbOpcUaAccessibleError { get; set; }
 
        public bool HasDbWritableError { get; set; }

        public bool HasConsistencyCheckWarningOrError =>
            HasConsistencyCheckWarning || HasConsistencyCheckError;

        /// <summary>
        /// Type mismatches, unresolved mappings, access-setting problems and an extension warning
        /// count as warnings; the flags are set during ConsistencyCheck.
        /// </summary>
        public bool HasConsistencyCheckWarning => HasTypeError 
                                                  || HasLocalDataError 
                                                  || HasDbOpcUaAccessibleError 
                                                  || HasDbWritableError 
                                                  || HasHmiOpcUaAccessibleError
                                                  || HasHmiOpcUaWritableError
                                                  || ExtensionPointConsistencyCheckResult.CheckState == OpcUaCheckState.CheckWarning;

        /// <summary>
        /// Unsupported struct, array or method mappings and an extension error count as errors.
        /// </summary>
        public bool HasConsistencyCheckError => HasStructMappingNotSupportedError 
                                                || HasMethodMappingNotSupportedError 
                                                || ExtensionPointConsistencyCheckResult.CheckState == OpcUaCheckState.CheckError;

        /// <summary>
        /// False when no instance is bound.
        /// </summary>
        public bool IsMissingReference => UaServerInstance != null && UaServerInstance.IsMissingReference;

        public string ConfigurationObjectId { get { return m_ConfigurationObjectId; } }

        public ErrorTypeConsistencyCheck ErrorType { get; private set; }

        public IStructureItem StructuredItem { get; private set; }

        public IStructureRoot DataBlock { get; protected set; }

        public override string CoreObjectId { get { return m_CoreObjectId; } }

        protected bool IsInternalNode { get; set; }

        /// <summary>
        /// Clears ErrorType and the flags listed below. Unlike ClearErrorFlags, it leaves
        /// ExtensionPointConsistencyCheckResult untouched.
        /// </summary>
        public void ResetError()
        {
            ErrorType = ErrorTypeConsistencyCheck.NoError;
            HasTypeError = false;
            HasLocalDataError = false;
            HasDbOpcUaAccessibleError = false;
            HasHmiOpcUaAccessibleError = false;
            HasHmiOpcUaWritableError = false;
            HasStructMappingNotSupportedError = false;
            HasMethodMappingNotSupportedError = false;
        }

        /// <summary>
        /// Copies the check outcome of another node for the same instance into this one, including
        /// the resolved structure item and the extension result, so the results carry over without
        /// checking again.
        /// </summary>
        public void UpdateError([NotNull] UaDataServerNode node)
        {
            ErrorType = node.ErrorType;
            StructuredItem = node.StructuredItem;
            HasTypeError = node.HasTypeError;
            HasLocalDataError = node.HasLocalDataError;
            HasDbOpcUaAccessibleError = node.HasDbOpcUaAccessibleError;
            HasHmiOpcUaAccessibleError = node.HasHmiOpcUaAccessibleError;
            HasHmiOpcUaWritableError = node.HasHmiOpcUaWritableError;
            HasStructMappingNotSupportedError = node.HasStructMappingNotSupportedError;
            HasMethodMappingNotSupportedError = node.HasMethodMappingNotSupportedError;
            ExtensionPointConsistencyCheckResult = node.ExtensionPointConsistencyCheckResult;
        }

        /// <summary>
        /// Local data can be set only on plain variables and methods: arguments, internal nodes,
        /// objects, folders and nodes of a reference namespace interface are excluded. The
        /// namespace test looks up the configuration object through a service on every read.
        /// </summary>
        public override bool AllowsSettingLocalData => !IsInputArgument && !IsOutputArgument && !IsInternalNode && !IsObject && !IsFolder && !IsReferenceNamespace();

        public bool IsReferenceNamespace()
        {
            IObjectFrameNavigationService objectFrameNavigationService = m_ServiceFactory?.GetService<IObjectFrameNavigationService>();
            // Any missing service or object along this lookup makes the method return false.
            ICoreObject serverInterfaceObject = objectFrameNavigationService?.LookupCoreObject(m_ConfigurationObjectId);

            if (serverInterfaceObject?.GetSubType() == "OpcUa.ReferenceNamespace")
            {
                return true;
            }

            return false;
        }

        public virtual void SetLocalDataMapping(string value)
        {
            SetExtension(value);
        }

     
        /// <summary>
        /// Runs the full mapping check for this node and leaves the results in the error flags.
        /// Nodes without an instance are skipped. A node whose evaluated path is empty is unmapped
        /// and ends with cleared flags. If the target or feature service is missing, the check
        /// stops with no flag set.
        /// </summary>
        public virtual void ConsistencyCheck(ICoreObject target, IOpcUaFeatureService featureService,
            OpcUaModelState opcUaModelState)
        {
            if (UaInstance == null)
                return;

            // Clearing first matters because the check methods below only ever set flags; without
            // this, errors from an earlier run would remain.
            ClearErrorFlags();

            EvaluateLocalDataImpl();

            if (string.IsNullOrEmpty(m_PathOfStructuredItem))
                return;

            if (!ValidateNodeCanBeMapped(target, featureService))
                return;

            if (m_PathOfStructuredItem.Contains("GlobalUdtInstance"))
            {
                System.Diagnostics.Debugger.Log(0, "cc", "xx");
            }

            // Sets HasLocalDataError when the path does not resolve to a structure item; otherwise
            // it records the item and compares data types.
            var structureItem = FindStructureItemByServiceAndCheckDataType(m_PathOfStructuredItem);
         
            // Runs even when no structure item was found; in that case only the node's own access
            // level is consulted and no flag can be set.
            CheckOpcUaAccessibleForMappedElements(structureItem);

            // When an extension reports a warning or error, the tag fallback below is not
            // attempted.
            if (!CallConsistencyCheckExtensions(opcUaModelState))
                return;

            if (structureItem != null)
                return;

            // No StructureItem found, maybe it is an tag
            // Then Path of structuredItem is set to tag name
            FindTagAndCheckDataType(m_PathOfStructuredItem);
        }

        /// <summary>
        /// Extensions run only for objects that have a type definition. The method returns true
        /// only while the combined extension result is still OK, which is also the case when no
        /// extension ran.
        /// </summary>
        protected bool CallConsistencyCheckExtensions(OpcUaModelState opcUaModelState)
        {
            if (UaInstance is UaObject uaObject && uaObject.TypeDefinitionRef != null)
                CallConsistencyCheckExtensionsAndIntegrateResults(opcUaModelState, uaObject);
      
            return ExtensionPointConsistencyCheckResult.CheckState == OpcUaCheckState.CheckOk;
        }

        private void CallConsistencyCheckExtensionsAndIntegrateResults(OpcUaModelState opcUaModelState, UaObject uaObject)
        {
            // Looks up the interface object without null checks; a missing factory service or
            // object throws here.
            var interfaceObject = m_ServiceFactory.GetService<IObjectFrameNavigationService>()
                .LookupCoreObject(m_ConfigurationObjectId);

            var serverInterfaceProperties =
                OpcUaServerInterfacePropertiesCollection.PoolInterfaces(
                    OpcUaServerInterfaceProperties.From(interfaceObject.GetName(), m_ConfigurationObjectId));

            var productExtensions = m_ServiceFactory.GetService<IEnumerable<IOpcUaProductExtensions>>();
            // The object's type and all its supertypes outside namespace 0; an extension applies
            // to this object if any of its filter types is in this set.
            var allTypesOfObject = new HashSet<NodeId>(
                GetAllObjectTypesWithParents(
                        uaObject.TypeDefinitionRef.RefNodeId,
                        uaObject.ParentNodeSet)
                    .Select(t => t.NodeId));

            // Each product extension is asked for its check extension for the interface's target,
            // keyed by the target's id as text.
            foreach (var consistencyCheckExtension in productExtensions.Select(t =>
                         t.GetOpcUaServerConsistencyCheckExtension(interfaceObject.GetTarget().Id.ToString())))
            {
                TryCallConsistencyCheckExtensionAndIntegrateItsResult(opcUaModelState, uaObject,
                    consistencyCheckExtension,
                    allTypesOfObject, serverInterfaceProperties);
            }
        }

        private void TryCallConsistencyCheckExtensionAndIntegrateItsResult(OpcUaModelState opcUaModelState,
            UaObject uaObject, IOpcUaServerConsistencyCheckExtension consistencyCheckExtension,
            HashSet<NodeId> allTypesOfObject, OpcUaServerInterfacePropertiesCollection serverInterfacePropertiesCollection)
        {
            // The starting state passed to extensions reflects the flags this node already has,
            // with error taking precedence over warning.
            var state = HasConsistencyCheckError
                ? OpcUaCheckState.CheckError
                : (HasConsistencyCheckWarning
                    ? OpcUaCheckState.CheckWarning
                    : OpcUaCheckState.CheckOk);
            foreach (var typeIdentifier in consistencyCheckExtension.ObjectTypeIdentifiersFilter)
            {
                // Filter identifiers that cannot be turned into a node id in this node set, or
                // that are not among the object's types, are skipped.
                if (!m_OpcUaPublicDomainObjectsFactory.TryCreateNodeId(typeIdentifier, uaObject.ParentNodeSet,
                        out var nodeId) || !allTypesOfObject.Contains(nodeId))
                    continue;

                // The object handed to extensions is created with a recorder that allows no
                // changes, so extensions can inspect it but not change the node set.
                if (!m_OpcUaPublicDomainObjectsFactory.TryCreateOpcUaNode<IOpcUaObject>(uaObject,
                        serverInterfacePropertiesCollection, uaObject.ParentNodeSet, new NoChangesAllowedChangeRecorder(),
                        out var opcUaObject))
                    continue;
               
                ExtensionPointConsistencyCheckResult = OpcUaNodeConsistencyCheckResult.Combine(
                    ExtensionPointConsistencyCheckResult,
                    consistencyCheckExtension.CheckConsistency(state,
                        opcUaObject,
                        opcUaModelState));

                // The state passed to the next matching filter entry is raised to the combined
                // result whenever that is higher, so later checks see earlier findings.
                state = ExtensionPointConsistencyCheckResult.CheckState > state
                    ? ExtensionPointConsistencyCheckResult.CheckState
                    : state;
            }
        }

        protected void SetUaInstance(UaInstance instance)
        {
        }

        /// <summary>
        /// Re-evaluates the local data and returns the path it produced.
        /// </summary>
        protected virtual string EvaulateLocalData()
        {
            EvaluateLocalDataImpl();
            return m_PathOfStructuredItem;
        }

        /// <summary>
        /// Returns null and sets HasLocalDataError when the service finds nothing; otherwise the
        /// item also gets its data type compared with this node.
        /// </summary>
        protected IStructureItem FindStructureItemByServiceAndCheckDataType(string itemToFind)
        {
            var structureItem = FindStructureItemByService(itemToFind);
            if (structureItem == null)
            {
                HasLocalDataError = true;
                return null;
            }

            SetupPropertyValuesAndDoADataTypeCheck(structureItem);

            return structureItem;
        }

        /// <summary>
        /// Fallback for mappings that name a tag. On success the stored path becomes the tag's name
        /// and its data type name becomes the reported data type. A mismatch sets HasTypeError; the
        /// error kind returned by the validator is not stored in ErrorType here.
        /// </summary>
        protected void FindTagAndCheckDataType(string itemToFind)
        {
            IBLTag blTag;
            FindTag(itemToFind, out blTag);
            if (blTag == null)
            {
                HasLocalDataError = true;
                return;
            }

            m_PathOfStructuredItem = blTag.Name;
            m_DataTypeOfStructuredItem = blTag.DataTypeName;

            ErrorTypeConsistencyCheck err;
            if (m_DataValidatorService.IsDataTypeFromNodeAndTagTheSame(blTag, this,
                out err))
                return;

            HasTypeError = true;
        }

        /// <summary>
        /// Returns the data block behind a structure item. If the item's root is itself a data
        /// block, the root is returned. Otherwise the block name is taken from the quoted part of
        /// LocalData and looked up by name. The result is null for a missing item or root core
        /// object, an empty configuration id, or no quoted block name.
        /// </summary>
        protected IStructureRoot TryFindDataBlock(IStructureItem structureItem)
        {
            var coreObject = structureItem?.Root?.GetCoreObject();
            if (coreObject == null)
            {
                return null;
            }
          
            if (string.IsNullOrEmpty(m_ConfigurationObjectId))
            {
                return null;
            }

            if (coreObject?.IsDatablock() == true)
            {
                return structureItem.Root;
            }

            var structureItemParserService =
                StructureItemParserService ??
                m_ServiceFactory?.GetService<IStructureItemParserService>();

            // LocalData is read here, so it must be set once the earlier checks have passed.
            var blockName = GetDataBlockName();
            if (string.IsNullOrEmpty(blockName))
            {
                return null;
            }

            return structureItemParserService?.FindDataBlockByName(m_ConfigurationObjectId,
                blockName) as IStructureRoot;
        }

        /// <summary>
        /// A null item counts as passing. The four checks below only set their flag on failure and
        /// never clear it, and they return false so the caller can stop at the first problem.
        /// </summary>
        protected bool CheckIfDbIsOpcUaAccessible(IStructureItem parentStructureItem)
        {
            if (parentStructureItem != null)
            {
                if (!parentStructureItem.IsHmiAccessible())
                {
                    HasDbOpcUaAccessibleError = true;
                    return false;
                }
            }

            return true;
        }

        protected bool CheckIfDbIsWritable(IStructureItem parentStructureItem)
        {
            if (parentStructureItem != null)
            {
                if (!parentStructureItem.IsHmiWritable())
                {
                    HasDbWritableError = true;
                    return false;
                }
            }

            return true;
        }

        protected bool CheckIfOpcUaAccessibleIsChecked(IStructureItem structureItem)
        {
            if (structureItem != null)
            {
                if (!structureItem.IsHmiAccessible())
                {
                    HasHmiOpcUaAccessibleError = true;
                    return false;
                }
            }

            return true;
        }

        protected bool CheckIfOpcUaWritableIsChecked(IStructureItem structureItem)
        {
            if (structureItem != null)
            {
                if (!structureItem.IsHmiWritable())
                {
                    HasHmiOpcUaWritableError = true;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns every error flag and the extension result to the no-error state at the start of
        /// each ConsistencyCheck.
        /// </summary>
        protected void ClearErrorFlags()
        {
            HasTypeError = false;
            HasLocalDataError = false;
            HasDbOpcUaAccessibleError = false;
            HasDbWritableError = false;
            HasHmiOpcUaAccessibleError = false;
            HasHmiOpcUaWritableError = false;
            HasStructMappingNotSupportedError = false;
            HasMethodMappingNotSupportedError = false;
            ExtensionPointConsistencyCheckResult = OpcUaNodeConsistencyCheckResult.OkResult();
        }

        /// <summary>
        /// Checks, in order, that the data block is accessible, the item is accessible and, if the
        /// node's access level text contains WR, that the block and then the item are writable. It
        /// stops at the first failure, so at most one flag is set per call. Without a data block
        /// only the item's own settings are checked.
        /// </summary>
        protected void CheckOpcUaAccessibleForMappedElements(IStructureItem structuredItem)
        {
            DataBlock = TryFindDataBlock(structuredItem);
            if (DataBlock != null)
            {
                if (!CheckIfDbIsOpcUaAccessible(DataBlock))
                    return;

                if (!CheckIfOpcUaAccessibleIsChecked(structuredItem))
                    return;

                if (AccessLevel.Contains("WR"))
                {
                    if (!CheckIfDbIsWritable(DataBlock))
                        return;

                    CheckIfOpcUaWritableIsChecked(structuredItem);
                }
            }
            else
            {
                if (!CheckIfOpcUaAccessibleIsChecked(structuredItem))
                    return;

                if (AccessLevel.Contains("WR"))
                {
                    CheckIfOpcUaWritableIsChecked(structuredItem);
                }
            }
        }

        /// <summary>
        /// Returns true, if node can be mapped
        /// </summary>
        protected bool ValidateNodeCanBeMapped(ICoreObject target, IOpcUaFeatureService featureService)
        {
            // Without a target or feature service, mapping is refused with no flag set, so the
            // caller ends the check silently.
            if (target == null)
                return false;

            if (featureService == null)
                return false;

            if (IsStruct && featureService.IsFeatureSupported(target, OpcUaFeatures.Feature.ServerStructsAreError))
            {
                HasStructMappingNotSupportedError = true;
                return false;
            }

            // Arrays are governed by the same feature as structures and report the same
            // struct-mapping error.
            if (IsArray && featureService.IsFeatureSupported(target, OpcUaFeatures.Feature.ServerStructsAreError))
            {
                HasStructMappingNotSupportedError = true;
                return false;
            }

            if (IsMethod && featureService.IsFeatureSupported(target, OpcUaFeatures.Feature.ServerMethodsAreError))
            {
                HasMethodMappingNotSupportedError = true;
                return false;
            }

            return true;
        }

        public string DataBlockDataType => EvaluateDataBlockDataType();

        /// <summary>
        /// Walks lazily up the supertype chain from the given type. It stops at the first id that
        /// is not an object type in this node set, or whose type lies in namespace index 0, so
        /// standard base types are never included.
        /// </summary>
        private IEnumerable<UaObjectType> GetAllObjectTypesWithParents(NodeId refNodeId,
            UaNodeSet parserUaNodeSet)
        {
            var objectType = parserUaNodeSet.Lookup(refNodeId) as UaObjectType;
            if (objectType != null && objectType.NodeId.GlobalNSIndex != 0)
            {
                yield return objectType;
                foreach (var t in GetAllObjectTypesWithParents(objectType.SuperNodeId, parserUaNodeSet))
                {
                    yield return t;
                }
            }
        }

        /// <summary>
        ///     For arguments it is necessary to search for 'Inputs' instead of 'InputArguments',
        ///     because the dataname of an arguments node ends always with the name of the method not the name of the actual
        ///     argument node.
        /// </summary>
        private string GetSearchKey()
        {
            // For example, a node named OutputArguments searches for Outputs; any other name is
            // used unchanged.
            switch (NodeName)
            {
                case UaDataServerNode.s_InputArguments:
                    return UaDataServerNode.s_Inputs;

                case UaDataServerNode.s_OutputArguments:
                    return UaDataServerNode.s_Outputs;

                default:
                    return NodeName;
            }
        }

        /// <summary>
        /// Records the structure item as this node's mapping and compares data types. The path is
        /// filled from the item's quoted name path only when it is still empty. Objects skip the
        /// type comparison; for other nodes a mismatch stores the validator's error kind and sets
        /// HasTypeError.
        /// </summary>
        private void SetupPropertyValuesAndDoADataTypeCheck(IStructureItem structureItem)
        {
            StructuredItem = structureItem;

            if (string.IsNullOrEmpty(m_PathOfStructuredItem))
            {
                m_PathOfStructuredItem = structureItem.GetQuotedNamePath();
            }

            m_DataTypeOfStructuredItem = GetStringDataType(structureItem);

            ErrorTypeConsistencyCheck err;
            if (IsObject || m_DataValidatorService.IsDataTypeFromNodeAndStructureItemTheSame(structureItem, this,
                out err))
                return;

            ErrorType = err;
            HasTypeError = true;
        }

        /// <summary>
        /// Looks for this node's search key among the children of the parent node; it returns false
        /// when there is no parent, no parser service or no match.
        /// </summary>
        private bool ParseParentNode(IDataNode parent)
        {
            if (parent == null)
            {
                return false;
            }

            var key = GetSearchKey();
            var structureItemParserService = StructureItemParserService;
            if (structureItemParserService == null)
            {
                return false;
            }

            IStructureItem structureItem = null;
            structureItemParserService.TryFindStructureItemChildren(parent, key, ref structureItem);

            if (structureItem == null)
            {
                return false;
            }

            SetupPropertyValuesAndDoADataTypeCheck(structureItem);

            return true;
        }

        private void Initialize()
        {
            if (UaInstance == null)
            {
                return;
            }

            EvaluateLocalDataImpl();
        }

        /// <summary>
        /// Tries the node name as a structure item first and as a tag only if that fails.
        /// </summary>
        private void Initialize(IDataNode dataNode)
        {
            if (dataNode == null)
            {
                return;
            }

            if (FindStructureItemAndCheckDataType(NodeName) != null)
                return;

            FindTagAndCheckDataType(NodeName);
        }

        private static string GetOpcUaDataType(UaInstance uaInstance)
        {
            return LocalDataValidatorService.GetOpcUaDatatype(uaInstance);
        }

        /// <summary>
        /// The kind of type check reported by the validator is discarded; only the type text is
        /// kept.
        /// </summary>
        private static string GetStringDataType(IStructureItem structureItem)
        {
            LocalDataValidatorService.DataTypeToCheck dataTypeToCheck;
            return LocalDataValidatorService.GetStructureItemDataType(structureItem, out dataTypeToCheck);
        }

        /// <summary>
        /// Strips a trailing .Method from method mappings, ignoring case; for example,
        /// "Block.Run.Method" becomes "Block.Run". Variable mappings and empty input are returned
        /// unchanged.
        /// </summary>
        private string BaseName(string itemToFind)
        {
            if (!string.IsNullOrEmpty(itemToFind))
                if (IsMethod || UaInstance is UaMethod)
                {
                    {
                        if (itemToFind.EndsWith(UaDataServerNode.s_MethodSuffix,
                            StringComparison.InvariantCultureIgnoreCase))
                        {
                            itemToFind = itemToFind.Substring(0,
                                itemToFind.Length - UaDataServerNode.s_MethodSuffix.Length);
                        }
                    }
                }

            return itemToFind;
        }

        private IStructureItem FindStructureItemByService(string itemToFind)
        {
            var structureItemParserService = StructureItemParserService;

            if (structureItemParserService == null)
            {
                return null;
            }

            IStructureItem structuredItem = null;
            structureItemParserService.TryFindStructuredItemByService(m_ConfigurationObjectId, BaseName(itemToFind),
                ref structuredItem);

            return structuredItem;
        }

        /// <summary>
        /// Unlike the service lookup, this resolves the item by parsing; both lookups strip a
        /// method suffix first.
        /// </summary>
        private IStructureItem FindStructureItemByParsing(string itemToFind)
        {
            var structureItemParserService = StructureItemParserService;

            if (structureItemParserService == null)
            {
                return null;
            }

            IStructureItem structureItem = null;
            structureItemParserService.TryFindStructuredItemByParsing(m_ConfigurationObjectId, BaseName(itemToFind),
                ref structureItem);

            return structureItem;
        }

        /// <summary>
        /// Trim removes every leading and trailing double quote, so "\"Tag_1\"" becomes Tag_1.
        /// </summary>
        private string RemoveQuotes(string itemToFind)
        {
            return itemToFind.Trim('\"');
        }

        /// <summary>
        /// Tries the name as given, then with surrounding quotes removed. blTag stays null on empty
        /// input, a missing configuration id, a missing service or no match.
        /// </summary>
        private void FindTag(string itemToFind, out IBLTag blTag)
        {
            blTag = null;

            if (string.IsNullOrEmpty(m_ConfigurationObjectId))
            {
                return;
            }

            if (string.IsNullOrEmpty(itemToFind))
            {
                return;
            }

            var structureItemParserService = StructureItemParserService;
            if (structureItemParserService == null)
            {
                return;
            }

            if (!structureItemParserService.SearchTagByName(m_ConfigurationObjectId,
                itemToFind,
                out blTag))
                if (!structureItemParserService.SearchTagByName
                (m_ConfigurationObjectId, RemoveQuotes(itemToFind),
                    out blTag))
                    return;

            m_Tag = blTag;
        }

        private string EvaluateDataBlockDataType()
        {
            return m_DataTypeOfStructuredItem;
        }

        /// <summary>
        /// Resolves the name by parsing first, then looks it up again through the service by the
        /// parsed item's quoted name path, so both lookups must agree on the item.
        /// </summary>
        private IStructureItem FindStructureItemAndCheckDataType(string itemToFind)
        {
            if (string.IsNullOrEmpty(itemToFind))
            {
                return null;
            }

            var structureItemToCheck = FindStructureItemByParsing(itemToFind);

            if (structureItemToCheck == null)
            {
                return null;
            }

            var structureItem = FindStructureItemByService(structureItemToCheck.GetQuotedNamePath());

            SetupPropertyValuesAndDoADataTypeCheck(structureItem);

            return structureItem;
        }

        /// <summary>
        /// The old local-data extension is always removed first. A new one is registered only for
        /// non-empty text, so null or empty text clears the mapping. Instances without a parent
        /// node set are left unchanged.
        /// </summary>
        private void ChangeExtensionVariable(UaVariable uaVar, string localDataInfo)
        {
            if (uaVar?.ParentNodeSet == null)
            {
                return;
            }

            uaVar.ParentNodeSet.UnregisterWelratorExtension(uaVar, m_ExtensionKeyForVariable, uaVar.FilterId);
            if (!string.IsNullOrEmpty(localDataInfo))
            {
                uaVar.ParentNodeSet.RegisterWelratorExtension(uaVar, m_ExtensionKeyForVariable, localDataInfo);
            }
        }

        private void ChangeExtensionMethod(UaMethod uaMethod, string localDataInfo)
        {
            if (uaMethod?.ParentNodeSet == null)
            {
                return;
            }

            uaMethod.ParentNodeSet.UnregisterWelratorExtension(uaMethod, m_ExtensionKeyForMethods, uaMethod.FilterId);
            if (!string.IsNullOrEmpty(localDataInfo))
            {
                uaMethod.ParentNodeSet.RegisterWelratorExtension(uaMethod, localDataInfo);
            }
        }

        /// <summary>
        /// Only variables and methods carry local-data extensions; for any other instance this does
        /// nothing.
        /// </summary>
        private void SetExtension(string localDataInfo)
        {
            var uaVar = UaInstance as UaVariable;
            if (uaVar != null)
            {
                ChangeExtensionVariable(uaVar, localDataInfo);
            }
            else
            {
                var uaMethod = UaInstance as UaMethod;
                if (uaMethod != null)
                {
                    ChangeExtensionMethod(uaMethod, localDataInfo);
                }
            }
        }

        /// <summary>
        /// Returns the text between the first two double quotes of LocalData, or an empty string
        /// when there are fewer than two. For example, "\"Data_block_1\".Member" gives start 1 and
        /// end 13, so the result is Data_block_1.
        /// </summary>
        private string GetDataBlockName()
        {
            var blockName = string.Empty;

            int start = LocalData.IndexOf('"') + 1;
            int end = LocalData.IndexOf('"', start);
            if (end != -1)
            {
                blockName = LocalData.Substring(start, end - start);
            }

            return blockName;
        }

        /// <summary>
        /// Rebinds the node after its node set changes. A null id only refreshes the encoding ids
        /// in the current information. An instance id rebinds the instance, and a data type id
        /// updates data type information; ids that resolve to nothing or to other node kinds are
        /// ignored.
        /// </summary>
        public void ReInitialize(UaNodeSet nodeSet, NodeId id)
        {
            if (id == null)
            {
                ReInitialize(nodeSet);
                return;
            }

            var uaNode = nodeSet.Lookup(id);

            var uaInstance = uaNode as UaInstance;
            if (uaInstance != null)
            {
                ReInitialize(nodeSet, uaInstance);
                return;
            }

            var uaDataType = uaNode as UaDataType;
            if (uaDataType != null)
            {
                ReInitialize(nodeSet, uaDataType);
            }
        }

        private void ReInitialize(UaNodeSet nodeSet)
        {
            var varInfo = GetUaNodeInformation() as IUaVariableInformation;
            if (varInfo != null)
            {
                // The encoding id is the target of the data type's HasEncoding reference, or null
                // when the type is not found or has no such reference.
                varInfo.DataTypeEncodingId = (nodeSet.Lookup(varInfo.DataTypeId) as UaDataType)?.HasEncodingRef?.RefNodeId;
                return;
            }

            var uaDataTypeInformation = GetUaNodeInformation() as IUaDataTypeInformation;
            if (uaDataTypeInformation != null)
            {
                uaDataTypeInformation.EncodingNodeId =
                    (nodeSet.Lookup(uaDataTypeInformation.Id) as UaDataType)?.HasEncodingRef?.RefNodeId;
            }
        }

        /// <summary>
        /// Replaces the node set, instance and displayed node id. NodeInformation is not rebuilt;
        /// only the data type and encoding ids of variable information are patched from the new
        /// variable.
        /// </summary>
        private void ReInitialize(UaNodeSet nodeSet, UaInstance uaInstance)
        {
            UaNodeSet = nodeSet;
            UaInstance = uaInstance;
            if (uaInstance?.NodeId != null)
            {
                NodeId = uaInstance.DisplayId;
            }

            var varInfo = GetUaNodeInformation() as IUaVariableInformation;
            if (varInfo == null)
            {
                return;
            }

            var uaVar = uaInstance as UaVariable;
            if (uaVar == null)
            {
                return;
            }

            varInfo.DataTypeId = uaVar.DataTypeId;
            varInfo.DataTypeEncodingId = uaVar.DataType?.HasEncodingRef?.RefNodeId;
        }

        private void ReInitialize(UaNodeSet nodeSet, UaDataType uaDataType)
        {
            if (uaDataType == null)
            {
                return;
            }

            var dataTypeInfo = GetUaNodeInformation() as IUaDataTypeInformation;
            if (dataTypeInfo == null)
            {
                return;
            }

            dataTypeInfo.Id = uaDataType.Id;
            dataTypeInfo.EncodingNodeId = uaDataType.HasEncodingRef?.RefNodeId;
        }

		/// <summary>
		/// Subclasses can supply different information; the ReInitialize overloads patch whatever
		/// object this returns.
		/// </summary>
		public virtual IUaNodeInformation GetUaNodeInformation()
        {
            return NodeInformation;
        }

        /// <summary>
        /// Leaves NodeType as it is when no node information exists, as with the first constructor.
        /// </summary>
        protected void ResolveNodeType()
        {
            if (NodeInformation != null)
                NodeType = NodeInformation.DisplayTypeString();
        }
        public bool IsValid { get; set; }
        public bool IsTag { get; set; }
        public uint[] ArrayDimensions { set; get; }
        public string WelratorDataType { get; set; }
        /// <summary>
        /// A getter-only property, so only the constructors can set it.
        /// </summary>
        public override bool HasChildren { get; }
    }
}
