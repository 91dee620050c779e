/*
 * Handles a node rename typed into the input dialog. The constructor pulls the OPC UA service, its
 * service factory and a core element id from the view, and builds a handler factory from them. It
 * also keeps the grid row and data node of the first command object. ChangeAttribute writes the
 * new name into that row, makes it unique among list entries if needed and notifies the view's
 * event observer with the node and its old name. GetService hands out the data node and this logic
 * to other parts of the dialog.
 */
using System;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.Controller
{
    internal class InputDialogDomainLogic : IInputDomainLogic, IServiceProvider
    {
        public InputDialogDomainLogic (ICommand command, IView view)
        {
            m_View = view;
            var serviceFactoryService
                = m_View.GetService(typeof(IOpcUaService)) as IOpcUaService;
            var serviceFactory = serviceFactoryService?.ServiceFactory as IServiceFactory;
            var coreElementId = m_View.GetService(typeof(string)) as string;
            m_NodeSelectionProviderService = serviceFactory?.GetService<INodeSelectionProviderService>();
            var handler = serviceFactoryService?.FindDataHandler(coreElementId);
            var dataHandler = handler as IClientConfigurationDataHandler;
            m_ClientInterfaceListHandlerFactory
                = new ClientInterfaceListHandlerFactory(dataHandler, serviceFactory);
            EvaluateCommand(command);
        }

        /// <summary>
        /// Nothing happens when the old name is null or empty, or equal to the new one under
        /// ordinal, case-sensitive comparison. So "Temp" to "temp" counts as a change and triggers
        /// a notification.
        /// </summary>
        void IInputDomainLogic.ChangeAttribute (string newNodeName)
        {
            var propertyAdapter = m_Row.GetPropertyAdapter(@"NodeName");
            var oldNodeName = propertyAdapter.PropertyValue as string;

            if (string.IsNullOrEmpty(oldNodeName))
            {
                return;
            }

            if (oldNodeName.Equals(newNodeName))
            {
                return;
            }

            propertyAdapter.PropertyValue = newNodeName;
            SendNotification(oldNodeName);
        }

        /// <summary>
        /// Leaves m_Row and m_DataNode null unless the command carries at least one object and the
        /// first is an OpcUaCommonGridRow; later objects are ignored.
        /// </summary>
        private void EvaluateCommand (ICommand command)
        {
            if (command?.CommandObjects == null)
            {
                return;
            }

            if (command.CommandObjects.Count == 0)
            {
                return;
            }

            if (!(command.CommandObjects[0] is OpcUaCommonGridRow gridRow))
            {
                return;
            }

            m_Row = gridRow;
            m_DataNode = gridRow.DataNode;
        }

        /// <summary>
        /// The data handler is chosen by the object currently selected in the node selection
        /// provider, not by the core element id read in the constructor. Only a ListDataNode that
        /// the validator finds to be a duplicate is renamed. The proposal is written to the data
        /// node first and then read back into the row, so the grid shows the stored value.
        /// </summary>
        private void UnifyNodeNames ()
        {
            var coreObjectId = m_NodeSelectionProviderService?.GetSelectedCoreObjectId();

            if (!m_ClientInterfaceListHandlerFactory.TryGetByCoreId(coreObjectId, out var dataHandler))
            {
                return;
            }

            if (!(m_DataNode is ListDataNode node))
            {
                return;
            }

            var nodeValidator = new NodeValidator(Types.ClientInterfaceSelectionList, dataHandler);

            if (!nodeValidator.IsDuplicateOf(node))
            {
                return;
            }

            var newNodeName = nodeValidator.UnifiyDisplayNameProposal(node);
            m_DataNode.SetPropertyValue(@"NodeName", newNodeName);
            m_Row.GetPropertyAdapter(@"NodeName").PropertyValue 
                = m_DataNode.GetPropertyValue(@"NodeName");
        }

        /// <summary>
        /// UnifyNodeNames runs first, so the notified node already carries any unified name, while
        /// the payload still holds the name from before the edit.
        /// </summary>
        private void SendNotification (string oldName)
        {
            UnifyNodeNames();
            var attributeNotificationData = new AttributeNotificationData(m_DataNode, oldName);
            var observer = m_View?.GetService(typeof(IEventObserver)) as IEventObserver;
            var notification = new EventNotification(
                    NotificationType.WriteAttribute, 
                    ViewType.ReaderWriter,
                    Types.ClientInterfaceList,
                    attributeNotificationData);
            observer?.Notify(notification);
        }

        public object GetService (Type serviceType)
        {
            if (serviceType == typeof(IDataNode))
            {
                return m_DataNode;
            }

            return serviceType == typeof(IInputDomainLogic) 
                ? (object)this 
                : null;
        }

        private readonly IView m_View;
        private IDataNode m_DataNode;
        private readonly INodeSelectionProviderService m_NodeSelectionProviderService;
        private readonly IClientInterfaceListHandlerFactory m_ClientInterfaceListHandlerFactory;
        private OpcUaCommonGridRow m_Row;
    }
}
