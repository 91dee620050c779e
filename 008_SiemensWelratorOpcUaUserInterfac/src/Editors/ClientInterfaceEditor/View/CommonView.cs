/*
 * Hosts a grid-based editor view and serves as its service locator. A type-keyed map collects
 * services from three sources: the payload, a service component loaded by name, and the grid
 * setup. GetService answers from that map first, then falls back to special cases, the service
 * factory and the base class. PostAttach runs first, then SetPayload stores the payload entries
 * and registers for model changes, and CreateViewControl builds the grid, command routing and
 * panel, registers them, reapplies the saved UI state and fires the ready event. Connection status
 * callbacks are moved onto the UI thread and turned into feedback messages and, on failure or
 * loss, a disconnect notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.CopyPaste;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.CommonServices;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Controls.Grid.OSImplementation;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.OpcUa.Base.Exceptions;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.ClientInterfaceEditorDomainLogic;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.CommandHandling;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Proxies;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using Siemens.Automation.ObjectFrame.Extensions;
using IView = Siemens.Automation.FrameApplication.IView;
using UserControl = Siemens.Automation.UI.Controls.UserControl;
using Label = System.Windows.Forms.Label;
using ISelectionProvider = Siemens.Automation.FrameApplication.ISelectionProvider;
using Siemens.Welrator.Lang.Model.BasicTypes;
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
    abstract class CommonView : Siemens.Automation.FrameApplication.AbstractViewDlc<UserControl>,
        ISubscriber, IEventObservable, IViewType, IDomainLogicSubsription
    {
        /// <summary>
        /// Keyed by the requested type, and a later write for the same key replaces the earlier
        /// one. The typeof(string) key holds the core object id from the payload, not a string
        /// service.
        /// </summary>
        readonly Dictionary<Type, object> m_ServiceMap = new Dictionary<Type, object>();
        IEventObserver m_EventObserver;
        IClientInterfaceEditorDomainLogic m_ClientInterfaceEditorDomainLogic;
        protected Label m_Label;
        /// <summary>
        /// Pairs the grid with its browsable collection. It is only set at the end of
        /// CreateUserControlAndRegisterServices, so session calls made before then pass null.
        /// </summary>
        GridSessionContextService.Context m_SessionContext;
        GridSessionContextService m_GridSessionContextService;
        /// <summary>
        /// Holds the last state given to OnRestoreSessionState, so CreateViewControl can apply it
        /// again once the grid and session context exist.
        /// </summary>
        private GridSessionContextService.UiState m_CurrentUiState;
        /// <summary>
        /// Created lazily on the first IOpcUaOnlineSupport request and reused after that.
        /// </summary>
        IOpcUaOnlineSupport m_OnlineSupport;
        /// <summary>
        /// Taken from the service factory in PostAttach and used by CommunicationNotification to
        /// move work onto the UI thread.
        /// </summary>
        ISynchronizeInvoke m_ThreadSynchronizer;

        protected abstract IGridFactory CreateGridFactory();
        protected abstract IGrid CreateBrowsableGrid();

        protected abstract ViewType ViewType();
        protected abstract System.Windows.Forms.Panel CreatePanel();

        protected abstract void RegisterForModelChanges();

        protected abstract void DeregisterForModelChanges();

        protected abstract string GetViewName();

        protected abstract void FireReadyForInitEvent();

        protected abstract void RefreshNodes();

        protected abstract void RebuildList();

        protected abstract IBrowsableGrid CreateGridBusinessLogic();
        protected abstract Type GetGridType();

        /// <summary>
        /// Lets derived views add services. The indexer overwrites an existing entry for the same
        /// type instead of throwing.
        /// </summary>
        protected void AddService(Type type, object obj)
        {
            m_ServiceMap[type] = obj;
        }

        /// <summary>
        /// DoOperation runs before BaseControl is read, so the control handed to the view is
        /// already prepared.
        /// </summary>
        static Control CreateAndInitializeGrid(IGrid grid)
        {
            grid.DoOperation();
            return grid.BaseControl;
        }

        public override void PostAttach()
        {
            // Loads the service component by name. If it is absent or is not an IServiceProvider,
            // the ?. chain stores null, but the IOpcUaService key is still added to the map.
            var opcUaServiceDlc = WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;
            m_ServiceMap[typeof (IOpcUaService)] =
                (opcUaServiceDlc?.GetService(typeof (IOpcUaService))) as IOpcUaService;
            var serviceFactory =
                    (GetService(typeof(IOpcUaService)) as IOpcUaService)?.ServiceFactory;
            m_ServiceMap[typeof(ITreeNodeHandlerService)] = serviceFactory?.GetService<ITreeNodeHandlerService>();
            m_ThreadSynchronizer = serviceFactory?.GetService<ISynchronizeInvoke>();

            // Created before base.PostAttach, so later session restore and capture calls have a
            // service to work with.
            m_GridSessionContextService = new GridSessionContextService(WorkingContext.DlcManager);
            base.PostAttach();
        }

        protected override UserControl CreateViewControl()
        {
            var userControl = CreateUserControlAndRegisterServices();

            // The order matters: the grid and session context must exist before the stored UI
            // state is applied, and the ready event goes out only after that.
            OnRestoreSessionState(m_CurrentUiState, SessionReason.RecomputationRestoration);
            FireReadyForInitEvent();
            return userControl;
        }

        public override void SetPayload(object payload)
        {
            // This is a direct cast, so a payload of any other type throws InvalidCastException,
            // while a null payload returns without registering anything. Reading a missing key
            // throws KeyNotFoundException.
            var dictionary = (Dictionary<string, object>) payload;
            if (dictionary == null)
                return;
            m_ServiceMap[typeof (string)] = dictionary["CoreObjectId"];
            m_ServiceMap[typeof (ISelectionAspects)] = dictionary["ISelectionAspects"];
            m_ServiceMap[typeof (IModelChangeService)] = dictionary["IModelChangeService"];

            // Registration needs the IModelChangeService that was just stored, so it comes after
            // the map writes.
            RegisterForModelChanges();
            base.SetPayload(payload);
        }

        protected override void OnRestoreSessionState(object session, SessionReason sessionReason)
        {
            // Direct cast, so a session of any other type throws. The state is kept even while the
            // session service is null, so CreateViewControl can apply it later.
            m_CurrentUiState = (GridSessionContextService.UiState)session;
            m_GridSessionContextService?.RestoreSession(m_SessionContext, session, sessionReason, ViewFrame);
        }

        protected override object OnGetSessionState(SessionReason sessionReason)
        {
            // Returns null when PostAttach has not yet created the session service.
            return
                m_GridSessionContextService?.CreateSession(m_SessionContext);
        }

        protected override object GetService(Type serviceType)
        {
            // Lookup order is the map, then the special cases, then the IOpcUaService factory,
            // then the base class. For example, an IDataHandler request that is not in the map
            // goes to the factory, and if that returns null the base class is asked.
            if (m_ServiceMap != null && m_ServiceMap.ContainsKey(serviceType))
            {
                return m_ServiceMap[serviceType];
            }

            if (serviceType == typeof(ISelectionAspects))
            {
                return ServiceProviderHelper.AccessService<ISelectionAspects>(ViewDomainLogic);
            }

            else if (serviceType == typeof(ViewType))
            {
                // A request keyed by the ViewType type returns the view itself.
                return this;
            }
            else if (serviceType == typeof(IOpcUaOnlineSupport))
            {
                if (m_OnlineSupport != null)
                    return m_OnlineSupport;

                // The proxy receives the service factory when it is created, and its status
                // callback is wired only this once.
                var serviceFactory =
                    (GetService(typeof(IOpcUaService)) as IOpcUaService)?.ServiceFactory;
                m_OnlineSupport = new OnlineSupportProxy(WorkingContext, serviceFactory);
                m_OnlineSupport.CommunicationNotification =
                    new Siemens.Welrator.OpcUa.Online.Interfaces.OpcUaCommunicationEventHandler(
                        CommunicationNotification);
                return m_OnlineSupport;
            }
            else
            {
                // PostAttach always adds the IOpcUaService key, even with a null value, so this
                // nested lookup is answered straight from the map.
                var opcUaService = GetService(typeof (IOpcUaService)) as IOpcUaService;
                var serviceSupplier = opcUaService?.ServiceFactory as IServiceProvider;
                var service = serviceSupplier?.GetService(serviceType);
                if (service != null)
                {
                    return service;
                }
            }

            return base.GetService(serviceType);
        }

        void CommunicationNotification(Siemens.Welrator.OpcUa.Online.Interfaces.OpcUaCommunicationStatus status,
            OpcUaCommunicationException opcUaException = null)
        {
            // Callbacks may arrive on another thread. The call is replayed through the
            // synchronizer, and this invocation then returns without doing any work.
            if (m_ThreadSynchronizer.InvokeRequired)
            {
                m_ThreadSynchronizer.Invoke(new Action(() =>
                {
                    CommunicationNotification(status);
                    return;
                }),null);
                return;
            }

            bool showError = false;
            string resourceKey = string.Empty;
            MessageCellParameters messageCellParameters = null;

            // The core object id from the payload serves as the path for looking up the core
            // object, whose name goes into the message.
            var serverPath = m_ServiceMap[typeof(string)] as string;
            var serviceFactory =
                    (GetService(typeof(IOpcUaService)) as IOpcUaService)?.ServiceFactory;
            var coreObject =
                    serviceFactory?.GetService<IObjectFrameNavigationService>()?.LookupCoreObject(serverPath);

            // Each status picks a resource key, and only Faulted and the default case (any status
            // not listed) set showError. For example, Reconnected logs "Online_Reconnected"
            // without any disconnect notification.
            switch (status)
            {
                case Siemens.Welrator.OpcUa.Online.Interfaces.OpcUaCommunicationStatus.Reconnecting:
                    resourceKey = "Online_Reconnecting";
                    messageCellParameters = new MessageCellParameters(null, m_OnlineSupport.LastUsedUri, coreObject.GetName());
                    break;

                case Siemens.Welrator.OpcUa.Online.Interfaces.OpcUaCommunicationStatus.Reconnected:
                    resourceKey = "Online_Reconnected";
                    messageCellParameters = new MessageCellParameters(null, m_OnlineSupport.LastUsedUri, coreObject.GetName());
                    break;
                case Siemens.Welrator.OpcUa.Online.Interfaces.OpcUaCommunicationStatus.Faulted:
                    resourceKey = "Online_ConnectionFailed";
                    messageCellParameters = new MessageCellParameters(null, m_OnlineSupport.LastUsedUri, coreObject.GetName());
                    showError = true;
                    break;
                default:
                    resourceKey = "Online_ConnectionLost";
                    messageCellParameters = new MessageCellParameters(null, m_OnlineSupport.LastUsedUri, coreObject.GetName());
                    showError = true;
                    break;
            }

            // The observer is told about the disconnect before the message is logged. If no
            // observer is subscribed, only the message is logged.
            if (showError)
            {
                EventNotification notification = new EventNotification(NotificationType.DisconnectFromOpcServer, global::Siemens.Welrator.OpcUa.UserInterface.Views.ViewType.Interface, ClientInterfaceListTypes.Types.Collectif, null, null);
                m_EventObserver?.Notify(notification);
            }
            // Relies on the domain logic handed over through IDomainLogicSubsription.Subscribe.
            m_ClientInterfaceEditorDomainLogic.FeedbackDisplayer.LogMessage(resourceKey, messageCellParameters, DisplayStrategy.Message);
        }


        public override void PreDetach()
        {
            // Deregisters before base.PreDetach, while the model change service can still be
            // reached through the map.
            DeregisterForModelChanges();
            base.PreDetach();
        }

        /// <summary>
        /// The checks are independent ifs. ViewModeChanged refreshes nodes; MultiSelectionChanged,
        /// NodeCreated and ListChanged each rebuild the list; other types are ignored.
        /// </summary>
        public void Notify(IOpcUaNotification notification)
        {
            if (notification.NotificationType == OpcUaNotificationType.ViewModeChanged)
                RefreshNodes();
            if (notification.NotificationType == OpcUaNotificationType.MultiSelectionChanged)
            {
                RebuildList();
            }
            if (notification.NotificationType == OpcUaNotificationType.NodeCreated)
            {
                RebuildList();
            }
            if (notification.NotificationType == OpcUaNotificationType.ListChanged)
            {
                RebuildList();
            }
        }

        /// <summary>
        /// Only one observer is held, so a second Subscribe replaces the first.
        /// </summary>
        void IEventObservable.Subscribe(IEventObserver observer)
        {
            m_EventObserver = observer;
        }

        void IEventObservable.Unsubscribe()
        {
            m_EventObserver = null;
        }

        void IDomainLogicSubsription.Subscribe(IClientInterfaceEditorDomainLogic domainLogic)
        {
            m_ClientInterfaceEditorDomainLogic = domainLogic;
        }

        public ViewType GetViewType
        {
            get { return ViewType(); }
        }

        protected Theme DefaultTheme
        {
            get { return ThemeManager.Instance.DefaultTheme; }
        }

        /// <summary>
        /// The label goes into column 1, row 0, which is the 300-pixel column. Column 0 stays empty
        /// at the given width.
        /// </summary>
        protected TableLayoutPanel CreateTableLayout(Label label,float firstColumnSize)
        {
            return new TableLayoutPanel
            {
              AutoSize=true,  
               ColumnCount=2,
                ColumnStyles =
                {
                    new ColumnStyle(SizeType.Absolute, firstColumnSize),
                    new ColumnStyle(SizeType.Absolute,300)
                }, 
                 Controls =
                {
                    {label,1,0}
                },
                Dock=DockStyle.Fill,
                Name="HeaderLayout",
                RowCount=1,
                RowStyles =
                {
                   new RowStyle(SizeType.Percent,100)
                }
                
            };
        }

        UserControl CreateUserControlAndRegisterServices()
        {
            // Combines the grid's command mediator and the editor command target, so commands
            // reach both through the single ICommandTarget registered below.
            var targetAggregator = new CommandTargetAggregator();
            var gridBusinessLogic = CreateGridBusinessLogic();
            // The business logic is registered before CreateBrowsableGrid, so the grid factory can
            // find it through GetService.
            m_ServiceMap[typeof(ITreeNodeSelectionListener)] = new TreeNodeSelectionListener();
            m_ServiceMap[typeof(IBrowsableGrid)] = gridBusinessLogic;
            var grid = CreateBrowsableGrid();
            var browsableCollection = gridBusinessLogic.GetCollection();

            IBrowsableExtension browsableExtension = browsableCollection as IBrowsableExtension;
            var copyPasteHandler =
                grid.GetService(typeof (IBrowsableGridTextualCopyPasteHandler)) as
                    IBrowsableGridTextualCopyPasteHandler;
            // The grid is cast to the concrete Grid class, so an IGrid of any other type throws
            // here.
            var selectionProvider = new Siemens.Automation.FrameApplication.BrowsableGridSupport.GridSelectionProvider(
                (Siemens.Automation.UI.Controls.Grid.Grid)grid);
            Control gridControl = CreateAndInitializeGrid(grid);
            var commandMediator = new ControlCommandMediator(gridControl, WorkingContext);
            targetAggregator.Add(commandMediator);


            var commandTarget = new ClientEditorCommandTarget(this, this,
              GetService(typeof(IObjectFrameNavigationService)) as IObjectFrameNavigationService);
            targetAggregator.Add(commandTarget);

            var userControl = new UserControl();
            var panel = CreatePanel();
            userControl.Controls.Add(gridControl);
            userControl.Controls.Add(panel);

            // Resolved through GetService, so when it is not in the map it comes from the service
            // factory.
            var dataHandler = GetService(typeof (IDataHandler)) as IDataHandler;
            var serviceFactory =
                (GetService(typeof (IOpcUaService)) as IOpcUaService)?.ServiceFactory;

            m_ServiceMap[typeof (ClientEditorCommandTarget)] = commandTarget;
            m_ServiceMap[typeof(IGrid)] = grid;
            m_ServiceMap[typeof (IDlc)] = this;
            m_ServiceMap[typeof(Siemens.Automation.FrameApplication.IView)] = this;
            m_ServiceMap[typeof (ICommandTarget)] = targetAggregator;
            m_ServiceMap[typeof (IWorkingContext)] = WorkingContext;
            m_ServiceMap[typeof (Control)] = gridControl;
            m_ServiceMap[typeof (ISubscriber)] = this;
            m_ServiceMap[typeof (Siemens.Automation.CommonServices.ClipboardService.IClipboardService)] =
                WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.ClipboardService.Clipboard");
            m_ServiceMap[typeof (ISelectionProvider)] = selectionProvider;
            m_ServiceMap[typeof (ILocalSelectionProvider)] = selectionProvider;
            m_ServiceMap[typeof(ClipboardMessageViewer)] = new ClipboardMessageViewer(null);
            m_ServiceMap[typeof(IBrowsable)] = gridBusinessLogic;
            m_ServiceMap[typeof(IBrowsableCollection)] = browsableCollection;
            m_ServiceMap[typeof(IBrowsableExtension)] = browsableExtension;
            m_ServiceMap[typeof(Type)] = GetGridType();
            m_ServiceMap[typeof(IBrowsableGridTextualCopyPasteHandler)] = copyPasteHandler;

            m_ServiceMap[typeof(RowCreator)] = new OpcUaRowCreateor(gridBusinessLogic as IBrowsable);
            m_ServiceMap[typeof(IClientInterfaceListHandlerFactory)] = 
                new ClientInterfaceListHandlerFactory(dataHandler, serviceFactory);
            // Stores the observer and domain logic held at this moment. A later Subscribe updates
            // the fields but not these map entries.
            m_ServiceMap[typeof(IEventObserver)] = m_EventObserver;
            m_ServiceMap[typeof(IClientInterfaceEditorDomainLogic)] = m_ClientInterfaceEditorDomainLogic;
            m_ServiceMap[typeof(FeedbackDisplayer)] = new FeedbackDisplayer(WorkingContext);
            m_ServiceMap[typeof(IViewNodeTypeValidator)] = new ViewNodeTypeValidator(this);
           

            // The payload's selection aspects are linked to the grid selection only when they are
            // a SelectionAspectsProvider; any other implementation is left untouched.
            var selectionAspects = m_ServiceMap[typeof(ISelectionAspects)] as SelectionAspectsProvider;
            selectionAspects?.SetGridSelectionProvider((GridSelectionProvider)selectionProvider);
            // Created last, once the grid and collection exist, so the restore that
            // CreateViewControl runs next can use it.
            m_SessionContext =
                new GridSessionContextService.Context(grid, browsableCollection);
          
            return userControl;

        }
    }
}
