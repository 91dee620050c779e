// Part of the stand-in for the host framework.
namespace Siemens.Automation.DomainServices
{
    /// <summary>Counts the messages the load conditions add to the load dialog.</summary>
    public class LoadConditionHelper : ILoadConditionHelper
    {
        public int MessageCount { get; private set; }

        public void AddMessage()
        {
            MessageCount++;
        }
    }
}
