/*
 * Binds one data node to a row of the tree view. On construction the row registers itself as the
 * node's host and links the node to its parent row's node. Children come from
 * TreeViewChildCollection, properties from OpcUaTreeViewPropertyContainer, and clipboard handling
 * uses the tree-node resolver id with this type's full name.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataBinding.TreeView;
using Siemens.Automation.CommonServices.ClipboardService;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView
{
	internal sealed class OpcTreeNode : CommonGridRow
	{
		public OpcTreeNode(IDataNode node, IBrowsable parent, IClipboardRenderer clipboardRenderer)
			: base(node, parent, clipboardRenderer)
		{
			// The row becomes the node's host and the node's parent is set to the parent row's
			// node; unlike OpcUaCommonGridRow there is no check for a null node first.
			m_Node.Host = this;
			m_Node.Parent = GetParentsDataNode();
		}

		protected override IBrowsableTypeInfo GetBrowsableTypeInfo()
		{
			return new BrowsableTypeInfo<OpcTreeNode>("OpcUaTreeNode", null);
		}
		
		protected override IBrowsableCollection GetChildBrowsableCollection(IBrowsable parent)
		{
			return new TreeViewChildCollection(m_Node, this);
		}

		public override IPropertyContainer GetPropertyContainer()
		{
			return new OpcUaTreeViewPropertyContainer(this, m_Node);
		}

		protected override IClipboardSource GetClipboardSource()
		{
			return new ClipboardSource(this);
		}

		protected override string GetResolverId()
		{
			// The resolver id is given as a full type-name string here, not read from a constant
			// of a type.
			const string id = "Siemens.Welrator.OpcUa.UserInterface.Services.TreeNodeClipboardResolverServiceDlc";
			return id;
		}

		protected override string GetResolversType()
		{
			return typeof(OpcTreeNode).FullName;
		}

		protected override IDataNode GetParentsDataNode()
		{
			// Only a parent that is an OpcTreeNode yields a node; the root row, whose parent is
			// the tree view itself, gets null.
			return (Parent as OpcTreeNode)?.DataNode;
		}
	}
}
