/*
 * Binds one data node to a row of the common grid. On construction the row registers itself as the
 * node's host and links the node to its parent row's node. Children come from
 * OpcUaChildCollection, properties from OpcUaCommonPropertyContainer, and clipboard handling uses
 * the row clipboard resolver id with this type's full name.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataBinding.CommonGrid;
using Siemens.Automation.CommonServices.ClipboardService;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid
{
	internal sealed class OpcUaCommonGridRow : CommonGridRow
	{
		public OpcUaCommonGridRow(IDataNode node, IBrowsable parent, IClipboardRenderer clipboardRenderer) : base(node, parent, clipboardRenderer)
		{
			// With a null node the row is still built, but no host or parent link is set on any
			// node.
			if (node == null)
			{
				return;
			}


			// Sets the node's host to this row and its parent to the parent row's data node, so
			// the node can reach both the row that shows it and the node above it.
			m_Node.Host = this;
			m_Node.Parent = GetParentsDataNode();
		}

		protected override IBrowsableTypeInfo GetBrowsableTypeInfo()
		{
			return new BrowsableTypeInfo<OpcUaCommonGridRow>("OpcUaEditorGridRow", null);
		}

		protected override IBrowsableCollection GetChildBrowsableCollection(IBrowsable parent)
		{
			return new OpcUaChildCollection(m_Node, this);
		}

		public override IPropertyContainer GetPropertyContainer()
		{
			return new OpcUaCommonPropertyContainer(this, m_Node);
		}

		protected override IClipboardSource GetClipboardSource()
		{
			return new ClipboardSource(this);
		}

		protected override string GetResolverId()
		{
			return RowClipboardResolverServiceDlc.DlcId;
		}
		
		protected override string GetResolversType()
		{
			return typeof(OpcUaCommonGridRow).FullName;
		}

		/// <summary>
		/// Only a parent that is an OpcUaCommonGridRow yields a node; a null parent or one of
		/// another type gives null.
		/// </summary>
		protected override IDataNode GetParentsDataNode()
		{
			return (Parent as OpcUaCommonGridRow)?.DataNode;
		}
	}
}
