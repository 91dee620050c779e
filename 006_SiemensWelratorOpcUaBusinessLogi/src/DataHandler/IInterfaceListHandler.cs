using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    /// <summary>
    /// The common interface dor client interfaces and server interfaces
    /// </summary>
    interface IInterfaceListHandler : System.IServiceProvider
    {
        #region common properties

        /// <summary>
        /// The name of the list. The name may be changed by user interaction.
        /// If the user changes the name, the strings used for tracing and downloading will change too.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Corresponding CoreObject of original list (ClientInterface or ServerInterface)
        /// </summary>
        string CoreObjectId { get; set; }

        /// <summary>
        /// Answers only whether the list has elements; NumberOfElements gives the count.
        /// </summary>
        bool HasElements();

        int NumberOfElements();

        string Name { get; set; }
        #endregion common properties
        #region common methodes

        /// <summary>
        /// Returns a read only collection of current nodes or null if the interface is empty and no dummy node is available
        /// </summary>
        IReadOnlyCollection<object> GetListNodes();

        /// <summary>
        /// Set the list nodes of this list handler to the given nodes
        /// </summary>
        void SetListNodes(List<object> listNodes);

        /// <summary>
        /// Add a node to this interface
        /// </summary>
        void AddNode(object anyNode);

        /// <summary>
        /// Overload of AddNode that places the node at a given index instead of appending it.
        /// </summary>
        void AddNode(object anyNode, int position);

        void RemoveNode(object anyNode);

        /// <summary>
        /// Swaps one node for another in a single call rather than as a separate remove and add.
        /// </summary>
        void ReplaceNode(object nodeToReplace, object newNode);

        void Clear();

        /// <summary>
        /// Returns true, if the given node may be dropped on this list
        /// </summary>
        bool IsDropAllowed();

        /// <summary>
        /// Takes object like the other node members, so any node type can be tested.
        /// </summary>
        bool Contains(object value);

        #endregion common methodes

        /// <summary>
        /// Registers a service that GetService from System.IServiceProvider can later return for
        /// serviceType.
        /// </summary>
        void AddService(System.Type serviceType, object service);
    }
}
