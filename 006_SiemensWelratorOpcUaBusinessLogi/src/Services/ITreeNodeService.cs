using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Automation.ObjectFrame;
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// This interface provides all relevant methods to read and manipulate tree nodes.
    /// </summary>
    internal interface ITreeNodeService
    {
        /// <summary>
        /// Deletes all nodes in a database.
        /// </summary>
        void DeletNodes(IInterfaceListHandler handler);

        /// <summary>
        /// Reads all nodes underneath the specific client interface
        /// </summary>
        void ReadTreeNodes();

        /// <summary>
        /// Get a client interface handler to the given client interface id and core object id
        /// </summary>
        /// <param name="clientInterfaceId"></param>
        /// <param name="coreObjectId"></param>
        IInterfaceListHandler GetClientInterfaceListHandler(string clientInterfaceId, string coreObjectId);

        /// <summary>
        /// Takes untyped data, so the implementation decides what it accepts; the outcome is
        /// reported through the returned result object.
        /// </summary>
        IListNodeServiceResult CopyPaste(Object data);
        /// <summary>
        /// Like CopyPaste, but the interface type selects which kind of client interface list the
        /// new node is added for.
        /// </summary>
        IListNodeServiceResult AddTreeNode(Object data, ClientInterfaceListTypes.Types interfaceType);
    }
}
