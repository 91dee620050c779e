/*
 * Server interface editor view that fills in the hooks of CommonServerView. It supplies a cached
 * grid factory, OpcUaCommonServerGrid as the grid logic, OpcUaRowCreateor rows, a titled header
 * panel and ServerEditorCommandTarget as the command target. The domain logic arrives through
 * Subscribe and is asked to read the server interface when the control is built. GetService
 * consults that domain logic before the inherited service map. View registration and
 * deregistration are empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.CommandHandling;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.ServerInterfaceEditorDomainLogic;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using IBrowsable = Siemens.Automation.Basics.Browsing.IBrowsable;
using Label = Siemens.Automation.UI.Controls.Label;
using Panel = Siemens.Automation.UI.Controls.Panel;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.View
{
	internal class OpcUaServerEditorView : CommonServerView
	{
		private IServerInterfaceEditorDomainLogic m_ServerInterfaceEditorDomainLogic;

		public static string DlcId => "Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.View.OpcUaServerEditorView";

		private const string s_OpcUaServerInterface = "OPC_UA_ServerInterface";

		/// <summary>
		/// Caches the factory so every CreateBrowsableGrid call uses one instance.
		/// </summary>
		private IGridFactory GridFactory { get; set; }

		protected override void RegisterView()
		{
		}

		protected override void DeregisterView()
		{
		}

		protected override RowCreator CreateRow(IBrowsable browsable)
		{
			return new OpcUaRowCreateor(browsable);
		}

		protected override string GetCommandTargetDlcId()
		{
			return ServerEditorCommandTarget.DlcId;
		}

		protected override void InitDomainLogic()
		{
			// Does nothing if Subscribe has not yet supplied a matching domain logic.
			m_ServerInterfaceEditorDomainLogic?.ReadServerInterface();
		}

		public override void Subscribe(object domainLogic)
		{
			// A non-matching object leaves the field null. Because AddService keeps the first
			// entry, a later Subscribe changes this field but not the map entry.
			m_ServerInterfaceEditorDomainLogic = domainLogic as IServerInterfaceEditorDomainLogic;
			AddService(typeof(IServerInterfaceEditorDomainLogic), m_ServerInterfaceEditorDomainLogic);
		}

		/// <summary>
		/// The domain logic's own service provider is asked before the inherited map, so it can
		/// shadow services stored there. Only a null answer falls through to the map.
		/// </summary>
		protected override object GetService(Type serviceType)
		{
			object service = null;
			if (serviceType == typeof(IServerInterfaceEditorDomainLogic))
			{
				return m_ServerInterfaceEditorDomainLogic;
			}
			if (m_ServerInterfaceEditorDomainLogic != null)
			{
				service = (m_ServerInterfaceEditorDomainLogic as IServiceProvider)?.GetService(serviceType);
			}
			if (service != null)
			{
				return service;
			}
			return base.GetService(serviceType);
		}

		/// <summary>
		/// Created once and published as IGridFactory. Later calls return the cached instance.
		/// </summary>
		protected override IGridFactory CreateGridFactory()
		{
			if (GridFactory != null)
			{
				return GridFactory;
			}
			OpcUaServerEditorGridFactory opcUaServerEditorGridFactory = new OpcUaServerEditorGridFactory(base.WorkingContext, this);
			AddService(typeof(IGridFactory), opcUaServerEditorGridFactory);
			GridFactory = opcUaServerEditorGridFactory;
			return opcUaServerEditorGridFactory;
		}

		protected override IGrid CreateBrowsableGrid()
		{
			return CreateGridFactory().CreateBrowsableGrid();
		}

		protected override Panel CreatePanel()
		{
			// The header is a 20-pixel strip docked at the top of the view.
			Panel panel = new Panel
			{
				Dock = DockStyle.Top,
				Height = 20
			};
			Label label = new Label
			{
				Dock = DockStyle.Fill,
				TextAlign = ContentAlignment.MiddleLeft,
				Font = DefaultTheme.Font.PVCHeadlineLV1,
				Text = ServerEditor.OPC_UA_ServerInterface,
				MultiLanguageText = new MultiLanguageString("OPC_UA_ServerInterface", typeof(ServerEditor))
			};
			// A 20-pixel first column indents the title inside the header layout.
			TableLayoutPanel value = CreateTableLayout(label, 20f);
			panel.Controls.Add(value);
			m_Label = label;
			// The content handler gets this same label, so it works on the visible title.
			AddService(typeof(IViewContentHandler), new ViewServerContentHandler(this, label));
			return panel;
		}

		protected override string GetViewName()
		{
			return "OpcUaServerEditorView";
		}

		protected override IBrowsableGrid CreateGridBusinessLogic()
		{
			// The grid logic receives this view, which gives it access to this view's services.
			return new OpcUaCommonServerGrid(this);
		}

		protected override Type GetGridType()
		{
			return typeof(OpcUaCommonServerGrid);
		}
	}
}
