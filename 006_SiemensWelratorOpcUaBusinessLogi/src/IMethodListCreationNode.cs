
/*
 * Creation node of a method list with a dynamically typed parent.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    interface IMethodListCreationNode : Nodes.ICreationNode
    {
        dynamic Parent { get; set; }
    }
}
