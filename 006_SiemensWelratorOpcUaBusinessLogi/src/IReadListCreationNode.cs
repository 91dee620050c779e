
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public interface IReadListCreationNode
    {
        dynamic Parent { get; set; }
    }
}
