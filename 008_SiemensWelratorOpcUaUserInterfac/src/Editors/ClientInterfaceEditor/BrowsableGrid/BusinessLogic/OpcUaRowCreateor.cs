/*
 * Creates rows for the common OPC UA grid. Each Create call builds a new OpcUaCommonGridRow under
 * the parent given at construction, with its own client clipboard renderer, and SetAttribute
 * writes a string into a named property adapter of a row.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataBinding.CommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.BusinessLogic
{
    internal class OpcUaRowCreateor : RowCreator
    {
        /// <summary>
        /// Parent that every row created here is attached to.
        /// </summary>
        private readonly IBrowsable m_Parent;

        public OpcUaRowCreateor(IBrowsable parent)
            : base(parent)
        {
            m_Parent = parent;
        }

        public override IBrowsable Create()
        {
            return new OpcUaCommonGridRow(null, m_Parent, new ClientClipboardRenderer());
        }

        /// <summary>
        /// A node that is not an IDataNode becomes null, giving the same row as the parameterless
        /// Create.
        /// </summary>
        public override IBrowsable Create(object node)
        {
            return new OpcUaCommonGridRow(node as IDataNode, m_Parent, new ClientClipboardRenderer());
        }

        /// <summary>
        /// Rows of another type and unknown attribute names are ignored; the string is assigned as
        /// it is, with no type conversion.
        /// </summary>
        public override void SetAttribute(IBrowsable row, string attributeName, string value)
        {
            var propertyContainer = row as OpcUaCommonGridRow;
            var propAdapter = propertyContainer?.GetPropertyAdapter(attributeName);
            if (propAdapter == null) return;
            propAdapter.PropertyValue = value;
        }
    }
}
