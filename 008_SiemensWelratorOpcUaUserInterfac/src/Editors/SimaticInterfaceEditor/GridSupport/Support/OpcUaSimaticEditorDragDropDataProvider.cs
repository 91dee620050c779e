/*
 * Decides whether items dragged over the interface editor's grid may be dropped there, and
 * forwards accepted drops to the view's domain logic as inserts, appends or local-data
 * replacements. During a drag, ReadNodes must run first: it stores the dragged nodes in m_Nodes,
 * which the CantBeDragged overloads then check together with the column under the mouse, the row
 * under it, the server interface type and the project's read-only state. On drop, the public
 * methods find the grid row at the screen point, work out a start index from its type, and pick a
 * DragDrop or ReplaceLocalData overload depending on whether the target sits directly under the
 * root row. Services such as the browsable grid, domain logic and selection provider are fetched
 * from the view on every call rather than cached.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.DragDrop;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Support
{
	internal class OpcUaSimaticEditorDragDropDataProvider : IOpcUaWelratorEditorDragDropDataProvider, System.IServiceProvider
	{
		private readonly IView m_View;
		/// <summary>
		/// Dragged nodes read by the last ReadNodes call; null until then or when no drag service
		/// is available, which makes the CantBeDragged checks fail on nodes.
		/// </summary>
		private List<UaDataSimaticNode> m_Nodes;

		/// <summary>
		/// Maps a column identifier to the kind of drop it accepts. IsCorrectColumn reads the
		/// entries by index, so BrowseName must stay at index 0 and LocalData at index 1.
		/// </summary>
		private KeyValuePair<string, DropTypeLocation>[] m_ValidColumn =
		{
			new KeyValuePair<string, DropTypeLocation>("BrowseName", DropTypeLocation.RowDataDrop),
			new KeyValuePair<string, DropTypeLocation>("LocalData", DropTypeLocation.LocalDataDrop)
		};

		public OpcUaSimaticEditorDragDropDataProvider(IView view)
		{
			m_View = view;
		}

		#region IServiceProvider implementation

		/// <summary>
		/// Only IDragDropNodeService is served, as a new instance bound to the view on each call;
		/// any other type gives null.
		/// </summary>
		object System.IServiceProvider.GetService(System.Type serviceType)
		{
			if (serviceType == typeof(IDragDropNodeService))
			{
				return new DragDropNodeService(m_View);
			}

			return null;
		}

		#endregion

		#region IOpcUaWelratorEditorDragDropDataProvider implementation

		/// <summary>
		/// Has to run before CantBeDragged, since both CantBeDragged overloads read the nodes
		/// stored here.
		/// </summary>
		void IOpcUaWelratorEditorDragDropDataProvider.ReadNodes(DragEventArgs args)
		{
			IDragDropNodeService dragDropNodeService = this.GetService<IDragDropNodeService>();
			m_Nodes = null != dragDropNodeService ? dragDropNodeService.GetListUaDataNodes(args) : null;
		}

		/// <summary>
		/// Returns true to block the drop. An empty column name (the point is outside any column)
		/// returns false before any other check. Every other check is evaluated; a single failing
		/// one blocks the drop.
		/// </summary>
		bool IOpcUaWelratorEditorDragDropDataProvider.CantBeDragged(IGrid body, DragEventArgs args, out List<UaDataSimaticNode> nodes)
		{
			nodes = m_Nodes;

			Point globalPoint = new Point(args.X, args.Y);
			string columnName = GetColumnNameImpl(body, globalPoint);
			if (string.IsNullOrEmpty(columnName))
			{
				return false;
			}

			bool readOnly = IsReadOnlyImpl();

			DropTypeLocation dropTypeLocation;
			bool hasValidNodes = HasValidNodesImpl(nodes);
			bool hasValidColumn = HasValidColumnImpl(columnName, m_ValidColumn, out dropTypeLocation);
			// IsCorrectColumn assigns dropTypeLocation after HasValidColumnImpl, so its value is
			// the one passed to the drop-target check; for a non-local server the BrowseName
			// column yields InvalidDrop here.
			bool isCorrectColumn = IsCorrectColumn(body, globalPoint, columnName, out dropTypeLocation);
			bool isValidDropTarget = IsValidDropTargetImpl(body, globalPoint, nodes, dropTypeLocation);

			return readOnly || !hasValidNodes || !hasValidColumn || !isCorrectColumn || !isValidDropTarget;
		}

		/// <summary>
		/// Same checks as the overload above, but uses the stored m_Nodes without handing them back
		/// to the caller.
		/// </summary>
		bool IOpcUaWelratorEditorDragDropDataProvider.CantBeDragged(IGrid body, DragEventArgs args)
		{
			Point globalPoint = new Point(args.X, args.Y);
			string columnName = GetColumnNameImpl(body, globalPoint);
			if (string.IsNullOrEmpty(columnName))
			{
				return false;
			}

			bool readOnly = IsReadOnlyImpl();

			DropTypeLocation dropTypeLocation;
			bool hasValidNodes = HasValidNodesImpl(m_Nodes);
			bool hasValidColumn = HasValidColumnImpl(columnName, m_ValidColumn, out dropTypeLocation);
			bool isCorrectColumn = IsCorrectColumn(body, globalPoint, columnName, out dropTypeLocation);
			bool isValidDropTarget = IsValidDropTargetImpl(body, globalPoint, m_Nodes, dropTypeLocation);

			return readOnly || !hasValidColumn || !isCorrectColumn || !isValidDropTarget || !hasValidNodes;
		}

		/// <summary>
		/// Only a real grid row can take local data; proxy rows and other row types are ignored.
		/// The node kind decides which ReplaceLocalDataImpl overload runs, tested in the order
		/// simatic, server, argument.
		/// </summary>
		void IOpcUaWelratorEditorDragDropDataProvider.ReplaceLocaldata(List<UaDataSimaticNode> listDataNodes, IGrid grid, Point globalPoint)
		{
			IBrowsable browsable = GetBrowsableAt(grid, globalPoint);

			if (IsProxy(grid, browsable))
			{
				return;
			}

			if (!(browsable is OpcUaSimaticGridRow))
			{
				return;
			}

			IDataNode node = (browsable as OpcUaSimaticGridRow).DataNode;
			if (node.IsUaDataSimaticNode())
			{
				ReplaceLocalDataImpl(listDataNodes, grid, node.GetUaDataSimaticNode(), browsable);
				return;
			}

			if (node.IsUaDataServerNode())
			{
				ReplaceLocalDataImpl(listDataNodes, grid, node.GetUaDataServerNode(), browsable);
				return;
			}

			if (node.IsUaDataArgumentNode())
			{
				ReplaceLocalDataImpl(listDataNodes, grid, node.GetUaDataArgumentNode(), browsable);
			}
		}

		/// <summary>
		/// Inserting passes one less than the index AddNodes would use; for a simatic row at grid
		/// index 4 this gives 3 instead of 4. Dropping on a proxy row appends under the first row
		/// of the collection.
		/// </summary>
		void IOpcUaWelratorEditorDragDropDataProvider.InsertNodes(List<UaDataSimaticNode> listDataNodes,
			IGrid grid, IBrowsable browsable)
		{
			if (IsProxy(grid, browsable))
			{
				AddNodesImpl(listDataNodes, RootRow());
				return;
			}

			AddNodesImpl(listDataNodes, grid, browsable, GetStartIndexImpl(grid, browsable) - 1);
		}

		void IOpcUaWelratorEditorDragDropDataProvider.AddNodes(List<UaDataSimaticNode> listDataNodes, IGrid grid, IBrowsable browsable)
		{
			if (IsProxy(grid, browsable))
			{
				AddNodesImpl(listDataNodes, RootRow());
				return;
			}

			AddNodesImpl(listDataNodes, grid, browsable, GetStartIndexImpl(grid, browsable));
		}

		string IOpcUaWelratorEditorDragDropDataProvider.GetColumnName(IGrid grid, Point globalPoint)
		{
			return GetColumnNameImpl(grid, globalPoint);
		}

		/// <summary>
		/// Same as the browsable overload, but finds the row from the screen point first.
		/// </summary>
		void IOpcUaWelratorEditorDragDropDataProvider.AddNodes(List<UaDataSimaticNode> listDataNodes, IGrid grid, Point globalPoint)
		{
			if (IsProxy(grid, globalPoint))
			{
				AddNodesImpl(listDataNodes, RootRow());
				return;
			}

			IBrowsable browsable = GetBrowsableUnderMouse(grid, globalPoint);
			AddNodesImpl(listDataNodes, grid, browsable, GetStartIndexImpl(grid, browsable));
		}

		/// <summary>
		/// List nodes use the point-based overload, which works out the index and target node
		/// itself.
		/// </summary>
		void IOpcUaWelratorEditorDragDropDataProvider.AddNodes(List<ListDataNode> listDataNodes, IGrid grid, Point globalPoint)
		{
			if (IsProxy(grid, globalPoint))
			{
				AddNodesImpl(listDataNodes, RootRow());
				return;
			}

			AddNodesImpl(listDataNodes, grid, globalPoint);
		}

		IDataNode IOpcUaWelratorEditorDragDropDataProvider.GetTargetNode(IGrid grid, Point globalPoint)
		{
			return GetDataNodeFromBrowsable(grid, globalPoint);
		}

		IBrowsable IOpcUaWelratorEditorDragDropDataProvider.GetBrowsableAt(IGrid grid, Point globalPoint)
		{
			return GetBrowsableAt(grid, globalPoint);
		}

		IBrowsable IOpcUaWelratorEditorDragDropDataProvider.GetDefaultDropTarget(string viewId)
		{
			IViewRegistrationService viewRegistrationService = m_View.GetService<IViewRegistrationService>();
			IView pouOverviewView = viewRegistrationService?.FindView(viewId);
			// Returns null if the view registration service or the view with this id is missing.
			IBrowsable dropTarget = pouOverviewView?.GetService<IBrowsable>();
			return dropTarget;
		}

		bool IOpcUaWelratorEditorDragDropDataProvider.IsReadOnly()
		{
			return IsReadOnlyImpl();
		}

		/// <summary>
		/// Wraps the selected element rows in a data object so they can be dragged out; gives null
		/// when the selection service returns no rows.
		/// </summary>
		IDataObject IOpcUaWelratorEditorDragDropDataProvider.CreateDataObject()
		{
			var rows = RowSelectorService.
				FindSelectedRows<OpcUaElementGridRow>(m_View);

			return null == rows ? null : new DataObject(new DragDropDataProvider(rows));
		}

		int IOpcUaWelratorEditorDragDropDataProvider.GetStartIndex(IGrid grid, Point globalPoint)
		{
			return GetStartIndexImpl(grid, globalPoint);
		}

		/// <summary>
		/// A proxy row counts as valid even when its IsProxy flag is false; a simatic row is valid
		/// only when it is a direct child of the root row.
		/// </summary>
		bool IOpcUaWelratorEditorDragDropDataProvider.IsValidRow(IGrid grid, Point globalPoint)
		{
			IBrowsable browsable = GetBrowsableAt(grid, globalPoint);
			if (browsable == null)
			{
				return false;
			}

			if (browsable is OpcUaSimaticGridRowProxy)
			{
				return true;
			}

			if (!(browsable is OpcUaSimaticGridRow))
			{
				return false;
			}

			return IsValidRowImpl(browsable);
		}

		#endregion

		#region Private methods
		/// <summary>
		/// Each of these three helpers returns true as soon as one node has the tested flag and
		/// false for an empty sequence.
		/// </summary>
		private bool IsProgramblockFolder(IEnumerable<UaDataSimaticNode> nodes)
		{
			foreach (var node in nodes)
			{
				if (node.IsProgramblockFolder)
				{
					return true;
				}
			}
			
			return false;
		}

		private static bool IsProgramUnitFolder(IEnumerable<UaDataSimaticNode> nodes)
		{
			foreach (var node in nodes)
			{
				if (node.IsProgramUnitFolder)
				{
					return true;
				}
			}
			
			return false;
		}

		private static bool IsSoftwareUnit(IEnumerable<UaDataSimaticNode> nodes)
		{
			foreach (var node in nodes)
			{
				if (node.IsProgramUnit)
				{
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Gives an empty string when no column is at the point; the CantBeDragged overloads rely
		/// on this to skip the other checks.
		/// </summary>
		private string GetColumnNameImpl(IGrid grid, Point globalPoint)
		{
			Column column = ColumnPositionEvaluator.GetColumnAt(grid, globalPoint);
			if (column == null)
			{
				return string.Empty;
			}

			return column.Identifier;
		}

		/// <summary>
		/// A row of proxy type counts only when its IsProxy flag is set.
		/// </summary>
		private static bool IsProxy(IGrid grid, IBrowsable browsable)
		{
			if (!(browsable is OpcUaSimaticGridRowProxy))
			{
				return false;
			}

			return (browsable as OpcUaSimaticGridRowProxy).IsProxy;
		}

		private static bool IsProxy(IGrid grid, Point globalPoint)
		{
			IBrowsable browsable = GetBrowsableAt(grid, globalPoint);
			if (browsable == null)
			{
				return false;
			}

			if (!(browsable is OpcUaSimaticGridRowProxy))
			{
				return false;
			}

			return (browsable as OpcUaSimaticGridRowProxy).IsProxy;
		}

		/// <summary>
		/// Takes the first entry of the grid collection, not the entry flagged IsRoot; gives null
		/// when the collection is empty or that entry is not a simatic row.
		/// </summary>
		private OpcUaSimaticGridRow RootRow()
		{
			IBrowsableCollection collection = m_View?.GetService<IBrowsableGrid>()?.GetCollection();
			if (collection == null)
			{
				return null;
			}

			return (collection.Count > 0) ? (collection[0] as OpcUaSimaticGridRow) : null;
		}

		/// <summary>
		/// Appends at the end of the given row by passing its element count as the index, with no
		/// target browsable.
		/// </summary>
		private void AddNodesImpl(List<UaDataSimaticNode> listDataNodes,
			OpcUaSimaticGridRow row)
		{
			if (null == listDataNodes)
			{
				return;
			}

			if (null == row)
			{
				return;
			}

			IViewDomainLogic viewDomainLogic = m_View?.GetService<IViewDomainLogic>();
			if (null == viewDomainLogic)
			{
				return;
			}

			(viewDomainLogic as IWelratorInterfaceEditorDomainLogic)?.DragDrop(listDataNodes, null, row.NbElements());
		}

		private void AddNodesImpl(List<ListDataNode> listDataNodes, OpcUaSimaticGridRow row)
		{
			if (null == listDataNodes)
			{
				return;
			}

			if (null == row)
			{
				return;
			}

			IViewDomainLogic viewDomainLogic = m_View?.GetService<IViewDomainLogic>();
			if (null == viewDomainLogic)
			{
				return;
			}

			(viewDomainLogic as IWelratorInterfaceEditorDomainLogic)?.DragDrop(listDataNodes, row.NbElements());
		}

		/// <summary>
		/// Server nodes are always replaced without a start index.
		/// </summary>
		private void ReplaceLocalDataImpl(List<UaDataSimaticNode> listDataNodes,
			IGrid grid, UaDataServerNode uaDataServerNode, IBrowsable browsable)
		{
			if (null == listDataNodes)
			{
				return;
			}

			if (null == grid)
			{
				return;
			}

			if (null == uaDataServerNode)
			{
				return;
			}

			if (null == browsable)
			{
				return;
			}

			IViewDomainLogic viewDomainLogic = m_View?.GetService<IViewDomainLogic>();
			if (null == viewDomainLogic)
			{
				return;
			}

			(viewDomainLogic as IWelratorInterfaceEditorDomainLogic)?.ReplaceLocalData(uaDataServerNode, listDataNodes);
		}

		/// <summary>
		/// An argument whose parent row is the root, or a null argument, is replaced through the
		/// IDataNode overload without an index; deeper arguments also pass the row's start index.
		/// </summary>
		private void ReplaceLocalDataImpl(List<UaDataSimaticNode> listDataNodes,
			IGrid grid, UaDataArgumentNode argumentNode, IBrowsable browsable)
		{
			if (null == listDataNodes)
			{
				return;
			}

			if (null == grid)
			{
				return;
			}

			if (null == argumentNode)
			{
				return;
			}

			if (null == browsable)
			{
				return;
			}

			IViewDomainLogic viewDomainLogic = m_View?.GetService<IViewDomainLogic>();
			if (null == viewDomainLogic)
			{
				return;
			}

			if (IsParentRoot(argumentNode))
			{
				(viewDomainLogic as IWelratorInterfaceEditorDomainLogic)?.ReplaceLocalData((IDataNode)argumentNode, listDataNodes);
				return;
			}

			(viewDomainLogic as IWelratorInterfaceEditorDomainLogic)?.ReplaceLocalData(argumentNode, listDataNodes, GetStartIndexImpl(grid, browsable));
		}


		/// <summary>
		/// For a node whose parent row is the root the node is replaced as a server node without an
		/// index; otherwise the start index of the target row is passed along.
		/// </summary>
		private void ReplaceLocalDataImpl(List<UaDataSimaticNode> listDataNodes,
			IGrid grid, UaDataSimaticNode simaticNode, IBrowsable browsable)
		{
			if (null == listDataNodes)
			{
				return;
			}

			if (null == grid)
			{
				return;
			}

			if (null == simaticNode)
			{
				return;
			}

			if (null == browsable)
			{
				return;
			}

			IViewDomainLogic viewDomainLogic = m_View?.GetService<IViewDomainLogic>();
			if (null == viewDomainLogic)
			{
				return;
			}

			if (IsParentRoot(simaticNode))
			{
				(viewDomainLogic as IWelratorInterfaceEditorDomainLogic)?.ReplaceLocalData((UaDataServerNode)simaticNode, listDataNodes);
				return;
			}

			(viewDomainLogic as IWelratorInterfaceEditorDomainLogic)?.ReplaceLocalData(simaticNode, listDataNodes, GetStartIndexImpl(grid, browsable));
		}

		/// <summary>
		/// A target without a data node (for example a proxy or element row) and a node whose
		/// parent row is root both take the overload that gets the browsable, so the drop lands at
		/// the top level. Only deeper nodes are passed as the drop parent.
		/// </summary>
		private void AddNodesImpl(List<UaDataSimaticNode> listDataNodes,
			IGrid grid, IBrowsable browsable, int startIndex)
		{
			if (null == listDataNodes)
			{
				return;
			}

			if (null == grid)
			{
				return;
			}

			IViewDomainLogic viewDomainLogic = m_View?.GetService<IViewDomainLogic>();
			if (null == viewDomainLogic)
			{
				return;
			}

			IDataNode node = GetDataNodeFromBrowsable(browsable);
			IWelratorInterfaceEditorDomainLogic domainLogic = viewDomainLogic as IWelratorInterfaceEditorDomainLogic;
			if (null == node)
			{
				domainLogic?.DragDrop(listDataNodes, browsable, startIndex);
				return;
			}

			if (IsRoot(node.Parent as IDataNode))
			{
				domainLogic?.DragDrop(listDataNodes, browsable, startIndex);
			}
			else
			{
				domainLogic?.DragDrop(node, listDataNodes, startIndex);
			}
		}

		/// <summary>
		/// Same decision as the overload above, but the list-node overloads of DragDrop take no
		/// browsable, so top-level drops pass only the index.
		/// </summary>
		private void AddNodesImpl(List<ListDataNode> listDataNodes, IGrid grid, Point globalPoint)
		{
			if (null == listDataNodes)
			{
				return;
			}

			if (null == grid)
			{
				return;
			}

			IViewDomainLogic viewDomainLogic = m_View?.GetService<IViewDomainLogic>();
			if (null == viewDomainLogic)
			{
				return;
			}

			IDataNode node = GetDataNodeFromBrowsable(grid, globalPoint);
			IWelratorInterfaceEditorDomainLogic domainLogic = viewDomainLogic as IWelratorInterfaceEditorDomainLogic;
			int startIndex = GetStartIndexImpl(grid, globalPoint);

			if (null == node)
			{
				domainLogic?.DragDrop(listDataNodes, startIndex);
				return;
			}

			if (IsRoot(node.Parent as IDataNode))
			{
				domainLogic?.DragDrop(listDataNodes, startIndex);
			}
			else
			{
				domainLogic?.DragDrop(node, listDataNodes, startIndex);
			}
		}

		/// <summary>
		/// A null node counts as having the root as parent; a node whose parent is not an IDataNode
		/// does not. Otherwise the parent's host row must be flagged IsRoot.
		/// </summary>
		private static bool IsParentRoot(IDataNode node)
		{
			if (null == node)
			{
				return true;
			}

			IDataNode parentNode = node.Parent as IDataNode;
			if (null == parentNode)
			{
				return false;
			}

			OpcUaSimaticGridRow parentRow = parentNode.Host as OpcUaSimaticGridRow;
			return null != parentRow && parentRow.IsRoot;
		}

		/// <summary>
		/// A null node counts as root, so a node whose parent is not an IDataNode is handled as a
		/// top-level node by the AddNodesImpl overloads.
		/// </summary>
		private static bool IsRoot(IDataNode node)
		{
			if (null == node)
			{
				return true;
			}

			OpcUaSimaticGridRow row = node.Host as OpcUaSimaticGridRow;
			return null != row && row.IsRoot;
		}

		/// <summary>
		/// Element rows give the position after themselves: a row at collection index 2 gives 3.
		/// Simatic rows give their own grid index, proxy rows the child count of the root row (the
		/// end of the list), and anything else or null gives -1.
		/// </summary>
		private int GetStartIndexImpl(IGrid grid, IBrowsable browsable)
		{
			if (null == browsable)
			{
				return -1;
			}

			if (browsable is OpcUaElementGridRow)
			{
				return (BrowsableGrid.IndexOf(browsable) + 1);
			}

			if (browsable is OpcUaSimaticGridRow)
			{
				return IndexFromSimaticGridRow(grid, browsable);
			}

			if (browsable is OpcUaSimaticGridRowProxy)
			{
				return IndexFromProxy(grid, browsable);
			}

			return -1;
		}

		/// <summary>
		/// Same mapping as the browsable overload, after looking up the row at the point.
		/// </summary>
		private int GetStartIndexImpl(IGrid grid, Point globalPoint)
		{
			IBrowsable browsable = GetBrowsableAt(grid, globalPoint);
			if (null == browsable)
			{
				return -1;
			}

			if (browsable is OpcUaElementGridRow)
			{
				return (BrowsableGrid.IndexOf(browsable) + 1);
			}

			if (browsable is OpcUaSimaticGridRow)
			{
				return IndexFromSimaticGridRow(grid, browsable);
			}

			if (browsable is OpcUaSimaticGridRowProxy)
			{
				return IndexFromProxy(grid, browsable);
			}

			return -1;
		}

		private int GetStartIndexImpl(IGrid grid, IBrowsable browsable, Point globalPoint)
		{
			IBrowsable underMouseBrowsable = GetBrowsableAt(grid, globalPoint);
			OpcUaSimaticGridRow parent = browsable as OpcUaSimaticGridRow;
			if (null == parent)
			{
				return -1;
			}

			return parent.IndexOf(underMouseBrowsable);
		}

		private IDataNode GetDataNodeFromBrowsable(IBrowsable browsable)
		{
			if (!(browsable is OpcUaSimaticGridRow))
			{
				return null;
			}
			return (browsable as OpcUaSimaticGridRow).DataNode;
		}

		private IBrowsable GetBrowsableUnderMouse(IGrid grid, Point globalPoint)
		{
			return GetBrowsableAt(grid, globalPoint);
		}

		private IDataNode GetDataNodeFromBrowsable(IGrid grid, Point globalPoint)
		{
			IBrowsable browsable = GetBrowsableAt(grid, globalPoint);
			if (null == browsable)
			{
				return null;
			}

			if (!(browsable is OpcUaSimaticGridRow))
			{
				return null;
			}

			return (browsable as OpcUaSimaticGridRow).DataNode;
		}

		private OpcUaSimaticGridRow GetRoot()
		{
			return BrowsableGrid.GetCollection().OfType<OpcUaSimaticGridRow>().
				FirstOrDefault(item => item.IsRoot);
		}

		/// <summary>
		/// Uses the number of children of the row flagged IsRoot, so a proxy drop appends after the
		/// last top-level item; with 5 children the index is 5.
		/// </summary>
		private int IndexFromProxy(IGrid grid, IBrowsable browsable)
		{
			if (null == browsable)
			{
				return -1;
			}

			OpcUaSimaticGridRow root = GetRoot();
			return root.GetChildren(null).Count;
		}

		/// <summary>
		/// Without grid data, the index of the first selected row in the grid body is used instead
		/// of the row passed in.
		/// </summary>
		private int IndexFromSimaticGridRow(IGrid grid, IBrowsable browsable)
		{
			if (null == browsable)
			{
				return 0;
			}

			if (null == grid?.GridData)
			{
				return GetIndexOfSelectedComponent<OpcUaSimaticGridRow>();
			}

			return grid.GridData.IndexFromRow(browsable);
		}

		/// <summary>
		/// The row's parent must itself be a simatic row flagged IsRoot; a non-simatic row or a row
		/// without such a parent gives false.
		/// </summary>
		private static bool IsValidRowImpl(IBrowsable browsable)
		{
			OpcUaSimaticGridRow opcRow = browsable as OpcUaSimaticGridRow;
			OpcUaSimaticGridRow parent = opcRow?.Parent as OpcUaSimaticGridRow;
			if (null == parent)
			{
				return false;
			}

			return parent.IsRoot;
		}

		private static IBrowsable GetBrowsableAt(IGrid grid, Point globalPoint)
		{
			return RowPositionEvaluator.GetBrowsableAt(grid, globalPoint);
		}

		private IBrowsableGrid BrowsableGrid => m_View?.GetService<IBrowsableGrid>();

		private IEventObserver EventObserver => m_View?.GetService<IEventObserver>();

		/// <summary>
		/// Gives -1 when the view lacks a grid or collection service, nothing is selected, or the
		/// first selected component is not a simatic row.
		/// </summary>
		private int GetIndexOfSelectedComponent<T>()
			where T : class
		{
			IGrid grid = m_View?.GetService<IGrid>();
			if (null == grid)
			{
				return -1;
			}

			if (!(m_View?.GetService<IBrowsableCollection>() is IBrowsableCollection))
			{
				return -1;
			}

			var selectedComponent = GetSelectedComponent<T>();
			if (null == selectedComponent)
			{
				return -1;
			}

			OpcUaSimaticGridRow selectedRow = selectedComponent as OpcUaSimaticGridRow;
			if (null == selectedRow)
			{
				return -1;
			}

			return (grid.Body.Rows.IndexOf(selectedRow));
		}

		private T GetSelectedComponent<T>()
			where T : class
		{
			// A selected component that is not of type T gives null; the first one is used.
			List<T> classList = (m_View?.GetService<ILocalSelectionProvider>() as ILocalSelectionProvider)
				?.GetSelectedComponents()?.Cast<object>().Select(component => component as T).ToList();

			if(null == classList)
			{
				return null;
			}

			return classList?.FirstOrDefault();
		}

		private IBrowsable GetParent(IBrowsable browsable)
		{
			return (browsable as OpcUaSimaticGridRow)?.Parent as OpcUaSimaticGridRow;
		}

		/// <summary>
		/// Collects the data nodes of all simatic rows that share the given row's parent; gives
		/// null when the row has no simatic parent.
		/// </summary>
		private List<IDataNode> GetDataNodes(IBrowsable browsable)
		{
			OpcUaSimaticGridRow parent = GetParent(browsable) as OpcUaSimaticGridRow;
			IBrowsableCollection collection = parent?.GetChildren(parent);

			var rows = collection?.OfType<OpcUaSimaticGridRow>();
			return rows?.Select(simaticRow => simaticRow.DataNode).ToList();
		}


		/// <summary>
		/// Nodes that are not simatic nodes are filtered out first, so a list with none of them is
		/// invalid; null is invalid too.
		/// </summary>
		private bool HasValidNodesImpl(IEnumerable<UaDataNode> nodes)
		{
			return nodes != null && HasValidNodesImpl(nodes.OfType<UaDataSimaticNode>());
		}

		/// <summary>
		/// Every node must be a plain item with a node type: any folder, tag table, program unit or
		/// folder of these, or an empty NodeType rejects the whole set. An empty set gives a count
		/// of 0 and is rejected as well.
		/// </summary>
		private static bool HasValidNodesImpl(IEnumerable<UaDataSimaticNode> nodes)
		{
			if (null == nodes)
			{
				return false;
			}

			int count = 0;
			foreach (var uaDataSimaticNode in nodes)
			{
				if (uaDataSimaticNode.IsFolder)
				{
					return false;
				}

				if (uaDataSimaticNode.IsTagTable)
				{
					return false;
				}

				if (uaDataSimaticNode.IsProgramUnit)
				{
					return false;
				}

				if (uaDataSimaticNode.IsProgramUnitFolder)
				{
					return false;
				}

				if (uaDataSimaticNode.IsProgramblockFolder)
				{
					return false;
				}

				if (string.IsNullOrEmpty(uaDataSimaticNode.NodeType))
				{
					return false;
				}

				count += 1;
			}

			return count != 0;
		}

		/// <summary>
		/// Reads the flag from the core persistence loaded through the working context; if any step
		/// yields null the project is treated as writable.
		/// </summary>
		private bool IsReadOnlyImpl()
		{
			ICorePersistence persistence = (m_View.GetService(typeof(IWorkingContext)) as IWorkingContext)?.DlcManager?.Load("Siemens.Automation.ObjectFrame.CorePersistence")
				as ICorePersistence;

			return persistence?.IsReadOnly ?? false;
		}

		/// <summary>
		/// Leaves dropTypeLocation as InvalidDrop when the name matches no entry.
		/// </summary>
		private bool HasValidColumnImpl(string validColumnName, KeyValuePair<string, DropTypeLocation>[] columns, out DropTypeLocation dropTypeLocation)
		{
			dropTypeLocation = DropTypeLocation.InvalidDrop;

			foreach (var item in columns)
			{
				if (validColumnName == item.Key)
				{
					dropTypeLocation = item.Value;
					return true;
				}
			}
			
			return false;
		}

		private static bool IsStruct(UaDataSimaticNode dataNode)
		{
			if (null == dataNode)
			{
				return false;
			}

			return dataNode.IsStruct;
		}

		private static bool IsParentAStruct(IDataNode dataNode)
		{
			UaDataSimaticNode node = dataNode?.Parent as UaDataSimaticNode;
			if (null == node)
			{
				return false;
			}

			return node.IsStruct;
		}

		/// <summary>
		/// True when the node itself or its direct parent is an array, so elements of an array are
		/// treated like the array.
		/// </summary>
		private static bool IsArray(UaDataSimaticNode dataNode)
		{
			if (null == dataNode)
			{
				return false;
			}

			if (dataNode.IsArray)
			{
				return true;
			}

			var node = dataNode.Parent as UaDataSimaticNode;
			if (null == node)
			{
				return false;
			}

			return node.IsArray;
		}

		private static bool IsSimaticGridRow(IBrowsable browsable)
		{
			return (browsable is OpcUaSimaticGridRow);
		}

		private static bool IsRoot(IBrowsable browsable)
		{
			OpcUaSimaticGridRow gridRow = browsable as OpcUaSimaticGridRow;
			return (null != gridRow && gridRow.IsRoot);
		}

		/// <summary>
		/// The drop kind is checked first, so a column that allows no drop is rejected even on a
		/// proxy or root row. Proxy and root rows accept any valid drop kind.
		/// </summary>
		private static bool IsValidDropTargetImpl(IGrid grid, Point globalPoint, List<UaDataSimaticNode> nodes, DropTypeLocation dropTypeLocation)
		{
			IBrowsable browsable = GetBrowsableAt(grid, globalPoint);
			if (dropTypeLocation == DropTypeLocation.InvalidDrop)
			{
				return false;
			}

			if (IsProxy(grid, browsable))
			{
				return true;
			}

			if (IsRoot(browsable))
			{
				return true;
			}

			if (!IsSimaticGridRow(browsable))
			{
				return false;
			}

			return IsValidDropTargetWhenBrowsableIsASimaticGridRow(browsable, nodes, dropTypeLocation);
		}

		/// <summary>
		/// The row must carry a server node. Row drops reject structs, struct members, arrays and
		/// array elements, methods and rows without a simatic node, and accept objects. Local-data
		/// drops need exactly one dragged node; on a simatic row a non-object node is accepted when
		/// that row allows local data. Dropping an object node, or dropping onto an object, is
		/// rejected.
		/// </summary>
		private static bool IsValidDropTargetWhenBrowsableIsASimaticGridRow(IBrowsable browsable, List<UaDataSimaticNode> nodes, DropTypeLocation dropTypeLocation)
		{
			OpcUaSimaticGridRow simaticRow = browsable as OpcUaSimaticGridRow;
			OpcUaSimaticGridRow browsableRow = browsable as OpcUaSimaticGridRow;
			UaDataSimaticNode simaticNode = (browsable is OpcUaSimaticGridRow) ? browsableRow.DataNode as UaDataSimaticNode : null;
			UaDataServerNode serverNode = simaticRow?.DataNode as UaDataServerNode;

			if (null == serverNode)
			{
				return false;
			}

			if (dropTypeLocation == DropTypeLocation.RowDataDrop)
			{
				if (simaticNode == null || IsStruct(serverNode as UaDataSimaticNode) ||
					IsParentAStruct(serverNode as UaDataSimaticNode) ||
					IsArray(serverNode as UaDataSimaticNode) || serverNode.IsMethod)
				{
					return false;
				}

				if (serverNode.IsObject)
				{
					return true;
				}
			}
			else if (dropTypeLocation == DropTypeLocation.LocalDataDrop)
			{
				if (null == nodes)
				{
					return false;
				}

				if (nodes.Count != 1)
				{
					return false;
				}

				if (simaticNode != null && !nodes[0].IsObject)
				{
					return simaticNode.AllowsSettingLocalData;
				}

				if (nodes[0].IsObject)
				{
					return false;
				}

				if (serverNode.IsObject)
				{
					return false;
				}
			}

			// Input and output arguments are refused for either drop kind once the checks above
			// have not decided.
			if (serverNode.IsInputArgument || serverNode.IsOutputArgument)
			{
				return false;
			}

			// For a row drop that reaches this point the target is a non-object simatic node that
			// is neither struct, array nor method, so only a variable or a tag is accepted.
			return serverNode.IsVariable || serverNode.IsMethod || (simaticNode != null &&
				(simaticNode.IsStruct || simaticNode.IsArray || simaticNode.IsTag));
		}

		/// <summary>
		/// On a local server both BrowseName and LocalData are drop columns; on any other server
		/// type only LocalData is. A missing or non-enum service value rejects every column.
		/// </summary>
		private bool IsCorrectColumn(IGrid grid, Point globalPoint, string columnName,
			out DropTypeLocation dropTypeLocation)
		{
			object serverInterfaceTypesObj = m_View.GetService(typeof(ServerInterfaceTypes));

			dropTypeLocation = DropTypeLocation.InvalidDrop;

			if (null == serverInterfaceTypesObj)
			{
				return false;
			}

			if (!(serverInterfaceTypesObj is ServerInterfaceTypes))
			{
				return false;
			}

			if ((ServerInterfaceTypes) serverInterfaceTypesObj ==
				ServerInterfaceTypes.LocalServer)
			{
				if (columnName == m_ValidColumn[0].Key)
				{
					dropTypeLocation = m_ValidColumn[0].Value;
					return true;
				}
				
				if (columnName == m_ValidColumn[1].Key)
				{
					dropTypeLocation = m_ValidColumn[1].Value;
					return true;
				}
			}
			else
			{
				if (columnName == m_ValidColumn[0].Key)
				{
					return false;
				}

				if (columnName == m_ValidColumn[1].Key)
				{
					dropTypeLocation = m_ValidColumn[1].Value;
					return true;
				}
			}

			return false;
		}

		#endregion

		/// <summary>
		/// InvalidDrop is 0, the default value, which is what the out parameters start from before
		/// a column matches.
		/// </summary>
		private enum DropTypeLocation
		{
			InvalidDrop = 0,
			LocalDataDrop = 1,
			RowDataDrop = 2
		}
	}
}
