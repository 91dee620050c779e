/*
 * Declares handling of tree nodes. Nodes are read from a client configuration data handler, added
 * and removed by object id, and cleared. The service also builds a root access node for a client
 * configuration and evaluates roots for read, write and method lists.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface ITreeNodeHandlerService
    {
        void ReadTreenodes(IClientConfigurationDataHandler clientConfigurationDataHandler);

        /// <summary>
        /// Returns a string, while AddNode returns nothing.
        /// </summary>
        string RemoveNode(string objectId);

        void AddNode(string objectId);

        void ClearAllNodes();

        /// <summary>
        /// Builds the root as an IDataAccessNode from a client configuration object id.
        /// </summary>
        IDataAccessNode CreateRootNode(string clientConfigurationObjectId);

        object EvaluateRootForReadList();
        
        object EvaluateRootForWriteList();
        
        object EvaluateRootForMethodList();

    }
}
