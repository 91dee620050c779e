/*
 * Shared constants and enums of the OPC UA business logic. They cover core folder ids, subtype
 * strings, a relation id, method parameter names, OPC UA object kinds, UDT link notification
 * kinds, server interface types and welrator interface node types. The strings are public const,
 * so their values are copied into every compiled caller, and changing one needs those callers
 * rebuilt.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  /// <summary>
  /// Defines OpcUaCoreFolders
  /// </summary>
  public static class OpcUaCoreFolders
  {
    /// <summary>
    /// Root of OpcUa folder tree
    /// </summary>
    public const string OpcUaRootFolder = "OpcUaFolderData.OpcUaFolderData";

    /// <summary>
    /// OpcUa server folder for all server interfaces
    /// </summary>
    public const string OpcUaServerFolder = "OpcUaServerFolderData.OpcUaServerFolderData";

    /// <summary>
    /// OpcUa client folder for all client interfaces
    /// </summary>
    public const string OpcUaClientFolder = "OpcUaClientFolderData.OpcUaClientFolderData";
  }

  /// <summary>
  /// Defines SubTypes
  /// </summary>
  public static class SubTypes
  {
    /// <summary>
    /// Client list containers and lists each come as read, write and method variants, and every
    /// subtype string here starts with "OpcUa.".
    /// </summary>
    public const string ClientReadListContainer = "OpcUa.ClientReadListContainer";
    public const string ClientWriteListContainer = "OpcUa.ClientWriteListContainer";
    public const string ClientMethodListContainer = "OpcUa.ClientMethodListContainer";
    public const string ClientReadList = "OpcUa.ClientReadList";
    public const string ClientWriteList = "OpcUa.ClientWriteList";
    public const string ClientMethodList = "OpcUa.ClientMethodList";
    public const string OpcUaServerConfiguration = "OpcUa.ServerConfiguration";
    public const string OpcUaWelratorInterface = "OpcUa.WelratorInterface";
    public const string OpcUaReferenceNamespace = "OpcUa.ReferenceNamespace";
  }

  /// <summary>
  /// Defines RelationIds
  /// </summary>
  public static class OpcUaRelationIds
  {
    /// <summary>
    /// list data to parent relation (OpcUaClientData/OpcUaServerData)
    /// </summary>
    public const string OpcUaNodeListToParent = "Siemens.Welrator.OpcUa.Model.OpcUaListData.OpcUaNodeListToParent";
  }

  /// <summary>
  /// Defines ParameterNames - Names of method parameters
  /// </summary>
  public static class ParameterNames
  {
    /// <summary>
    /// Most names equal their constant's identifier; Req below, for example, is the upper-case
    /// "REQ".
    /// </summary>
    public const string ConnectionHdl = "ConnectionHdl";
    public const string ServerEndpointUrl = "ServerEndpointUrl";
    public const string SessionConnectInfo = "SessionConnectInfo";
    public const string NodeHdlCount = "NodeHdlCount";
    public const string Timeout = "Timeout";
    public const string NodeHdls = "NodeHdls";
    public const string NodeAddInfos = "NodeAddInfos";
    public const string NodeStatusList = "NodeStatusList";
    public const string NodeStatusListTimeStamps = "NodeStatusList";
    public const string TimeStamps = "TimeStamps";

    public const string Variable = "Variable";
    public const string NodeIDCount = "NodeIDCount";
    public const string NodeIDs = "NodeIDs";
    public const string NamespaceIndexCount = "NamespaceIndexCount";
    public const string NamespaceIndexes = "NamespaceIndexes";
    public const string NamespaceUrisCount = "NamespaceUrisCount";
    public const string NamespaceUris = "NamespaceUris";
    /// <summary>
    /// NamespaceStatusList and StatusList resolve to the same "StatusList" string, so a lookup by
    /// either finds the same parameter.
    /// </summary>
    public const string NamespaceStatusList = "StatusList";
    public const string StatusList = "StatusList";

    public const string ObjectNodeIDs = "ObjectNodeIDs";
    public const string MethodNodeIDs = "MethodNodeIDs";

    /// <summary>
    /// Method handle names follow the same Hdls and HdlCount pattern as the node handle names
    /// above.
    /// </summary>
    public const string MethodHdls = "MethodHdls";
    public const string MethodHdlCount = "MethodHdlCount";
    public const string MethodHdl = "MethodHdl";


    public const string MethodResult = "MethodResult";

    public const string InputArguments = "InputArguments";
    public const string OutputArguments = "OutputArguments";

    public const string Req = "REQ";
    public const string Done = "Done";
    public const string Busy = "Busy";
    public const string Error = "Error";
    public const string Status = "Status";
  }

  /// <summary>  
  /// Defines type of OpcUaObject objects
  /// </summary>
  internal enum OpcUaObjectType
  {
    /// <summary>
    /// Values are implicit, 0 to 3 in declaration order, so reordering changes each value.
    /// </summary>
    NodeList,
    StructuredNode,
    MethodInput,
    MethodOutput,
  }

  internal enum UdtLinkNotificationType
  {
    /// <summary>
    /// Create is 0, so default(UdtLinkNotificationType) is Create.
    /// </summary>
    Create,
    ClientInterfaceRename,
    NodeListRename,
    MethodRename
  }

  /// <summary>
  /// Defines a Value representing a type of a server interface
  /// </summary>
  public enum ServerInterfaceTypes
  {
    /// <summary>
    /// Declared members take 0 to 9 in order: CompanionSpecification 0, WelratorInterface 1,
    /// ReferenceNamespace 2, ServerConfiguration 3, and so on up to ReferenceServerInterface 9.
    /// </summary>
    CompanionSpecification,
    WelratorInterface,
    ReferenceNamespace,
    ServerConfiguration,
    CompanionSpecificationReferenceNamespace,
    CompanionSpecificationInterface,
    Custom,
    /// <summary>
    /// None (7) and NotExisting (8) are distinct values.
    /// </summary>
    None,
    NotExisting,
    ReferenceServerInterface,
    /// <summary>
    /// The aliases below add no values. Standard, OpcUaWhichWillBeComing, RemoteInterfaceNamespace,
    /// CompanionSpecificationReferenceServerInterface and Server all equal 0; Advanced and
    /// LocalServer equal 1; ReferenceNamespaceServerInterface equals 9. A switch cannot list an
    /// alias and its target as separate cases, and ToString of such a value may print either name.
    /// </summary>
    Standard = CompanionSpecification,
    Advanced = WelratorInterface,
    ReferenceNamespaceServerInterface = ReferenceServerInterface,
    OpcUaWhichWillBeComing = CompanionSpecification,
    RemoteInterfaceNamespace = CompanionSpecification,
    /// <summary>
    /// An alias of an alias still resolves to CompanionSpecification, 0.
    /// </summary>
    CompanionSpecificationReferenceServerInterface = RemoteInterfaceNamespace,
    Server = CompanionSpecification,
    LocalServer = WelratorInterface,
  }

  /// <summary>
  /// Defines the type of the welrator model node type
  /// </summary>
  internal enum WelratorInterfaceNodeTypes
  {
    // Structure: 
    //     level 1: OpcUaWelratorInterface
    //     level 2: Interface
    //         level 3: each accessible folder                      
    //         level 4: each accessible datablock or accessible technology object
    WelratorInterface,
    /// <summary>
    /// Numbering is implicit from WelratorInterface 0: Interface 1, ProgramBlockFolder 2, TagFolder
    /// 3, TechnologyObjectFolder 4, SoftwareUnitsFolder 15, up to UserConstantsTable 43. Inserting
    /// a member shifts every later value.
    /// </summary>
    Interface,
    ProgramBlockFolder,
    TagFolder,
    TechnologyObjectFolder,
    UserConstantsFolder,
    SystemConstantsFolder,
    DefaultTagTable,
    TagTable,
    Tag,
    TagSubFolder,
    UserConstants,
    SystemConstants,
    DatablockDataImplementation,
    UdtElement,
    SoftwareUnitsFolder,
    SoftwareUnits,       
    /// <summary>
    /// The TECH_ members take 17 to 35, followed by NotSpecified at 36.
    /// </summary>
    TECH_TO_IDENT,
    TECH_TO_SpeedAxis,
    TECH_TO_PositioningAxis,
    TECH_TO_SynchronousAxis,
    TECH_TO_ExternalEncoder,
    TECH_TO_OutputCam,
    TECH_TO_CamTrack,
    TECH_TO_MeasuringInput,
    TECH_TO_Cam,
    TECH_TO_Kinematics,
    TECH_PID_Compact,
    TECH_PID_3Step,
    TECH_PID_Temp,
    TECH_CONT_C,
    TECH_CONT_S,
    TECH_TCONT_CP,
    TECH_TCONT_S,
    TECH_High_Speed_Counter,
    TECH_SSI_Absolute_Encoder,
    NotSpecified,
    DataBlockFolder,
    EnCoDe,
    ProgramUnitFolder,
    Root,
    Server,
    SystemConstantsTable,
    UserConstantsTable,
    /// <summary>
    /// These aliases add no values. Data and TagFolders equal TagFolder (3), Opc_Ua and
    /// ProgramBlock equal ProgramBlockFolder (2), Systems and TechObjects equal
    /// TechnologyObjectFolder (4), and SoftwareUnit and UserInterface equal SoftwareUnitsFolder
    /// (15). Switch and ToString behave as for ServerInterfaceTypes.
    /// </summary>
    Data = TagFolder,
    Opc_Ua = ProgramBlockFolder,
    ProgramBlock = ProgramBlockFolder,
    SoftwareUnit = SoftwareUnitsFolder,
    Systems = TechnologyObjectFolder,
    TagFolders = TagFolder,
    TechObjects = TechnologyObjectFolder,
    UserInterface = SoftwareUnitsFolder
  }
}
