// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public class MessageCellUILinkLabelDataContainer : IMessageCellUILinkLabelDataContainer
    {
        public MessageCellUILinkLabelDataContainer()
        {
        }

        public MessageCellUILinkLabelDataContainer(params object[] args)
        {
        }
    }
}
