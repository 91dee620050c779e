/*
 * Carries a data node and the name it had before a rename, as the payload of a write-attribute
 * notification.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.Controller
{
    internal class AttributeNotificationData
    {
        public AttributeNotificationData (IDataNode node, string oldName)
        {
            DataNode = node;
            OldNodeName = oldName;

        }

        public IDataNode DataNode { get; set; }

        public string OldNodeName { get; set; }
    }
}
