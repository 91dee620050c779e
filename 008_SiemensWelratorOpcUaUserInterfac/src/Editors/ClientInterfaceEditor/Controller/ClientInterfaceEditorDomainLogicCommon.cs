using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.CustomerMessageBox;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller
{
    /// <summary>
    /// Abstract base class of the ClientInterfaceEditor domain controller
    /// </summary>
    internal abstract class ClientInterfaceEditorDomainLogicCommon : ViewDomainLogic
    {
        #region member variables
        /// <summary>
        /// Data access to the feedback area
        /// </summary>
        protected readonly FeedbackDisplayer m_FeedbackDisplayer;
        /// <summary>
        /// Data & services access to the BL OPC UA
        /// </summary>
        protected readonly IServiceFactory m_ServiceFactory;
        /// <summary>
        /// Reference to the current view
        /// </summary>
        private readonly IView m_View;
        #endregion

        #region constructor
        /// <summary>
        /// Default constructor of the ClientInterfaceEditorDomainLogic class
        /// </summary>
        /// <param name="serviceProvider">object provides various services to initialize and configure semi-automatically
        /// all relevant resources of the DomainLogic part of the ClientInterfaceEditor</param>
        protected ClientInterfaceEditorDomainLogicCommon(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            m_FeedbackDisplayer = serviceProvider.GetService<FeedbackDisplayer>();
            m_View = serviceProvider.GetService<IView>();
            // Without an IOpcUaService the factory stays null, and the list helpers below then
            // fail on first use instead of here.
            IOpcUaService businessLogicService = serviceProvider.GetService(typeof(IOpcUaService)) as IOpcUaService;
            if (businessLogicService != null)
            {
                m_ServiceFactory = businessLogicService.ServiceFactory;
            }
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Returns the data of the selected tree node 
        /// </summary>
        protected object GetSelectedTreeNode()
        {
            ISelectionProvider selectionProvider = m_View?.GetService(typeof(ISelectionProvider)) as ISelectionProvider;
            ICollection selectedNodes = selectionProvider?.GetSelectedComponents();
            // Nothing, or more than one component, counts as no selection and yields null, so
            // multi-selection never picks an arbitrary node.
            if (selectedNodes == null || selectedNodes.Count != 1)
            {
                return null;
            }
            // Exactly one component was selected, but only OpcTreeNode items are kept; if that
            // single component is not an OpcTreeNode the list is empty and indexing it throws, so
            // callers rely on the selection provider returning tree nodes.
            List<OpcTreeNode> selectedTreeNodes = selectedNodes.OfType<OpcTreeNode>().ToList();
            return selectedTreeNodes[0].DataNode;
        }
        /// <summary>
        /// Gets or sets the id of the interface to be processed 
        /// </summary>
        protected string InterfaceId { get; set; }
        /// <summary>
        /// Gets or sets the data of the selected tree node 
        /// </summary>
        protected object SelectedTreeNode { get; set; }
        /// <summary>
        /// Shows the provided feedback to the user.
        /// </summary>
        protected IFeedbackResult ShowFeedback(IFeedbackParameters parameters)
        {
            // Only MessageBox feedback carries the extra text and button answer; every other type
            // is shown as a plain info message whose result is always None.
            if (parameters.FeedbackType == FeedbackType.MessageBox)
            {
                return ShowFeedback(parameters.MessageCode, parameters.SomeText);
            }
            else
            {
                return ShowFeedback(parameters.MessageCode);
            }
        }
        /// <summary>
        /// Shows the provided feedback to the user.
        /// </summary>
        protected IFeedbackResult ShowFeedback(FeedbackMessageCodes messageCode, string objectName)
        {
            string selection;
            IMessageCell messageCell = ShowFeedback(messageCode, objectName, out selection);
            FeedbackResult.Options option = FeedbackResult.Options.None;
            // The dialog reports the pressed button by name: Button1 maps to Ok and Button2 to
            // Cancel, and any other value, including null when the box is closed without a button,
            // stays None.
            if (selection == @"Button1")
            {
                option = FeedbackResult.Options.Option1;
            }
            else if (selection == @"Button2")
            {
                option = FeedbackResult.Options.Option2;
            }
            return new FeedbackResult(option, messageCell);
        }
        /// <summary>
        /// Gets access to the feedback
        /// </summary>
        private IMessageCell ShowFeedback(FeedbackMessageCodes messageCode, string objectName, out string selection)
        {
            FeedbackMessageCustomControlDlc messageBoxCustomControlDlc = new FeedbackMessageCustomControlDlc();
            object[] args = { objectName, messageBoxCustomControlDlc };
            // The object name goes first and the custom control second in args; the message box
            // reads them in that order.
            MessageCellParameters parameters = new MessageCellParameters(null, string.Empty, true, args);
            IMessageCell customerMessageBox = m_FeedbackDisplayer.DisplayInfoMessage(messageCode, parameters);
            // The control object was handed to the message box through args, so its ReturnValue is
            // read only after DisplayInfoMessage returns; reading it earlier would give no
            // selection.
            selection = messageBoxCustomControlDlc.ReturnValue;
            return customerMessageBox;
        }
        /// <summary>
        /// Shows the provided feedback to the user.
        /// </summary>
        protected IFeedbackResult ShowFeedback(FeedbackMessageCodes messageCode)
        {
            IMessageCell messageCell = m_FeedbackDisplayer.DisplayInfoMessage(messageCode);
            return new FeedbackResult(FeedbackResult.Options.None, messageCell);
        }
        /// <summary>
        /// Carries out the selection of a node in the tree
        /// </summary>
        protected void SetSelectedObject(INodeSelectedNotification notification)
        {
            // check data
            if (string.IsNullOrEmpty(notification?.ClientInterfaceId))
            {
                return;
            }

            // The interface id is taken over before the list type is checked, so it changes even
            // when Data is none of the known lists.
            UpdateInterfaceId(notification.ClientInterfaceId);
            // The previous node is cleared first so that a notification carrying no known list
            // leaves nothing stale selected.
            SelectedTreeNode = null;
            // The list types are tried in turn and the first match wins; each branch returns so
            // only one UpdateNodeSelection runs.
            WriteList writeList = notification.Data as WriteList;
            if (writeList != null)
            {
                UpdateNodeSelection(writeList);
                return;
            }

            ReadList readList = notification.Data as ReadList;
            if (readList != null)
            {
                UpdateNodeSelection(readList);
                return;
            }

            MethodList methodList = notification.Data as MethodList;
            if (methodList != null)
            {
                UpdateNodeSelection(methodList);
            }
        }

        /// <summary>
        /// Tries to get the event observer for asynchronous communication.
        /// </summary>
        /// <remarks>Always use the returned object only locally, do neither cache the result not store it in fields
        /// or other places!</remarks>
        /// <returns>The <see cref="IEventObserver"/> or null if none could be found</returns>
        protected IEventObserver GetEventObserver()
        {
            return m_View?.GetService(typeof(IEventObserver)) as IEventObserver;
        }

        /// <summary>
        /// Creates an interface list editor
        /// </summary>
        protected IInterfaceListHandler CreateInterfaceListHandler(ClientInterfaceListTypes.Types type, string coreObjectId, string name)
        {
            // Depends on m_ServiceFactory having been set in the constructor; the service is
            // fetched on every call rather than cached.
            ICommonListNodeService listNode = m_ServiceFactory.GetService<ICommonListNodeService>();
            return listNode.CreateInterfaceListHandler(type, coreObjectId, name);
        }
        /// <summary>
        /// Gets the respective prototype list
        /// </summary>
        protected List<IInterfaceListHandler> GetClientInterfaceListHandlers(string what)
        {
            ICommonListNodeService listNode = m_ServiceFactory.GetService<ICommonListNodeService>();
            return listNode.GetClientInterfaceListHandlers(what);
        }
        /// <summary>
        /// Checks, if invoke must be used to work in UI context.
        /// </summary>
        protected bool InvokeRequired()
        {
            // With no view or no control this reports false, so callers run the action directly on
            // the current thread.
            var control = m_View?.Control;
            return control != null && control.InvokeRequired;
        }
        /// <summary>
        /// Synchronously runs the given action in the UI context.
        /// </summary>
        protected void Invoke(Action action)
        {
            // Blocks until the UI thread has run the action; with no view or control the action is
            // silently skipped.
            var control = m_View?.Control;
            control?.Invoke(action);
        }

        /// <summary>
        /// Gets the working context.
        /// </summary>
        protected IWorkingContext GetWorkingContextFromView()
        {
            return m_View?.GetService(typeof(IWorkingContext)) as IWorkingContext;
        }
        #endregion

    }
}
