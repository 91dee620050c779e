using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Navigation inside OpcUa CoreObject tree
    /// </summary>
    internal interface IObjectFrameNavigationService
    {
        /// <summary>
        /// OpcUa types are of type Folder but have their own name space. No child element validation
        /// necessary and performance optimized.
        /// </summary>
        /// <returns>null or CoreObject</returns>
        ICoreObject LookupCoreObject(string coreObjectId);
        /// <summary>
        /// Guid overload of the lookup by id string.
        /// </summary>
        ICoreObject LookupCoreObject(System.Guid coreObjectGuid);

        /// <summary>
        /// Finds a core object of type ServerFolder
        /// </summary>
        /// <param name="parentObjectId">An core object from the same OpcUa branch. May be of any type. Throws an exception, if
        /// it couldnt find a ServerFolder element.</param>
        /// <returns>An core object of type ServerFolder</returns>
        ICoreObject LookupServerConfigurationFolder(string parentObjectId);

        /// <summary>
        /// Finds a core object of type ClientFolder
        /// </summary>
        /// <param name="parentObjectId">An core object from the same OpcUa branch. May be of any type. Throws an exception,
        /// if it couldnt find a ClientFolder element.</param>
        /// <returns>An core object of type ClientFolder</returns>
        ICoreObject LookupClientConfigurationFolder(string parentObjectId);

        /// <summary>
        /// Returns a list of all CoreObjects of type OpcUaClientInterface
        /// </summary>
        /// <param name="targetCoreObjectId">Id of an core object from the same OpcUa branch. May be any type.</param>
        /// <returns>CoreObjects of type OpcUaClientInterface </returns>
        IEnumerable<ICoreObject> GetClientConfigurationObjects(string targetCoreObjectId);

        /// <summary>
        /// Returns a list of all CoreObjects of type OpcUaServerInterface
        /// </summary>
        /// <param name="targetCoreObjectId">Id of an core object from the same OpcUa branch. May be any type.</param>
        /// <returns>CoreObjects of type OpcUaServerInterface</returns>
        IEnumerable<ICoreObject> GetServerConfigurationObjects(string targetCoreObjectId);

        /// <summary>
        /// The OpcUaRootFolder represents the folder @PlcInterface/OpcUaRootFolder
        /// </summary>
        ICoreObject GetOpcUaRootFolder(ICoreObject target);

        /// <summary>
        /// The OpcUaServerFolder represents the folder @PlcInterface/OpcUaRootFolder/OpcUaServerFolder
        /// </summary>
        ICoreObject GetOpcUaServerFolder(ICoreObject target);

        /// <summary>
        /// The OpcUaClientFolder represents the folder @PlcInterface/OpcUaRootFolder/OpcUaClientFolder
        /// </summary>
        ICoreObject GetOpcUaClientFolder(ICoreObject target);

        /// <summary>
        /// Returns the data blocks; unlike the other members, this one takes no target object.
        /// </summary>
        IEnumerable<ICoreObject> GetDataBlocks();
    }
}
