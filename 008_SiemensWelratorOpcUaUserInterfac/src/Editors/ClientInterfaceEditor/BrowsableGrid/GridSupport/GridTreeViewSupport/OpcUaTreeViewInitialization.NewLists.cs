using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.GridTreeViewSupport
{
    /// <summary>
    /// The new write, read and method lists: a click on a creation row asks the editor (through
    /// the event observer) to add a list of that type; the row of the new list is returned once
    /// the tree shows it.
    /// </summary>
    internal partial class OpcUaTreeViewInitialization
    {
        private OpcTreeNode CreateNewWriteListNode(OpcTreeNode creationRow)
        {
            return CreateNewListNode(creationRow, ClientInterfaceListTypes.Types.Write);
        }

        private OpcTreeNode CreateNewReadListNode(OpcTreeNode creationRow)
        {
            return CreateNewListNode(creationRow, ClientInterfaceListTypes.Types.Read);
        }

        private OpcTreeNode CreateNewMethodListNode(OpcTreeNode creationRow)
        {
            return CreateNewListNode(creationRow, ClientInterfaceListTypes.Types.Method);
        }

        /// <summary>Null when no observer is registered or the editor created no list.</summary>
        private OpcTreeNode CreateNewListNode(OpcTreeNode creationRow, ClientInterfaceListTypes.Types listType)
        {
            IEventObserver eventObserver = m_View.GetService(typeof(IEventObserver)) as IEventObserver;
            if (creationRow == null || eventObserver == null)
            {
                return null;
            }

            var notification = new TreeEventNotification(creationRow.DataNode, ViewType.Tree, listType);
            eventObserver.Notify(notification);
            return FindNewTreeNode(notification.ClientInterfaceId) as OpcTreeNode;
        }
    }
}
