namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    interface ICreationNode
    {
        /// <summary>
        /// Sets/gets the property that defines whether the node is part of the client interface.
        /// </summary>
        bool IsCreationNode { get; set; }
    }
}
