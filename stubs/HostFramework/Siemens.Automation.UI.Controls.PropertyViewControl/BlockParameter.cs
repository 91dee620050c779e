// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    /// <summary>Ids of the property view's BlockParameter entries, as its pages name them.</summary>
    public static class BlockParameter
    {
        public const string BlockParameterBusy = "Busy";
        public const string BlockParameterConnectionHdl = "ConnectionHdl";
        public const string BlockParameterDone = "Done";
        public const string BlockParameterError = "Error";
        public const string BlockParameterInputArguments = "InputArguments";
        public const string BlockParameterMethod = "Method";
        public const string BlockParameterMethodHdl = "MethodHdl";
        public const string BlockParameterMethodHdlCount = "MethodHdlCount";
        public const string BlockParameterMethodHdls = "MethodHdls";
        public const string BlockParameterMethodList = "MethodList";
        public const string BlockParameterMethodNodeIDs = "MethodNodeIDs";
        public const string BlockParameterMethodResult = "MethodResult";
        public const string BlockParameterNamespaceIndexCount = "NamespaceIndexCount";
        public const string BlockParameterNamespaceIndexes = "NamespaceIndexes";
        public const string BlockParameterNamespaceUris = "NamespaceUris";
        public const string BlockParameterNamespaceUrisCount = "NamespaceUrisCount";
        public const string BlockParameterNodeHdlCount = "NodeHdlCount";
        public const string BlockParameterNodeHdls = "NodeHdls";
        public const string BlockParameterNodeIDCount = "NodeIDCount";
        public const string BlockParameterNodeIDs = "NodeIDs";
        public const string BlockParameterNodeStatusList = "NodeStatusList";
        public const string BlockParameterObjectNodeIDs = "ObjectNodeIDs";
        public const string BlockParameterOutputArguments = "OutputArguments";
        public const string BlockParameterReadWriteList = "ReadWriteList";
        public const string BlockParameterReq = "Req";
        public const string BlockParameterServerEndpointUrl = "ServerEndpointUrl";
        public const string BlockParameterSessionConnectInfo = "SessionConnectInfo";
        public const string BlockParameterStatus = "Status";
        public const string BlockParameterStatusList = "StatusList";
        public const string BlockParameterTimeout = "Timeout";
    }
}
