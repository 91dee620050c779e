/*
 * Collects the string keys used to name business-logic commands and their arguments. The three
 * internal constants are visible only inside this assembly. The public ones form the names other
 * assemblies dispatch on. All are const, so their values are copied into each referencing assembly
 * at compile time, and changing one means rebuilding every assembly that uses it, or the caller
 * and handler keys stop matching.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public static class Commands
    {
        /// <summary>
        /// These three internal keys can only be referenced from inside this assembly.
        /// </summary>
        internal const string CommonCommand = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.CommonCommand";
        internal const string CommonPropertyAdapterCommand = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.CommonPropertyAdapterCommand";
        internal const string InTransaction = "Siemens.Welrator.OpcUa.BusinessLogic.CommandProcessorExtension.InTransaction";

        /// <summary>
        /// This value is the short "Common.Create", while the other public command names are fully
        /// qualified type-like strings.
        /// </summary>
        public const string CommonCreateCommand = "Common.Create";
        /// <summary>
        /// Command names: each string must match exactly the name a handler is registered under,
        /// because only the string is compared.
        /// </summary>
        public const string AddServerInterfaceFile = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddServerInterfaceFile";
        public const string ExportServerInterfaceFile = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ExportServerInterfaceFile";
        public const string ImportServerInterfaceFile = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ImportServerInterfaceFile";
        public const string SaveClientInterfaceList = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveClientInterfaceList";
        public const string SaveXmlClientInterface = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlClientInterface";
        public const string SaveXmlServerInterface = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlServerInterface";
        public const string SaveXmlServerExtensions = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveXmlServerExtensions";
        public const string SetServerInterfaceRuntimeEnabled = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SetServerInterfaceRuntimeEnabled";
        public const string AddNewClientConfiguration = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientConfiguration";
        public const string AddNewServerConfiguration = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewServerConfiguration";
        public const string SaveServerInterfaceList = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveServerInterfaceList";
        public const string AddNewClientReadList = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientReadList";
        public const string AddNewClientWriteList = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientWriteList";
        public const string AddNewClientMethodList = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientMethodList";
        public const string AddNewWelratorNodeList = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewWelratorNodeList";
        public const string AddNewWelratorElementNodeList = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewWelratorElementNodeList";
        public const string DeleteClientList = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.DeleteClientList";
        public const string ServerInterfacePaste = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ServerInterfacePaste";
        public const string ClientInterfacePaste = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ClientInterfacePaste";
        public const string ClientInterfaceConsistencyCheck = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ClientInterfaceConsistencyCheck";

        /// <summary>
        /// Argument keys: these name the entries passed with a command, and sender and handler must
        /// use the same constant.
        /// </summary>
        public const string ArgXmlFileName = "XMLFileName";
        public const string ArgXmlFilePath = "XMLFilePath";
        public const string ArgIClientInterfaceList = "IClientInterfaceList";
        public const string ArgConfigurationObjectId = "ConfigurationObjectId";
        public const string ArgIConfigurationObjectAdapter = "IConfigurationObjectAdapter";
        public const string ArgIServerConfigurationObjectAdapter = "IServerConfigurationObjectAdapter";
        public const string ArgIExtensionInformationList = "IExtensionInformationList";
        public const string ArgCoreObjectId = "CoreObjectId";
        public const string ArgCoreObjectName = "CoreObjectName";
        public const string ArgStream = "Stream";
        public const string ArgStrRuntimeEnabledFlag = "StrRuntimeEnabledFlag";
        public const string ArgIServerInterfaceList = "IServerInterfaceList";
        public const string ArgOldBlockName = "OldBlockName";

        /// <summary>
        /// More command names. Two belong to the Welrator interface list, where saving and loading
        /// use distinct keys.
        /// </summary>
        public const string ReferenceNamespacePaste = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ReferenceNamespacePaste";
        public const string WelratorInterfaceAdjustLocalData = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.WelratorInterface.AdjustLocalData";
        public const string SaveWelratorInterfaceList = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.SaveWelratorInterfaceList";
        public const string LoadWelratorInterfaceList = "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.LoadWelratorInterfaceList";
    }
}
