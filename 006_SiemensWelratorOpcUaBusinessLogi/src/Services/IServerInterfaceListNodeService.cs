using System.Collections.Generic;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Service to import new server interface lists
    /// </summary>
    internal interface IServerInterfaceListNodeService
    {
        #region CreateNewEmptyServerInterfaces
        /// <summary>
        /// Create new Simatic Interface List empty
        /// if an exception is thrown, please check, the objectId of the CoreObjectId, as well as the
        /// inStartIndex
        /// </summary>
        /// <param name="newInterfaceListHandler"></param>
        IInterfaceListHandler TryCreateNewSimaticList(out IInterfaceListHandler newInterfaceListHandler);

        /// <summary>
        /// Search or Create a new Simatic Interface List
        /// if an exception is thrown, please check, the objectId of the CoreObjectId, as well as the
        /// inStartIndex
        /// </summary>
        IInterfaceListHandler TryCreateOrFindServerInterfaceList(IReadOnlyList<UaDataSimaticNode> nodes, int startIndex, string nodeName, out IInterfaceListHandler newServerInterfaceListHandler);

        /// <summary>
        /// Search or Create a new Simatic Interface List
        /// if an exception is thrown, please check, the objectId of the CoreObjectId, as well as the
        /// inStartIndex
        /// </summary>
        IInterfaceListHandler TryCreateOrFindServerInterfaceList(IReadOnlyList<UaDataNode> nodes, int startIndex, string nodeName, out IInterfaceListHandler newServerInterfaceListHandler);

        /// <summary>
        /// Store server interface list handler
        /// </summary>
        void TryStoreInterfaceListHandler(IInterfaceListHandler listHandler, ServerInterfaceListTypes.Types listTypes);

        /// <summary>
        /// Store server interface list extensions
        /// </summary>
        void TryStoreInterfaceExtensions(IInterfaceListHandler listHandler);
        #endregion

        /// <summary>
        /// Returns the existing SIMATIC list for the configuration, if there is one.
        /// </summary>
        IInterfaceListHandler TryFindSimaticList(string configurationObjectId);

        /// <summary>
        /// Creates an empty SIMATIC list for the configuration.
        /// </summary>
        IInterfaceListHandler TryCreateEmptySimaticList(string configurationObjectId);

        /// <summary>
        /// Rebuilds the SIMATIC list handler for the configuration.
        /// </summary>
        IInterfaceListHandler TryRecreateSimaticListHandler(string configurationObjectId);

        #region Create SIMATIC Server Interfaces with nodes LIST

        /// <summary>
        /// Each overload creates a new SIMATIC list named nodeName, adds the nodes from startIndex
        /// and returns the new handler through the out parameter. The overloads differ only in the
        /// node type they take.
        /// </summary>
        IInterfaceListHandler TryCreateNewSimaticListAndAddNodes(IReadOnlyList<ListDataNode> nodes, int startIndex, string nodeName, out IInterfaceListHandler newServerInterfaceListHandler);

        IInterfaceListHandler TryCreateNewSimaticListAndAddNodes(IReadOnlyList<UaDataSimaticNode> nodes, int startIndex, string nodeName, out IInterfaceListHandler newServerInterfaceListHandler);

        IInterfaceListHandler TryCreateNewSimaticListAndAddNodes(IReadOnlyList<UaDataNode> nodes, int startIndex, string nodeName, out IInterfaceListHandler newServerInterfaceListHandler);
        #endregion
        /// <summary>
        /// Updates local data references after a block is renamed from oldBlockName to blockName.
        /// </summary>
        void TryAdjustLocalData(string blockName, string oldBlockName, string id);
    }
}
