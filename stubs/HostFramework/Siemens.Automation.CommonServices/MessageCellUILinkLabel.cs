// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices
{
    public class MessageCellUILinkLabel
    {
        public MessageCellUILinkLabel()
        {
        }

        public MessageCellUILinkLabel(params object[] args)
        {
        }
    }
}
