/*
 * Defines the common grid model for OpcUaCommonGridRow rows. It answers IView requests with the
 * host object given at construction, makes new rows with a client clipboard renderer, and reports
 * children only for real rows, not the row proxy.
 */
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Collection;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using System;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid
{
	[UsedImplicitly]
	internal class OpcUaCommonGrid: CommonStandardGrid<OpcUaCommonGridRow>
	{
		private readonly object m_Host;

		public OpcUaCommonGrid(object host)
		{
			m_Host = host;
			// Initialisation runs after m_Host is set, so anything it triggers can already get the
			// host through GetService.
			Initialzation();
		}

		public override IBrowsableCollection CreateBrowsableCollection()
		{
			return new CommonGridCollection(this);
		}

		protected override bool HasGridChildren(IBrowsable parent)
		{
			// A row proxy never reports children; any other parent must be an OpcUaCommonGridRow
			// whose own HasChildren returns true.
			return IsRowProxy(parent) == false && parent is OpcUaCommonGridRow row && row.HasChildren(parent);
		}

		public override object GetService(Type serviceType)
		{
			// IView requests are answered with the host object instead of going to the base
			// service lookup.
			if (serviceType == typeof(IView))
			{
				return m_Host;
			}
			return base.GetService(serviceType);
		}

		public override IBrowsable CreateBrowsableRow(IDataNode node, IBrowsable browsable)
		{
			return new OpcUaCommonGridRow(node, browsable, new ClientClipboardRenderer());
		}
	}
}
