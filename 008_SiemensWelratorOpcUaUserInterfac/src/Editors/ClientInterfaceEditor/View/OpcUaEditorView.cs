/*
 * Builds the server interface editor view, with a header and a button panel above a grid of OPC UA
 * data nodes. The grid factory is created once, cached and published both as IGridFactory and as
 * IDescriptionImporter. The button panel is published as IButtonPanel so that buttons can find it.
 * When the view is ready it sends an InitializeNotification through the event observer; if a
 * listener placed a NodeListHandler in the notification's data, each UaDataNode in it becomes one
 * grid row. Model-change registration uses the fixed name "Interface".
 */
using System.Windows.Forms;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.ButtonPanel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using System.Linq;
using System;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
	internal class OpcUaEditorView : CommonView
	{

		#region Properties

		private IGridFactory GridFactory { get; set; }

		#endregion

		#region View Creation

		/// <summary>
		/// Repeated calls return the cached factory; a failed creation returns null and is tried
		/// again on the next call, since nothing is cached then.
		/// </summary>
		protected override IGridFactory CreateGridFactory()
		{
			if (GridFactory != null)
			{
				return GridFactory;
			}

			var factory = BrowsableGrid.BusinessLogic.GridFactory.Create(WorkingContext, this, "EditorGrid");

			if (factory == null)
			{
				return null;
			}

			GridFactory = factory;
			AddService(typeof(IDescriptionImporter), factory);
			AddService(typeof(IGridFactory), factory);

			return factory;
		}

		protected override IGrid CreateBrowsableGrid()
		{
			// Goes through CreateGridFactory so the factory is created and registered on first
			// use.
			return CreateGridFactory().CreateBrowsableGrid();
		}

		protected override ViewType ViewType()
		{
			return Views.ViewType.Interface;
		}


		#endregion

		private static Panel CreateTableLayaoutForHeader()
		{
			return HeaderPanel.Create(new MultiLanguageString("OPC_UA_ServerInterface", typeof(ClientEditor)), true);
		}

		/// <summary>
		/// The 48-pixel top panel holds the localized header and the button panel; the view's name
		/// comes from the string service and is passed to the button panel.
		/// </summary>
		protected override Panel CreatePanel()
		{
			var panel = new Panel()
			{
				Dock = DockStyle.Top,
				Height = 48,
				Controls = { CreateTableLayaoutForHeader() },
			};

			var viewName = GetService(typeof(string)).ToString();

			IButtonPanel buttonPanel = new ButtonPanel(WorkingContext, this, viewName);
			panel.Controls.Add(buttonPanel.Create());
			AddService(typeof(IButtonPanel), buttonPanel);

			return panel;
		}

		#region Interface Handling

		/// <summary>
		/// Registration and deregistration both use the name from GetViewName, so they address the
		/// same entry in the model-change service.
		/// </summary>
		protected override void RegisterForModelChanges()
		{
			(GetService(typeof(IModelChangeService)) as IModelChangeService)?.Register(GetViewName(), this);
		}

		protected override void DeregisterForModelChanges()
		{
			(GetService(typeof(IModelChangeService)) as IModelChangeService)?.Deregister(GetViewName());
		}

		protected override string GetViewName()
		{
			return "Interface";
		}

		protected override void FireReadyForInitEvent()
		{
			// The notification is sent first and inspected afterwards, because its Data is
			// expected to be filled by whoever handles it; without a NodeListHandler nothing is
			// inserted.
			var initNotify = new InitializeNotification(ViewType());
			(GetService(typeof(IEventObserver)) as IEventObserver)?.Notify(initNotify);

			if (!(((IInitializeNotification)initNotify).Data is NodeListHandler nodeList))
			{
				return;
			}

			var grid = GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;

			// Only UaDataNode entries are kept: a list of two UaDataNodes and one other node gives
			// rows at indexes 0 and 1, in list order.
			var nodes = nodeList.GetListNodes().OfType<UaDataNode>();

			var index = 0;
			foreach (var node in nodes)
			{
				grid?.Insert(index, new OpcUaCommonGridRow(node, grid as IBrowsable, new ClientClipboardRenderer()));
				index++;
			}

		}

		protected override void RefreshNodes()
		{
			(GetService(typeof(IBrowsableGrid)) as IBrowsableGrid)?.Refresh();
		}

		/// <summary>
		/// Left empty, so a rebuild request leaves this grid unchanged.
		/// </summary>
		protected override void RebuildList()
		{
		}

		#endregion

		protected override IBrowsableGrid CreateGridBusinessLogic()
		{
			return new OpcUaCommonGrid(this);
		}

		protected override Type GetGridType()
		{
			return typeof(OpcUaCommonGrid);
		}

	}

}
