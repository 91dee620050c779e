/*
 * Builds the client interface tree view, with a header panel above an OPC UA tree grid whose
 * content is a single root node. As in the editor view, the grid factory is created once and
 * cached, but here it is published only as IGridFactory. RebuildList resets the tree node handler
 * and the grid, inserts a new root built for the configuration object id, then collapses and
 * re-expands all rows. The view registers for model changes under "TreeView" and deregisters
 * before it is detached.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
	internal class OpcUaTreeView : CommonView
	{
		#region Properties

		private IGridFactory GridFactory { get; set; }

		/// <summary>
		/// Returns the cached factory when there is one; if creation fails, nothing is cached and
		/// null is returned.
		/// </summary>
		protected override IGridFactory CreateGridFactory()
		{
			if (GridFactory != null)
			{
				return GridFactory;
			}

			var factory = BrowsableGrid.BusinessLogic.GridFactory.Create(WorkingContext, this, "TreeView");

			if(factory == null)
			{
				return null;
			}

			AddService(typeof(IGridFactory), factory);
			GridFactory = factory;

			return factory;
		}

		protected override IGrid CreateBrowsableGrid()
		{
			return CreateGridFactory().CreateBrowsableGrid();
		}

		/// <summary>
		/// Deregistering first stops model-change notifications from reaching the view while it is
		/// being detached.
		/// </summary>
		public override void PreDetach()
		{
			DeregisterForModelChanges();

			base.PreDetach();
		}

		protected override ViewType ViewType()
		{
			return Views.ViewType.Tree;
		}

		/// <summary>
		/// An empty 27-pixel strip placed below the header; no controls are added to it here.
		/// </summary>
		private Siemens.Automation.UI.Controls.Panel CreateTableLayoutForButtons()
		{
			var panel = new Siemens.Automation.UI.Controls.Panel()
			{
				Dock = DockStyle.Top,
				Height = 27
			};

			return panel;
		}

		private static Siemens.Automation.UI.Controls.Panel CreateTableLayoutForHeader()
		{
			return HeaderPanel.Create(new MultiLanguageString("OPC_UA_ClientInterface", typeof(ClientEditor)), true);
		}

		/// <summary>
		/// Header and the button strip share one 48-pixel panel docked at the top.
		/// </summary>
		protected override System.Windows.Forms.Panel CreatePanel()
		{
			var panel = new Siemens.Automation.UI.Controls.Panel()
			{
				Dock = DockStyle.Top,
				Height = 48,
				Controls = { CreateTableLayoutForHeader(), CreateTableLayoutForButtons() },
			};
			return panel;
		}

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
			return "TreeView";
		}

		/// <summary>
		/// Unlike the editor view, the notification's data is not read back here; rows are inserted
		/// by RebuildList.
		/// </summary>
		protected override void FireReadyForInitEvent()
		{
			(GetService(typeof(IEventObserver)) as IEventObserver)?.Notify(new InitializeNotification(ViewType()));
		}

		/// <summary>
		/// Searches only the related objects of the first browsable in the collection and returns
		/// the first OpcTreeNode whose DataNode is the same object as rowIdentifier; returns null
		/// when the service is missing, the collection is empty or nothing matches.
		/// </summary>
		private IBrowsable FindCorrespondingBrowsable(object rowIdentifier)
		{
			var browsableCollection = GetService(typeof(IBrowsableCollection)) as IBrowsableCollection;

			if (browsableCollection == null)
			{
				return null;
			}

			if (browsableCollection.Count <= 0)
			{
				return null;
			}

			var collection = browsableCollection[0]?.GetRelatedObjects();

			return collection?.OfType<OpcTreeNode>().FirstOrDefault(child => child.DataNode == rowIdentifier);
		}

		protected override void RefreshNodes()
		{
			var grid = GetService(typeof(IGrid)) as IGrid;

			if (grid == null)
			{
				return;
			}

			// Collapsing every row and then expanding every row leaves the whole tree open.
			grid.Body.CollapseAllRows();
			grid.Body.ExpandAllRows();
		}

		/// <summary>
		/// The configuration object id is published as the view's string service; it is null when
		/// none is registered.
		/// </summary>
		private string ConfigurationObjectId => GetService(typeof(string)) as string;

		protected override void RebuildList()
		{
			// Returns without change when either the grid or the tree node handler service is
			// missing, leaving the current rows in place.
			if (!(GetService(typeof(IBrowsableGrid)) is IBrowsableGrid grid))
			{
				return;
			}

			if (!(GetService(typeof(ITreeNodeHandlerService)) is ITreeNodeHandlerService treeNodeHandlerService))
			{
				return;
			}
			// The handler's nodes and the grid rows are both cleared before the new root is
			// created, so the grid ends up with one top-level row.
			treeNodeHandlerService.ClearAllNodes();

			grid.Clear();

			grid.Insert(0, new OpcTreeNode(treeNodeHandlerService.CreateRootNode(ConfigurationObjectId) as global::Siemens.Welrator.OpcUa.BusinessLogic.Nodes.IDataNode, grid as IBrowsable, new ClientClipboardRenderer()));
			// RefreshNodes expands the new root's rows before the final grid refresh.
			RefreshNodes();

			grid.Refresh();
		}

		protected override IBrowsableGrid CreateGridBusinessLogic()
		{
			return new OpcUaTreeGrid();
		}

		protected override Type GetGridType()
		{
			return typeof(OpcUaTreeGrid);
		}

		#endregion
	}

}
