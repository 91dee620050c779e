/*
 * Defines the tree-view grid model for OpcTreeNode rows. It makes new rows with a client clipboard
 * renderer, reports children only for real rows, and can find a row whose data node matches an id
 * by walking the rows recursively. It reports the consistency check as never run and the grid as
 * never deleted.
 */
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Collection;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView
{
	internal class OpcUaTreeGrid : CommonStandardGrid<OpcTreeNode>
	{
		public override IBrowsable CreateBrowsableRow(IDataNode node, IBrowsable browsable)
		{
			return new OpcTreeNode(node, browsable, new ClientClipboardRenderer());
		}
		public OpcUaTreeGrid()
		{
			Initialzation();
		}

		/// <summary>
		/// Always false: no consistency check is recorded for this grid.
		/// </summary>
		public bool HasConsistencyCheckBeenExecuted()
		{
			return false;
		}

		/// <summary>
		/// Searches each top-level row's descendants before the row itself and returns at the first
		/// top-level row where a match turns up; with no match, or no rows, it returns null.
		/// </summary>
		public IBrowsable FindRow(string handlerId)
		{
			var collection = InternalCollection.Items.OfType<OpcTreeNode>();
			OpcTreeNode foundNode = null;
			foreach (var topRow in collection)
			{
				FindRowRec(topRow, handlerId, ref foundNode);
				if (foundNode != null)
				{
					return foundNode;
				}

				if (IsHandler(topRow, handlerId))
				{
					return topRow;
				}
			}
			return null;
		}

		public override IBrowsableCollection CreateBrowsableCollection()
		{
			return new CommonGridCollection(this);
		}

		protected override bool HasGridChildren(IBrowsable parent)
		{
			return IsRowProxy(parent) == false && parent is OpcTreeNode row && row.HasChildren(parent);
		}

		protected override bool IsGridDeleted()
		{
			return false;
		}

		private static bool IsHandler(CommonGridRow opcTreeNode, string handlerId)
		{
			if (!(opcTreeNode.DataNode is AbstractTreeViewNode node))
			{
				return false;
			}
			// A tree-view node must also be a ClientInterfaceTreeViewNodeListHandler, or the cast
			// throws. A match on either the handler id or the configuration object id is enough.
			return ((ClientInterfaceTreeViewNodeListHandler)node).Id == handlerId || node.CorrespondingConfigurationObjectId == handlerId;
		}

		/// <summary>
		/// The search is depth first and checks descendants before the child itself. The result of
		/// the recursive call is not looked at, so after a deeper match the loop goes on to later
		/// siblings, and a later match overwrites foundNode. Example: child A has a matching
		/// grandchild G and sibling B also matches; G is stored first, then B, so B is returned.
		/// </summary>
		private static IBrowsable FindRowRec(OpcTreeNode node, string handlerId, ref OpcTreeNode foundNode)
		{
			if (node.HasChildren(null))
			{
				var collection = node.GetChildren(null).OfType<OpcTreeNode>();
				foreach (var childNode in collection)
				{
					FindRowRec(childNode, handlerId, ref foundNode);
					if (IsHandler(childNode, handlerId))
					{
						foundNode = childNode;
						return childNode;
					}
				}
			}
			return null;
		}
	}
}
