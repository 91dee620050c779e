// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices
{
    public class MessageCellParameters
    {
        public MessageCellParameters(object source, params object[] parameters)
        {
            Source = source;
            Parameters = parameters ?? new object[0];
        }

        public object Source { get; }

        public object[] Parameters { get; }
    }
}
