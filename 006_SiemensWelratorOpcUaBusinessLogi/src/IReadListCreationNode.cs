
/*
 * Creation node of a read list with a dynamically typed parent.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    interface IReadListCreationNode : Nodes.ICreationNode
    {
        dynamic Parent { get; set; }
    }
}
