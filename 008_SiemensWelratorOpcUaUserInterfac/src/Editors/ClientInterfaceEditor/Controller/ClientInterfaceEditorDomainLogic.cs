/*
 * Runs the client-interface editor for one OPC UA client configuration, in a fixed order.
 * PostAttach must run first: it gets the OPC UA service and the navigation service from the
 * business-logic DLC. SetPayload then stores the configuration id and hooks the configuration
 * object's deletion. SetView subscribes to that configuration, builds the list handler factory and
 * a per-view-type domain logic, and sets up the language service; SetView(null) undoes the
 * subscriptions. In between, this class serves the view's and the helpers' service lookups and
 * routes OPC UA and model-change notifications to the per-view logic.
 */
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.HelperService;
using Siemens.Welrator.OpcUa.UserInterface.ClientInterfaceEditorDomainLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller;
using Siemens.Welrator.OpcUa.UserInterface.ModelChange;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using System;
using System.Collections.Generic;
using System.IO;
using ICoreObjectEvents = Siemens.Welrator.HwConfiguration.Connections.Block.Base.ICoreObjectEvents;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller
{
    /// <summary>
    /// Business logic of ClientInterfaceEditorDomainLogic view domain logic
    /// </summary>
    internal class ClientInterfaceEditorDomainLogic : DlcBase,
        IViewDomainLogic, IServiceProvider, ISubscriber, IClientInterfaceEditorDomainLogic,
        IModelChangeObserver
    {
        #region Members
        /// <summary>
        /// The dlc id
        /// </summary>
        public const string DlcId =
            "Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller.ClientInterfaceEditorDomainLogic";

        private IView m_View;
        /// <summary>
        /// Id of the configuration core object, set by SetPayload; the OPC UA subscription, core
        /// object lookups and the per-view logic all use it.
        /// </summary>
        private string m_ConfigurationObjectId;
        private ISelectionAspects m_EditorSelectionAspects;
        private IClientConfigurationDataHandler m_ConfigurationHandler;
        // List Map for all lists
        private IClientInterfaceListHandlerFactory m_InterfaceListFactory;
        private IOpcUaService m_OpcUaService;
        private IModelChangeService m_ModelChangeService;
        /// <summary>
        /// Read from the view in SetView and left at its default if the view does not implement
        /// IViewType; IsResponsible and model-change filtering compare against it.
        /// </summary>
        private ViewType m_ViewType;
        private IObjectFrameNavigationService m_ObjectFrameNavigationService;
        private FeedbackDisplayer m_FeedbackDisplayer;
        /// <summary>
        /// Per-view-type logic built in SetView from the view type; it receives most forwarded
        /// notifications and is cleaned up on detach.
        /// </summary>
        private IInterfaceEditorViewDomainLogic m_ClientInterfaceEditorDomainLogic;

        #endregion

        #region IClientInterfaceEditorDomainLogic

        void IViewDomainLogic.SetView(IView view)
        {
            // A null view means detach: subscriptions and the deletion handler are released, but
            // m_View itself is kept.
            if (view == null)
            {
                UnregisterAllEvents();
                m_ModelChangeService?.Unsubscribe(this);
                m_ClientInterfaceEditorDomainLogic?.Cleanup();
                return;
            }

            m_View = view;
            (m_View as IDomainLogicSubsription)?.Subscribe(this);
            m_ModelChangeService?.Subscribe(this);

            // viewType stays null when the view lacks IViewType, and that null is passed on to the
            // domain logic factory below.
            var viewType = m_View as IViewType;
            if (viewType != null)
            {
                m_ViewType = viewType.GetViewType;
            }

            // m_OpcUaService is dereferenced without a check, so PostAttach must already have set
            // it.
            var serviceFactory = m_OpcUaService.ServiceFactory;
            // Subscribing returns the data handler for this configuration; if it is not a client
            // configuration handler the cast yields null, and the list factory and language setup
            // get null.
            m_ConfigurationHandler = m_OpcUaService.Subscribe(this, m_ConfigurationObjectId) as IClientConfigurationDataHandler;
            m_InterfaceListFactory = new ClientInterfaceListHandlerFactory(m_ConfigurationHandler, serviceFactory);

            var domainLogicFactory = new DomainLogicFactory();
            // This instance is passed in, so the created logic can resolve services through
            // GetService.
            m_ClientInterfaceEditorDomainLogic = domainLogicFactory.CreatEditorViewDomainLogic(viewType, m_ConfigurationObjectId, this);

            // Runs last because it reads the configuration handler assigned above.
            InitLanguageService();
        }

        void IViewDomainLogic.SetPayload(object payload)
        {
            // Only a Dictionary<string, object> payload is used; any other payload is ignored.
            switch (payload)
            {
                case Dictionary<string, object> value:
                    // The dictionary indexer throws KeyNotFoundException when the key is absent; a
                    // present key whose value is not a string becomes null and leads to the
                    // ArgumentNullException.
                    var coreObjId = value["CoreObjectId"] as string;
                    if (coreObjId == null)
                    {
                        throw new ArgumentNullException(@"configurationCoreObjectId");
                    }

                    m_ConfigurationObjectId = coreObjId;
                    // The "as" casts turn missing-typed values into null, so selection aspects and
                    // model change service are optional.
                    m_EditorSelectionAspects = value["ISelectionAspects"] as ISelectionAspects;
                    m_ModelChangeService = value["IModelChangeService"] as IModelChangeService;

                    // The lookup uses the navigation service from PostAttach; if it returns null,
                    // RegisterForObjectEvents returns early and no deletion handler is attached.
                    RegisterForObjectEvents(GetCoreObject(m_ConfigurationObjectId));
                    m_ModelChangeService?.Subscribe(this);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Loads the OPC UA service DLC by its id and asks it for IOpcUaService; if loading or the
        /// lookup fails, both service fields stay null.
        /// </summary>
        protected override void PostAttach()
        {
            var opcUaServiceDlc = WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;
            m_OpcUaService = opcUaServiceDlc?.GetService(typeof(IOpcUaService)) as IOpcUaService;

            m_ObjectFrameNavigationService = m_OpcUaService?.ServiceFactory.GetService<IObjectFrameNavigationService>();
            m_FeedbackDisplayer = new FeedbackDisplayer(WorkingContext, null);

            base.PostAttach();
        }

        /// <summary>
        /// Resolves a requested type by an exact type match, returning null for any type not
        /// listed; IDataHandler and IClientConfigurationDataHandler both yield the same
        /// configuration handler.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == typeof(INodeSelectionProviderService))
            {
                return m_OpcUaService?.ServiceFactory?.GetService<INodeSelectionProviderService>();
            }

            if (serviceType == typeof(ISelectionAspects))
            {
                return m_EditorSelectionAspects;
            }
            if (serviceType == typeof(IDataHandler))
            {
                return m_ConfigurationHandler;
            }
            if (serviceType == typeof(ICoreObjectCreatorService))
            {
                // A new creator is built on each request, wrapping the current OPC UA service.
                return new CoreObjectCreatorService(m_OpcUaService);
            }
            if (serviceType == typeof(IView))
            {
                return m_View;
            }
            if (serviceType == typeof(IOpcUaService))
            {
                return m_OpcUaService;
            }
            if (serviceType == typeof(IServiceFactory))
            {
                return m_OpcUaService?.ServiceFactory;
            }
            if (serviceType == typeof(ISubscriber))
            {
                return this;
            }
            if (serviceType == typeof(FeedbackDisplayer))
            {
                return m_FeedbackDisplayer;
            }
            if (serviceType == typeof(IClientConfigurationDataHandler))
            {
                return m_ConfigurationHandler;
            }
            if (serviceType == typeof(IObjectFrameNavigationService))
            {
                return m_ObjectFrameNavigationService;
            }
            if (serviceType == typeof(IClientInterfaceListHandlerFactory))
            {
                return m_InterfaceListFactory;
            }
            if (serviceType == typeof(Automation.Basics.IWorkingContext))
            {
                // Forwarded to the view; the cast throws InvalidCastException if the view is not
                // an IServiceProvider, and yields null when no view is set.
                return ((IServiceProvider)m_View)?.GetService(typeof(Automation.Basics.IWorkingContext));
            }
            if (serviceType == typeof(IModelChangeService))
            {
                // Answered by the view, not from m_ModelChangeService taken from the payload.
                return ((IServiceProvider)m_View)?.GetService(typeof(IModelChangeService));
            }

            return null;
        }

        /// <summary>
        /// Refresh the content according to the current navigation selection
        /// </summary>
        private void OnRefreshNodes()
        {
            (((IServiceProvider)m_View).GetService(typeof(ISubscriber)) as ISubscriber)?.Notify(new RefreshTreeNodesNotification());
        }

        /// <summary>
        /// Refreshes the nodes and forwards the notification if it is pointed to a CoreObject.
        /// </summary>
        /// <param name="notification">The notification.</param>
        private void OnRefreshNodes(IOpcUaRefreshTreeNodesNotification notification)
        {
            // The tree refresh always happens, even when the cast in Notify produced null; only
            // notifications naming a core object go on to the per-view logic.
            OnRefreshNodes();

            if (string.IsNullOrEmpty(notification?.CoreObjectId)) return;

            m_ClientInterfaceEditorDomainLogic?.HandleServerNotifications(notification);
        }

        /// <summary>
        /// Notifies the specified notification.
        /// </summary>
        /// <param name="notification">The notification.</param>
        public void Notify(IOpcUaNotification notification)
        {
            // Notification types not listed here are ignored.
            switch (notification.NotificationType)
            {
                case OpcUaNotificationType.OnRefreshNodes:
                    OnRefreshNodes(notification as IOpcUaRefreshTreeNodesNotification);
                    break;
                case OpcUaNotificationType.Write:
                case OpcUaNotificationType.Read:
                case OpcUaNotificationType.ClearList:
                case OpcUaNotificationType.CreateObject:
                case OpcUaNotificationType.ChangeObject:
                case OpcUaNotificationType.MoveItems:
                case OpcUaNotificationType.RenameObject:
                    {
                        m_ClientInterfaceEditorDomainLogic?.HandleServerNotifications(notification);
                        break;
                    }
            }
        }

        /// <summary>
        /// Determines whether this instance is responsible for the specified view type.
        /// </summary>
        /// <param name="viewType">Type of the view.</param>
        /// <returns>
        /// <c>true</c> if this instance is responsible for the specified view type; otherwise, <c>false</c>.
        /// </returns>
        public bool IsResponsible(ViewType viewType)
        {
            // Before SetView sets m_ViewType it holds its default, so only that view type matches.
            return m_ViewType == viewType;
        }

        public void Notify(IModelChangeNotication notification)
        {
            // Every model-change notification goes to the per-view logic, even when GetData is not
            // an IEventNotification and the value is null.
            var eventNotification = notification.GetData() as IEventNotification;

            m_ClientInterfaceEditorDomainLogic?.HandleNotification(eventNotification);
            // A refresh of all nodes is only triggered for this instance's own view type.
            if (eventNotification?.ViewType == m_ViewType)
            {
                // If the business logic is initialized, refresh all the nodes
                if (eventNotification.NotificationType == NotificationType.BusinesslogicInitialize)
                {
                    OnRefreshNodes();
                }
            }
        }

        /// <summary>
        /// Creates the client interface list handler.
        /// </summary>
        /// <param name="type">The DataHandler type.</param>
        /// <param name="coreObjectId">The core object id.</param>
        /// <param name="name">The generic name.</param>
        /// <returns>IDataHandler instance of type.</returns>
        public IInterfaceListHandler CreateClientInterfaceListHandler(
            ClientInterfaceListTypes.Types type, string coreObjectId, string name)
        {
            // m_InterfaceListFactory is created in SetView, so this needs an attached view; it
            // throws NullReferenceException otherwise.
            return m_InterfaceListFactory.CreateInterfaceListHandler(type, coreObjectId, name);
        }

        /// <summary>
        /// Finds the client interface list handler.
        /// </summary>
        /// <param name="id">The configuration object id.</param>
        /// <returns>IInterfaceListHandler IInterfaceListHandler instance or <c>null</c>.</returns>
        public IInterfaceListHandler FindClientInterfaceListHandler(string id)
        {
            // Returns null instead of throwing when no handler with this id exists.
            return m_InterfaceListFactory.TryGet(id, out IInterfaceListHandler listHandler) ? listHandler : null;
        }

        /// <summary>
        /// Saves the XML interface file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void SaveXmlInterfaceFile(string fileName)
        {
            // Reads the given file and passes it to the configuration handler; File.OpenRead
            // throws if the file is missing, and the stream is disposed when the block ends, so
            // the handler must read it during the call.
            using (Stream stream = File.OpenRead(fileName))
            {
                if (stream.CanRead)
                {
                    m_ConfigurationHandler.SetXmlClientInterface(stream);
                }
            }
        }

        /// <summary>
        /// Loads the XML client interface file
        /// </summary>
        /// <returns>stream the stream to be loaded</returns>
        public Stream LoadXmlInterfaceFile()
        {
            // Yields null while no configuration handler is set.
            return m_ConfigurationHandler?.GetXmlClientInterface();
        }

        /// <summary>
        /// Gets the feedback displayer.
        /// </summary>
        /// <value>
        /// The feedback displayer.
        /// </value>
        public FeedbackDisplayer FeedbackDisplayer => m_FeedbackDisplayer;

        /// <summary>
        /// Unregisters all events.
        /// </summary>
        private void UnregisterAllEvents()
        {
            // Unsubscribes with the same id SetView subscribed with; m_OpcUaService is used
            // without a null check.
            m_OpcUaService.Unsubscribe(this, m_ConfigurationObjectId);

            UnregisterForObjectEvents(GetCoreObject(m_ConfigurationObjectId));
        }

        /// <summary>
        /// Registers for object events.
        /// </summary>
        /// <param name="dataContainer">The data container.</param>
        private void RegisterForObjectEvents(ICoreObject dataContainer)
        {
            if (dataContainer == null)
            {
                return;
            }

            // The cast throws InvalidCastException if the core object does not implement the
            // aliased ICoreObjectEvents.
            var coreObjectEvents = (ICoreObjectEvents)dataContainer;
            coreObjectEvents.ObjectDeletedEvent += CoreObjectDeleted;
        }

        /// <summary>
        /// Unregisters for object events.
        /// </summary>
        /// <param name="dataContainer">The data container.</param>
        private void UnregisterForObjectEvents(ICoreObject dataContainer)
        {
            // A direct cast of null gives null, so the guard covers a failed lookup; a
            // non-implementing object still throws.
            var coreObjectEvents = (ICoreObjectEvents)dataContainer;
            if (coreObjectEvents != null)
            {
                coreObjectEvents.ObjectDeletedEvent -= CoreObjectDeleted;
            }
        }

        /// <summary>
        /// Called when [core object deleted].
        /// When the configuration is deleted, the logic should also be deleted.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CoreObjectEventArgs" /> instance containing the event data.</param>
        private void CoreObjectDeleted(object sender, CoreObjectEventArgs e)
        {
            // The configuration is looked up again by the stored id rather than taken from the
            // sender.
            ICoreObject dataContainer = GetCoreObject(m_ConfigurationObjectId);
            if (dataContainer != null)
            {
                UnregisterForObjectEvents(dataContainer);
            }

            // Cached list handlers are dropped before the editor frame is closed.
            m_InterfaceListFactory?.ClearAll();
            m_View?.ViewFrame?.Close();
        }

        /// <summary>
        /// Gets the core object.
        /// </summary>
        /// <param name="id">The id for the core object.</param>
        /// <returns>ICoreObject found by id or <c>null</c>.</returns>
        private ICoreObject GetCoreObject(string id)
        {
            // Returns null when PostAttach found no navigation service.
            return m_ObjectFrameNavigationService?.LookupCoreObject(id);
        }

        /// <summary>
        /// Initializes the language service.
        /// </summary>
        private void InitLanguageService()
        {
            // Uses the core object id reported by the configuration handler, not
            // m_ConfigurationObjectId.
            var languageNotificationService = m_OpcUaService?.ServiceFactory?.GetService<ILanguageNotificationService>();
            var coreObjId = m_ConfigurationHandler?.GetConfigurationCoreObjectId();
            languageNotificationService?.Init(coreObjId);
        }

        #endregion
    }
}
