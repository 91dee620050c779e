// Part of the stand-in for the host framework.
namespace Siemens.Automation.DomainServices
{
    /// <summary>Lets a load condition add its message to the load dialog.</summary>
    public interface ILoadConditionHelper
    {
        void AddMessage();
    }
}
