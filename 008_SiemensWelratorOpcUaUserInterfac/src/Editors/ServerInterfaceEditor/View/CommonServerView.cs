/*
 * Builds a grid editor view for an OPC UA server interface and hands out its parts through a
 * type-keyed service map. SetPayload puts the payload's configuration object id, selection
 * aspects, view registration service and derived interface type into the map, then registers the
 * view. CreateViewControl asks subclasses for the grid logic, grid, header panel, command target
 * and row creator, wires them together and stores them in the same map. PostAttach adds the OPC UA
 * service and the session context service. Session restore and session creation do nothing while
 * that session service is still null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.CopyPaste;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.CommandHandling;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller;
using Siemens.Welrator.OpcUa.UserInterface.ServerInterfaceEditorDomainLogic;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using UserControl = Siemens.Automation.UI.Controls.UserControl;
using Grid = Siemens.Automation.UI.Controls.Grid.Grid;
using Label = Siemens.Automation.UI.Controls.Label;
using Panel = Siemens.Automation.UI.Controls.Panel;
using Siemens.Welrator.Lang.Model.BasicTypes;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.View
{
	internal abstract class CommonServerView : AbstractViewDlc<UserControl>, IServerDomainLogicSubscription
	{
		/// <summary>
		/// Pairs the grid with its collection. It is built at the end of CreateViewControl and
		/// passed to the session service on every save and restore.
		/// </summary>
		private GridSessionContextService.Context m_SessionContext;

		private GridSessionContextService m_GridSessionContextService;

		/// <summary>
		/// Holds the last state given to OnRestoreSessionState, so the state can be replayed with
		/// reason Creation once the control exists.
		/// </summary>
		private GridSessionContextService.UiState m_CurrentUiState;

		/// <summary>
		/// Keys are the requested types, some of them general: typeof(string) holds the
		/// configuration object id and typeof(Type) holds the grid type.
		/// </summary>
		private readonly Dictionary<Type, object> m_ServiceMap = new Dictionary<Type, object>();

		protected Label m_Label;

		protected abstract IGridFactory CreateGridFactory();

		protected Theme DefaultTheme => ThemeManager.Instance.DefaultTheme;

		protected abstract IGrid CreateBrowsableGrid();

		protected abstract Panel CreatePanel();

		protected abstract IBrowsableGrid CreateGridBusinessLogic();

		protected abstract string GetViewName();

		protected abstract Type GetGridType();

		/// <summary>
		/// Puts the label in column 1, row 0, so the first column stays empty as an indent. For
		/// example, a firstColumnSize of 20 gives a 20-pixel gap before a fixed 300-pixel label
		/// column.
		/// </summary>
		protected TableLayoutPanel CreateTableLayout(Label label, float firstColumnSize)
		{
			return new TableLayoutPanel
			{
				AutoSize = true,
				ColumnCount = 2,
				ColumnStyles = { 
				{
					new ColumnStyle(SizeType.Absolute, firstColumnSize)
				}, {
					new ColumnStyle(SizeType.Absolute, 300f)
				} },
				Controls = { 
				{
					label,
					1,
					0
				} },
				Dock = DockStyle.Fill,
				Name = "HeaderLayout",
				RowCount = 1,
				RowStyles = {
					new RowStyle(SizeType.Percent, 100f)
				}
			};
		}

		/// <summary>
		/// The first registration for a type wins and later ones are ignored. Direct indexer
		/// assignments elsewhere in this class overwrite instead.
		/// </summary>
		protected void AddService(Type type, object obj)
		{
			if (!m_ServiceMap.ContainsKey(type))
			{
				m_ServiceMap[type] = obj;
			}
		}

		protected override UserControl CreateViewControl()
		{
			// Combines the control mediator and the loaded command target. The combination is
			// published as the view's single ICommandTarget.
			CommandTargetAggregator aggregator = new CommandTargetAggregator();
			IBrowsableGrid gridBusinessLogic = CreateGridBusinessLogic();
			m_ServiceMap[typeof(IBrowsableGrid)] = gridBusinessLogic;
			IGrid browsableGrid = CreateBrowsableGrid();
			IBrowsableCollection viewCollection = gridBusinessLogic.GetCollection();
			IBrowsableExtension browsableExtension = viewCollection as IBrowsableExtension;
			// The copy/paste handler comes from the grid's own service provider and is later
			// published in the map.
			IBrowsableGridTextualCopyPasteHandler textualCopyPasteHandler = (browsableGrid as IServiceProvider).GetService(typeof(IBrowsableGridTextualCopyPasteHandler)) as IBrowsableGridTextualCopyPasteHandler;
			GridSelectionProvider gridSelectionProvider = new GridSelectionProvider((Grid)browsableGrid);
			Control control = CreateAndInitializeGrid(browsableGrid);
			ICommandTarget commandTarget = LoadCommandTarget();
			ControlCommandMediator controlCommandMediator = new ControlCommandMediator(control, base.WorkingContext, commandTarget);
			aggregator.Add(controlCommandMediator);
			aggregator.Add(commandTarget);
			UserControl userControl = new UserControl();
			Panel panel = CreatePanel();
			userControl.Controls.Add(control);
			userControl.Controls.Add(panel);
			m_ServiceMap[typeof(IGrid)] = browsableGrid;
			m_ServiceMap[typeof(IDlc)] = this;
			m_ServiceMap[typeof(IView)] = this;
			m_ServiceMap[typeof(ICommandTarget)] = aggregator;
			m_ServiceMap[typeof(IWorkingContext)] = base.WorkingContext;
			m_ServiceMap[typeof(Control)] = control;
			m_ServiceMap[typeof(IClipboardService)] = base.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.ClipboardService.Clipboard");
			m_ServiceMap[typeof(ISelectionProvider)] = gridSelectionProvider;
			m_ServiceMap[typeof(ILocalSelectionProvider)] = gridSelectionProvider;
			m_ServiceMap[typeof(ClipboardMessageViewer)] = new ClipboardMessageViewer(null);
			m_ServiceMap[typeof(IBrowsableGridTextualCopyPasteHandler)] = textualCopyPasteHandler;
			m_ServiceMap[typeof(IBrowsable)] = gridBusinessLogic;
			m_ServiceMap[typeof(Type)] = GetGridType();
			m_ServiceMap[typeof(RowCreator)] = CreateRow(gridBusinessLogic as IBrowsable);
			m_ServiceMap[typeof(IBrowsableCollection)] = viewCollection;
			m_ServiceMap[typeof(IBrowsableExtension)] = browsableExtension;
			m_ServiceMap[typeof(FeedbackDisplayer)] = new FeedbackDisplayer(base.WorkingContext, (IFeedbackContext)null);
			(m_ServiceMap[typeof(ISelectionAspects)] as SelectionAspectsProvider)?.SetGridSelectionProvider(gridSelectionProvider);
			// Runs after the map is filled, so the domain logic can resolve every service
			// registered above.
			InitDomainLogic();
			// The session context must exist before the saved UI state is replayed on the next
			// line.
			m_SessionContext = new GridSessionContextService.Context(browsableGrid, viewCollection);
			OnRestoreSessionState(m_CurrentUiState, SessionReason.Creation);
			return userControl;
		}

		private static Control CreateAndInitializeGrid(IGrid grid)
		{
			((IGridOperation)grid).DoOperation();
			// DoOperation runs before BaseControl is read.
			return grid.BaseControl;
		}

		private ICommandTarget LoadCommandTarget()
		{
			// The "as" cast gives null when the loaded component is not an ICommandTarget.
			return base.WorkingContext.DlcManager.Load(GetCommandTargetDlcId()) as ICommandTarget;
		}

		protected abstract string GetCommandTargetDlcId();

		protected abstract void InitDomainLogic();

		public override void SetPayload(object payload)
		{
			// A null dictionary returns early and skips base.SetPayload. The three keys read below
			// must be present, or the indexer throws KeyNotFoundException. Only
			// ServerInterfaceType is optional.
			Dictionary<string, object> dictionary = (Dictionary<string, object>)payload;
			if (dictionary == null)
			{
				return;
			}
			m_ServiceMap[typeof(string)] = dictionary["ConfigurationObjectId"];
			m_ServiceMap[typeof(ISelectionAspects)] = dictionary["ISelectionAspects"];
			m_ServiceMap[typeof(IViewRegistrationService)] = dictionary["IViewRegistrationService"];
			m_ServiceMap[typeof(ServerInterfaceTypes)] = GetServerInterfaceType(dictionary);
			RegisterView();
			base.SetPayload(payload);
		}

		protected abstract void RegisterView();

		protected abstract void DeregisterView();

		protected abstract RowCreator CreateRow(IBrowsable browsable);

		/// <summary>
		/// Maps the payload's interface type name: an imported interface ("OpcUa.ServerConfiguration",
		/// "OpcUa.ReferenceNamespace") yields CompanionSpecification, "OpcUa.WelratorInterface" yields
		/// WelratorInterface, and a missing, non-string, empty or other value yields NotExisting.
		/// </summary>
		private ServerInterfaceTypes GetServerInterfaceType(Dictionary<string, object> dictionary)
		{
			if (!dictionary.ContainsKey("ServerInterfaceType"))
			{
				return ServerInterfaceTypes.NotExisting;
			}
			if (!(dictionary["ServerInterfaceType"] is string interfaceTypeName) || string.IsNullOrEmpty(interfaceTypeName))
			{
				return ServerInterfaceTypes.NotExisting;
			}
			if (interfaceTypeName.Equals("OpcUa.ServerConfiguration") || interfaceTypeName.Equals("OpcUa.ReferenceNamespace"))
			{
				return ServerInterfaceTypes.CompanionSpecification;
			}
			if (interfaceTypeName.Equals("OpcUa.WelratorInterface"))
			{
				return ServerInterfaceTypes.WelratorInterface;
			}
			return ServerInterfaceTypes.NotExisting;
		}

		/// <summary>
		/// Lookup order is the map, then ISelectionAspects from the view domain logic, then the
		/// base class. Once SetPayload has stored ISelectionAspects, the map entry wins, even if
		/// its value is null.
		/// </summary>
		protected override object GetService(Type serviceType)
		{
			if (m_ServiceMap != null && m_ServiceMap.ContainsKey(serviceType))
			{
				return m_ServiceMap[serviceType];
			}
			if (serviceType == typeof(ISelectionAspects))
			{
				return ServiceProviderHelper.AccessService<ISelectionAspects>(base.ViewDomainLogic);
			}
			return base.GetService(serviceType);
		}

		protected override void OnRestoreSessionState(object session, SessionReason sessionReason)
		{
			// The state is kept even when the session service is still null, so CreateViewControl
			// can replay it later.
			m_CurrentUiState = (GridSessionContextService.UiState)session;
			m_GridSessionContextService?.RestoreSession(m_SessionContext, session, sessionReason, base.ViewFrame);
		}

		protected override object OnGetSessionState(SessionReason sessionReason)
		{
			// Returns null until PostAttach has created the session service.
			return m_GridSessionContextService?.CreateSession(m_SessionContext);
		}

		/// <summary>
		/// Does nothing by default. Subclasses override it to receive their domain logic.
		/// </summary>
		public virtual void Subscribe(object domainLogic)
		{
		}

		public override void PreDetach()
		{
			// Deregisters before the base class detaches.
			DeregisterView();
			base.PreDetach();
		}

		public override void PostAttach()
		{
			// If the OPC UA service component does not load as an IServiceProvider, the map entry
			// for IOpcUaService is set to null.
			IServiceProvider serviceProvider = base.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;
			m_ServiceMap[typeof(IOpcUaService)] = (serviceProvider?.GetService(typeof(IOpcUaService))) as IOpcUaService;
			m_GridSessionContextService = new GridSessionContextService(base.WorkingContext.DlcManager);
			base.PostAttach();
		}
	}
}
