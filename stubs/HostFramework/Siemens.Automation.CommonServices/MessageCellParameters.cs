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

        /// <summary>A message's parameters given after a text and a flag, which the stand-in does not show.</summary>
        public MessageCellParameters(object source, string text, bool flag, params object[] parameters)
            : this(source, parameters)
        {
        }

        public object Source { get; }

        public object[] Parameters { get; }
    }
}
