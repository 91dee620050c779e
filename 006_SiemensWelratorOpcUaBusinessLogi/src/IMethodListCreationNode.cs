
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public interface IMethodListCreationNode
    {
        dynamic Parent { get; set; }
    }
}
