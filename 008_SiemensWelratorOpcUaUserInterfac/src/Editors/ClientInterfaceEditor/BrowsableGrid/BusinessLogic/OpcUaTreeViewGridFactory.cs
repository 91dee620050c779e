using System;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.BusinessLogic
{
	/// <summary>
	/// Builds the client interface tree grid for one view and keeps each row's expanded state and
	/// the grid's collapsed flag in step with the user's expand and collapse actions.
	/// </summary>
	internal class OpcUaTreeViewGridFactory : IGridFactory, IDisposable
	{
		private IGrid m_Grid;
		private readonly IWorkingContext m_WorkingContext;
		private readonly IView m_View;
		private IBrowsableGrid m_OpcUaEditorGrid;

		public OpcUaTreeViewGridFactory(IWorkingContext context, IView view)
		{
			m_WorkingContext = context;
			m_View = view;
		}
		
        /// <summary>
        /// Resolved from the view on every access, so a view that lacks the service yields null
        /// instead of throwing.
        /// </summary>
        private ITreeNodeHandlerService NodeService => m_View?.GetService(typeof(ITreeNodeHandlerService)) as ITreeNodeHandlerService;
		
		/// <summary>
		/// The configuration object id is registered in the view as a plain string service.
		/// </summary>
		private string ConfigurationObjectId => m_View?.GetService(typeof(string)) as string;

		private IDataAccessNode CreateRootNode()
		{
			return NodeService?.CreateRootNode(ConfigurationObjectId);
		}

		private void CreateRows()
		{
            if (!(m_View.GetService(typeof(IBrowsableGrid)) is IBrowsableGrid opcUaTreeView))
            {
                return;
            }
            var id = ConfigurationObjectId;
            var rootNode = CreateRootNode();

            // The tree has exactly one top row, built from the root data node; its children come
            // lazily from the node's list handler.
            var opcTreeNode = new OpcTreeNode(rootNode as IDataNode, opcUaTreeView as IBrowsable, new ClientClipboardRenderer());

            // Inserted at index 0, which is the row whose collapse marks the whole grid as
            // collapsed.
            opcUaTreeView.Insert(0, opcTreeNode);
            opcUaTreeView.Refresh();
		}

		private static Supports GetSupports()
		{
			return Supports.Default | Supports.DragDrop;
		}
		
		/// <summary>
		/// Order matters: the service provider call assigns m_OpcUaEditorGrid, which is used right
		/// after the rows are created.
		/// </summary>
		public IGrid CreateBrowsableGrid()
		{
			var provider = CreateServiceProviderWithBrowsableSupport();
			m_Grid = BrowsableGridCreator.CreateGrid(m_WorkingContext, provider, GetSupports());

			CreateRows();

			// The grid opens fully expanded, so the model flag is reset to match.
			m_Grid.Body.ExpandAllRows();
			if (m_OpcUaEditorGrid != null)
			{
				m_OpcUaEditorGrid.IsCollapsed = false;
			}

			// Do not show the "Name" column
			m_Grid.Body.RemoveDisplayHierarchy("NodeName");

			// Without this service the grid is returned without state tracking; expanded flags
			// then stay as set at creation.
			var rowHierarchyStateChangeEvents = m_Grid.Body?.GridData?.GetService<IRowHierarchyStateChangeEvents>();
            if (rowHierarchyStateChangeEvents == null)
            {
                return m_Grid;
            }
            rowHierarchyStateChangeEvents.Expanded += OnExpanded;
            rowHierarchyStateChangeEvents.Collapsed += OnCollapsed;

            // The handlers are detached when the control is disposed so the events do not keep
            // this factory alive.
            m_Grid.Body.BaseControl.Disposed += delegate (object sender, EventArgs args)
            {
                rowHierarchyStateChangeEvents.Expanded -= OnExpanded;
                rowHierarchyStateChangeEvents.Collapsed -= OnCollapsed;
            };
            return m_Grid;
		}

		/// <summary>
		/// Handler for the expanded event of the row hierarchy state change events. If a row is expanded
		/// also the grid is expanded. (IsCollapsed = false)
		/// </summary>
		private void OnExpanded(object sender, RowHierarchyStateChangeEventArgs e)
        {
            // get collection from the model (BrowsableCollection)
            var collection = m_OpcUaEditorGrid?.GetCollection();

            // get the index of the row (model)
            var index = collection?.IndexOf(e.RowIdentifier) ?? -1;
            // A row id that is not in the model collection is ignored.
            if (index == -1)
            {
                return;
            }

            // get the row for the index
            if (!(collection?[index] is IBrowsableRow row))
            {
                return;
            }

            // update IsExpanded variable in the model
            row.IsExpanded = true;

            // update the IsCollapsed variable
            m_OpcUaEditorGrid.IsCollapsed = false;
		}

		/// <summary>
		/// Handler for the collapse event of the row hierarchy state change events. If the first row is collapsed
		/// also the grid is collapsed (IsCollapsed = true)
		/// </summary>
		private void OnCollapsed(object sender, RowHierarchyStateChangeEventArgs e)
		{
			// get collection from the model (BrowsableCollection)
			var collection = m_OpcUaEditorGrid.GetCollection();

			// get the index of the row (model)
			var index = collection?.IndexOf(e.RowIdentifier) ?? -1;
			// A row id that is not in the model collection is ignored.
			if (index == -1)
			{
				return;
			}

			// get the row for the index
			if (!(collection?[index] is IBrowsableRow row))
			{
				return;
			}

			// update IsExpanded variable in the model
			row.IsExpanded = false;
			// Only collapsing the top row (index 0) collapses the grid; collapsing deeper rows
			// leaves the flag alone.
			if (index == 0)
			{
				m_OpcUaEditorGrid.IsCollapsed = true;
			}
		}
		
		/// <summary>
		/// Side effect: stores the view's browsable grid in m_OpcUaEditorGrid. Returns null when
		/// the view has no such grid.
		/// </summary>
		private IServiceProvider CreateServiceProviderWithBrowsableSupport()
		{	
			m_OpcUaEditorGrid = m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;
			if (m_OpcUaEditorGrid == null)
			{
				return null;
			}
			var gridSupportOptions = new GridSupport.GridTreeViewSupport.GridTreeViewSupportOptions(m_View, m_OpcUaEditorGrid.GetCollection(), m_OpcUaEditorGrid as IBrowsableProvider);
			return new GenericEditorCreatorProvider(gridSupportOptions);
		}

		/// <summary>
		/// Disposes the grid model held by the view, not the Windows Forms grid control.
		/// </summary>
		public void Dispose()
		{
            (m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid)?.Dispose();
		}
	}
}
