
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public interface IWriteListCreationNode
    {
        dynamic Parent { get; set; }
    }
}
