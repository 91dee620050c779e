/*
 * Represents one input dialog row over a data node. The constructor points the node back at this
 * row as its host and at the parent row's data node as its parent. The row then supplies its
 * children as an OpcUaChildCollection, its properties as an InputDialogPropertyContainer, and its
 * clipboard data through ClipboardSource.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices.ClipboardService;

using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Services;

using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.BrowsableGrid.DataBinding;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.BrowsableGrid.DataModel
{
    internal class InputDialogGridRow : CommonGridRow
    {
        public InputDialogGridRow(IDataNode node, IBrowsable parent, IClipboardRenderer clipboardRenderer) : base(node, parent, clipboardRenderer)
        {
            // Runs after the base constructor, so m_Node and Parent are already set here.
            m_Node.Host = (IBrowsable)this;
            // A top-level row, whose parent is not an InputDialogGridRow, gives its node a null
            // parent.
            m_Node.Parent = GetParentsDataNode();
        }

        protected override IBrowsableTypeInfo GetBrowsableTypeInfo()
        {
            return new BrowsableTypeInfo<InputDialogGridRow>("InputDialogGridRow", null);
        }

        protected override IBrowsableCollection GetChildBrowsableCollection(IBrowsable parent)
        {
            return new OpcUaChildCollection(m_Node, this);
        }

        /// <summary>
        /// Each call builds a new container with fresh adapters for this row and node.
        /// </summary>
        public override IPropertyContainer GetPropertyContainer()
        {
            return new InputDialogPropertyContainer(this, m_Node);
        }

        protected override IClipboardSource GetClipboardSource()
        {
            return new ClipboardSource(this);
        }

        protected override string GetResolverId()
        {
            // An empty resolver id, with the row's full type name as the resolver type below.
            return string.Empty;
        }

        protected override string GetResolversType()
        {
            return typeof(InputDialogGridRow).FullName;
        }

        /// <summary>
        /// Sealed so a subclass cannot change the parent node assigned in the constructor.
        /// </summary>
        protected sealed override IDataNode GetParentsDataNode()
        {
            return (Parent as InputDialogGridRow)?.DataNode;
        }
    }
}
