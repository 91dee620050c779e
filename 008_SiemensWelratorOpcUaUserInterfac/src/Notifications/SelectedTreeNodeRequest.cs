/*
 * Request aimed at the Tree view for the selected node. It carries no input, and its ReturnValue
 * stays null until something assigns the answer.
 */
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Notifications
{
    internal class SelectedTreeNodeRequest:ISelectedTreeNodeRequest
    {
        public NotificationType NotificationType => NotificationType.SelectedTreeNode;
        public ViewType ViewType => ViewType.Tree;
        public object ReturnValue { get; set; }
    }
}
