namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    interface ITreeNode : IDataNode
    {
        /// <summary>
        /// Returns true if subnode of treenode can be deleted using context menu
        /// </summary>
        bool IsDeleteable { get; }

        /// <summary>
        /// Takes an IDataNode, whereas IInterfaceListHandler.AddNode takes object.
        /// </summary>
        void AddNode(IDataNode node);
    }
}
