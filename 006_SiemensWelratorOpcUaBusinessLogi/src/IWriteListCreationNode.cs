
/*
 * Creation node of a write list with a dynamically typed parent.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    interface IWriteListCreationNode : Nodes.ICreationNode
    {
        dynamic Parent { get; set; }
    }
}
